/*
 * Shows the live status of one column manager in a scriptable user control and lets the user
 * change its temperature and valve position or reset it. The constructor builds the child
 * controls, popup menu and LED shape, and hooks two events on a realtime thread. ConnectToServer
 * stores the console arguments on the button and creates the remote system, and SetConfig reads
 * those arguments to bind iRemoteCM and turn updates on. After that,
 * realtimeThread_RealTimeThreadEvent fetches a status XML string and caches mode flags, and
 * realtimeThread_DisplayStatusDataEvent parses the XML to set the labels, LED, state text and
 * alarm icon. It then pushes the offline and exclusive flags down to every console child control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Crownwood.DotNetMagic.Menus;

using Microsoft.Win32;

using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace ElveZa
 {
    /// <summary>
    /// Fixed GUID and AutoDispatch interface let COM hosts create this control and call it through
    /// late binding.
    /// </summary>
    [System.Runtime.InteropServices.Guid("1B101B86-9472-49a3-A346-883BFF5B1058")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	public class CMControlPanel : System.Windows.Forms.UserControl
	{

		#region COM Registration
		/// <summary>
		/// Called when the assembly is registered for COM; passes the type to ComHelper so it is
		/// registered as safe for scripting. UnregisterFunction below reverses this on
		/// unregistration.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction()]
		public static void RegisterFunction(Type t) 
		{
			ComHelper.RegisterSafeForScripting(t) ;
		}
		[System.Runtime.InteropServices.ComUnregisterFunction()]
		public static void UnregisterFunction(Type t) 
		{
			ComHelper.UnregisterSafeForScripting(t);
		}
		#endregion

		#region Private variables 

		private CPConsoleButton cpConsoleButton1 = null;
		/// <summary>
		/// Copied from the status XML only while the instrument is online, so it keeps its last
		/// online value when the instrument is offline. SetControlState hands it to each console
		/// control.
		/// </summary>
		private bool Exclusive = false;
		/// <summary>
		/// Recomputed on every display update, and also forced true when no status XML arrives.
		/// </summary>
		private bool isOffline = false;
		private bool useLongName = false;
		private bool roundedCorners = false;
		/// <summary>
		/// Set from iRemoteCM.HasValves in SetConfig, or false when no instrument is bound. An
		/// intelligent column manager without valves hides the valve display.
		/// </summary>
		private bool hasColumnValves = true;
		/// <summary>
		/// -1 means no alarm topic is available, and alarmHelp_Click then does nothing. The error
		/// branch of the display handler fills it from LedAlarm/TypeValue.
		/// </summary>
		private int alarmID = -1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox alarmHelp;
		private ElveZa.Remote.IRemoteCM iRemoteCM;
		private ElveZa.Remote.IRemoteAutomation iAutomation = null;
		private ConsoleStatusLED statusLed;
		private ConsoleLabel detail;
		private System.Windows.Forms.Panel parameters;
		private System.Drawing.Region maskLEDRegion;
		private System.Drawing.Bitmap maskBmp;
		private ConsoleLabel label10;
		private ConsoleLabel degreeLabel;
		private ConsoleLabel temperatureLabel;
		private ConsoleLabel caption;
		private ConsoleLabel stateText;
		private string configID;
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Cache filled lazily by InstrumentID from iRemoteCM.Name. It stays empty until an
		/// instrument is bound.
		/// </summary>
		private string instrumentID = "";
		private System.Windows.Forms.ToolTip valvePositionToolTip;
		private System.Windows.Forms.ToolTip maintenanceCounterToolTip;
		private ConsoleStatusLED statusLEDResource;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel columnTempSet;
		private ConsoleLabel columnSelectionLabel;
		private System.Windows.Forms.Label label2;
		private ConsoleLabel columnTempRead;
		private PopupMenu popup;
		private string helpKeyword;
		/// <summary>
		/// Design-time positions of stateText and alarmHelp, captured in the constructor. The
		/// display handler uses them to move stateText when the alarm icon shows or hides.
		/// </summary>
		private System.Drawing.Point origStateTextLocation;
		private System.Drawing.Point origAlarmHelpLocation;
		/// <summary>
		/// Refreshed on each realtime fetch and read by the display handler and the help handlers.
		/// They keep their defaults until the first status fetch succeeds.
		/// </summary>
		private ColumnManagerTypes _ColumnManagerType;
		private bool _IsAdvancedModeEnabled = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Every step sits in one try block, so a failure is logged and the remaining steps are
		/// skipped, leaving the later fields unset.
		/// </summary>
		public CMControlPanel()
		{
			try
            {
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				TraceLog.Initialize("AcquityConsoleLog.txt", true);
				statusLEDResource = new ConsoleStatusLED();

				// Resources must be set up before the menu captions below are read through
				// Resources.GetString.
				Utilities.DemandLoad();
				Resources.Initialize(this.GetType().Assembly);
				AcquityResources.SetCulture();
				InitializeComponent();
				// Has to exist before the menu is built, because the launch command binds to its
				// LaunchConsoleMenuEvent.
				cpConsoleButton1 = new CPConsoleButton(this, false);

				AutoScaleMode = AutoScaleMode.Font;
				origStateTextLocation = new System.Drawing.Point(stateText.Location.X, stateText.Location.Y);
				origAlarmHelpLocation = new System.Drawing.Point(alarmHelp.Location.X, alarmHelp.Location.Y);

				#region Menu to attach to control panel.  Remove the Status menu as requested 
				
				MenuCommand menuLaunchConsole = new MenuCommand(Resources.GetString("Menu_LaunchConsole"), cpConsoleButton1.LaunchConsoleMenuEvent);
				MenuCommand menuResetColumnManager = new MenuCommand(Resources.GetString("Menu_ResetColumnManager"), new System.EventHandler(resetMenu_Click));
				MenuCommand menuHelp = new MenuCommand(Resources.GetString("CMControlPanel_Help"), new System.EventHandler(helpMenu_Click));
				popup = new PopupMenu();
				
				// A standalone console has no launch command, so it gets only the reset and help
				// commands.
				if (CPConsoleButton.IsStandaloneConsole)
					popup.MenuCommands.AddRange( new MenuCommand[] {menuResetColumnManager, menuHelp} );
				else
					popup.MenuCommands.AddRange( new MenuCommand[] {menuLaunchConsole, menuResetColumnManager, menuHelp} );

				// Before it is shown, the reset command is re-enabled or disabled on each Update
				// through MenuItemNotExclusive.
				menuResetColumnManager.Update += new System.EventHandler(MenuItemNotExclusive);

                #endregion
				
				// Clips the status LED control to the shape of the green LED bitmap, passing black
				// as the colour to GetRegion.
				maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Green);
				maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, System.Drawing.Color.Black, true);
				statusLed.Region = maskLEDRegion;

				// Dispose removes these subscriptions again. The handlers do nothing useful until
				// SetConfig binds iRemoteCM and turns EnableUpdates on.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

				// If the key is absent, OpenSubKey returns null, and the exception from GetValue
				// is caught below. This is the last step, so nothing else is skipped.
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments\ACQ-CM"))
				{
					object val = key.GetValue("IsInfra150");
					if ((val != null) && ((string)val == "true"))
						caption.Text = "V150 " + caption.Text;
				}				
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

        /// <summary>
        /// A non-empty configID set here makes ConnectToServer skip searching the console arguments
        /// for one.
        /// </summary>
        public CMControlPanel(string id) : this()
		{
			configID = id;
		}
    
		#endregion

		#region public interface
		/// <summary>
		/// Turns updates off and detaches the realtime handlers first, so no status callback
		/// reaches a control that is being torn down. Removing a new delegate works because
		/// delegates compare equal by target and method. The inner try keeps a failure there from
		/// skipping base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				try
				{
					realtimeThread.EnableUpdates = false;
					realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
					realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				}
				catch (Exception ex) {};

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex) {}
		}

		/// <summary>
		/// Does nothing unless the ControlPanelContext reports it holds the lock. It reads the
		/// console arguments that ConnectToServer stored on the button.
		/// </summary>
		public void SetConfig( string id )
		{
            using (ControlPanelContext controlPanelContext = new ControlPanelContext())
            {
                if (!controlPanelContext.IsLocked)
                    return;

				configID = id;
				bool Connected = false;

				///////////////////////////////////////////////////////////////////
				/// These next two lines are different for each control panel
				///////////////////////////////////////////////////////////////////

				ElveZa.Remote.IInstrumentBase instrument = Globals.GetRemoteInstrument<CachedRemoteCMAdapter>(cpConsoleButton1.ConsoleArgs, configID);
				// The cast gives null when the instrument is missing or is not a column manager,
				// and then Connected stays false.
				iRemoteCM = instrument as ElveZa.Remote.IRemoteCM;
				Connected = (iRemoteCM != null);
				////////////////////////////////////////////////////////////////////////////

			    hasColumnValves = Connected ? iRemoteCM.HasValves : false;
				// Updates are enabled even when not connected. The handlers check iRemoteCM for
				// null and show "not connected" in that case.
				realtimeThread.EnableUpdates = true;

				this.SetRoles();
				TraceLog.Write(System.Diagnostics.TraceLevel.Info,"ConnectToServer : " + Connected.ToString(),"CM Control Panel");
			
				
			}
		}

		/// <summary>
		/// Setting true requires iRemoteCM to be bound already. The next display update with an
		/// instrument bound replaces the caption with the role name anyway.
		/// </summary>
		public bool UseLongName
		{
			get{ return useLongName; }
			set 
			{
				useLongName = value;
				if (useLongName)
				{
					caption.Text = iRemoteCM.Name;
				}
			}
		}

		/// <summary>
		/// Only read in OnLayout, so a change takes effect on the next layout pass.
		/// </summary>
		public bool RoundedCorners
		{
			get{ return roundedCorners; }
			set {roundedCorners = value;}
		}

		#endregion

		#region Event handlers
		/// <summary>
		/// Fetch half of the update cycle. With no instrument bound, the status object stays null,
		/// which the display handler treats as not connected. A thrown exception is logged and
		/// leaves null or a partial result.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			statusObject = null;
			try
			{
				if (iRemoteCM != null)
				{				
					string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);

					statusObject = statusXml;

					_IsAdvancedModeEnabled = CMGlobals.Compat(InstrumentID).IsAdvancedModeEnabled;
					_ColumnManagerType = CMGlobals.Compat(InstrumentID).ColumnManagerType;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Shows the automation server's message for this configuration in place of the parameters
		/// panel. When the server is active and the message is non-empty, detail is shown and
		/// parameters hidden. Otherwise the text is cleared and parameters shown. detail.Visible
		/// changes only while the server is active.
		/// </summary>
		private bool ShowAutomationDetail()
		{
			string msg = String.Empty;
			bool showDetail = false;
			if (iAutomation != null)
			{
				ElveZa.Remote.IAutomationServer2 iAutomationSvr2 = iAutomation.AutomationServer as ElveZa.Remote.IAutomationServer2;
				if ((iAutomationSvr2 != null) && (iAutomationSvr2.IsActive))
				{
					msg = iAutomationSvr2.GetControlPanelMessage(configID);
					showDetail = !String.IsNullOrEmpty(msg);
					detail.Visible = showDetail;
				}
			}
			detail.Text = msg;
			parameters.Visible = !showDetail;

			return showDetail;
		}

		/// <summary>
		/// Returns the cached name, or the bound instrument's name on first use. An exception from
		/// Name is swallowed and leaves the empty string, so a later call tries again.
		/// </summary>
		public string InstrumentID
		{
			get
			{
				try
				{
					if (String.IsNullOrEmpty(instrumentID))
					{
						if (iRemoteCM != null)
							instrumentID = iRemoteCM.Name;
					}
				}
				catch {}
				return instrumentID;
			}
		}

		/// <summary>
		/// Display half of the update cycle. Any exception, including a missing XML element, is
		/// logged and skips the rest of that update.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			//IDL returns the full collage of data - update all items on the control panel graphics here.
			try
			{
				if (iRemoteCM != null)
				{
					isOffline = !InstrumentGlobals<IRemoteCM>.IsOnline(InstrumentID);
					// Display RoleName as the caption
					if (String.IsNullOrEmpty(iRemoteCM.RoleName))
						caption.TruncatedText = Resources.GetString("ColumnManagerName");
					else
						caption.TruncatedText = iRemoteCM.RoleName;
					
				}
				string State_Initializing = Resources.GetString("State_Initializing");
				string State_Idle         = Resources.GetString("State_Idle");
				string State_Running      = Resources.GetString("State_Running");
				string State_Error        = Resources.GetString("State_Error");
				string Error_CMError      = Resources.GetString("Error_CMError");
				string ColumnManCtl_OnLine      = Resources.GetString("CMControlPanel_NotConnected");
				string State_Delimiter    = Resources.GetString("State_Delimiter");
				string stringTrue = "true";

				// The automation interface is picked up lazily from the global remote object on
				// the first update that finds it.
				if( iAutomation == null )
						iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;

				// Called before the XML is checked, so the automation message is updated even when
				// not connected.
				bool showAutomationDetail = ShowAutomationDetail();


				// A null, non-string or empty status means not connected and goes to the else
				// branch at the end.
				if( oStatusXml != null && oStatusXml is String && !String.IsNullOrEmpty((String)oStatusXml)  )
				{
					String xmlContent = (String)oStatusXml; 
					
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml( xmlContent );
					XmlNode documentElement = xmlDoc.DocumentElement;
					XmlNode ledAlarmText = documentElement["LedAlarm"];

					if (!isOffline)
						Exclusive = (documentElement["IsExclusive"].InnerText == stringTrue);
					
					// Example: advanced mode hides the valve display whatever the type. An
					// intelligent column manager hides it only when it has no valves.
					bool hideValveDisplay = _IsAdvancedModeEnabled || (_ColumnManagerType == ColumnManagerTypes.IntelligentColumnManager && !hasColumnValves);
					columnSelectionLabel.Visible = !hideValveDisplay;
					label10.Visible = !hideValveDisplay;
					string ValvePosition = CMGlobals.GetLocalValvePosition(InstrumentID, documentElement["ValveCurrentPosition"].InnerText);
					columnSelectionLabel.Text = ValvePosition;
					
					// When automation detail is shown, the parameters panel is already hidden, so
					// the temperature labels are left unchanged.
					if (!showAutomationDetail)
					{
						bool hideTempDisplay = false;

						// Only the column selector type hides the temperature display, either in
						// advanced mode or when the localized valve position equals one of the
						// four listed enumeration values.
						if (_ColumnManagerType == ColumnManagerTypes.ColumnSelector)
						{
							if ((_IsAdvancedModeEnabled
								|| (ValvePosition == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_0"))
								|| (ValvePosition == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1"))
								|| (ValvePosition == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2")))
								|| (ValvePosition == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-3")))
								hideTempDisplay = true;

						}
						columnTempRead.Visible = !hideTempDisplay;
						columnTempSet.Visible = !hideTempDisplay;
						consoleLabel2.Visible = !hideTempDisplay;
						degreeLabel.Visible = !hideTempDisplay;
					}

					string ledState = documentElement["LedState"].InnerText;
					statusLed.Mode = statusLEDResource.StringToMode(ledState);
					string off = Resources.GetICSEnumeration("gBoolean","BooleanOff_0B");
					// GetActiveColumn is compared with -1 for no column, and 1 is added to pick
					// the eCord element. For example, a result of 0 reads eCord1/ColumnName. A
					// missing element throws and ends the update.
					if (CMGlobals.GetActiveColumn(InstrumentID) != -1)
						valvePositionToolTip.SetToolTip(columnSelectionLabel, documentElement.SelectSingleNode(String.Format("eCord{0}/ColumnName", CMGlobals.GetActiveColumn(InstrumentID) + 1)).InnerText);
					else
						valvePositionToolTip.SetToolTip(columnSelectionLabel, Resources.GetString("ColumnInfoUnavailable"));

					columnTempRead.Text = documentElement["ColumnTemperature"].InnerText;
					// A setpoint that parses to zero, such as "0" or "0.0", is shown as the off
					// text instead of a number.
					if (Convert.ToDouble(documentElement["ColumnTemperatureSetPoint"].InnerText) == 0.0)
						columnTempSet.Text = ConsoleTextBox.OffText;
					else
						columnTempSet.Text = documentElement["ColumnTemperatureSetPoint"].InnerText;

					string state = documentElement["State"].InnerText;
					string SystemStateError      = Resources.GetICSEnumeration("tSystemState","SystemStateError_5");
					string SystemStateGettingReady = Resources.GetICSEnumeration("tSystemState","SystemStateGettingReady_2");
					string SystemStateRunning    = Resources.GetICSEnumeration("tSystemState","SystemStateRunning_4");
					string SystemStateInitializing = Resources.GetICSEnumeration("tSystemState","SystemStateInitializing_0");
					string SystemStateIdle       = Resources.GetICSEnumeration("tSystemState","SystemStateIdle_1");

					string stateTextFunction = documentElement["Function"].InnerText;
					string stateTextFunctionTextID = documentElement["FunctionTextID"].InnerText;

					int override_CycleCountEx = 0;
					string override_stateStrEx = string.Empty;
					// Checks eCord1 to eCord6. Columns missing either element are skipped, and a
					// threshold of 0 disables the check. Example: count 1200 with threshold 1000
					// appends one injection-count warning, while count 1200 with threshold 0
					// appends none.
					for (int cordCount = 1; cordCount < 7; cordCount++)
					{
						XmlNode count = documentElement.SelectSingleNode(String.Format("eCord{0}/ColumnInjectionCount", cordCount));
						XmlNode countThreshold = documentElement.SelectSingleNode(String.Format("eCord{0}/ColumnInjectionCountThreshold", cordCount));
						if ((count != null) && (countThreshold != null))
						{
							float countFloat = Convert.ToSingle(count.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
							float countThresholdFloat = Convert.ToSingle(countThreshold.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo); 
							if (countFloat > countThresholdFloat && countThresholdFloat != 0)
							{
								override_CycleCountEx++;
								override_stateStrEx += Resources.GetString("CMInjectCountWarning");
							}
						}
					}

					// Unlike the per-column counters, these two elements must exist, or the update
					// ends with an exception. The same rule applies: over the threshold, and the
					// threshold is not zero.
					float cyclesCountFloat = Convert.ToSingle(documentElement["ValveCyclesCounter"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					float cyclesCountThresholdFloat = Convert.ToSingle(documentElement["ValveCyclesThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo); 
					if (cyclesCountFloat > cyclesCountThresholdFloat && cyclesCountThresholdFloat != 0)
					{
						override_CycleCountEx++;
						override_stateStrEx += Resources.GetString("CMValveCyclesCountWarning");
					}

					// Passes the joined warning strings to the console button, or an empty string
					// when none apply.
					cpConsoleButton1.SetState(override_stateStrEx);
					
					//DEFAULT:
					stateText.ConsoleFontStyle = FontStyleType.Bold;
					// Error state: the LED alarm text is shown unless it is empty or the literal
					// "string" in any case. Only then is alarmID read and the help icon shown.
					// Otherwise the generic error text is shown without help.
					if (state == SystemStateError)
					{
						//ALARM: ALARM CONDITION
						stateText.ConsoleFontStyle = FontStyleType.BoldUnderline;
						if (ledAlarmText["Text"].InnerText != "" && ledAlarmText["Text"].InnerText.ToLower() != "string")
						{
							stateText.TruncatedText = ledAlarmText["Text"].InnerText;
							alarmID = Convert.ToInt16(ledAlarmText["TypeValue"].InnerText);
							alarmHelp.Visible = true;
						}
						else
						{
							stateText.TruncatedText = Resources.GetString("Error_CMError");
							alarmHelp.Visible = false;
						}

					}
					else if (state == SystemStateGettingReady || state == SystemStateRunning)
					{
						//RUNNING: READY / RUNNING CONDITION
						if (stateTextFunction != Resources.GetICSEnumeration("tFunction","Fid_Run_5")) // not "Run"
						{
							string equilCountdown = documentElement["EquilTimeCountdownTimer"].InnerText;
							double result;

							if( Double.TryParse(equilCountdown, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out result)  && result > 0 )
							{
								stateText.TruncatedText = documentElement["FunctionTextID"].InnerText;
							}
							else if (documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FidState_MoveLeftValve_9") 
								|| documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FidState_MoveRightValve_10"))
							{
								// Intercept 'Moving left(right) to column XXXXX' string
								stateText.Text = Resources.GetString("CMValveMoving");
							}
							else					
							{
								stateText.TruncatedText = documentElement["FunctionTextID"].InnerText;
							}
							
						}
						else //run
						{
							stateText.TruncatedText = documentElement["State"].InnerText;
						}

						alarmHelp.Visible = false;
					}
					else if (state == SystemStateInitializing)
					{
						// Intercept 'Homing left(right)' string
						if (documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FidState_HomeLeftValve_1") 
							|| documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FidState_HomeRightValve_2"))
						{
							stateText.Text = Resources.GetString("CMValveHoming");
						}
						else
							stateText.TruncatedText = documentElement["FunctionTextID"].InnerText;
						
						alarmHelp.Visible = false;
					}
					else if (state == SystemStateIdle)
					{
							stateText.TruncatedText = "";
						alarmHelp.Visible = false;
					}
					else   // Initializing, unknown etc
					{
						//INITIALIZING: Default State
						stateText.TruncatedText = documentElement["State"].InnerText;
						alarmHelp.Visible = false;			
					}

					statusLed.Mode = statusLEDResource.StringToMode(documentElement["LedState"].InnerText);
				}
				else
				{
					statusLed.Mode = LED.Mode.Off;
					isOffline = true;
					stateText.TruncatedText = Resources.GetString("CMControlPanel_NotConnected");
				}
				// The not-active function text is blanked to a single space.
				if (stateText.TruncatedText == Resources.GetICSEnumeration("tFunctionTextID","FidState_NotActive_0"))
					stateText.TruncatedText = " ";

				// Without the alarm icon, stateText moves to the icon's X and keeps its own Y, so
				// it takes the icon's place.
				if (alarmHelp.Visible)
					stateText.Location = new System.Drawing.Point(origStateTextLocation.X, origStateTextLocation.Y);
				else
					stateText.Location = new System.Drawing.Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
				

				// After repainting, the offline and exclusive flags are copied into every console
				// control, including those nested in the parameters panel.
				this.Invalidate(true);
				foreach (Control ctl in Controls)
					SetControlState(ctl);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Recurses into any control that has children. Only leaf controls that implement
		/// IConsoleControl receive the flags, so a container implementing it is skipped.
		/// </summary>
		private void SetControlState(System.Windows.Forms.Control ctl)
		{
			if (ctl.Controls != null && ctl.Controls.Count > 0)
			{
				foreach (Control ctl2 in ctl.Controls)
					SetControlState(ctl2);
			}
			else if (ctl is IConsoleControl)
			{
				IConsoleControl ictl = (IConsoleControl)ctl;
				ictl.Offline = isOffline;
				ictl.Exclusive = Exclusive;
			}
		}

		/// <summary>
		/// The parameters panel groups the valve and temperature labels so ShowAutomationDetail can
		/// hide them together. Right-clicks on several labels and on the panel open the popup.
		/// Clicks on the setpoint and column labels open the setting dialogs.
		/// </summary>
		private void InitializeComponent()
		{            
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMControlPanel));
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.label10 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.temperatureLabel = new ElveZa.ConsoleLabel();
            this.degreeLabel = new ElveZa.ConsoleLabel();
            this.columnTempRead = new ElveZa.ConsoleLabel();
            this.columnTempSet = new ElveZa.ConsoleLabel();
            this.columnSelectionLabel = new ElveZa.ConsoleLabel();
            this.caption = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.valvePositionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.maintenanceCounterToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.detail = new ElveZa.ConsoleLabel();
            this.parameters = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelectionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detail)).BeginInit();
            this.parameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.label10.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.label10.Cursor = System.Windows.Forms.Cursors.Default;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            this.label10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.consoleLabel2.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.consoleLabel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.temperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.temperatureLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Italic)
                        | ElveZa.FontStyleType.Centered)
                        | ElveZa.FontStyleType.Offline)));
            this.temperatureLabel.DecimalPlaces = -1;
            this.temperatureLabel.Exclusive = false;
            resources.ApplyResources(this.temperatureLabel, "temperatureLabel");
            this.temperatureLabel.ForeColor = System.Drawing.Color.Silver;
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.temperatureLabel.Offline = false;
            this.temperatureLabel.WordWrap = false;
            this.temperatureLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // degreeLabel
            // 
            this.degreeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degreeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.degreeLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.degreeLabel.DecimalPlaces = -1;
            this.degreeLabel.Exclusive = false;
            resources.ApplyResources(this.degreeLabel, "degreeLabel");
            this.degreeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degreeLabel.Name = "degreeLabel";
            this.degreeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.degreeLabel.Offline = false;
            this.degreeLabel.WordWrap = false;
            this.degreeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // columnTempRead
            // 
            this.columnTempRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnTempRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.columnTempRead.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)
                        | ElveZa.FontStyleType.Offline)));
            this.columnTempRead.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnTempRead.DecimalPlaces = 1;
            this.columnTempRead.Exclusive = false;
            resources.ApplyResources(this.columnTempRead, "columnTempRead");
            this.columnTempRead.ForeColor = System.Drawing.Color.Navy;
            this.columnTempRead.Name = "columnTempRead";
            this.columnTempRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.columnTempRead.Offline = false;
            this.columnTempRead.WordWrap = false;
            // 
            // columnTempSet
            // 
            this.columnTempSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnTempSet.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.columnTempSet.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.columnTempSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnTempSet.DecimalPlaces = 1;
            this.columnTempSet.Exclusive = false;
            resources.ApplyResources(this.columnTempSet, "columnTempSet");
            this.columnTempSet.ForeColor = System.Drawing.Color.Blue;
            this.columnTempSet.Name = "columnTempSet";
            this.columnTempSet.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.columnTempSet.Offline = false;
            this.columnTempSet.WordWrap = false;
            this.columnTempSet.Click += new System.EventHandler(this.columnTempBox_Click);
            // 
            // columnSelectionLabel
            // 
            this.columnSelectionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnSelectionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.columnSelectionLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Italic)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.columnSelectionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnSelectionLabel.DecimalPlaces = -1;
            this.columnSelectionLabel.Exclusive = false;
            resources.ApplyResources(this.columnSelectionLabel, "columnSelectionLabel");
            this.columnSelectionLabel.ForeColor = System.Drawing.Color.Blue;
            this.columnSelectionLabel.Name = "columnSelectionLabel";
            this.columnSelectionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.columnSelectionLabel.Offline = false;
            this.columnSelectionLabel.WordWrap = false;
            this.columnSelectionLabel.Click += new System.EventHandler(this.columnSelectionBox_Click);
            // 
            // caption
            // 
            this.caption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.caption.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.caption.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Underline)
                        | ElveZa.FontStyleType.Centered)));
            this.caption.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.caption.DecimalPlaces = -1;
            this.caption.Exclusive = false;
            resources.ApplyResources(this.caption, "caption");
            this.caption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.caption.Name = "caption";
            this.caption.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.caption.Offline = false;
            this.caption.WordWrap = false;
            this.caption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.stateText.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Default)
                        | ElveZa.FontStyleType.Centered)));
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // valvePositionToolTip
            // 
            this.valvePositionToolTip.ShowAlways = true;
            // 
            // maintenanceCounterToolTip
            // 
            this.maintenanceCounterToolTip.ShowAlways = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Green;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            // 
            // detail
            // 
            this.detail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.detail.ConsoleBackStyle = ElveZa.BackgroundStyleType.Lowered;
            this.detail.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Centered)));
            this.detail.DecimalPlaces = -1;
            this.detail.Exclusive = false;
            resources.ApplyResources(this.detail, "detail");
            this.detail.ForeColor = System.Drawing.Color.Navy;
            this.detail.Name = "detail";
            this.detail.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Locale;
            this.detail.Offline = false;
            this.detail.WordWrap = true;
            // 
            // parameters
            // 
            this.parameters.Controls.Add(this.label10);
            this.parameters.Controls.Add(this.columnTempSet);
            this.parameters.Controls.Add(this.temperatureLabel);
            this.parameters.Controls.Add(this.degreeLabel);
            this.parameters.Controls.Add(this.columnTempRead);
            this.parameters.Controls.Add(this.consoleLabel2);
            this.parameters.Controls.Add(this.columnSelectionLabel);
            resources.ApplyResources(this.parameters, "parameters");
            this.parameters.Name = "parameters";
            // 
            // CMControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.parameters);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.caption);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.detail);
            this.Name = "CMControlPanel";
            resources.ApplyResources(this, "$this");
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelectionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detail)).EndInit();
            this.parameters.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private bool ReconnectToServer()
        {                  
			return ConnectToServer(cpConsoleButton1.ConsoleArgs);
        }

		/// <summary>
		/// Returns false at once when the ControlPanelContext lock is not held. The button is
		/// recreated here in case the constructor failed before making it.
		/// </summary>
		public bool ConnectToServer( string consoleArgs )
		{
            using (ControlPanelContext controlPanelContext = new ControlPanelContext())
            {
                if (!controlPanelContext.IsLocked)
                    return false;

				bool isConnected = false;
				if( cpConsoleButton1 == null )
					cpConsoleButton1 = new CPConsoleButton(this, false);
				cpConsoleButton1.ConsoleArgs = consoleArgs;

				// check to see if multiple CMs installed
				// and if config wasn't passed as an argument
				try
				{
					string type = Identity.Info().InstrumentType;
					// Example: with type T and the argument "inst=T#3", index is 4 and configID
					// becomes "T#3", everything after the first "=".
					if (String.IsNullOrEmpty(configID))
					{
						string[] args = Connection.ConsoleArgList(consoleArgs);
						foreach (string s in args)
						{
							// find instrument type="ACQ-CM"
							if (s.Contains("=" + type + "#"))
							{
								// get config id that's appended after the #
								int index = s.IndexOf("=");
								configID = s.Substring(index + 1);
								break;
							}
						}
					}

					Globals.CreateRemoteSystem(consoleArgs);
					ElveZa.Remote.IRemote iRemote = Globals.Remote;

					// The instrument list comes from the system configuration XML unless the
					// Globals running check reports true, in which case the remote system's list
					// is used.
					string instruments = Globals.SystemConfigXml;
					if (Globals.MassLynxIsRunning())
					{
						instruments = iRemote.RemoteSystem.InstrumentList;
					}
					Globals.systemStyle.SetType(instruments);
					// Reached only if no earlier step threw, so true means the remote system was
					// created and the style set.
					isConnected = true;
					TraceLog.Write(System.Diagnostics.TraceLevel.Info,"ConnectToServer : " + isConnected.ToString(),"CM Control Panel");
				}
				catch(Exception ex)
				{
					TraceLog.WriteException(ex);
					isConnected = false;
				}
				return isConnected; 
			}

		}

		#region privates

		private bool IsInfra150
		{
			get 
			{
				System.Reflection.Assembly a;
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments\ACQ-CM"))
				{
					object val = key.GetValue("IsInfra150");
					if ((val != null) && ((string)val == "true"))
					{
						return true;
					}
				}
				a = I145_AcquitySettings.LoadWithPartialName("ElveZa.CommonForms");
				if (a != null)
				{
					System.Reflection.AssemblyName aname = new System.Reflection.AssemblyName(a.FullName);
					Version v = aname.Version;
					return ((v.Major == 1) && (v.Minor <= 51));
				}
				else
					return false;
			}
		}


		#region Menu item functions 
		/// <summary>
		/// Returns false when no instrument is bound or the reset call throws. The exception is
		/// logged.
		/// </summary>
		public bool ResetInstrument()
		{
			bool isReset = false;

			try
			{
				if (iRemoteCM != null)
				{
					// reset the column manager
					iRemoteCM.ResetColumnManager();

					isReset = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				isReset = false;
			}
			return isReset;
		}
		private void resetMenu_Click(object sender, System.EventArgs e)
		{
			ResetInstrument();
		}
		#endregion
		/// <summary>
		/// Opens the popup at the click point converted to screen coordinates, on a right-button
		/// release only.
		/// </summary>
		private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button == System.Windows.Forms.MouseButtons.Right )
			{
				popup.TrackPopup(this.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
			}
		}
		private void MenuItemOnlineOffline(object sender, System.EventArgs e)
		{
			if (iRemoteCM != null)
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = iRemoteCM.IsAvailable;
			else
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
		}
		/// <summary>
		/// Keeps reset disabled while another client holds exclusive control, and also while no
		/// instrument is bound.
		/// </summary>
		private void MenuItemNotExclusive(object sender, System.EventArgs e)
		{
			if( iRemoteCM != null )
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = !iRemoteCM.IsExclusive;
			else
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
		}
		
		/// <summary>
		/// Chooses the help topic from the advanced-mode flag cached by the last status fetch.
		/// </summary>
		private void helpMenu_Click(object sender, System.EventArgs e)
		{
			if (_IsAdvancedModeEnabled)
				F1HelpFilter.SetHelpID(this, "acqcm.chm::", @"Operating_the_column_manager/operating_the_column_manager_in_advanced_mode.htm");
			else
				F1HelpFilter.SetHelpID(this, "acqcm.chm::", @"setting_up_the_column_manager/column_manager_capabilities.htm");
			F1HelpFilter.ShowContextHelp();
		}	
		private void columnTempBox_Click(object sender, System.EventArgs e)
		{
			ShowSetColumnTemp();
		}
		/// <summary>
		/// Returns true whenever the instrument is online, whether the dialog is accepted or
		/// cancelled. An unbound iRemoteCM throws, is logged, and gives false.
		/// </summary>
		public bool ShowSetColumnTemp()
		{
			bool isShown = false;
			try
			{
				if (iRemoteCM.IsOnLine)
				{
					IdentityInfo ii = Identity.Info();

					ParameterForm pf = new ParameterForm("", @"Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
					pf.Prompt = Resources.GetString("CM_ColumnTemperature");
					pf.OffIsZero = true;
					pf.Units = Resources.GetString("CM_DegreeC");
					pf.Minimum = CMGlobals.Compat(InstrumentID).MinColumnManagerTemp;
					pf.Maximum = CMGlobals.Compat(InstrumentID).MaxColumnManagerTemp;
					string off = Resources.GetICSEnumeration("gBoolean","BooleanOff_0B");
					// The current text equal to the zero resource string opens the dialog showing
					// off. Otherwise it opens with the displayed setpoint.
					if (columnTempSet.Text == Resources.GetString("CM_0point0"))
						pf.Setting = off;
					else
						pf.Setting = columnTempSet.Text;
					if (pf.ShowDialog() == DialogResult.OK)
					{
						// A zero entry is sent as the off text rather than a number.
						if (pf.SettingValue == 0.0f)
							pf.Setting = ConsoleTextBox.OffText;
						iRemoteCM.SetTemperature(pf.Setting);
					}
					isShown = true;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				isShown = false;
			}
			return isShown;
		}
		private void columnSelectionBox_Click(object sender, System.EventArgs e)
		{
			ShowSetColumnSelection();
		}
		/// <summary>
		/// Opens the valve position dialog only when the instrument is online. Exceptions are
		/// logged.
		/// </summary>
		public bool ShowSetColumnSelection()
		{
			bool isShown = false;
			try
			{
				if (iRemoteCM.IsOnLine)
				{
						CMValvePositionForm vpForm = new CMValvePositionForm(iRemoteCM, null);

						vpForm.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				isShown = false;
			}
			return isShown;
		}

		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs levent)
		{
			if (RoundedCorners)
				ConsoleStyles.MakeRoundedCorners(this);
	
			base.OnLayout(levent);
		}
		/// <summary>
		/// Example of folding: IDs 48 to 83 map to 48 + (id - 48) % 6, so 60 gives 48 and 55 gives
		/// 49. IDs 84 to 125 map to 84 + (id - 84) % 7, so 100 gives 86. The folded value is
		/// written back to alarmID. IDs of 3000 and above use the main alarm page with no sub-file.
		/// </summary>
		private void alarmHelp_Click(object sender, System.EventArgs e)
		{
			if (alarmID == -1)
				return;

			IdentityInfo ii = Identity.Info();
			string md = ii.HelpFile + ".chm";
			string h = ii.HelpSubFile + ".chm::";
			string helpFile;

			if (alarmID < 3000)
			{
				if (47 < alarmID && alarmID < 84)
					alarmID = 48 + (alarmID - 48) % 6;
				else if (83 < alarmID && alarmID < 126)
					alarmID = 84 + (alarmID - 84) % 7;

				helpFile = ii.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
				F1HelpFilter.SetHelpID(this, h, helpFile, md);
			}
			else	
			{
				helpFile = ii.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
				F1HelpFilter.SetHelpID(this, "", helpFile, md);
			}

			F1HelpFilter.ShowContextHelp();

			if (_IsAdvancedModeEnabled)
				helpKeyword = "/Operating_the_column_manager/operating_the_column_manager_in_advanced_mode.htm";
			else
				helpKeyword = "/Troubleshooting_the_column_manager_and_column_heater_cooler/troubleshooting_column_manager.htm";

			// After the alarm topic is shown, the help ID is reset to the general column manager
			// topic, so a later F1 opens that instead.
			F1HelpFilter.SetHelpID(this, h, helpKeyword, md);

		}
		
		/// <summary>
		/// Counts configured elements whose type attribute matches the column manager type. An
		/// unnamed instrument gets the generic name, plus its serial number in brackets when more
		/// than one is configured, for example "Name [1234]". An existing role name is copied to
		/// the caption. Nothing is named when no instrument is bound.
		/// </summary>
		private void SetRoles()
		{
			Globals.ReconcileRoles();
			TraceLog.Write(System.Diagnostics.TraceLevel.Info,"SetRoles","CM Control Panel");

			int activeCMs = 0;
			XElement globalsConfig = XElement.Parse(Globals.SystemConfigXml);

			activeCMs = (from element in globalsConfig.Elements()
						   where element.Attribute("type") != null && element.Attribute("type").Value == "ACQ-CM"
						   select element).Count();

			IInstrumentBase2 b = iRemoteCM;
			if (b == null)
				return;
			if (String.IsNullOrEmpty(b.RoleName))
			{
				string acCM = Resources.GetString("ColumnManagerName");
				if (activeCMs > 1)
					b.RoleName = string.Format("{0} [{1}]", acCM, iRemoteCM.SerialNumber);
				else
					b.RoleName = acCM;
			}
			else
				caption.TruncatedText = b.RoleName;
		}
		#endregion
	}
}
