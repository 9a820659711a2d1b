/*
 * Displays instrument status channels as time-based curves on a SedoniaPlot. Its data comes from a
 * status collator, taken either from an IRemote or passed in directly. AddChannels reads the saved
 * settings XML and creates one grob and one ChannelProperties entry per channel that passes the
 * configuration filters. A RealtimeThread then polls: its RealTimeThreadEvent calls GetStatus to
 * read new points into a dictionary of PointData, and its DisplayStatusDataEvent passes that
 * dictionary to PlotPoints. LoadData, zooming and the properties dialog reload a fixed span
 * through LoadDataInternal instead, and each zoom level is kept as a DataView on _zoomStack.
 * Pressure channels are rescaled by _pressureFactor whenever their units start with the native
 * pressure units but differ from the display units.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Text ;
using System.Xml;
using System.Xml.Serialization ;
using System.IO ;

using ElveZa ;
using ElveZa.TalriLia ;
using ElveZa.Remote ;

namespace ElveZa
{
    /// <summary>
    /// Real-time polling (GetStatus) and span loading (LoadDataInternal) both key endPoint and
    /// channelProperties by instrument + "." + channelId. AddChannel uses that same string, built
    /// from the untransformed channel id, as the grob id.
    /// </summary>
    public class StatusPlot : SedoniaPlot
	{
        #region events
        /// <summary>
        /// Carries the span handed to LoadDataInternal. It is raised before any channel is read, so
        /// handlers get the requested start and end, not the times of the data actually returned.
        /// </summary>
        public class DataChangedEventArgs : System.EventArgs
        {
            private System.DateTime  _start ;
            private System.DateTime _end ;

            public DataChangedEventArgs( System.DateTime start, System.DateTime end )
            {
                _start = start;
                _end = end;
            }
            public System.DateTime Start
            {
                get
                {
                    return _start ;
                }
            }

            public System.DateTime End
            {
                get
                {
                    return _end;
                }
            }
        }

        /// <summary>
        /// Raised with empty args wherever the zoom stack may have changed: a LoadData that clears
        /// zoom, a push in StatusPlot_OnZoomChanged, PopZoom, ResetFullView, and an accepted
        /// properties dialog.
        /// </summary>
        public delegate void ZoomChangedEventHandler( object sender, System.EventArgs e);
        public event ZoomChangedEventHandler ZoomChanged;

        public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
        public delegate void FullViewEventHandler( object sender, System.EventArgs e);
        public delegate void UpdateEnableChangedEventHandler( object sender, System.EventArgs e);

        private void OnZoomLevelChanged()
        {
            if (null != ZoomChanged)
            {
                ZoomChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// When any handler is attached, MenuClickFullView leaves the reset to that handler and
        /// does not call ResetFullView itself.
        /// </summary>
        public event FullViewEventHandler FullViewEvent ;
        private void OnFullViewInvoked()
        {
            if (null != FullViewEvent)
            {
                FullViewEvent(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised by the EnableUpdates setter only when the value actually flips. Assigning the
        /// current value again re-applies the UI state but raises nothing.
        /// </summary>
        public event UpdateEnableChangedEventHandler UpdateEnableChanged;
        private void OnUpdateEnableChanged()
        {
            if (null != UpdateEnableChanged)
            {
                UpdateEnableChanged(this, System.EventArgs.Empty);
            }
        }

        public event DataChangedEventHandler DataChanged;
        /// <summary>
        /// Raised only from LoadDataInternal, and only when a collator is present. Callers of
        /// LoadData with no collator therefore get no DataChanged.
        /// </summary>
        private void OnDataChanged( System.DateTime start, System.DateTime end )
        {
            if (null != DataChanged)
            {
                DataChanged(this, new DataChangedEventArgs( start, end ));
            }
        }
        #endregion

        #region private data
        /// <summary>
        /// Created once, on the first call of the IRemote overload of Initialize. It stays null
        /// after Initialize(StatusCollator), and the EnableUpdatesXX, DisableUpdates and
        /// OneShotUpdate helpers then do nothing.
        /// </summary>
        private RealtimeThread realtimeThread ;
        /// <summary>
        /// Set by StatusPlot_OnZoomChanged when a zoom covers less than one minute, instead of
        /// pushing a DataView, and cleared again at the end of that handler. While it is true,
        /// ZoomDepth counts one extra level and PopZoom only re-applies FullView.
        /// </summary>
        private bool _bControlZoomed = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Source of all channel names, ids, units and data. It stays null until an Initialize
        /// overload runs, and most methods check it before reading.
        /// </summary>
        private IRemoteStatusCollator iRemoteStatusCollator = null ;
        private bool initialized = false ;
        /// <summary>
        /// Number of points requested per channel on a span load. It is also the divisor that turns
        /// WindowMinutes into a sample interval: 10 minutes gives 10*60000/2000 = 300 ms.
        /// </summary>
        private int maxPoints = 2000;
        /// <summary>
        /// Spacing used by GetStatus both for the read request and for the timestamps it builds. It
        /// is recomputed at the start of every poll, and for non-Latest start types it is
        /// overwritten per channel from the span and the number of points returned.
        /// </summary>
        private int sampleIntervalMs = 100 ;
        /// <summary>
        /// Per-channel DateTime where the next real-time read begins. A null entry, set by span
        /// loads and ResetPlot, makes GetStatus start again from the collator's channel end time
        /// minus the window.
        /// </summary>
        private System.Collections.IDictionary endPoint = new System.Collections.Specialized.HybridDictionary(15);
        /// <summary>
        /// With Latest, GetStatus reads only data newer than endPoint. With Earliest or Custom,
        /// every poll re-reads the whole window starting at customStartTime.
        /// </summary>
        private PropertiesDialog.StartStyle startType = PropertiesDialog.StartStyle.Latest;
        private System.DateTime customStartTime;
        private System.DateTime customEndTime;
        /// <summary>
        /// Maps a curve id to its PropertiesDialog.ChannelProperties. Only ids present here are
        /// loaded or polled, and each entry's dataProcessing is passed to the collator as an int
        /// compression mode.
        /// </summary>
        private System.Collections.IDictionary channelProperties = new System.Collections.Specialized.HybridDictionary(15);
        private MenuItem[] menuItemsSedoniaPlot = null;
        private MenuItem enableMenu = null ;
		private MenuItem saveAsMenu = null ;
        /// <summary>
        /// Both serializers are created on first use by their getters and then reused for every
        /// read and write of the settings file.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer _xmsChannel = null;
        private System.Xml.Serialization.XmlSerializer _xmsPlot = null;
        /// <summary>
        /// Holds DataView snapshots pushed by StatusPlot_OnZoomChanged. Its count, plus one while
        /// _bControlZoomed is set, is ZoomDepth.
        /// </summary>
        private System.Collections.Stack _zoomStack = new Stack();
        /// <summary>
        /// Range of the last LoadData call, treated as the full view. ResetFullView recomputes
        /// these from the collator's latest time, and MenuEnableUpdates sets both to tick zero.
        /// </summary>
        private System.DateTime fullViewStart = new System.DateTime(0) ;
        private System.DateTime fullViewEnd = new System.DateTime(0) ;
        /// <summary>
        /// Minutes shown by ResetFullView. It changes only when the properties dialog is accepted,
        /// so until then a reset always shows 10 minutes whatever WindowMinutes holds.
        /// </summary>
        private int _fullDuration = 10 ;

        /// <summary>
        /// These flags are read only by CreateMenu, so changes made through FullMenu reach the
        /// context menu only at the next Initialize.
        /// </summary>
        private bool showFullMenu = true ;
        private bool showEnableUpdateMenuItem = true;
        private bool showFullViewMenuItem = true;
        private bool showZoomOutMenuItem = true;
        private bool showPrintMenuItem = true;
        private bool isRealtimeUpdateEnabled =  true;

        private string _systemName ;
        /// <summary>
        /// Units string, taken from resources, that pressure channels report natively. Values are
        /// multiplied by _pressureFactor only when a channel's unit starts with this string and is
        /// not equal to _pressureUnits.
        /// </summary>
        private string nativePressureUnits ;
        private string _pressureUnits ;
        private double _pressureFactor = 1.0 ;

        private ConsoleLabel currentTimeLabel ;

        /// <summary>
        /// Grid settings shown and edited in the properties dialog. AddPlotProperties replaces this
        /// object whenever it reads the settings file.
        /// </summary>
        private PropertiesDialog.PlotProperties _plotProperties = new PropertiesDialog.PlotProperties() ;
        private System.Windows.Forms.PictureBox indicatorArrow;

        /// <summary>
        /// When non-empty, AddChannel makes only these channel ids visible, compared
        /// case-insensitively. Null or empty leaves the saved visibility as it is.
        /// </summary>
        private string[] channelsToShowOnInit;

        private IRemote iRemote = null ;
        /// <summary>
        /// Maps an instrument name to the ICompatibility registered by SetCompatibility. AddChannel
        /// consults it before any configuration lookup.
        /// </summary>
        private Hashtable compatibilityTable = new Hashtable();

        /// <summary>
        /// Cache for IsServer160. Null means it has not been computed yet.
        /// </summary>
        private bool? isServer160 = null;
        #endregion

        /// <summary>
        /// Any exception during construction is logged and swallowed, so the control still exists
        /// with whatever fields were set before the failure.
        /// </summary>
        public StatusPlot()
		{
			try
			{
				InitializeComponent();
                // Hooks the base control's zoom notification so that a zoom box made by the base
                // control reloads data for the zoomed time span.
                this.OnZoomChanged += new ElveZa.TalriLia.Plot2DControl.OnZoomChangedEventHandler(StatusPlot_OnZoomChanged);

                // Display units start equal to the native units, and _pressureFactor starts at
                // 1.0, so no conversion happens until Initialize or SetPressureConversion supplies
                // other values.
                nativePressureUnits = Resources.GetString("StatusPlot_PressureUnits");
                _pressureUnits = nativePressureUnits;
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}
		}

        /// <summary>
        /// Does nothing when both units and factor already match. Otherwise it relabels the curves
        /// and reloads the full view, so data is re-read from the collator and scaled with the new
        /// factor. Already plotted values are never rescaled in place.
        /// </summary>
        public void SetPressureConversion(string pressureUnits, double pressureFactor)
        {
            if (pressureUnits != _pressureUnits || _pressureFactor != pressureFactor)
            {
                string oldUnits = _pressureUnits;
                _pressureUnits = pressureUnits;
                _pressureFactor = pressureFactor;

                foreach (Grob grob in plotDrawable2D.grobs)
                {
                    GrCurve g = grob as GrCurve;
                    string leftLabel = g.leftLabel;
                    // Only the first three characters are compared. With old units "psi" and new
                    // units "bar", a label "psi (g)" becomes "bar (g)", and a label exactly "psi"
                    // becomes "bar".
                    if (leftLabel.Length > 3 && leftLabel.Substring(0, 3) == oldUnits.Substring(0, 3))
                        g.leftLabel = _pressureUnits + leftLabel.Substring(3);
                    else if (leftLabel.Length <= 3 && leftLabel == oldUnits)
                        g.leftLabel = _pressureUnits;
                }

                // The reload also discards any zoom and moves the view to the latest data.
                ResetFullView();
            }
        }

        /// <summary>
        /// Initialize the plot's data source.  This can be called later to specify different remote interface.
        /// </summary>
        /// <param name="remote">An instrument remote interface where channels can be found.</param>
        public void Initialize( IRemote remote,
                                System.String[] filterNames,    // list of instrument types to filter on, i.e. "Detector"
                                string pressureUnits,
                                double pressureFactor)
        {
            // Units and factor are stored directly, without the relabeling SetPressureConversion
            // performs. AddChannel builds its labels from these values when it creates grobs.
            this._pressureUnits = pressureUnits;
            this._pressureFactor = pressureFactor;
            
            // The menu is rebuilt on every call, so the current show flags take effect here.
            CreateMenu();

            iRemote = remote;
            iRemoteStatusCollator = remote.RemoteStatusCollator;

            // Channels and the polling thread are set up only on the first call. Later calls just
            // switch iRemote and the collator, so channels from a new remote are not added by this
            // method.
            if (!initialized)
            {
                initialized = true;

                AddChannels( filterNames );

                // Polling works as a pair: RealTimeThreadEvent fills a status object through
                // GetStatus, and DisplayStatusDataEvent receives that object for PlotPoints.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent) ;
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                // Polling starts enabled, matching the default of isRealtimeUpdateEnabled.
                EnableUpdatesXX();
            }
        }

        /// <summary>
        /// Let the compatibility module do its work
        /// </summary>
        public void SetCompatibility(string filterName, ICompatibility compat)
        {
            // Keyed by the instrument name that AddChannel looks up. A module has an effect only
            // if it is registered before AddChannels processes that instrument.
            compatibilityTable[filterName] = compat;
        }

        /// <summary>
        /// Initialize the plot's data source.
        /// </summary>
        public void Initialize(StatusCollator collator)
        {
            // Unlike the IRemote overload, this runs in full on every call, creates no
            // RealtimeThread and does not set iRemote. Unless iRemote was set earlier, AddChannel
            // skips all configuration filtering and the plot is never polled.
            CreateMenu();
            
            iRemoteStatusCollator = collator;
            InitializePlot();
            AddChannels(null);
        }


        /// <summary>
        /// Turn on/off individual menu items.
        /// </summary>
        public override void BuildContextMenu()
        {
            // The base menu is replaced entirely by the items CreateMenu built. If CreateMenu has
            // not run yet, the menu is left empty.
            this.ContextMenu.MenuItems.Clear();
            if (null != menuItemsSedoniaPlot)
                this.ContextMenu.MenuItems.AddRange(menuItemsSedoniaPlot);
        }

        /// <summary>
        /// Load data from specified time span.
        /// </summary>
        /// <param name="start">start of data</param>
        /// <param name="end">end of data</param>
        public void LoadData(System.DateTime start, System.DateTime end)
        {
            // Clears the zoom stack, which suits loads that start a new view rather than a new
            // zoom level.
            LoadData(start, end, true);
        }

        /// <summary>
        /// Load data from specified time span.
        /// </summary>
        /// <param name="start">start of data</param>
        /// <param name="end">end of data</param>
        /// <param name="clearZoom">true if zoom information is to be cleared</param>
        public void LoadData(System.DateTime start, System.DateTime end, bool clearZoom)
        {
            //Make the full view the newly loaded data
            fullViewStart = start;
            fullViewEnd = end;

            // StartTime is cleared before loading. StatusPlot_OnZoomChanged and PopZoom are the
            // only places here that give it another value.
            StartTime = 0;
            LoadDataInternal(start, end);
            // The label shows the end of the loaded span, not the time of the last point actually
            // returned.
            currentTimeLabel.Text = CurrentTimeString(end);

            // OnMouseUp passes false because it has just pushed its own zoom level, which a clear
            // would discard.
            if( clearZoom )
            {
                _zoomStack.Clear();
                OnZoomLevelChanged();
            }
        }

        /// <summary>
        /// Formats the time as the short date and long time patterns of the application's current
        /// culture, separated by a space.
        /// </summary>
        private string CurrentTimeString( System.DateTime end )
        {
            System.Globalization.DateTimeFormatInfo dateFormat = Application.CurrentCulture.DateTimeFormat;
            string currentTime = string.Format("{0} {1}",
                end.ToString("d", dateFormat),
                end.ToString("T", dateFormat) );
                return currentTime;
        }

        /// <summary>
        /// Has no effect without a collator. The requested span drives both the window size and the
        /// per-point spacing, and every channel present in channelProperties is cleared and
        /// refilled from the collator.
        /// </summary>
        private void LoadDataInternal(System.DateTime start, System.DateTime end)
        {
            if (null != iRemoteStatusCollator)
            {
                OnDataChanged(start, end);

                TimeSpan span = end - start;
                // Rounded up to whole minutes, so a 90-second span gives 2 minutes. The interval
                // is then 2*60000/2000 = 60 ms with the default maxPoints.
                WindowMinutes = (int)System.Math.Ceiling(span.TotalMinutes);
                int intervalMs = WindowMinutes * 60000 / maxPoints;
                SampleIntervalMs = intervalMs; //Set ideal value for real time updates

                // For each instrument
                string[] instrumentNames = iRemoteStatusCollator.GetInstrumentNames();
                foreach (string instrumentName in instrumentNames)
                {
                    // Get all the channel and instrument names.
                    string[] channelNames = iRemoteStatusCollator.GetChannelNames(instrumentName);
                    string[] channelIds = iRemoteStatusCollator.GetChannelIds(instrumentName);
                    string[] units = iRemoteStatusCollator.GetUnits(instrumentName);

                    // For each channel
                    for (int i = 0; i < channelIds.Length; ++i)
                    {
                        string name = instrumentName + "." + channelIds[i];
                        // Channels that AddChannel returned early for, or never saw, have no entry
                        // and are skipped.
                        if (channelProperties.Contains(name))
                        {
                            // Clearing before the read means a failed or empty read leaves the
                            // curve empty rather than showing stale data.
                            ClearData(name);
                                    
                            // Acquire data
                            float[] data;
                            // A read failure is logged and turned into an empty array, which skips
                            // the append, so one bad channel does not stop the others.
                            try
                            {
                                data = iRemoteStatusCollator.ReadChannel(instrumentName, channelIds[i],
                                    start, end, maxPoints,(int)((PropertiesDialog.ChannelProperties)channelProperties[name]).dataProcessing ) ;
                            }
                            catch (Exception x)
                            {
                                data = new float[0] ; // empty array
                                TraceLog.WriteException(x, "Error in StatusPlot.LoadDataInternal");
                            }

                            if (data.Length != 0)
                            {
                                // convert pressure units if they don't match the current setting
                                if (units[i].StartsWith(nativePressureUnits) && units[i] != _pressureUnits)
                                {
                                    for (int j = 0; j < data.Length; ++j)
                                        data[j] = (float) (data[j] * _pressureFactor);
                                }

                                // Nulling the entry makes the next GetStatus poll compute its
                                // start from the collator's channel end time minus the window.
                                endPoint[name] = null ; //So that next update will start where data load ended
                                            
                                // Build timebase
                                int millisAInterval = (int)(span.TotalMilliseconds/data.Length);
                                TimeSpan timeInterval = new TimeSpan(0, 0, 0, 0, millisAInterval) ;
                                System.DateTime tempTime = start ;
                                long[] xvals = new long[data.Length] ;
                                for(int j=0; j<xvals.Length; j++)
                                {
                                    xvals[j] = tempTime.Ticks ;
                                    tempTime += timeInterval ;
                                }

                                // add the curve to the plot
                                AppendPlotdata(name, xvals, data, 0f, WindowMinutes);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Print the contents of the plot.
        /// </summary>
        /// <param name="title">Title of print job</param>
        public void Print( string title )
        {
            // The report range is the overall earliest and latest time found across curves backed
            // by Data2DSparseRingDownloadStream. Each curve contributes the time at its current
            // axis edge, or its stored extreme when the edge maps to 0. If no curve yields a time,
            // start stays at DateTime.MaxValue and end at DateTime.MinValue.
            AcquityPrintDocument doc = new AcquityPrintDocument(title);

            // search plot grobs for earliest and latest grob times
            long earliestTime = DateTime.MaxValue.Ticks;
            long latestTime = DateTime.MinValue.Ticks ;
            int i = 0;
            foreach (Grob grob in plotDrawable2D.grobs)
            {
                GrCurve curve = grob as GrCurve;
                if (null != curve )
                {
                    Data2DSparseRingDownloadStream sparseData = curve.data2D as Data2DSparseRingDownloadStream;
                    if (null != sparseData)
                    {
                        // PointTime returning 0 is treated as no point at that axis position,
                        // which triggers the fallback to the stored earliest or latest time.
                        long time = sparseData.PointTime(curve.currentAxis.Left);
                        if (0 == time)
                            time = sparseData.EarliestPointTime();
                        
                        if (0 != time)
                        {
                            if (time < earliestTime)
                            {
                                earliestTime = time;
                            }
                        }

                        time = sparseData.PointTime(curve.currentAxis.Right);
                        if (0 == time)
                            time = sparseData.LatestPointTime();
                        
                        if (0 != time)
                        {
                            if (time > latestTime)
                            {
                                latestTime = time;
                            }
                        }
                    }
                }
                i++;
            }

            System.DateTime start = new System.DateTime(earliestTime);
            System.DateTime end = new System.DateTime(latestTime);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The resource format receives four arguments in this order: start date, start time,
            // end date, end time, all in long form.
            sb.AppendFormat( Resources.GetString("StatusPlot_ReportRange"), start.ToLongDateString(), start.ToLongTimeString(), end.ToLongDateString(), end.ToLongTimeString() ); 
            doc.AddText(sb.ToString());

            // Captures the plot as currently drawn, including any zoom, beneath the range text.
            System.Drawing.Bitmap image = GetImage();
            doc.AddImage(image, true);
            doc.DefaultPageSettings.Landscape = true;

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = doc;
            System.Windows.Forms.DialogResult result = printDialog.ShowDialog();
            // Nothing is printed when the dialog is cancelled. On OK the printer chosen in the
            // dialog is copied onto the document before printing.
            if (DialogResult.OK == result)
            {
                doc.PrinterSettings = printDialog.PrinterSettings;
                doc.Print();
            }
        }

        #region public properties
		public string SystemName
		{
			get{ return _systemName; }
			set{ _systemName = value; }
		}

        /// <summary>
        /// Plain accessor. The EnableUpdates setter and OnPropertiesRequest use it to switch modes.
        /// </summary>
        private PropertiesDialog.StartStyle StartType
        {
            get { return startType; }
            set { startType = value; }
        }

		/// <summary>
		/// Are updates enabled?
		/// </summary>
        public override bool EnableUpdates
		{
			get {return isRealtimeUpdateEnabled; }
			set 
			{
                // turnedOn and turnedOff capture a real transition. Setting the current value
                // still re-applies the UI state and, when true, restarts polling, but raises no
                // event.
                bool turnedOn = value && !isRealtimeUpdateEnabled;
                bool turnedOff = !value && isRealtimeUpdateEnabled;

                isRealtimeUpdateEnabled = value;
                if (null != enableMenu)
                    enableMenu.Checked = isRealtimeUpdateEnabled;

                if (isRealtimeUpdateEnabled)
                {
                    // Turning updates back on while zoomed first discards the zoom and reloads the
                    // latest full window.
                    if (turnedOn && ZoomDepth > 0)
                        ResetFullView();
                    // Enabling always switches to Latest mode, so a Custom or Earliest window is
                    // abandoned once polling resumes.
                    StartType = PropertiesDialog.StartStyle.Latest;
					EnableUpdatesXX();
                }
                else
                {
                    // When switching off, the label shows where the frozen view ends: for
                    // Earliest, the earliest data time plus WindowMinutes; otherwise the latest
                    // data time. Without a collator the label keeps its text.
                    DisableUpdates();
                    if (turnedOff)
                    {
                        System.DateTime? time = null;
                        if (startType == PropertiesDialog.StartStyle.Earliest)
                        {
                            if (null != iRemoteStatusCollator)
                                time = iRemoteStatusCollator.GetEarliestDataTime() + new TimeSpan(0, WindowMinutes, 0);
                        }
                        else if (null != iRemoteStatusCollator)
                            time = iRemoteStatusCollator.GetLatestDataTime();

                        if (time.HasValue)
                            currentTimeLabel.Text = CurrentTimeString(time.Value);
                    }
                }

                // The time label and arrow are visible only while updates are off, and the axis
                // zero is shown only while they are on.
                plotDrawable2D.cFormat.xAxis.ShowZero = isRealtimeUpdateEnabled;
                currentTimeLabel.Visible = !isRealtimeUpdateEnabled;
                indicatorArrow.Visible = !isRealtimeUpdateEnabled;

                this.RedrawPlot();

                if (turnedOn || turnedOff)
                    OnUpdateEnableChanged();
            }

        }

        /// <summary>
        /// Takes effect at the next span load or poll. Points already plotted are not resampled.
        /// </summary>
        public int MaxPoints
        {
            get { return maxPoints; }
            set { maxPoints = value; }
        }

        /// <summary>
        /// Setting this sets all four optional menu flags at once. They apply the next time
        /// CreateMenu runs.
        /// </summary>
        public bool FullMenu
        {
            get { return showFullMenu; }
            set
            {
                showFullMenu = value;

                showEnableUpdateMenuItem = value;
                showFullViewMenuItem = value;
                showZoomOutMenuItem = value;
                showPrintMenuItem = value;
            }
        }

        public int ZoomDepth
        {
            get 
            {
                // A pending control zoom counts as one extra level on top of the stacked
                // DataViews.
                int depth = _zoomStack.Count;
                if (_bControlZoomed)
                    depth++ ;
                return depth; 
            }
        }

        /// <summary>
        /// Read by AddChannel, so it must be set before channels are added to affect their initial
        /// visibility.
        /// </summary>
        public string[] ChannelsToShowOnInit
        {
            get { return channelsToShowOnInit; }
            set { channelsToShowOnInit = value; }
        }

        #endregion public properties

        #region overrides

        protected override void Dispose(bool disposing)
        {
            // The thread is stopped and its handlers detached whether or not disposing is true, so
            // no further poll results reach this control. The components container is disposed
            // only when disposing.
            if (null != realtimeThread)
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion overrides

        #region context menu handlers
        
		public void MenuClickPlotProperties(object sender, System.EventArgs e) 
		{
			// The current help context is saved, switched to the status plot topic while the
			// dialog is open, and restored afterwards.
			string helpContext="" ;
			string helpTopic="" ;
			F1HelpFilter.GetHelpID(ref helpContext, ref helpTopic);

			F1HelpFilter.SetContextID(this, "HelpID_StatusPlot");

            OnPropertiesRequest();

			F1HelpFilter.SetPreviousHelpID(helpContext, helpTopic);
		}

        protected void MenuEnableUpdates(object sender, System.EventArgs e)
        {
            // Only a MenuItem sender toggles anything.
            System.Windows.Forms.MenuItem item = sender as MenuItem;
            if (null != item)
            {
				// clear the zoom status
				fullViewEnd = new DateTime(0);
				fullViewStart = new DateTime(0);

                // The check mark is flipped first and then drives EnableUpdates, whose setter
                // writes the same value back to enableMenu.
                item.Checked = !item.Checked;
                EnableUpdates = item.Checked;
                if (EnableUpdates)
                    StartType = PropertiesDialog.StartStyle.Latest;
            }
        }

		public void MenuClickSaveAs( object sender, System.EventArgs e )
		{
			// Polling is paused while the Save As form is open and restarted afterwards only if
			// EnableUpdates is still true.
			string helpContext="" ;
			string helpTopic="" ;
			F1HelpFilter.GetHelpID(ref helpContext, ref helpTopic);
			
			try
			{
                if (null == iRemoteStatusCollator)
                    return;

                DisableUpdates();

				F1HelpFilter.SetContextID(this, "HelpID_StatusPlot");

                // The form's default range follows startType. Latest gives the last WindowMinutes
                // up to the latest data, Earliest the first WindowMinutes from the earliest data,
                // and Custom WindowMinutes from customStartTime. The full data range is passed as
                // limits.
                TimeSpan span = new TimeSpan(0, WindowMinutes, 0);


                System.DateTime earliestTime;
                System.DateTime latestTime;
                if (null != iRemoteStatusCollator)
                {
                    earliestTime = iRemoteStatusCollator.GetEarliestDataTime();
                    latestTime = iRemoteStatusCollator.GetLatestDataTime();
                }
                else
                {
                    earliestTime = System.DateTime.Now;
                    latestTime = System.DateTime.Now;
                }

                System.DateTime start;
                System.DateTime end;

                end = latestTime;
                start = earliestTime;

                switch (startType)
                {
                    case PropertiesDialog.StartStyle.Latest:
                        start = end - span;
                        break;
                    case PropertiesDialog.StartStyle.Earliest:
                        end = start + span;
                        break;
                    case PropertiesDialog.StartStyle.Custom:
                        start = customStartTime;
                        end = customStartTime + span;
                        break;
                }

				SaveAsForm form = new SaveAsForm( plotDrawable2D.grobs, start, end, earliestTime, latestTime);
				if( form.ShowDialog() == DialogResult.OK )
				{
					string[] combinedList = form.Channels ;
					System.String[] channels = new string[combinedList.Length] ;
					System.String[] channelIds = new string[combinedList.Length] ;
					System.String[] instruments = new string[combinedList.Length] ;

					int i = 0 ;
					foreach( System.String name in combinedList )
					{
						// Each selected name is split at its first '.', so "Det.Temp.A" becomes
						// instrument "Det" and channel id "Temp.A".
						int index = name.IndexOf('.');
						string[] parts = name.Split(new char[]{'.'});
						instruments[i] = name.Substring(0, index);
						channelIds[i] = name.Substring(index+1);
                        channels[i] = name;
						i++;
					}

					string filename = form.Filename;
					System.DateTime saveStart = form.Start;
					System.DateTime saveEnd = form.End;

					// Only an exact ".csv" extension selects the text writer. Any other extension,
					// including ".CSV", uses SaveChannelsAs, which also receives the combined
					// names.
					string ext = System.IO.Path.GetExtension(filename);

					if (null != iRemoteStatusCollator)
					{
						// FileMode.Create overwrites an existing file, and FileShare.None keeps
						// other handles out while the collator writes.
						using (System.IO.Stream st = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
						{
							if( ext == ".csv" )
								iRemoteStatusCollator.SaveChannelsAsText(instruments, channelIds, saveStart, saveEnd, st) ;
							else
								iRemoteStatusCollator.SaveChannelsAs(instruments, channelIds, channels, saveStart, saveEnd, st) ;
						}
					}
				}

                if (EnableUpdates)
                    EnableUpdatesXX();
			}
			catch(Exception x)
			{
				// Any failure while saving is logged and reported with a warning box titled by the
				// print title resource.
				TraceLog.WriteException(x, "StatusPlot.MenuClickSaveAs");
				AcquityMessageBox.Show(Resources.GetString("StatusPlot_SaveError"),
					Resources.GetString("StatusPlot_PrintTitle"), MessageBoxButtons.OK, 
					AcquityMessageBox.MessageType.Warning);
			}

			F1HelpFilter.SetPreviousHelpID( helpContext, helpTopic );
		}

        #endregion

		/// <summary>
		/// Creates the bottom-right time label and indicator arrow, which the EnableUpdates setter
		/// shows only while updates are off. It also wires the mouse handlers that pause polling
		/// during a left-button drag.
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
            this.currentTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.currentTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.currentTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.CollageUserFillColor;
            this.currentTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.CollageConsoleTitleServer;
            this.currentTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.currentTimeLabel.DecimalPlaces = -1;
            this.currentTimeLabel.Exclusive = false;
            this.currentTimeLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.currentTimeLabel.ForeColor = System.Drawing.Color.Navy;
            this.currentTimeLabel.Location = new System.Drawing.Point(705, 467);
            this.currentTimeLabel.Name = "currentTimeLabel";
            this.currentTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NUMBER;
            this.currentTimeLabel.Offline = false;
            this.currentTimeLabel.Size = new System.Drawing.Size(118, 14);
            this.currentTimeLabel.TabIndex = 4;
            this.currentTimeLabel.Text = "              ";
            this.currentTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.currentTimeLabel.WordWrap = false;
            // 
            // indicatorArrow
            // 
            this.indicatorArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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

        /// <summary>
        /// Copies the dialog's grid choices onto the base plot and redraws, so a change is visible
        /// at once.
        /// </summary>
        private void UpdateGridOptions()
        {
            GridLinesPerMinorTick = _plotProperties.GridLinesPerMinorTick;
            GridLineStyle = _plotProperties.Style.ToString();
            RedrawPlot();
        }

        /// <summary>
        /// At most seven items: enable updates, full view, zoom out, properties, save, capture and
        /// print. The four optional ones are dropped by their flags, so FullMenu = false gives
        /// exactly three. The capture item fills the current index, and only the print item
        /// advances it, so the array is filled exactly in both cases.
        /// </summary>
        private void CreateMenu()
        {
            int menuItemCount = 7;
            if (! showEnableUpdateMenuItem)
                menuItemCount--;
            if (!showFullViewMenuItem)
                menuItemCount--;
            if (!showZoomOutMenuItem)
                menuItemCount--;
            if (!showPrintMenuItem)
                menuItemCount--;

            menuItemsSedoniaPlot = new MenuItem[menuItemCount];

            int itemIndex = 0;
            if (showEnableUpdateMenuItem)
            {
                // Kept in a field so the EnableUpdates setter can sync its check mark. It starts
                // checked, matching the default of isRealtimeUpdateEnabled.
                enableMenu = new System.Windows.Forms.MenuItem();
                menuItemsSedoniaPlot[itemIndex] = enableMenu;
                menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_EnableUpdates");
                menuItemsSedoniaPlot[itemIndex].Checked = true;
                menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuEnableUpdates);
                ++itemIndex;
            }

            if (showFullViewMenuItem)
            {
                menuItemsSedoniaPlot[itemIndex] = new System.Windows.Forms.MenuItem();
                menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_FullView");
                menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickFullView);
                ++itemIndex;
            }

            if (showZoomOutMenuItem)
            {
                menuItemsSedoniaPlot[itemIndex] = new System.Windows.Forms.MenuItem();
                menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_ZoomOut");
                menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickZoomOut);
                ++itemIndex;
            }

            menuItemsSedoniaPlot[itemIndex] = new System.Windows.Forms.MenuItem();
            menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_PlotProperties");
            menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickPlotProperties);
            ++itemIndex;

			saveAsMenu = new System.Windows.Forms.MenuItem();
			menuItemsSedoniaPlot[itemIndex] = saveAsMenu;
			menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_SavePlotFile");
			menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickSaveAs);
			++itemIndex;

            menuItemsSedoniaPlot[itemIndex] = new System.Windows.Forms.MenuItem();
            menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_CapturePlot");
            menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickPrintBMP);

            if (showPrintMenuItem)
            {
                itemIndex++;
                menuItemsSedoniaPlot[itemIndex] = new System.Windows.Forms.MenuItem();
                menuItemsSedoniaPlot[itemIndex].Text = Resources.GetString("StatusPlot_Print");
                menuItemsSedoniaPlot[itemIndex].Click += new System.EventHandler(this.MenuClickPrint);
            }

        }

        /// <summary>
        /// Lazily creates the ChannelProperties serializer and reuses it for every channel node
        /// that is read or written.
        /// </summary>
        private XmlSerializer GetChannelSerializer()
        {
            if (null == _xmsChannel)
                _xmsChannel = new System.Xml.Serialization.XmlSerializer(typeof(PropertiesDialog.ChannelProperties));

            return _xmsChannel;
        }

        /// <summary>
        /// Lazily creates the PlotProperties serializer, shared by AddPlotProperties and
        /// OnPropertiesRequest.
        /// </summary>
        private XmlSerializer GetPlotPropertiesSerializer()
        {
            if (null == _xmsPlot)
                _xmsPlot = new System.Xml.Serialization.XmlSerializer(typeof(PropertiesDialog.PlotProperties));

            return _xmsPlot;
        }

        private void AddPlotProperties( XmlDocument settings )
        {
            // Name is the control's name, so every StatusPlot instance keeps its own settings
            // subtree.
            string xPath = string.Format("/Settings/StatusPlot/{0}/PlotProperties", Name);
            XmlElement properties = (XmlElement)settings.SelectSingleNode(xPath);
            PropertiesDialog.PlotProperties plotProperties = null;
            if (null != properties)
            {
                System.Xml.Serialization.XmlSerializer fileSer = GetPlotPropertiesSerializer();

                // A node that cannot be deserialized is replaced with defaults: no grid and no
                // lines per minor tick. Those defaults are written into its first child and the
                // settings file is saved at once.
                try
                {
                    string xml = properties.InnerXml;
                    System.IO.StringReader sr = new System.IO.StringReader(xml);
                    plotProperties = (PropertiesDialog.PlotProperties)fileSer.Deserialize(sr);
                }
                catch (Exception)
                {
                    // Set defaults
                    plotProperties = new PropertiesDialog.PlotProperties();
                    plotProperties.GridLinesPerMinorTick = false;
                    plotProperties.Style = PropertiesDialog.GridStyle.None;

                    // Save to settings file
                    StringBuilder xmlText = new System.Text.StringBuilder();
                    xmlText.Length = 0;
                    System.IO.TextWriter textWriter = new System.IO.StringWriter(xmlText);
                    fileSer.Serialize(textWriter, plotProperties);

                    XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    System.IO.TextReader txtRdr = new System.IO.StringReader(xmlText.ToString());
                    xmlDoc.Load(txtRdr);

                    System.Xml.XmlNode node = settings.ImportNode(xmlDoc.DocumentElement, true);
                    System.Xml.XmlNode nodeFirst = properties.FirstChild;
                    properties.ReplaceChild(node, nodeFirst);
                    // This save happens outside the AcquitySettingsLock taken by GetSettings.
                    settings.Save(AcquitySettings.SettingsFilePath) ;
                }
            }
            else
            {
                // Set defaults
                plotProperties = new PropertiesDialog.PlotProperties();
                plotProperties.GridLinesPerMinorTick = false;
                plotProperties.Style = PropertiesDialog.GridStyle.None;
            }

            // Whichever path ran, the chosen properties are pushed to the base grid settings here,
            // but the plot is not redrawn.
            _plotProperties = plotProperties;
            GridLineStyle = plotProperties.Style.ToString();
            GridLinesPerMinorTick = plotProperties.GridLinesPerMinorTick;
        }

        /// <summary>
        /// The name of a channel's node under the plot's Channels settings: the curve id with spaces, '#', ';' and
        /// parentheses replaced by '_'.
        /// </summary>
        private static string ChannelNodeName(string curveId)
        {
            // For example, a curve id "Pump 1 (A)" maps to "Pump_1__A_". Dots are kept, so
            // "Det.Flow" maps unchanged.
            return curveId.Replace(' ', '_').Replace('#', '_').Replace(';', '_').Replace('(', '_').Replace(')', '_');
        }

        /// <summary>
        /// Add a channel to the grobs, filter it out if it is not present in the instrument configuration
        /// </summary>
        private void AddChannel( XmlDocument settings, 
                                string instrument,
                                string localChannelName,
                                string channelId,
                                string unit )
        {
            // Filter by config file settings
            bool showConsolePlot = true;
            // Starts every channel as visible. The compatibility module, the instrument's identity
            // info and its configuration XML may then hide it or drop it before a grob and a
            // ChannelProperties entry are created.
            XmlNode channelNode = null;
            bool visibleByDefault = true;

            // The untransformed id names the curve and its settings node. The transformed
            // channelId is used for configuration lookups, for matching existing grobs and for
            // channelsToShowOnInit.
            string originalChannelId = channelId;

            // All instrument-based filtering needs both a remote interface and a non-empty
            // instrument name. Otherwise only the saved settings decide.
            if (null != iRemote && instrument != "")
            {
                // Get system configuration element for this collator
                ElveZa.Remote.IInstrumentBase inst = iRemote.GetRemoteInterface(instrument);

                // See if the compatibility code wants to remap anything for us
                ICompatibility compat = this.compatibilityTable[instrument] as ICompatibility;
                if (null != compat)
                {
                    // An empty id returned by the compatibility module means the channel does not
                    // exist. The method then returns before any grob or properties entry is
                    // created.
                    channelId = compat.TransformChannelId(channelId);

                    //  If the channel doesn't exist, don't add it to the grobs and return
                    if (channelId.Length == 0)
                        return;
                }

                if (null != inst)
                {
                    string configVarName = string.Empty;
                    Type type = inst.GetType();
                    if (null != type)
                    {
                        // Remove the AMT part of a class name to get the related interface
                        string t = type.Name;
                        // Type name with a trailing "AMT" removed and an "I" prepended is looked
                        // up, ignoring case, as an interface of the instance. A class named XAMT
                        // leads to interface IX.
                        if( t.EndsWith( "AMT" ) )
                            t = t.Substring( 0, t.Length - 3);

                        Type instIF = type.GetInterface("I"+t, true);
                        if (null != instIF)
                        {
                            // The interface's assembly supplies the configuration variable name
                            // and, when IsServer160 is true, the default visibility. The injection
                            // marks channel is excluded from both.
                            IdentityInfo info = new IdentityInfo(instIF.Assembly);
                            if (null != info && info.IsValid && localChannelName.CompareTo(Resources.GetString("StatusPlot_InjectionMarks")) != 0)
                            {
                                configVarName = info.ConfigVarName(channelId);
                                if (IsServer160)
                                    visibleByDefault = info.IsConsolePlot(channelId);
                            }

                            // When IsServer160 is true, IConsolePlots decides through
                            // showConsolePlot. Otherwise the configuration XML node named by
                            // configVarName decides through channelNode.
                            if (IsServer160)
                            {
                                if (inst is ElveZa.Remote.IConsolePlots)
                                {
                                    ElveZa.Remote.IConsolePlots plots = inst as ElveZa.Remote.IConsolePlots;
                                    if (null != plots)
                                        showConsolePlot = plots.ShowConsolePlot(channelId);
                                }
                            }
                            else
                            {
                                if (!configVarName.Equals(string.Empty))
                                {
                                    string configXml = inst.ConfigurationXml;
                                    if (null != configXml && configXml != "")
                                    {
                                        // Open the file
                                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                                        // With a null resolver, external entities and DTDs
                                        // referenced by the configuration string are not fetched
                                        // while it is parsed.
                                        doc.XmlResolver = null;
                                        doc.LoadXml(configXml);
                                        System.Xml.XmlElement config = doc.DocumentElement;
                                        // configVarName is used as an XPath relative to the root
                                        // element. A missing node leaves channelNode null, which
                                        // counts as visible.
                                        channelNode = config.SelectSingleNode(configVarName);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // check the set of curves for this curve id, and remove it if it is hidden
            foreach (GrCurve grob in plotDrawable2D.grobs)
            {
                // If the curve already exists, it is removed when hidden, and the method returns
                // without touching its properties.
                if (instrument + "." + channelId == grob.id)
                {
                    // Hidden means visibleByDefault is false or the node's text equals "FALSE",
                    // ignoring case. showConsolePlot is not part of this test.
                    if (!(visibleByDefault && (null == channelNode || channelNode.InnerText.ToUpper() != "FALSE")))
                        plotDrawable2D.RemoveGrob(grob, true);
                    return;
                }
                else if (localChannelName.CompareTo(Resources.GetString("StatusPlot_InjectionMarks")) != 0)
                {
                    // channels other than injection marks are skipped when the
                    // instrument configuration hides them.
                    if (!(visibleByDefault && (null == channelNode || channelNode.InnerText.ToUpper() != "FALSE")))
                        return;
                }
            }

            // Pressure units are rewritten for display. If the native units were "psi" and the
            // display units "bar", then "psi" becomes "bar" and "psi/s" becomes "bar/s".
            if (unit == nativePressureUnits)
                unit = _pressureUnits;
            else if (unit.StartsWith(nativePressureUnits))
                unit = _pressureUnits + unit.Substring(3);
            
            // A grob is created only when showConsolePlot is true as well as passing the
            // visibility test. Even without a grob, the properties below are still stored.
            string curveId = instrument + "." + originalChannelId;
            // A grob is added only when the config node is absent or does not read FALSE. This
            // matches the removal check above.
            if( showConsolePlot && visibleByDefault != false && (channelNode == null || channelNode.InnerText.ToUpper() != "FALSE") )
                AddGrob(curveId, localChannelName, unit, this.iRemote);

            // Build XPath for properties node
            string legalCurveId = ChannelNodeName(curveId);
            string xPath = string.Format("/Settings/StatusPlot/{0}/Channels/{1}", Name, legalCurveId);
            // Saved properties live under Channels/<ChannelNodeName>. A deserialization exception
            // here is not caught locally, so it ends the AddChannels loop for the remaining
            // channels.
            XmlElement properties = (XmlElement)settings.SelectSingleNode(xPath);
            
            GrCurve curve = FindGrob(curveId);
            
            PropertiesDialog.ChannelProperties channelProps = null;

            if (null != properties)
            {
                System.Xml.Serialization.XmlSerializer fileSer = GetChannelSerializer();

                string xml = properties.InnerXml;
                System.IO.StringReader sr = new System.IO.StringReader(xml);
                channelProps = (PropertiesDialog.ChannelProperties)fileSer.Deserialize(sr);
            }
            else
            {
                channelProps = new PropertiesDialog.ChannelProperties(curveId);
                // Injection marks default to extreme compression and a fixed 0 to 1 scale, so
                // marks plot as full-height spikes.
                if (localChannelName == Resources.GetString("StatusPlot_InjectionMarks"))
                {
                    channelProps.dataProcessing = PropertiesDialog.CompressionType.Extreme;
                    channelProps.autoscale = false;
                    channelProps.manualMaxScale = 1f;
                    channelProps.manualMinScale = 0f;
                }
            }

            if (null != channelsToShowOnInit)
            {
                // A non-empty list overrides saved visibility: the channel is hidden unless its id
                // matches an entry, ignoring case.
                if (channelsToShowOnInit.Length > 0)
                {
                    channelProps.visible = false;
                    for (int i = 0; i < channelsToShowOnInit.Length; ++i)
                    {
                        if (channelId.ToUpper() == channelsToShowOnInit[i].ToUpper())
                        {
                            channelProps.visible = true;
                            break;
                        }
                    }
                }
            }

            // Stored even when no grob was created, so LoadDataInternal and GetStatus still
            // request data for this id.
            channelProperties[curveId] = channelProps;

            if (null != curve)
            {
                 // Applies to new curves and to curves that already existed and were kept visible.
                 SetCurveProperties(curve, channelProps);
            }
        }

        private void SetCurveProperties( GrCurve curve, PropertiesDialog.ChannelProperties properties )
        {
            curve.visible = properties.visible ;
            // The pen is replaced only when its color differs, and the old pen is disposed first.
            if (curve.pen.Color != properties.lineColor)
            {
                curve.pen.Dispose();
                curve.pen = new Pen(properties.lineColor);
            }
            curve.yAxisIndividualScalingMinY = properties.manualMinScale ;
            curve.yAxisIndividualScalingMaxY = properties.manualMaxScale ;
            // Autoscale picks automatic scaling. Otherwise the manual min and max set just above
            // bound the y axis.
            curve.yAxisIndividualScaling = properties.autoscale ? GrCurve.ScalingType.AutoScaled : GrCurve.ScalingType.ManualScaled;
        }

        private void ForceOneChannelVisible()
        {
            // force at least one curve in the plot to be visible
            if (this.plotDrawable2D.grobs.Count == 0)
                return;
            // Only the curve is changed. The matching ChannelProperties entry keeps its saved
            // visible value.
            bool foundVisible = false;
            foreach (GrCurve g in plotDrawable2D.grobs)
            {
                if (g.visible)
                {
                    foundVisible = true;
                    break;
                }
            }
            if (!foundVisible)
            {
                GrCurve g = (GrCurve) plotDrawable2D.grobs[0];
                g.visible = true;
            }
        }

        public void AddChannels( string[] filterNames )	// list of instrument types to filter on, i.e. "Detector"
        {
            // The settings document is loaded once and reused for every channel. Any exception is
            // logged and ends the method, which also skips ForceOneChannelVisible and the interval
            // reset.
            try
            {
                XmlDocument settings = GetSettings();
                AddPlotProperties(settings);

                // Add all the channels in the system
                if (null != iRemoteStatusCollator)
                {
                    string[] instruments = iRemoteStatusCollator.GetInstrumentNames();

                    // For each instrument
                    foreach (string instrument in instruments)
                    {
                        // Make sure the instrument is defined.
                        if (null == instrument)
                            continue;

                        // If the user has specified a certain list of instruments, do not add others.
                        if (null != filterNames && filterNames.Length > 0)
                        {
                            bool found = false;
                            foreach (string filterName in filterNames)
                            {
                                if (instrument == filterName)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                                continue;
                        }

                        string[] channelNames = iRemoteStatusCollator.GetChannelNames(instrument);
                        string[] channelIds = iRemoteStatusCollator.GetChannelIds(instrument);
                        string[] units = iRemoteStatusCollator.GetUnits(instrument);
						// Names, ids and units are parallel arrays indexed together by position.
						if (null != channelNames && null != units)
						{
							// For each channel
							for (int i = 0;
								i < channelNames.Length;
								++i)
							{
								AddChannel(settings, instrument, channelNames[i], channelIds[i], units[i] );
							}
						}
                    }

                    // Runs once after all instruments, so at least one curve is visible whenever
                    // any exists.
                    ForceOneChannelVisible();
                }

                // Resets the base sample interval to 100 ms after adding channels, whatever window
                // is set.
                SampleIntervalMs = 100;

            }
            catch (Exception x)
            {
                TraceLog.WriteException(x, "Error in StatusPlot.AddChannels");
            }

        }

		//Plot point hash
		private void PlotPoints(System.Collections.IDictionary pointHash)
		{
			//Display in graph
			try
			{
				// Each entry's key is a curve id and its value a PointData. Other value types are
				// ignored, and an exception stops the remaining entries.
				System.Collections.IDictionaryEnumerator tables = pointHash.GetEnumerator(); 
				while (tables.MoveNext())
				{
					PointData pointData = tables.Value as PointData;
					if (null != pointData)
					{
                        AppendPlotdata((string)tables.Key, pointData.xValues, pointData.yValues, 0f, WindowMinutes);
					}
				}
			}
            catch (Exception x)
            {
                TraceLog.WriteException(x, "Error in StatusPlot.PlotPoints");
            }
		}

		//Compile data points to be plotted
        private class PointData
        {
            /// <summary>
            /// Parallel arrays: xValues[i] holds the DateTime ticks at which yValues[i] was
            /// sampled.
            /// </summary>
            public float[] yValues;
            public long[] xValues;
        }

		/// <summary>
		/// Start polling for real time updates
		/// </summary>
		private void EnableUpdatesXX()
        {
            // Starts or resumes polling without touching isRealtimeUpdateEnabled, so the menu
            // state and EnableUpdates stay as they were.
            if (null != realtimeThread)
                realtimeThread.EnableUpdates = true;
        }

		/// <summary>
		/// Stop polling for real time updates
		/// </summary>
        private void DisableUpdates()
        {
            // Pauses polling only. EnableUpdates still reports its previous value, which lets
            // callers resume afterwards.
            if (null != realtimeThread)
                realtimeThread.EnableUpdates = false;
        }

        /// <summary>
        /// Update the plot with the latest data pushed onto the collators
        /// </summary>
        private void OneShotUpdate()
        {
            if (null != realtimeThread)
                realtimeThread.OneShotUpdate();
        }

        /// <summary>
        /// Erase all recorded data and reset for plotting
        /// </summary>
        private void ResetPlot()
        {
            // Clears every channel the collator lists, whether or not it has properties. It also
            // nulls endPoint so the next poll starts again from each channel's end time.
            if (null != iRemoteStatusCollator)
            {
                string[] collatorList = iRemoteStatusCollator.GetInstrumentNames();
                foreach (string collatorName in collatorList)
                {
                    string[] ids = iRemoteStatusCollator.GetChannelIds(collatorName);
                    if (null == ids)
                        continue;

                    foreach (string id in ids)
                    {
                        string name = collatorName + "." + id;
                        ClearData(name);
                        endPoint[name] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Poll for latest data
        /// </summary>
        private void GetStatus(out object oDictionary)
        {
            // The status object is null when there is no collator or when an exception occurs
            // before the dictionary is created. An exception after that is logged and leaves the
            // dictionary partly filled.
            oDictionary = null ;
            try
            {
                if (null != iRemoteStatusCollator)
                {
                    string[] instruments = iRemoteStatusCollator.GetInstrumentNames();

                    // Update data dictionaries
                    System.Collections.IDictionary dictionary = new System.Collections.Specialized.HybridDictionary(15);
                    oDictionary = dictionary;

                    {
                        int intervalMs = sampleIntervalMs;
                        // The ideal interval is recomputed every poll: 30 minutes gives
                        // 30*60000/2000 = 900 ms.
                        intervalMs = WindowMinutes * 60000 / maxPoints;
                        sampleIntervalMs = intervalMs; //Set ideal value for next update
                    }
                    System.TimeSpan span = new System.TimeSpan(0, WindowMinutes, 0);

                    // For each instrument
                    foreach (string instrument in instruments)
                    {
                        // Get all the channel and instrument names.
                        string[] channelIds = iRemoteStatusCollator.GetChannelIds(instrument);
                        string[] units = iRemoteStatusCollator.GetUnits(instrument);
                        if (null == channelIds || null == units )
                            continue;

                        // actualEnd receives the end time reported by the collator. latest holds
                        // tick zero and is compared with each channel's end time; earliest holds
                        // the current time and is used when that end time is unset.
                        System.DateTime actualEnd = new System.DateTime(0);
                        System.DateTime earliest = System.DateTime.Now;
                        System.DateTime latest = new System.DateTime(0);
                        System.DateTime latestChannelEnd = System.DateTime.Now;

                        // Counts every channel id, including those without properties, so it stays
                        // aligned with the collator's per-instrument channel order used by
                        // GetEndTime and units.
                        int channelIndex = 0;

                        // For each channel
                        foreach (string channelName in channelIds)
                        {
                            string name = instrument + "." + channelName;
                            if (channelProperties.Contains(name))
                            {
                                if (null == endPoint[name])
                                {
                                    // An end time equal to tick zero means none is recorded, and
                                    // the read then starts at now minus the window. Otherwise it
                                    // starts at the channel's end minus the window: an end of
                                    // 10:30 with a 10-minute window starts at 10:20.
                                    System.DateTime channelEndTime = iRemoteStatusCollator.GetEndTime(instrument, channelIndex);
                                    if (channelEndTime == latest)
                                        latestChannelEnd = earliest - span;
                                    else
                                        latestChannelEnd = channelEndTime - span;
                                }
                                else
                                    latestChannelEnd = (System.DateTime)endPoint[name];

                                System.DateTime updateStart = latestChannelEnd;
                                float[] data;
                                // In Latest mode only data after latestChannelEnd is read, and the
                                // collator reports where that data ends through actualEnd.
                                if (startType == PropertiesDialog.StartStyle.Latest)
                                {
                                    // Real time update
                                    data = iRemoteStatusCollator.ReadNewChannelData(instrument, channelName, latestChannelEnd,
                                        sampleIntervalMs, (int)((PropertiesDialog.ChannelProperties)channelProperties[name]).dataProcessing, out actualEnd  );
                                }
                                else
                                {
                                    // Update original time span
                                    updateStart = customStartTime ;
                                    // Outside Latest mode the whole custom window is re-read on
                                    // every poll. The spacing follows from the span and the points
                                    // returned: 10 minutes and 2000 points gives 300 ms.
                                    actualEnd = customStartTime + span  ;
                                    data = iRemoteStatusCollator.ReadChannel(instrument, channelName, updateStart, actualEnd, maxPoints, (int)((PropertiesDialog.ChannelProperties)channelProperties[name]).dataProcessing );
                                    int millisAInterval = (int)(span.TotalMilliseconds/data.Length);
                                    sampleIntervalMs = millisAInterval ;
                                }
                                TimeSpan timeInterval = new TimeSpan(0, 0, 0, 0, sampleIntervalMs) ;

                                // add data to dictionary
                                PointData pointData = new PointData();
                                pointData.yValues = data;

                                // convert pressure units if they don't match the current setting
                                if (units[channelIndex].StartsWith(nativePressureUnits) && units[channelIndex] != _pressureUnits)
                                {
                                    for (int i = 0; i < data.Length; ++i)
                                        pointData.yValues[i] = (float) (data[i] * _pressureFactor) ;
                                }

                                // Timestamps start at the read's start time and step by
                                // sampleIntervalMs, one per returned value.
                                latestChannelEnd = updateStart ;
                                long[] xvals = new long[data.Length];
                                for(int i=0; i<xvals.Length; i++)
                                {
                                    xvals[i] = latestChannelEnd.Ticks ;
                                    latestChannelEnd += timeInterval ;
                                }
                                pointData.xValues = xvals;

                                // The entry is added even for an empty read, and PlotPoints then
                                // appends an empty set for that channel.
                                dictionary[name] = pointData;

                                // reset the starting point
                                if (data.Length != 0)
                                {
                                    // endPoint advances only when data came back, so an empty read
                                    // is retried from the same start on the next poll.
                                    endPoint[name] = actualEnd;
                                }
                            }

                            ++channelIndex;
                        }
                    }
                }
            }

            catch(Exception x)
            {
                TraceLog.WriteException(x, "Error in StatusPlot.GetStatus");
            }
        }

        private XmlDocument GetSettings()
        {
            // The whole load and the path building happen under AcquitySettingsLock. The lock is
            // released before the callers save.
            XmlDocument settings = new System.Xml.XmlDocument();
            settings.XmlResolver = null;
            string xPath;
            using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
            {
                try
                {
                    // After loading, missing Settings, StatusPlot, <Name> and Channels elements
                    // are created in memory only. Nothing is saved here.
                    settings.Load(AcquitySettings.SettingsFilePath);
                    xPath = "/Settings";
                    XmlElement settingsNode = (XmlElement)settings.SelectSingleNode(xPath);
                    if (null == settingsNode)
                    {
                        settingsNode = settings.CreateElement("Settings");
                        settings.AppendChild(settingsNode);
                    }

                    xPath += "/StatusPlot";
                    XmlElement plotNode = (XmlElement)settings.SelectSingleNode(xPath);
                    if (null == plotNode)
                    {
                        plotNode = settings.CreateElement("StatusPlot");
                        settingsNode.AppendChild(plotNode);
                    }

                    xPath = xPath + "/" + Name;
                    XmlElement nameNode = (XmlElement)settings.SelectSingleNode(xPath);
                    if (null == nameNode)
                    {
                        nameNode = settings.CreateElement(Name);
                        plotNode.AppendChild(nameNode);
                    }

                    xPath += "/Channels";
                    XmlElement channelsNode = (XmlElement)settings.SelectSingleNode(xPath);
                    if (null == channelsNode)
                    {
                        channelsNode = settings.CreateElement("Channels");
                        nameNode.AppendChild(channelsNode);
                    }
                }
                catch (Exception x)
                {
                    // A load failure is logged, and an empty or partly built document is returned.
                    // Callers then find no nodes and fall back to defaults.
                    TraceLog.WriteException(x, "Error in StatusPlot.GetSettings");
                }
            }
            return settings;
        }

        /// <summary>
        /// Bring up a properties dialog.
        /// </summary>
        private void OnPropertiesRequest()
        {
            // The dialog is filled with the current window, start type, data time limits and
            // properties, and polling is turned off while it is open. Cancel restores the previous
            // EnableUpdates value; OK saves the settings and reloads according to the new start
            // type.
            PropertiesDialog dialog = new PropertiesDialog(true);
            dialog.Duration = WindowMinutes;
            dialog.StartType = startType;
            System.DateTime lastDataTime = System.DateTime.Now;
            System.DateTime firstDataTime = System.DateTime.Now;

            if (null != iRemoteStatusCollator)
            {
                lastDataTime = iRemoteStatusCollator.GetLatestDataTime();
                firstDataTime = iRemoteStatusCollator.GetEarliestDataTime();
            }
            TimeSpan span = new TimeSpan(0, WindowMinutes, 0);
            // Seconds are dropped for Custom, so 10:23:45 becomes 10:23:00.
            switch (startType)
            {
                case PropertiesDialog.StartStyle.Latest:
                    customStartTime = lastDataTime - span;
                    break;
                case PropertiesDialog.StartStyle.Earliest:
                    if (null != iRemoteStatusCollator)
                        customStartTime = iRemoteStatusCollator.GetEarliestDataTime();
                    break;
                case PropertiesDialog.StartStyle.Custom:
                    customStartTime = new DateTime(customStartTime.Year, customStartTime.Month, customStartTime.Day, customStartTime.Hour, customStartTime.Minute, 0);
                    break;
            }


            // The dialog expresses the custom start as whole minutes after the first data time.
            // First data at 08:00 with a custom start of 09:30 gives 90.
            if (startType == PropertiesDialog.StartStyle.Custom)
            {
                TimeSpan ts = customStartTime - firstDataTime;
                dialog.CustomStartTime = (int)ts.TotalMinutes;
                dialog.SetTimeLimits(firstDataTime, lastDataTime, WindowMinutes);
            }
            else
            {
                TimeSpan ts = customStartTime - firstDataTime;
                dialog.CustomStartTime = (int)ts.TotalMinutes;
                dialog.SetTimeLimits(firstDataTime, lastDataTime, WindowMinutes);
            }

            // The settings are re-read so the dialog starts from the plot properties saved in the
            // file, not the ones in memory.
            XmlDocument settings = GetSettings();
            AddPlotProperties(settings);
            dialog.SetChannelProperties(plotDrawable2D, channelProperties, iRemote );
            dialog.AllPlotProperties = _plotProperties;

			// disable updates whilst the trending properties dialog is open
			bool wasEnabled = EnableUpdates;
			// Going through the setter means the label and arrow appear and UpdateEnableChanged
			// fires if updates were on.
			EnableUpdates = false;

            if (DialogResult.OK == dialog.ShowDialog())
            {
                try
                {
                    // Any accepted change discards zoom, since the reload below replaces the view.
                    _zoomStack.Clear();
                    OnZoomLevelChanged();

                    _plotProperties = dialog.AllPlotProperties ;
                    UpdateGridOptions();

                    // The settings are re-read after the dialog closes, so the edits are written
                    // into the file's current contents.
                    settings = GetSettings();
                    System.Xml.Serialization.XmlSerializer fileSer = null;
                    fileSer = GetPlotPropertiesSerializer();
                    StringBuilder xmlText = new System.Text.StringBuilder();
                    xmlText.Length = 0;
                    System.IO.TextWriter textWriter = new System.IO.StringWriter(xmlText);
                    fileSer.Serialize(textWriter, _plotProperties);

                    XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    System.IO.TextReader txtRdr = new System.IO.StringReader(xmlText.ToString());
                    xmlDoc.Load(txtRdr);
                    System.Xml.XmlNode node = settings.ImportNode(xmlDoc.DocumentElement, true);

                    string xPath = string.Format("/Settings/StatusPlot/{0}/PlotProperties", Name);
                    XmlElement properties = (XmlElement)settings.SelectSingleNode(xPath);
                    // A missing PlotProperties element is created under the plot's node. An
                    // existing one has its first child replaced.
                    if (null == properties)
                    {
                        string pathBase = string.Format("/Settings/StatusPlot/{0}", Name);
                        XmlElement target = (XmlElement)settings.SelectSingleNode(pathBase);
                        properties = settings.CreateElement("PlotProperties");
                        target.AppendChild(properties);
                        properties.AppendChild(node);
                    }
                    else
                    {
                        XmlNode nodeFirst = properties.FirstChild;
                        properties.ReplaceChild(node, nodeFirst);
                    }

                    xPath = string.Format("/Settings/StatusPlot/{0}/Channels", Name);
                    XmlElement channels = (XmlElement)settings.SelectSingleNode(xPath);

                    fileSer = GetChannelSerializer();
                    // Each curve's properties, as edited in the dialog, are saved under the node
                    // name that AddChannel reads back, then applied to the curve.
                    for (int i=0; i<plotDrawable2D.grobs.Count; ++i)
                    {
                        GrCurve curve = (GrCurve) plotDrawable2D.grobs[i] ;

                        PropertiesDialog.ChannelProperties channelProps = dialog.get_properties(curve ) ;

                        xmlText.Length = 0;
                        textWriter = new System.IO.StringWriter(xmlText);
                        fileSer.Serialize(textWriter, channelProps);

                        xmlDoc = new System.Xml.XmlDocument();
                        txtRdr = new System.IO.StringReader(xmlText.ToString());
                        xmlDoc.Load(txtRdr);
                        node = settings.ImportNode(xmlDoc.DocumentElement, true);

                        // The node AddChannel reads this channel's properties from.
                        string id = ChannelNodeName(channelProps.name);
                        XmlElement channelProperties = (XmlElement)channels.SelectSingleNode(id);
                        if (null == channelProperties)
                        {
                            channelProperties = settings.CreateElement(id);
                            channels.AppendChild(channelProperties);

                            channelProperties.AppendChild(node);

                        }
                        else
                        {
                            XmlNode nodeFirst = channelProperties.FirstChild;
                            channelProperties.ReplaceChild(node, nodeFirst);
                        }

                        SetCurveProperties(curve, channelProps);
                    }

                    // The whole document is written back in one save after every channel has been
                    // updated.
                    settings.Save(AcquitySettings.SettingsFilePath);
                }

                catch (Exception x)
                {
                    TraceLog.WriteException(x, "Error in StatusPlot.OnPropertiesRequest");
                }

                // Runs even if saving failed. The new duration becomes both the live window and
                // the ResetFullView length.
                ForceOneChannelVisible();
                _fullDuration = WindowMinutes = dialog.Duration;
                span = new TimeSpan(0, WindowMinutes, 0);

                PropertiesDialog.StartStyle oldStyle = startType ;
                StartType = dialog.StartType;

                // The custom start is rebuilt from the first data time plus the dialog's minutes.
                TimeSpan duration = new TimeSpan(0, dialog.CustomStartTime, 0);
                customStartTime = firstDataTime + duration;

                // All curves are emptied and endPoint nulled before reloading, so old data never
                // mixes with the new mode.
                ResetPlot(); //Erase data before plotting
                switch (dialog.StartType)
                {
                    case PropertiesDialog.StartStyle.Latest:
                        if (null != iRemoteStatusCollator)
                        {
                            // Coming from another mode, polling alone refills the plot, because
                            // endPoint was nulled. Staying in Latest reloads the last window at
                            // once.
                            if( oldStyle != PropertiesDialog.StartStyle.Latest )
                                EnableUpdatesXX();
                            else
                            {
                                lastDataTime = iRemoteStatusCollator.GetLatestDataTime();
                                System.DateTime startDataTime = lastDataTime - span;
                                LoadData(startDataTime, lastDataTime);
                            }
                        }
                        // Goes through the setter, which fires UpdateEnableChanged because updates
                        // were turned off while the dialog was open.
                        EnableUpdates = true;
                        break;
                    case PropertiesDialog.StartStyle.Earliest:
                        if (null != iRemoteStatusCollator)
                        {
                            // The Earliest window is loaded once, and updates stay off so it does
                            // not move.
                            System.DateTime startDataTime = iRemoteStatusCollator.GetEarliestDataTime();
                            System.DateTime endDataTime = startDataTime + span;
                            LoadData(startDataTime, endDataTime);
                        }
                        EnableUpdates = false;
                        break;
                    case PropertiesDialog.StartStyle.Custom:
                        // The start is re-aligned to a whole minute before the fixed window is
                        // loaded.
                        customStartTime = new DateTime(customStartTime.Year, customStartTime.Month, customStartTime.Day, customStartTime.Hour, customStartTime.Minute, 0);
                        EnableUpdates = false;
                        customEndTime = customStartTime + span;
                        LoadData(customStartTime, customEndTime);
                        break;
                }
            }
            else
                EnableUpdates = wasEnabled;
        }

        private void StatusPlot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A left-button press pauses polling without changing EnableUpdates, so a drag or zoom
            // box works on a still plot.
            if (MouseButtons.Left == e.Button && EnableUpdates)
            {
                DisableUpdates();
            }
        }

        private void StatusPlot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                // Polling resumes only if EnableUpdates is still true, since the zoom handlers may
                // have turned it off during the drag.
                if (EnableUpdates)
                    EnableUpdatesXX();
            }
        }

        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // The neutral UI culture is set on the calling thread before each poll, so resource
            // strings resolve the same way whichever thread runs it.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);
            GetStatus(out statusObject);
        }

        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(AcquityResources.NeutralCulture, true);

            // Anything other than a dictionary, including the null that GetStatus returns on early
            // failure, is ignored.
            System.Collections.IDictionary dictionary = statusObject as System.Collections.IDictionary;
            if (null != dictionary)
                PlotPoints(dictionary);
        }

        private void StatusPlot_OnZoomChanged(ElveZa.TalriLia.Grobs grobs)
        {
            // Ignored while _bControlZoomed is set. A zoom from an unzoomed state first turns
            // updates off, and every curve's current axis is stored in a new DataView.
            if (!_bControlZoomed)
            {
				// earliest and latest collect the visible time range at the axis edges.
				// earliestTime and latestTime collect the full stored range. Only visible sparse
				// curves contribute.
				long earliest = DateTime.MaxValue.Ticks;
				long latest = DateTime.MinValue.Ticks ;
				long earliestTime = DateTime.MaxValue.Ticks;
				long latestTime = DateTime.MinValue.Ticks ;
				long actualEndTime = DateTime.MaxValue.Ticks;

                DataView view = new DataView();
                view.axes = new RectangleF[grobs.Count];
				if (_zoomStack.Count == 0)
				{
                    EnableUpdates = false;
				}

				int i=0;
				foreach (Grob grob in grobs)
				{
					GrCurve curve = grob as GrCurve;
					if (null != curve)
					{
                        view.axes[i] = curve.currentAxis;

                        if (curve.visible)
                        {
                            Data2DSparseRingDownloadStream sparseData = curve.data2D as Data2DSparseRingDownloadStream;
                            if (null != sparseData)
                            {
                                long time = sparseData.PointTime(curve.currentAxis.Left);
                                if (0 == time)
                                    time = sparseData.EarliestPointTime();

                                if (0 != time)
                                {
                                    if (time < earliest)
                                    {
                                        earliest = time;
                                    }
                                }

                                time = sparseData.PointTime(curve.currentAxis.Right);
                                if (0 == time)
                                    time = sparseData.LatestPointTime();

                                if (0 != time)
                                {
                                    if (time > latest)
                                    {
                                        latest = time;
                                    }
                                }

                                time = sparseData.EarliestPointTime();
                                if (0 != time)
                                {
                                    if (time < earliestTime)
                                    {
                                        earliestTime = time;
                                    }
                                }

                                time = sparseData.LatestPointTime();
                                if (0 != time)
                                {
                                    if (time > latestTime)
                                    {
                                        latestTime = time;
                                    }
                                }

                            }
                        }
					}
					i++;
				}

                //used to calculate new start time for loaded data
                if (   earliest != 0 && latest != 0
                    && earliest != DateTime.MaxValue.Ticks && latest != DateTime.MinValue.Ticks)
                {
                    //Extend start of zoom box to start of earliest point in our grobs
                    view.start = new DateTime(earliestTime);
                    // The snapshot records the stored range and the current StartTime. PopZoom
                    // reloads and restores these when this level is popped.
                    view.end = new DateTime(latestTime);
                    view.xStart = StartTime;

                    System.DateTime start = new DateTime(earliest);
                    System.DateTime end = new DateTime(latest);

                    //Copy the grob's zoom box
                    TimeSpan oldTimeSpan = end - start;
                    // StartTime moves by the minutes between the stored end and the visible end.
                    // Data stored to 10:30 with a zoom ending at 10:20 adds 10.
                    TimeSpan shiftTimeSpan = view.end - end  ;
                    StartTime += (float)shiftTimeSpan.TotalMinutes;

                    LoadDataInternal(start, end);
                    base.FullView(true);
                    GrCurve firstCurve = grobs[0] as GrCurve;

                    // Every curve gets an x range spanning the first curve's reloaded data and the
                    // y range of the first curve's snapshot axis.
                    RectangleF axes = new RectangleF( firstCurve.data2D.XMin, view.axes[0].Y, firstCurve.data2D.XMax - firstCurve.data2D.XMin, view.axes[0].Height) ;

                    i=0;
                    foreach (Grob grob in grobs)
                    {
                        GrCurve curve = grob as GrCurve;
                        if (null != curve)
                        {
                            curve.currentAxis = axes ;
                        }
                        i++;
                    }

                    //if we've zoomed to limit of resolution, reset to full view	
                    if (oldTimeSpan.TotalMinutes >= 1.0)
                        _zoomStack.Push(view);
                    else
                        _bControlZoomed = true;
                }

                // Zooms shorter than a minute redraw without raising ZoomChanged and clear the
                // flag again. Pushed zooms raise the event.
                if (_bControlZoomed)
                {
                    _bControlZoomed = false;
                    RedrawPlot();
                }
                else
                    OnZoomLevelChanged();


            }
        }

        public void ResetFullView()
        {
            // Drops all zoom state. It does not change EnableUpdates or startType.
            _bControlZoomed = false;
            _zoomStack.Clear();
            // The end moves to the collator's latest data time. Without a collator the previous
            // end is kept.
            if( null != iRemoteStatusCollator )
                fullViewEnd = iRemoteStatusCollator.GetLatestDataTime();
            StartTime = 0;
            TimeSpan span = new TimeSpan(0, _fullDuration, 0 );
            // The start is the end minus _fullDuration: a latest time of 12:00 with 10 minutes
            // loads 11:50 to 12:00.
            fullViewStart = fullViewEnd - span;
            LoadDataInternal(fullViewStart, fullViewEnd);
            base.FullView(true);
            OnZoomLevelChanged();
            currentTimeLabel.Text = CurrentTimeString( fullViewEnd );
        }

	    /// <summary>
	    /// Zoom back to the full data range
	    /// </summary>
	    protected void MenuClickFullView(object sender, System.EventArgs e)
	    {
		    OnFullViewInvoked();
		    // The reset happens only when no FullViewEvent handler is attached. Otherwise the
		    // handler is expected to do it.
		    if( null == FullViewEvent )
                ResetFullView();
		}

	    /// <summary>
	    /// Zoom back one level
	    /// </summary>
        public void PopZoom()
        {
            // A pending control zoom only re-applies FullView. With more than one DataView, the
            // top one is popped and its range and axes restored. With one or none, the view resets
            // to full, so the last entry is cleared by ResetFullView rather than popped.
            if( _bControlZoomed )
            {
                _bControlZoomed = false;
                base.FullView(true);
                OnZoomLevelChanged();
            }
            else if (_zoomStack.Count > 1)
            {
                DataView view = (DataView)_zoomStack.Pop();
                // A snapshot whose start equals its end has no usable range and resets to full
                // view instead.
                if( view.start != view.end )
                {
                    StartTime = view.xStart ;
                    LoadDataInternal( view.start, view.end );

                    int i = 0 ;
                    foreach (GrCurve curve in plotDrawable2D.grobs)
                    {					
                        // Axes are restored by index, so the grob list must have the same order
                        // and count as when the snapshot was taken.
                        curve.currentAxis = view.axes[i];
                        i++ ;
                    }

                    base.FullView(true);
                    RedrawPlot();
                    OnZoomLevelChanged();
                }
                else
                    ResetFullView();
            }
            else
            {
                ResetFullView();
            }
        }

        /// <summary>
        /// Zoom out one level
        /// </summary>
        protected void MenuClickZoomOut(object sender, System.EventArgs e)
        {
            PopZoom();
        }

        protected void MenuClickPrint(object sender, System.EventArgs e)
        {
            Print( Resources.GetString("StatusPlot_PrintTitle") );
        }

        /// <summary>
        /// One zoom level: start and end of the stored data range, one axis rectangle per grob in
        /// grob order, and the StartTime in effect.
        /// </summary>
        private class DataView
        {
            public System.DateTime start;
            public System.DateTime end;
            public System.Drawing.RectangleF[] axes ;
            public float xStart;
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Right-button releases are left to the context menu. Any other release ends a pan, or
            // applies the zoom box drawn since the mouse went down.
            if (! (e.Button == MouseButtons.Right) )
            {
                if (!InWindowForm)
                    panPlot.Reset(); //Make pan wait until next mouse down

                if (null != zoomBox)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    zoomBox.Erase();

                    Point start = zoomBox.anchorPt;
                    Point end = zoomBox.currentPt;
                    zoomBox = null;

                    // An end X of -1, or a box with zero width or zero height, leaves everything
                    // as it was.
                    if (end.X == -1 || end.X == start.X || end.Y == start.Y)
                        return;

                    Rectangle rect = NormalizeRect(start, end);
                    SetViewport(start);
                    // The curve under the anchor point takes the box in both axes. Every other
                    // curve takes only its x range and keeps its own y range.
                    GrCurve curve = FindGrob(start);
                    if (null == curve)
                        return;

                    ConvertCoordinates convert = new ConvertCoordinates(this.viewport, curve.currentAxis);

                    string name = "";
                    if (null != curve)
                        name = curve.id;

                    //Start result must always be earlier than end result
                    Point startPoint = new System.Drawing.Point(rect.Left, rect.Top);
                    PointF axisStart = convert.LPtoWP(startPoint);

                    Point endPoint = new System.Drawing.Point(rect.Right, rect.Bottom);
                    PointF axisEnd = convert.LPtoWP(endPoint);

                    bool individualStackZoom = false;
                    if (null != plotDrawable2D.xmlDrawDefPlot2D)
                        individualStackZoom = System.Convert.ToBoolean(plotDrawable2D.xmlDrawDefPlot2D["individualStackZoom"].InnerText);

                    // The previous axes are kept so they can be put back if the zoom turns out
                    // shorter than a minute.
                    RectangleF[] axes = new RectangleF[plotDrawable2D.grobs.Count];
                    for (int i = 0; i < plotDrawable2D.grobs.Count; ++i)
                    {
                        GrCurve g = (GrCurve)plotDrawable2D.grobs[i];

                        axes[i] = g.currentAxis;

                        if (g.id == curve.id)
                            g.currentAxis = new RectangleF(axisStart.X, axisEnd.Y,
                                axisEnd.X - axisStart.X,
                                axisStart.Y - axisEnd.Y);
                        else
                            g.currentAxis = new RectangleF(axisStart.X, g.currentAxis.Y,
                                axisEnd.X - axisStart.X,
                                g.currentAxis.Height);
                    }

                    System.DateTime zoomStart;
                    System.DateTime zoomEnd;

                    GetZoomRange(out zoomStart, out zoomEnd, curve );

                    TimeSpan zoomSpan = zoomEnd - zoomStart;
                    // Floor of the span in minutes must be at least 1, so a 90-second zoom passes
                    // and a 59-second zoom does not.
                    bool minTimeSpan = (int)Math.Floor(zoomSpan.TotalMinutes) >= 1;

                    if (minTimeSpan)
                    {
                        PushZoom(name, rect);
                        FireOnZoomChanged();

                        // The mode switches to Custom with the zoomed window, so later polls and
                        // the properties dialog use that window.
                        customStartTime = zoomStart;
                        customEndTime = zoomEnd;
                        StartType = PropertiesDialog.StartStyle.Custom;

                        // The load keeps the zoom stack, since PushZoom has just added this level.
                        LoadData(zoomStart, zoomEnd, false);
                        currentTimeLabel.Text = CurrentTimeString( zoomEnd );

                        plotDrawable2D.grobFlag = true;
                        Text = "Zoom Rectangle:((" + rect.Left + "," + rect.Top + "), (" + rect.Right + "," + rect.Bottom + "))";
                    }
                    else
                    {
                        // A too-short zoom restores every curve's earlier axis, and the plot is
                        // redrawn unchanged.
                        for (int i = 0; i < plotDrawable2D.grobs.Count; ++i)
                        {
                            GrCurve g = (GrCurve)plotDrawable2D.grobs[i];
                            g.currentAxis = axes[i];
                        }
                    }
                }

                RedrawPlot();
            }
        }

        /// <summary>
        /// true if the remote interface exposes server diagnostics
        /// </summary>
        public bool IsServer160
        {
            get
            {
                // Computed once and cached, so a read before Initialize sets iRemote fixes the
                // value at false. It is true when iRemote implements IServerDiagnostics and
                // reading ServerVersion does not throw RemotingException. A RemotingException
                // makes it false; any other exception leaves it true.
                if(!isServer160.HasValue)
                {
                    try
                    {
                        isServer160 = true;
                        ElveZa.Remote.IServerDiagnostics diagnostics = this.iRemote as ElveZa.Remote.IServerDiagnostics;
                        string serverVersion = string.Empty;
                        if(null != diagnostics)
                            serverVersion = diagnostics.ServerVersion;
                        else
                            isServer160 = false;
                    }
                    catch(System.Runtime.Remoting.RemotingException)
                    {
                        isServer160 = false;
                    }
                    catch (Exception) { }
                }
                return isServer160.Value;
            }
        }
    }
}
