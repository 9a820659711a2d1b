/*
 * Shows the live status of a mass detector in a COM-visible user control. A realtime thread asks
 * realtimeThread_RealTimeThreadEvent for a status XML string, and
 * realtimeThread_DisplayStatusDataEvent uses MSGlobals.RemoteMS to decide between an offline
 * message and ProcessStatus, which fills the readback labels, the operate button and the
 * maintenance icon. ConnectToServer must run first: it stores the connection arguments, creates
 * the remote system, rebuilds the right-click menu, loads the button images and only then turns on
 * the thread's updates. If creating the remote system fails, a one-shot timer retries through
 * ReconnectToServer. A StatusObserver pushes status text, LED mode and the acquiring flag through
 * StatusUpdate, while menu commands mostly forward to static MSGlobals handlers and read or write
 * shared MSGlobals flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml;
using System.Timers;
using System.IO;

using Crownwood.DotNetMagic;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;
using MassLynxSecurity;

namespace ElveZa
{
	#region MSControlPanel

	/// <summary>
	/// Status panel of the MS detector.
	/// </summary>
	[Guid("EB1F7B03-7342-42ea-8459-3E214A0D24BF"), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class MSControlPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Assembly name passed to ResourceHelper.LoadBitmap so the operate on/off images are found
		/// among this assembly's embedded resources.
		/// </summary>
		private const string assemblyname = "ElveZa.MSDetector";
		/// <summary>
		/// Minimum gap between two console launches, in DateTime ticks of 100 ns each: 50,000,000
		/// ticks is 5 seconds.
		/// </summary>
		private const long intellistartRelauchTime = 50000000;

        /// <summary>
        /// Registers this control as safe for scripting so that it can be instantiated via the 
        /// OBJECT tag in HTML pages
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Call helper function to register control as safe for scripting
            ComHelper.RegisterSafeForScripting(t);
        }

        /// <summary>
        /// Unregisters this control as safe for scripting so that it can be instantiated via the 
        /// OBJECT tag in HTML pages
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            // Call helper function to unregister control as safe for scripting
            ComHelper.UnregisterSafeForScripting(t);
        }

		
		/// <summary>
		/// Owns the tooltip and image list made in InitializeComponent, so Dispose releases them
		/// through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// Target status (from Target)
        private bool Exclusive;
		private ConsoleLabel statusText;
        /// <summary>
        /// Copy of MSGlobals.RemoteMS taken in ConnectToServer; ProcessStatus and
        /// PopulateContextMenu read it, so it must be set before the first status pass or menu
        /// build.
        /// </summary>
        private IRemoteMS iRemoteMS;

		// User status polling thread 
		private RealtimeThread realtimeThread;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
		private ConsoleLabel detectorName;
        /// <summary>
        /// Filled by F1HelpFilter.GetHelpID in helpMenu_Click; together with keyword it holds the
        /// help ID read back before the new one is set.
        /// </summary>
        private string filename;
        private string keyword;
        /// <summary>
        /// Tick count of the last accepted console launch; zero means no launch yet, so the first
        /// click is never blocked.
        /// </summary>
        private long intellistart_cached_time;

		private System.Windows.Forms.PictureBox maintainanceCountersIcon;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle operateButton;
        private System.Windows.Forms.Label statusLedLabel;
        internal ConsoleStatusLED operateStandbyLed;
        /// <summary>
        /// Set only by LoadButtonImages; ProcessStatus swaps these onto the operate button, so both
        /// stay null until a successful ConnectToServer.
        /// </summary>
        private System.Drawing.Bitmap operateOnButton;
        private System.Drawing.Bitmap operateOffButton;
        private System.Windows.Forms.Panel statusPanel;
        private ConsoleLabel valvePositionReadback;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel sourceTempUnitsLabel;
        private ConsoleLabel valvePositionLabel;
        private ConsoleLabel desolvTempReadbackLabel;
        private ConsoleLabel sourceTempReadbackLabel;
        private ConsoleLabel colGasReadbackLabel;
        private ConsoleLabel desolvTempUnitsLabel;
        private ConsoleLabel colGasUnitsLabel;
        private ConsoleLabel colGasLabel;
        private ConsoleLabel desolvGasReadbackLabel;
        private ConsoleLabel coneGasReadbackLabel;
        private ConsoleLabel coneGasUnitsLabel;
        private ConsoleLabel coneGasLabel;
        private ConsoleLabel desolvGasUnitsLabel;
        private ConsoleLabel sourceTempLabel;
        private ConsoleLabel desolvLabel;
        /// <summary>
        /// Shown instead of statusPanel when the connected detector reports IsKestrel; it then owns
        /// the popup menu and its own status observer.
        /// </summary>
        private KestrelMSStatusControl kestrelMSStatusControl;
        private System.Timers.Timer reconnectionTimer;

        /// <summary>
        /// Used by launchConsole to find where the executable path ends in the built command
        /// string; notFound matches what IndexOf returns when the text is absent.
        /// </summary>
        private const string exeFileExtension = ".exe";
        private const int notFound = -1;
        /// <summary>
        /// True until the first display pass finishes; DisableControlPanel hides the readbacks only
        /// while it is still true.
        /// </summary>
        private bool firstPass = true;

        /// <summary>
        /// Write-only: assigning an observer subscribes StatusUpdate to it and hands the same
        /// observer to the Kestrel status control, so both views follow one source.
        /// </summary>
        public StatusObserver StatusObserver
        {
            set 
            {
                value.Register(this, new StatusObserver.StatusUpdateHandler(StatusUpdate));
                this.kestrelMSStatusControl.StatusObserver = value;
            }
        }

        /// <summary>
        /// Sets up resources, designer controls, the global operate handler, the trace log, the
        /// reconnection timer, the realtime thread and a placeholder menu; no connection is made
        /// until ConnectToServer is called.
        /// </summary>
        public MSControlPanel()
        {
            // Double-buffered, fully owner-painted drawing avoids flicker when each status pass
            // calls Invalidate(true).
            SetStyle(
             System.Windows.Forms.ControlStyles.UserPaint |
             System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
             System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            
            // Resources is initialized with this assembly before the Resources.GetString call that
            // builds the placeholder menu item below.
            Utilities.DemandLoad();
            Resources.Initialize(this.GetType().Assembly);
        
			// Windows Control Designer Support
			InitializeComponent();

            // Remove the 'spurious' border around the maintainance counters picture
            Bitmap bmp = (Bitmap)this.maintainanceCountersIcon.Image;
            // The pixel at (1,1) is taken as the background colour of the icon, and every pixel of
            // that colour becomes transparent.
            Color defColor = bmp.GetPixel(1,1);
            bmp.MakeTransparent(defColor);
            this.maintainanceCountersIcon.Image = bmp;

			// Global startup
			this.operateButton.Click += new System.EventHandler(MSGlobals.OnOperateStandby);

            // Start a new TraceLog and inform the user
            TraceLog.Initialize("AcquityConsoleLog.txt", true);
            
            // SynchronizingObject is this control, so Elapsed is marshalled to the UI thread.
            // AutoReset is off: each failed creation in ConnectToServer enables the timer again,
            // so attempts a second apart never queue up behind a slow one.
            reconnectionTimer= new System.Timers.Timer();
            reconnectionTimer.SynchronizingObject = this;
            reconnectionTimer.AutoReset = false;
            reconnectionTimer.Enabled=false;
            // Set the Interval to 1 second (1000 milliseconds).
            reconnectionTimer.Interval = 1000;
            reconnectionTimer.Elapsed += new System.Timers.ElapsedEventHandler(reconnectionTimer_Elapsed);

			// Start the thread that will poll the instrument for its status
			realtimeThread = new RealtimeThread(this);
			// Display handler: receives the object produced by the handler below and updates the
			// controls from it.
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			// Fetch handler: supplies the status object through an out parameter, which is then
			// passed to the display handler.
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
            
            // build up context menu
            popup = new PopupMenu();
            // Placeholder menu with a single "not connected" entry; PopulateContextMenu replaces
            // the whole popup on each ConnectToServer call.
            MenuCommand menuDisabled = new MenuCommand(Resources.GetString("MSControlPanel_NotConnected"));
            popup.MenuCommands.Add(menuDisabled);
        }

		/// <summary>
		/// Each tick makes one reconnection attempt; on failure ConnectToServer enables the timer
		/// again, so attempts repeat one second apart until the remote system is created.
		/// </summary>
		void reconnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ReconnectToServer();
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

		/// <summary>
		/// Produces the status XML for one poll; it stays null when there is no remote MS or
		/// reading MSStatusXml throws, and a null result later makes the display pass disable the
		/// panel.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;

			try
			{
				if (MSGlobals.RemoteMS != null)
				{
					statusObject = MSGlobals.RemoteMS.MSStatusXml;					
				}
			}
			catch(Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}	


        /// <summary>
        /// Chooses one display state per poll, in this order: no remote MS, target offline, tune
        /// page not connected, status present, status missing. Only the first two mark the console
        /// controls as offline; a communications error disables the panel but leaves Offline false.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
        {
            try
            {
                bool needSimDetectorOffline = false;

                if (MSGlobals.RemoteMS == null)
                {
                    // No connection to the main target was made in ConnectToServer
                    this.statusText.ConsoleFontStyle = FontStyleType.LabelOffline;
                    this.statusText.TruncatedText = Resources.GetString("MSControlPanel_NotConnected");

                    DisableControlPanel();
                    needSimDetectorOffline = true;
                }
                else if (MSGlobals.RemoteMS.IsOffline)
                {
                    // The target is offline
                    this.statusText.ConsoleFontStyle = FontStyleType.LabelOffline;
                    this.statusText.TruncatedText = Resources.GetString("targetOffline");

                    DisableControlPanel();
                    needSimDetectorOffline = true;
                }
                else if (!MSGlobals.RemoteMS.TunePageConnected)
                {
                   // The remote interface is not connected 
                    this.statusText.ConsoleFontStyle = FontStyleType.LabelOffline;
                    this.statusText.TruncatedText =Resources.GetString("alarmCommsErrorText");

                    DisableControlPanel();
                }
                else if (oStatusXml != null)
                {
                    // All's well with the world, proceed
                    ProcessStatus(oStatusXml);
                }
                else
                {
                    DisableControlPanel();
                }

                // Repaints this control and all its children so the new texts and visibility show
                // at once.
                this.Invalidate(true);

                // Only direct children of this control are visited; controls nested in statusPanel
                // are not reached by this loop.
                foreach (Control cont in this.Controls)
                {
                    if (cont is IConsoleControl)
                    {
                        ((IConsoleControl)cont).Offline = needSimDetectorOffline;
                        ((IConsoleControl)cont).Exclusive = Exclusive;
                    }
                }
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
            
            // Cleared even when an exception was logged, so the first-pass hiding in
            // DisableControlPanel applies to one pass only.
            firstPass = false;
        }


        /// <summary>
        /// Parses the status XML and copies its readbacks into the labels. The indexer on MSRoot
        /// returns null for a missing element, so a missing tag raises NullReferenceException here,
        /// which the caller catches and logs, leaving later labels unchanged.
        /// </summary>
        private void ProcessStatus(Object oStatusXml)
        {
            MSGlobals.isOnLine = true;

            string xmlBufferString = oStatusXml as string;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlBufferString);
            XmlNode MSRoot = xmlDoc.DocumentElement;

            // The detector name comes from a resource keyed by the MS type, for example "MSName_"
            // followed by the iRemoteMS.MSType value.
            detectorName.Text = Resources.GetString("MSName_" + iRemoteMS.MSType);
            detectorName.Enabled = true;
            detectorName.Visible = true;

            string ionMode = MSRoot["ION_MODE"].InnerText;

            ProcessMaintenanceCounterStatus(MSRoot);

            if (MSGlobals.RemoteMS.IsOperate)
                operateButton.Image = operateOnButton;
            else
                operateButton.Image = operateOffButton;

            // The operate button is usable only while nothing is acquiring, no health checks are
            // running and no batch acquisition is active.
            operateButton.Enabled = !(MSGlobals.isAcquiring || this.kestrelMSStatusControl.HealthChecksInProgress || MSGlobals.isEmpowerBatchAcquiring);

            operateButton.Invalidate();

            // The readback is parsed as a double, truncated to int and then offset by one before
            // lookup: a readback of "2" becomes 3, which ValvePositionName maps to the waste
            // string.
            int valvePosition = (int)Double.Parse(MSRoot["VALVE_POSITION_STATUS"].InnerText, NumberFormatInfo.InvariantInfo) + 1;
            valvePositionReadback.Text = ValvePositionName(valvePosition); 

            this.coneGasReadbackLabel.Visible = true;
            this.coneGasReadbackLabel.DecimalPlaces = 0;
            this.coneGasReadbackLabel.Text = MSRoot["CONE_GAS_FLOW_RB"].InnerText;

            this.desolvGasReadbackLabel.Visible = true;
            this.desolvGasReadbackLabel.DecimalPlaces = 0;
            this.desolvGasReadbackLabel.Text = MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText;

            // Only the three tandem model flags show the collision gas row; both branches still
            // update the label's text, so only its visibility differs.
            if (MSGlobals.RemoteMS.IsTQ || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrelTandem)
            {
                this.colGasReadbackLabel.Visible = true;
                this.colGasLabel.Visible = true;
                this.colGasUnitsLabel.Visible = true;

                this.colGasReadbackLabel.DecimalPlaces = 2;
                this.colGasReadbackLabel.Text = MSRoot["COLLISION_GAS_FLOW_RB"].InnerText;
            }
            else
            {
                this.colGasReadbackLabel.Visible = false;
                this.colGasLabel.Visible = false;
                this.colGasUnitsLabel.Visible = false;

                this.colGasReadbackLabel.DecimalPlaces = 2;
                this.colGasReadbackLabel.Text = MSRoot["COLLISION_GAS_FLOW_RB"].InnerText;
            }

            this.sourceTempReadbackLabel.Visible = true;
            this.sourceTempReadbackLabel.DecimalPlaces = 0;
            this.sourceTempReadbackLabel.Text = MSRoot["SOURCE_TEMPERATURE_RB"].InnerText;

            // For the six listed APcI/APPI ion modes the second temperature row shows the probe
            // temperature under the probe label; every other mode shows desolvation temperature.
            if (ionMode == "APcI+" || ionMode == "APcI-" || ionMode == "APPI+" || ionMode == "APPI-" || ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-")
            {
                this.desolvLabel.Text = Resources.GetString("ControlPanel_ProbeLabel");
                this.desolvTempReadbackLabel.Visible = true;
                this.desolvTempReadbackLabel.DecimalPlaces = 0;
                this.desolvTempReadbackLabel.Text = MSRoot["PROBE_TEMPERATURE_RB"].InnerText;
            }
            else
            {
                this.desolvLabel.Text = Resources.GetString("ControlPanel_DesolvLabel");
                this.desolvTempReadbackLabel.Visible = true;
                this.desolvTempReadbackLabel.DecimalPlaces = 0;
                this.desolvTempReadbackLabel.Text = MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText;
            }
        }


        /// <summary>
        /// Shows the warning icon when the instrument reports its threshold flag, and builds the
        /// tooltip separately from the five counters. A counter adds its message only when its
        /// threshold is above zero and the current value is strictly above it, so a threshold of 0
        /// turns that check off.
        /// </summary>
        private void ProcessMaintenanceCounterStatus(XmlNode MSRoot)
        {
 
            // The icon is visible only for the exact text "true"; any other text, including
            // "True", hides it.
            maintainanceCountersIcon.Visible = MSRoot["MAINTAINANCE_THRESHOLD_REACHED"].InnerText == "true";

            // Messages are joined with "\n", and firstCounter stops the first message from
            // starting with a newline: switches 120 over 100 plus days 400 over 365 give two
            // lines.
            string toolTipText = "";
            bool firstCounter = true;

            double operateSwitchesCur = Convert.ToDouble(MSRoot["OPERATE_SWITCHES"].InnerText, NumberFormatInfo.InvariantInfo);
            double operateSwitchesThreshold = Convert.ToDouble(MSRoot["OPERATE_SWITCHES_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo);
            if (operateSwitchesThreshold > 0 && operateSwitchesCur > operateSwitchesThreshold)
            {
                toolTipText += Resources.GetString("operateSwitchesExceededThreshold");
                firstCounter = false;
            }

            // Current value and threshold are both divided by 3600, so the comparison gives the
            // same result as it would on the raw values.
            double operateTimeCur = Convert.ToDouble(MSRoot["OPERATE_TIME"].InnerText, NumberFormatInfo.InvariantInfo) / 3600d;
            double operateTimeThreshold = Convert.ToDouble(MSRoot["OPERATE_TIME_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo) / 3600d;
            if (operateTimeThreshold > 0 && operateTimeCur > operateTimeThreshold)
            {
                toolTipText += (firstCounter ? "" : "\n");
                toolTipText += Resources.GetString("operateTimeExceededThreshold");
                firstCounter = false;
            }

            double polaritySwitchesCur = Convert.ToDouble(MSRoot["POLARITY_SWITCHES"].InnerText, NumberFormatInfo.InvariantInfo);
            double polaritySwitchesThreshold = Convert.ToDouble(MSRoot["POLARITY_SWITCHES_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo);
            if (polaritySwitchesThreshold > 0 && polaritySwitchesCur > polaritySwitchesThreshold)
            {
                toolTipText += (firstCounter ? "" : "\n");
                toolTipText += Resources.GetString("polaritySwitchesExceededThreshold");
                firstCounter = false;
            }

            double daysSinceLastServiceCur = Convert.ToDouble(MSRoot["DAYS_SINCE_LAST_SERVICE"].InnerText, NumberFormatInfo.InvariantInfo);
            double daysSinceLastServiceThreshold = Convert.ToDouble(MSRoot["DAYS_SINCE_LAST_SERVICE_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo);
            if (daysSinceLastServiceThreshold > 0 && daysSinceLastServiceCur > daysSinceLastServiceThreshold)
            {
                toolTipText += (firstCounter ? "" : "\n");
                toolTipText += Resources.GetString("daysSinceLastServiceExceededThreshold");
                firstCounter = false;
            }

            double vacuumTimeCur = Convert.ToDouble(MSRoot["VACUUM_TIME"].InnerText, NumberFormatInfo.InvariantInfo) / 3600d;
            double vacuumTimeThreshold = Convert.ToDouble(MSRoot["VACUUM_TIME_THRESHOLD"].InnerText, NumberFormatInfo.InvariantInfo) / 3600d;
            if (vacuumTimeThreshold > 0 && vacuumTimeCur > vacuumTimeThreshold)
            {
                toolTipText += (firstCounter ? "" : "\n");
                toolTipText += Resources.GetString("vacuumTimeExceededThreshold");
                firstCounter = false;
            }

            // An empty string is set when no counter is over its threshold, which clears any
            // earlier tooltip.
            this.toolTip1.SetToolTip(this.maintainanceCountersIcon, toolTipText);
        }


        /// <summary>
        /// Marks the detector offline in MSGlobals and disables operate. Readbacks are hidden only
        /// before the first pass completes, so after a later loss the last values stay on screen.
        /// </summary>
        private void DisableControlPanel()
        {
            MSGlobals.isOnLine = false;
            operateButton.Enabled = false;

            if (firstPass)
            {
                detectorName.Enabled = false;
                detectorName.Visible = false;

                this.coneGasReadbackLabel.Visible = false;
                this.desolvGasReadbackLabel.Visible = false;
                this.colGasReadbackLabel.Visible = false;
                this.sourceTempReadbackLabel.Visible = false;
                this.desolvTempReadbackLabel.Visible = false;
            }
        }

        /// <summary>
        /// Maps the one-based valve index built in ProcessStatus to a localized name; 4 and any
        /// value outside 1 to 7 give an empty string.
        /// </summary>
        private static string ValvePositionName(int valvePosition)
        {
            switch (valvePosition)
            {
                case 1: return Resources.GetString("ValvePos_Infusion");
                case 2: return Resources.GetString("ValvePos_Refill");
                case 3: return Resources.GetString("ValvePos_Waste");
                case 5: return Resources.GetString("ValvePos_CombinedInfusion");
                case 6:	return Resources.GetString("ValvePos_CombinedRefill");
                case 7: return Resources.GetString("ValvePos_LC");
                default: return "";
            }
        }


        /// <summary>
        /// Repeats the connection with the arguments stored by the last ConnectToServer call.
        /// </summary>
        private bool ReconnectToServer()
        {
            TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ReconnectToServer : Attempting to reconnect to the server... ", "MS Control Panel");
            return ConnectToServer(MSGlobals.ConnectionArgs);
        }


        /// <summary>
        /// Returns true only when MSGlobals.RemoteMS is non-null after the attempt. Throws on null
        /// or empty arguments. Can be called again, because each call rebuilds the context menu and
        /// re-reads the remote MS.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool bSuccess = false;
            TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : Called with args '" + consoleArgs + "'", "MS Control Panel");
            // Stored before validation, so ReconnectToServer and launchConsole use these arguments
            // even if the check below throws.
            MSGlobals.ConnectionArgs = consoleArgs;

            if (consoleArgs==null|| consoleArgs == String.Empty)
                throw new System.Exception("ConnectToServer: consoleArgs null or string is empty.");


            // Creates a new remote system and replaces the previous Globals.s_IRemote reference on
            // every call.
            ElveZa.Globals.s_IRemote = new ElveZa.Connection().CreateRemoteSystem(consoleArgs);
 

            if (ElveZa.Globals.s_IRemote == null)
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : Could not create remote system using '" + consoleArgs + "'", "MS Control Panel");
                // Starting the one-shot timer here drives the retry loop, and the else branch
                // stops it once creation succeeds.
                if (!(reconnectionTimer.Enabled))
                {
                    reconnectionTimer.Enabled = true;
                }

                this.statusText.ConsoleFontStyle = FontStyleType.LabelOffline;
                this.statusText.TruncatedText = Resources.GetString("MSControlPanel_NotConnected");

                DisableControlPanel();
            }
            else
                reconnectionTimer.Enabled = false;


            this.iRemoteMS = MSGlobals.RemoteMS;
    
            if (this.iRemoteMS == null)
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : iRemoteMS is null", "MS Control Panel");
                bSuccess = false;
            }
            else
            {
                MSGlobals.RemoteMS.MSConnectionArguments = consoleArgs;
                bSuccess = true;
            }

            // The menu is rebuilt whether or not the connection worked; with no remote MS it falls
            // back to the single "not connected" entry.
            PopulateContextMenu();

            // Images and colours are prepared before updates are enabled, so ProcessStatus never
            // runs with the operate bitmaps still null.
            if (bSuccess)
            {
                LoadButtonImages();
                SetControlPanelColor();

                // For Kestrel detectors the classic readback panel is hidden and the Kestrel
                // control takes the popup menu, a new observer on this remote MS and the operate
                // LED.
                if (this.iRemoteMS.IsKestrel)
                {
                    this.statusPanel.Visible = false;
                    this.kestrelMSStatusControl.Menu = this.popup;
                    this.kestrelMSStatusControl.HideLED();
                    this.statusLedLabel.Text = Resources.GetString("ControlPanel_Status");
                    this.kestrelMSStatusControl.StatusObserver = new StatusObserver(this.iRemoteMS);
                    this.kestrelMSStatusControl.OperateLED = this.operateStandbyLed;
                }
 
                // Status polling results start reaching the display handler only from this point.
                this.realtimeThread.EnableUpdates = true;
            }

            this.Invalidate(true);

            return bSuccess;
        }



        private void launchIntellistart_Click(System.Object sender, System.EventArgs e)
        {
            launchConsole(true);
        }

        private void launchInstrumentConsole_Click(System.Object sender, System.EventArgs e)
        {
            launchConsole(false);
        }

        /// <summary>
        /// Starts the external console with an initial form chosen by detector model. A launch
        /// within 5 seconds of the previous accepted one is ignored: a first click at tick T, then
        /// a click at T+30,000,000 returns early, and one at T+60,000,000 launches and becomes the
        /// new reference time.
        /// </summary>
        private void launchConsole(bool startIntellistart)
        {
            long currentTicks = System.DateTime.Now.Ticks;

            if (this.intellistart_cached_time > 0 &&
                (currentTicks - this.intellistart_cached_time) < intellistartRelauchTime)
            {
                return; // You have missed the bus
            }
            else
            {
                // The time is recorded before the command is built, so even an early return below
                // starts a new 5-second window.
                this.intellistart_cached_time = currentTicks;
            }

            // The command line is the console path, then the stored connection arguments, then an
            // InitialForm argument.
            String sExe = AcquitySettings.BinDirectory + "\\AcquityConsole.exe";
            sExe += MSGlobals.ConnectionArgs;

            // Checks run in this order: TQ/TQD2, then 3100, then Kestrel, else the default form.
            // Kestrel ignores startIntellistart and always opens its own form.
            if (MSGlobals.RemoteMS.IsTQ || MSGlobals.RemoteMS.IsTQD2)
            {
                if (startIntellistart)
                    sExe += " InitialForm=\"TQ Detector|IntelliStart\" ";
                else
                    sExe += " InitialForm=\"TQ Detector\" ";
            }
            else if (MSGlobals.RemoteMS.Is3100)
            {
                if (startIntellistart)
                    sExe += " InitialForm=\"3100 Mass Detector|IntelliStart\" ";
                else
                    sExe += " InitialForm=\"3100 Mass Detector\" ";
            }
            else if (MSGlobals.RemoteMS.IsKestrel)
            {
                sExe += " InitialForm=\"QDa Detector\" ";
            }
            else
            {
                if (startIntellistart)
                    sExe += " InitialForm=\"SQ Detector|IntelliStart\" ";
                else
                    sExe += " InitialForm=\"SQ Detector\" ";
            }               


            if (String.IsNullOrEmpty(sExe))
            {
                return;
            }


            Process instrumentConsole = new Process();
            // Find the location of the exe within the string

            int executable = sExe.IndexOf(exeFileExtension);
            // IndexOf finds the first ".exe", so that occurrence marks the end of the executable
            // path.
            if (notFound == executable)
            {
                return;
            }

            // Splits the command at the extension: for "D:\Bin\X.exe -a", the working directory is
            // "D:\Bin", the file name is "X.exe" and the arguments are " -a".
            string path = sExe.Substring(0, executable + exeFileExtension.Length);

            instrumentConsole.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(path);
            instrumentConsole.StartInfo.FileName = System.IO.Path.GetFileName(path);

            instrumentConsole.StartInfo.Arguments = sExe.Substring(executable + exeFileExtension.Length);
            instrumentConsole.StartInfo.Arguments.Trim();

            // Start is not wrapped in a try block, so a failure to start the process leaves this
            // method as an exception.
            instrumentConsole.Start();
        }


        /// <summary>
        /// Rebuilt by PopulateContextMenu on every ConnectToServer call; ConnectToServer gives it
        /// to the Kestrel control as its menu.
        /// </summary>
        private PopupMenu popup = null;
 
        
  
        /// <summary>
        /// Shared MouseUp handler for this control and every designer child. It shows the Kestrel
        /// control's menu on right-click, and only when the instrument type is exactly "ACQ-QDA";
        /// errors are logged, not rethrown.
        /// </summary>
        private void Label_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    if (MSGlobals.RemoteMS != null && iRemoteMS.InstrumentType == "ACQ-QDA")
                    {
                        this.kestrelMSStatusControl.Menu.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
                catch (Exception threadEx)
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("Exception: '{0}'", threadEx.Message), "MSControlPanel.Label_MouseUp");
                }
            }
        }

        /// <summary>
        /// Update handler that sets a menu command's Enabled state. In simulation only the offline
        /// flag counts. Otherwise the item needs an available, online detector, and the reset,
        /// operate and standby items also need no acquisition and no health checks in progress.
        /// </summary>
        private void MenuItemAvailable(object sender, System.EventArgs e)
        {
            MenuCommand mi = sender as MenuCommand;
            if (Globals.Simulation)
            {
                mi.Enabled = !MSGlobals.RemoteMS.IsOffline;
            }
            else
            {
                bool enabled = MSGlobals.RemoteMS.IsAvailable && !MSGlobals.RemoteMS.IsOffline;
                if (enabled)
                {
                    // Items are identified by their localized text, so the operate item is matched
                    // as either "Operate" or "Standby" after an earlier handler relabels it.
                    if (mi.Text == Resources.GetString("Menu_Reset_" + MSGlobals.RemoteMS.MSType) ||
                        mi.Text == Resources.GetString("Menu_Operate") ||
                        mi.Text == Resources.GetString("Menu_Standby"))
                    {
                        enabled = !MSGlobals.RemoteMS.IsAcquiring && !this.kestrelMSStatusControl.HealthChecksInProgress;
                    }
                }
                mi.Enabled = enabled;
            }
        }

        /// <summary>
        /// Can only disable: it sets Enabled to false during acquisition and otherwise leaves the
        /// value from earlier Update handlers.
        /// </summary>
        private void MenuItemOnAcquireUpdate(object sender, System.EventArgs e)
        {

            MenuCommand mi = sender as MenuCommand;
            if (MSGlobals.isAcquiring)
            {
                mi.Enabled = false;
            }
        }

        /// <summary>
        /// Sets this control's help context to the status-page link and opens context help for it.
        /// </summary>
        private void helpMenu_Click(object sender, System.EventArgs e)
        {
            MSGlobals.HelpLink("MSDetector_StatusPage");
            // Reads the current help ID into the filename and keyword fields before the new ID is
            // set.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSDetector_StatusPage"), MSGlobals.HelpFileChm());
            F1HelpFilter.ShowContextHelp();
        }

        private void MSControlPanel_Load(object sender, System.EventArgs e)
        {
        }

		/// <summary>
		/// Builds a new popup from the current remote MS: a full command list for a connected
		/// detector, otherwise one "not connected" entry.
		/// </summary>
		private void PopulateContextMenu()
		{			
			// build up context menu
			popup = new PopupMenu();
			MenuCommand menu;
			
			if (MSGlobals.RemoteMS!=null)
			{
				// Update handlers run in the order they are added, and a later one can overwrite
				// Enabled; here the acquire check runs last so it can veto what the others allow.
				MenuCommand menuOperate = new MenuCommand(Resources.GetString("Menu_Operate"),new System.EventHandler(MSGlobals.OnOperateStandby));
				menuOperate.Update += new System.EventHandler(MSGlobals.OperateStandbyMenuItemUpdate);
                menuOperate.Update += new System.EventHandler(MenuItemAvailable);
                menuOperate.Update += new System.EventHandler(MenuItemOnAcquireUpdate);
				
				MenuCommand menuGasOn = new MenuCommand(Resources.GetString("Menu_GasOn"),new System.EventHandler(MSGlobals.OnGasOnOff));
				menuGasOn.Update += new System.EventHandler(MSGlobals.GasOnOffMenuItemUpdate);
                menuGasOn.Update += new System.EventHandler(MenuItemAvailable);
                menuGasOn.Update += new System.EventHandler(MenuItemOnAcquireUpdate);

				MenuCommand menuSourceLED = new MenuCommand(Resources.GetString("Menu_Source_LED_On"));
				menuSourceLED.Update += new System.EventHandler(MSGlobals.OnUpdateSourceLed); 
			    menuSourceLED.Click += new System.EventHandler(MSGlobals.OnClickSourceLed);
			
				// Stays null for non-tandem models; that null is still put in the list below and
				// removed again there.
				MenuCommand menuCollisionGasOn = null;
				if (MSGlobals.RemoteMS.IsTQ || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrelTandem)
				{
					menuCollisionGasOn = new MenuCommand(Resources.GetString("Menu_CollisionGasOn"),new System.EventHandler(MSGlobals.OnCollisionGasOnOff));
					menuCollisionGasOn.Update += new System.EventHandler(MSGlobals.CollisionGasOnOffMenuItemUpdate);
                    menuCollisionGasOn.Update += new System.EventHandler(MenuItemAvailable);
                    menuCollisionGasOn.Update += new System.EventHandler(MenuItemOnAcquireUpdate);
               }

				MenuCommand menuLaunchIntellistart = new MenuCommand(Resources.GetString("Menu_LaunchIntellistart"),new System.EventHandler(this.launchIntellistart_Click));
				
				MenuCommand menuLaunchInstrumentConsole = new MenuCommand(Resources.GetString("Menu_LaunchInstrumentConsole"),new System.EventHandler(this.launchInstrumentConsole_Click));
				menuLaunchInstrumentConsole.Update += new System.EventHandler(this.MenuItemAvailable);

				MenuCommand menuSep = new MenuCommand("-");
			
				MenuCommand menuRefillSyringe = new MenuCommand(Resources.GetString("Menu_RefillSyringe"),new System.EventHandler(MSGlobals.OnRefillSyringe));
				menuRefillSyringe.Update += new System.EventHandler(this.MenuItemAvailable);
                menuRefillSyringe.Update += new System.EventHandler(MenuItemOnAcquireUpdate);
			
				MenuCommand menuPurgeFluidics = new MenuCommand(Resources.GetString("Menu_PurgeFluidics"),new System.EventHandler(MSGlobals.OnPurgeFluidics));
				menuPurgeFluidics.Update += new System.EventHandler(MenuItemAvailable);
                menuPurgeFluidics.Update += new System.EventHandler(MenuItemOnAcquireUpdate);

				MenuCommand menuChangeReservoir = new MenuCommand(Resources.GetString("Menu_ChangeReservoir"), new System.EventHandler(MSGlobals.OnChangeReservoir));
				menuChangeReservoir.Update += new System.EventHandler(MenuItemAvailable);
                menuChangeReservoir.Update += new System.EventHandler(MenuItemOnAcquireUpdate);

				MenuCommand menuSep2 = new MenuCommand("-");
			
				MenuCommand menuResetMS = new MenuCommand(Resources.GetString("Menu_Reset_" + MSGlobals.RemoteMS.MSType), new System.EventHandler(MSGlobals.OnResetMS));
				menuResetMS.Update += new System.EventHandler(MenuItemOnAcquireUpdate);
                menuResetMS.Update += new System.EventHandler(MenuItemAvailable);
	
				MenuCommand menuHelp = new MenuCommand(Resources.GetString("MSControlPanel_Help"),new System.EventHandler(helpMenu_Click));
				menuHelp.Update += new System.EventHandler(this.MenuItemAvailable);

                // The full list is built first and items are then removed per model, so the
                // remaining items keep this order.
                List<MenuCommand> menuItems = new List<MenuCommand>(new MenuCommand[] { menuOperate, menuGasOn, menuCollisionGasOn, menuLaunchInstrumentConsole, menuLaunchIntellistart, menuSep, menuRefillSyringe, menuPurgeFluidics, menuChangeReservoir, menuSep2, menuResetMS, menuHelp});
                if (!(iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem))
                {
                    // For a non-tandem model, Remove(null) takes out the null entry left for the
                    // collision gas item.
                    menuItems.Remove(menuCollisionGasOn);
                }

                // Kestrel detectors lose the gas, IntelliStart and fluidics commands and the first
                // separator, leaving operate, console launch, the second separator, reset and
                // help.
                if (iRemoteMS.IsKestrel)
                {
                    menuItems.Remove(menuGasOn);
                    menuItems.Remove(menuLaunchIntellistart);
                    menuItems.Remove(menuRefillSyringe);
                    menuItems.Remove(menuPurgeFluidics);
                    menuItems.Remove(menuChangeReservoir);
                    menuItems.Remove(menuSep);
                }
                
                popup.MenuCommands.AddRange(menuItems.ToArray());
                
            }
			else
			{
				menu = new MenuCommand(Resources.GetString("MSControlPanel_NotConnected"));
				popup.MenuCommands.Add(menu);
			}
		}	
		
		



		/// <summary>
		/// Must run before ProcessStatus so the operate button has images to swap; ConnectToServer
		/// calls it on every successful connect.
		/// </summary>
		private void LoadButtonImages()
		{
			operateOnButton	 = ResourceHelper.LoadBitmap(assemblyname, "ElveZa.Images.OperateOnTool_small.gif", new System.Drawing.Point(0,0));
			operateOffButton = ResourceHelper.LoadBitmap(assemblyname, "ElveZa.Images.OperateOffTool_small.gif", new System.Drawing.Point(0,0));
		}

		/// <summary>
		/// Applies the 3100 look only when the remote MS reports Is3100; other models keep the
		/// designer colours.
		/// </summary>
		private void SetControlPanelColor()
		{
			if ((iRemoteMS != null)&&(iRemoteMS.Is3100)) 
			{
				// These are global style settings, so the change affects every control that reads
				// them, not just this panel.
				Globals.systemStyle.Type = SystemTypes.Type3100;
				ConsoleFontDef.Facade = ConsoleFacadeType.Facade3100;
				Color tempColor= ConsoleStyles.GetColor(BackgroundStyleType.Operate);
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Operate);
				// Only ConsoleLabel controls that are direct children are restyled; the labels
				// inside statusPanel are not reached here.
				foreach(Control cont in this.Controls)
				{
					if (cont is ConsoleLabel)
					{
						ConsoleStyles.ChangeBackground(cont, BackgroundStyleType.Operate);
					}
				}
			}
		}	

		
		/// <summary>
		/// Callback for the status observer: stores the acquiring flag for the next display pass
		/// and sets the status text, its font style and the LED mode straight away.
		/// </summary>
		private void StatusUpdate(StatusUpdate status)
		{
			// Not applied here: the next display pass copies this flag to each console control.
			this.Exclusive = status.IsAcquiring;
			this.statusText.ConsoleFontStyle = status.IsOnline ? FontStyleType.Value : FontStyleType.LabelOffline ;
			this.statusText.TruncatedText = status.StatusTextTranslated;
			this.operateStandbyLed.Mode = status.StatusLED;
		}	


        #region Component Designer generated code
        
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSControlPanel));
			this.detectorName = new ConsoleLabel();
			this.statusText = new ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.operateButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.maintainanceCountersIcon = new System.Windows.Forms.PictureBox();
			this.statusLedLabel = new System.Windows.Forms.Label();
			this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.valvePositionReadback = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.sourceTempUnitsLabel = new ElveZa.ConsoleLabel();
			this.valvePositionLabel = new ElveZa.ConsoleLabel();
			this.desolvTempReadbackLabel = new ElveZa.ConsoleLabel();
			this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
			this.colGasReadbackLabel = new ElveZa.ConsoleLabel();
			this.desolvTempUnitsLabel = new ElveZa.ConsoleLabel();
			this.colGasUnitsLabel = new ElveZa.ConsoleLabel();
			this.colGasLabel = new ElveZa.ConsoleLabel();
			this.desolvGasReadbackLabel = new ElveZa.ConsoleLabel();
			this.coneGasReadbackLabel = new ElveZa.ConsoleLabel();
			this.coneGasUnitsLabel = new ElveZa.ConsoleLabel();
			this.coneGasLabel = new ElveZa.ConsoleLabel();
			this.desolvGasUnitsLabel = new ElveZa.ConsoleLabel();
			this.sourceTempLabel = new ElveZa.ConsoleLabel();
			this.desolvLabel = new ElveZa.ConsoleLabel();
			this.kestrelMSStatusControl = new ElveZa.KestrelMSStatusControl();
			((System.ComponentModel.ISupportInitialize)(this.detectorName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maintainanceCountersIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvTempReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvGasReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvGasUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvLabel)).BeginInit();
			this.SuspendLayout();
			// 
			// detectorName
			// 
			this.detectorName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.detectorName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.detectorName.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.detectorName.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.detectorName.DecimalPlaces = -1;
			this.detectorName.Exclusive = false;
			resources.ApplyResources(this.detectorName, "detectorName");
			this.detectorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.detectorName.Name = "detectorName";
			this.detectorName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.detectorName.Offline = false;
			this.detectorName.WordWrap = false;
			this.detectorName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// statusText
			// 
			this.statusText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.statusText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.statusText.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.statusText.DecimalPlaces = -1;
			this.statusText.Exclusive = false;
			resources.ApplyResources(this.statusText, "statusText");
			this.statusText.ForeColor = System.Drawing.Color.Navy;
			this.statusText.Name = "statusText";
			this.statusText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.statusText.Offline = false;
			this.statusText.WordWrap = false;
			this.statusText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "GasOnTool_small.gif");
			this.imageList1.Images.SetKeyName(1, "GasOffTool_small.gif");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// operateButton
			// 
			resources.ApplyResources(this.operateButton, "operateButton");
			this.operateButton.Image = ((System.Drawing.Image)(resources.GetObject("operateButton.Image")));
			this.operateButton.Name = "operateButton";
			this.toolTip1.SetToolTip(this.operateButton, resources.GetString("operateButton.ToolTip"));
			this.operateButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// maintainanceCountersIcon
			// 
			resources.ApplyResources(this.maintainanceCountersIcon, "maintainanceCountersIcon");
			this.maintainanceCountersIcon.Name = "maintainanceCountersIcon";
			this.maintainanceCountersIcon.TabStop = false;
			this.maintainanceCountersIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// statusLedLabel
			// 
			resources.ApplyResources(this.statusLedLabel, "statusLedLabel");
			this.statusLedLabel.ForeColor = System.Drawing.Color.Navy;
			this.statusLedLabel.Name = "statusLedLabel";
			this.statusLedLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// operateStandbyLed
			// 
			resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
			this.operateStandbyLed.Mode = ElveZa.LED.Mode.Normal;
			this.operateStandbyLed.Name = "operateStandbyLed";
			this.operateStandbyLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.valvePositionReadback);
			this.statusPanel.Controls.Add(this.consoleLabel1);
			this.statusPanel.Controls.Add(this.sourceTempUnitsLabel);
			this.statusPanel.Controls.Add(this.valvePositionLabel);
			this.statusPanel.Controls.Add(this.desolvTempReadbackLabel);
			this.statusPanel.Controls.Add(this.sourceTempReadbackLabel);
			this.statusPanel.Controls.Add(this.colGasReadbackLabel);
			this.statusPanel.Controls.Add(this.desolvTempUnitsLabel);
			this.statusPanel.Controls.Add(this.colGasUnitsLabel);
			this.statusPanel.Controls.Add(this.colGasLabel);
			this.statusPanel.Controls.Add(this.desolvGasReadbackLabel);
			this.statusPanel.Controls.Add(this.coneGasReadbackLabel);
			this.statusPanel.Controls.Add(this.coneGasUnitsLabel);
			this.statusPanel.Controls.Add(this.coneGasLabel);
			this.statusPanel.Controls.Add(this.desolvGasUnitsLabel);
			this.statusPanel.Controls.Add(this.sourceTempLabel);
			this.statusPanel.Controls.Add(this.desolvLabel);
			this.statusPanel.Controls.Add(this.statusText);
			resources.ApplyResources(this.statusPanel, "statusPanel");
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// valvePositionReadback
			// 
			this.valvePositionReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.valvePositionReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.valvePositionReadback.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.valvePositionReadback.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.valvePositionReadback.DecimalPlaces = 0;
			this.valvePositionReadback.Exclusive = false;
			resources.ApplyResources(this.valvePositionReadback, "valvePositionReadback");
			this.valvePositionReadback.ForeColor = System.Drawing.Color.Navy;
			this.valvePositionReadback.Name = "valvePositionReadback";
			this.valvePositionReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.valvePositionReadback.Offline = false;
			this.valvePositionReadback.WordWrap = false;
			this.valvePositionReadback.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = true;
			this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// sourceTempUnitsLabel
			// 
			this.sourceTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.sourceTempUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.sourceTempUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.sourceTempUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.sourceTempUnitsLabel.DecimalPlaces = -1;
			this.sourceTempUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTempUnitsLabel, "sourceTempUnitsLabel");
			this.sourceTempUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.sourceTempUnitsLabel.Name = "sourceTempUnitsLabel";
			this.sourceTempUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.sourceTempUnitsLabel.Offline = false;
			this.sourceTempUnitsLabel.WordWrap = true;
			this.sourceTempUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// valvePositionLabel
			// 
			this.valvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.valvePositionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.valvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.valvePositionLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.valvePositionLabel.DecimalPlaces = -1;
			this.valvePositionLabel.Exclusive = false;
			resources.ApplyResources(this.valvePositionLabel, "valvePositionLabel");
			this.valvePositionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.valvePositionLabel.Name = "valvePositionLabel";
			this.valvePositionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.valvePositionLabel.Offline = false;
			this.valvePositionLabel.WordWrap = true;
			this.valvePositionLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// desolvTempReadbackLabel
			// 
			this.desolvTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.desolvTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.desolvTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.desolvTempReadbackLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.desolvTempReadbackLabel.DecimalPlaces = 0;
			this.desolvTempReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.desolvTempReadbackLabel, "desolvTempReadbackLabel");
			this.desolvTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.desolvTempReadbackLabel.Name = "desolvTempReadbackLabel";
			this.desolvTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.desolvTempReadbackLabel.Offline = false;
			this.desolvTempReadbackLabel.WordWrap = false;
			this.desolvTempReadbackLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// sourceTempReadbackLabel
			// 
			this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.sourceTempReadbackLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.sourceTempReadbackLabel.DecimalPlaces = 0;
			this.sourceTempReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
			this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
			this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.sourceTempReadbackLabel.Offline = false;
			this.sourceTempReadbackLabel.WordWrap = false;
			this.sourceTempReadbackLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// colGasReadbackLabel
			// 
			this.colGasReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.colGasReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.colGasReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.colGasReadbackLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.colGasReadbackLabel.DecimalPlaces = 2;
			this.colGasReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.colGasReadbackLabel, "colGasReadbackLabel");
			this.colGasReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.colGasReadbackLabel.Name = "colGasReadbackLabel";
			this.colGasReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.colGasReadbackLabel.Offline = false;
			this.colGasReadbackLabel.WordWrap = false;
			this.colGasReadbackLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// desolvTempUnitsLabel
			// 
			this.desolvTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.desolvTempUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.desolvTempUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.desolvTempUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvTempUnitsLabel.DecimalPlaces = -1;
			this.desolvTempUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.desolvTempUnitsLabel, "desolvTempUnitsLabel");
			this.desolvTempUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.desolvTempUnitsLabel.Name = "desolvTempUnitsLabel";
			this.desolvTempUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.desolvTempUnitsLabel.Offline = false;
			this.desolvTempUnitsLabel.WordWrap = true;
			this.desolvTempUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// colGasUnitsLabel
			// 
			this.colGasUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.colGasUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.colGasUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.colGasUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.colGasUnitsLabel.DecimalPlaces = -1;
			this.colGasUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.colGasUnitsLabel, "colGasUnitsLabel");
			this.colGasUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.colGasUnitsLabel.Name = "colGasUnitsLabel";
			this.colGasUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.colGasUnitsLabel.Offline = false;
			this.colGasUnitsLabel.WordWrap = true;
			this.colGasUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// colGasLabel
			// 
			this.colGasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.colGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.colGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.colGasLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.colGasLabel.DecimalPlaces = -1;
			this.colGasLabel.Exclusive = false;
			resources.ApplyResources(this.colGasLabel, "colGasLabel");
			this.colGasLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.colGasLabel.Name = "colGasLabel";
			this.colGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.colGasLabel.Offline = false;
			this.colGasLabel.WordWrap = true;
			this.colGasLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// desolvGasReadbackLabel
			// 
			this.desolvGasReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.desolvGasReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.desolvGasReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.desolvGasReadbackLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.desolvGasReadbackLabel.DecimalPlaces = 0;
			this.desolvGasReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.desolvGasReadbackLabel, "desolvGasReadbackLabel");
			this.desolvGasReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.desolvGasReadbackLabel.Name = "desolvGasReadbackLabel";
			this.desolvGasReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.desolvGasReadbackLabel.Offline = false;
			this.desolvGasReadbackLabel.WordWrap = false;
			this.desolvGasReadbackLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// coneGasReadbackLabel
			// 
			this.coneGasReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.coneGasReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.coneGasReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Title;
			this.coneGasReadbackLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.coneGasReadbackLabel.DecimalPlaces = 0;
			this.coneGasReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.coneGasReadbackLabel, "coneGasReadbackLabel");
			this.coneGasReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.coneGasReadbackLabel.Name = "coneGasReadbackLabel";
			this.coneGasReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.coneGasReadbackLabel.Offline = false;
			this.coneGasReadbackLabel.WordWrap = false;
			this.coneGasReadbackLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// coneGasUnitsLabel
			// 
			this.coneGasUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.coneGasUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.coneGasUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.coneGasUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.coneGasUnitsLabel.DecimalPlaces = -1;
			this.coneGasUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.coneGasUnitsLabel, "coneGasUnitsLabel");
			this.coneGasUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.coneGasUnitsLabel.Name = "coneGasUnitsLabel";
			this.coneGasUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.coneGasUnitsLabel.Offline = false;
			this.coneGasUnitsLabel.WordWrap = true;
			this.coneGasUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// coneGasLabel
			// 
			this.coneGasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.coneGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.coneGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.coneGasLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.coneGasLabel.DecimalPlaces = -1;
			this.coneGasLabel.Exclusive = false;
			resources.ApplyResources(this.coneGasLabel, "coneGasLabel");
			this.coneGasLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.coneGasLabel.Name = "coneGasLabel";
			this.coneGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.coneGasLabel.Offline = false;
			this.coneGasLabel.WordWrap = true;
			this.coneGasLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// desolvGasUnitsLabel
			// 
			this.desolvGasUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.desolvGasUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.desolvGasUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.desolvGasUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvGasUnitsLabel.DecimalPlaces = -1;
			this.desolvGasUnitsLabel.Exclusive = false;
			resources.ApplyResources(this.desolvGasUnitsLabel, "desolvGasUnitsLabel");
			this.desolvGasUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.desolvGasUnitsLabel.Name = "desolvGasUnitsLabel";
			this.desolvGasUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.desolvGasUnitsLabel.Offline = false;
			this.desolvGasUnitsLabel.WordWrap = true;
			this.desolvGasUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// sourceTempLabel
			// 
			this.sourceTempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.sourceTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.sourceTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.sourceTempLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.sourceTempLabel.DecimalPlaces = -1;
			this.sourceTempLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTempLabel, "sourceTempLabel");
			this.sourceTempLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.sourceTempLabel.Name = "sourceTempLabel";
			this.sourceTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.sourceTempLabel.Offline = false;
			this.sourceTempLabel.WordWrap = true;
			this.sourceTempLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// desolvLabel
			// 
			this.desolvLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.desolvLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Operate;
			this.desolvLabel.ConsoleFontStyle = ElveZa.FontStyleType.Operate;
			this.desolvLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvLabel.DecimalPlaces = -1;
			this.desolvLabel.Exclusive = false;
			resources.ApplyResources(this.desolvLabel, "desolvLabel");
			this.desolvLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.desolvLabel.Name = "desolvLabel";
			this.desolvLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.desolvLabel.Offline = false;
			this.desolvLabel.WordWrap = true;
			this.desolvLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// kestrelMSStatusControl
			// 
			this.kestrelMSStatusControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			resources.ApplyResources(this.kestrelMSStatusControl, "kestrelMSStatusControl");
			this.kestrelMSStatusControl.Menu = null;
			this.kestrelMSStatusControl.Name = "kestrelMSStatusControl";
			this.kestrelMSStatusControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			// 
			// MSControlPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.detectorName);
			this.Controls.Add(this.operateStandbyLed);
			this.Controls.Add(this.statusLedLabel);
			this.Controls.Add(this.operateButton);
			this.Controls.Add(this.maintainanceCountersIcon);
			this.Controls.Add(this.kestrelMSStatusControl);
			this.Controls.Add(this.statusPanel);
			this.Name = "MSControlPanel";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.MSControlPanel_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.detectorName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maintainanceCountersIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.valvePositionReadback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvTempReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colGasLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvGasReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvGasUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvLabel)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion
}
