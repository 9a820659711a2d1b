/*
 * Shows a refractive index detector's live status in a Windows Forms user control that is also
 * registered for COM scripting, and offers a right-click menu of instrument commands. Construction
 * builds the child controls, the styles and the menu, then creates a RealtimeThread whose two
 * events this class handles. One handler reads the status XML from the remote RI interface; the
 * other parses that XML and updates the labels, the LED, the alarm icon and each child's Offline
 * and Exclusive flags. iRemoteRI stays null until ConnectToServer or SetConfig obtains it, and
 * every command and menu check tests it first. ConnectToServer also turns status updates on, and
 * Dispose turns them off and detaches both handlers.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElveZa.Remote;
using System.Xml;


namespace ElveZa
{
	/// <summary>
	/// Summary description for RIControlPanel.
	/// </summary>
	[Guid("F0BE918D-7417-4da9-91CB-C603CA53ABC9")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class RIControlPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Region built from maskBmp by ConsoleStyles.GetRegion, with black as the key colour, and
		/// assigned to statusLed.Region so the LED is drawn in that shape.
		/// </summary>
		private Region maskLEDRegion;								
		private Bitmap maskBmp;										

		/// <summary>
		/// Copied from the remote IsExclusive only while the instrument is online, so while offline
		/// the last online value keeps being pushed to every IConsoleControl child.
		/// </summary>
		private bool Exclusive;										

		// Embedded UI icontrols
		private ElveZa.ConsoleLabel channelRIUAAULabel;
		private ElveZa.ConsoleLabel channelRefractiveIndex;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleStatusLED statusLed;	
		private ElveZa.ConsoleLabel stateText;
		private IRemoteRI iRemoteRI = null;						// Runtime server connection
		private RealtimeThread realtimeThread	= null;			// Realtime status update thread object
		private ElveZa.V140.IdentityInfo identityInfo = ElveZa.V140.Identity.Info(); // Instrument identity information
		/// <summary>
		/// Starts true, so children are treated as offline until a status update reports IsOnLine;
		/// the not-connected branch of the display handler also forces it back to true.
		/// </summary>
		private bool isOffline = true;							// Is instrument in offline mode
		/// <summary>
		/// Saved by ConnectToServer so that ReconnectToServer and launchConsoleButton_Click reuse
		/// the same arguments.
		/// </summary>
		private String theConsoleArgs = null;					// Console args string
		private System.Windows.Forms.ImageList imageList1;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle recycleButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip1;
		private ElveZa.ConsoleStatusLED statusLEDResource = null;

		private bool useLongName = false;
		private bool roundedCorners = false;

		private String configID = null;
		private Crownwood.DotNetMagic.Menus.PopupMenu popup;

		/// <summary>
		/// True only when identity info was obtained and reports valid; without it ConnectToServer
		/// requests no interface, and helpFile and helpKeyword are not set here.
		/// </summary>
		private bool validIdentity = false;

		/// <summary>
		/// Static, so it is shared by all instances; each construction with a valid identity
		/// overwrites it with the help sub-file name plus the ".chm::" suffix.
		/// </summary>
		static private string helpFile = null;
		private string helpKeyword = null;
		
		/// <summary>
		/// The original stateText and alarmHelp geometry is captured after InitializeComponent;
		/// each status update lays stateText out from these saved values, not from its current
		/// position, so repeated updates do not drift.
		/// </summary>
		private Point origStateTextLocation;
		private Size origStateTextSize;
		private PictureBox alarmHelp;
		private Point origAlarmHelpLocation;

		/// <summary>
		/// -1 means no alarm, and alarmHelp_Click returns at once while it holds -1. It is set from
		/// the LedAlarm ID only in the error state with non-empty alarm text.
		/// </summary>
		private int alarmID = -1;
		private ConsoleLabel labelFlowCellUnits;
		private ConsoleLabel polarityBox;
		private ConsoleLabel flowCellTempSetpointBox;
		private ConsoleLabel flowCellTempBox;
		private ConsoleLabel labelFlowCell;
		/// <summary>
		/// Horizontal gap from alarmHelp's left edge to stateText's left edge; it is added to
		/// stateText's width whenever the alarm icon is hidden.
		/// </summary>
		private int stateTextShiftX;
		private bool isPurgeActive = false;
		private bool isRecycleActive = false;

		[ComRegisterFunction]
		public static void RegisterFunction(Type t)
		{
			// Register this type for safe use in scripting
			ComHelper.RegisterSafeForScripting(t);
		}

		[ComUnregisterFunction]
		public static void UnregisterFunction(Type t)
		{
			// Free the containing control type from safe use in scripting
			ComHelper.UnregisterSafeForScripting(t);
		}

		public RIControlPanel()
		{
			ConstructRIControlPanel();
		}

		/// <summary>
		/// Stores the configuration ID before the shared construction; the remote interface is
		/// still obtained only later, by SetConfig or ConnectToServer.
		/// </summary>
		public RIControlPanel(String id)
		{
			configID = id;
			ConstructRIControlPanel();
		}

		// Common constructor code
		private void ConstructRIControlPanel()
		{
			// Every step runs inside one try; if any step throws, the exception is logged and all
			// later steps are skipped, which can leave fields such as realtimeThread or maskBmp
			// unset for this instance.
			try
			{
				// Declare custom drawing and buffering
				
				this.SetStyle(ControlStyles.UserPaint |  ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);

				// load the system-specific helpFile
				validIdentity = (null != identityInfo) && identityInfo.IsValid;
				if (validIdentity)
				{
					// helpKeyword is looked up for the control panel topic; the help menu handler
					// and alarmHelp_Click later pass it together with helpFile to F1HelpFilter.
					helpFile = identityInfo.HelpSubFile + ".chm::";
					helpKeyword = identityInfo.HelpKeyword("control_panel");
				}

				statusLEDResource = new ConsoleStatusLED();

				// Force ACQUITYUtilities to be loaded
				Utilities.DemandLoad();
				
				// Load the appropriate resource assembly for this object
				Resources.Initialize(this.GetType().Assembly);
			
				// Creates the InitComponent helper method, retrieves the resources
				// and adds the Panel to the Form
				InitializeComponent();
				// Set the AutoScaleMode property of the parent event to explicitly
				// set AutoScaleMode setting to font to match the property
				// on the VisualBasic side.
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

				// Get the system name 
				consoleLabel1.Text = Resources.GetString("RIName");

				// save off system style type, which must be set prior to alloc and caching
				AcquitySettings.SystemTypes type = validIdentity ? identityInfo.DefaultSystemType : AcquitySettings.SystemTypes.Acquity;
				Globals.systemStyle.Type = type;
				// Set the console font facade based on the system type
				ConsoleFontDef.Facade = (AcquitySettings.SystemTypes.HClass == type) ? ConsoleFacadeType.Xevo : ConsoleFacadeType.PTI;
				// Now do the static initialization.
				ConsoleStyles.GetColor(BackgroundStyleType.SystemWindow);

				// Set the background color, and select fore and back colors from Word
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.WorkstationBackground);

				// Iterate over the controls and set up the background
				foreach(System.Windows.Forms.Control control in this.Controls)
				{
					// if it's one of our controls, set its background color	
					if (control is ConsoleLabel)
					{
						ConsoleStyles.ChangeBackground(control,	BackgroundStyleType.WorkstationBackground);
					}									
				}

				// Setup general menu object
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemAutoZero1  = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("RIControlPanel_AutoZero"), new EventHandler(OnMenuAutozero_Click));
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemPurge1  = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Purge"), new EventHandler(OnPurgeMenu_Click));
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemRecycle1  = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Recycle"), new EventHandler(OnRecycleMenu_Click));
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemResetRI1 = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetRI"), new EventHandler(OnMenuReset_Click));
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemHelp = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("RIControlPanel_Help"), new EventHandler(OnHelpMenu_Click));
				Crownwood.DotNetMagic.Menus.MenuCommand subMenuItemConsole = new Crownwood.DotNetMagic.Menus.MenuCommand("Launch Console", new EventHandler(launchConsoleButton_Click));
				popup = new Crownwood.DotNetMagic.Menus.PopupMenu();
				// Only these five commands and one separator are placed in the popup, in the order
				// shown here; subMenuItemConsole is created but is not added.
				popup.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[]{subMenuItemAutoZero1, subMenuItemPurge1, subMenuItemRecycle1, new Crownwood.DotNetMagic.Menus.MenuCommand("-"), subMenuItemResetRI1, subMenuItemHelp });

				// Update handlers recompute Enabled on each menu update: Auto Zero and Recycle
				// need the instrument available and idle, Purge is also enabled while a purge is
				// running, and Reset is enabled whenever the instrument is not exclusive.
				subMenuItemAutoZero1.Update += new EventHandler(MenuItemOnlineOffline);
				subMenuItemPurge1.Update += new EventHandler(PurgeMenuItemOnlineOffline);
				subMenuItemRecycle1.Update += new EventHandler(MenuItemOnlineOffline);
				subMenuItemResetRI1.Update += new EventHandler(MenuItemNotExclusive);

				// Hook up logging (defaults to verbose error+)
				TraceLog.Initialize("AcquityConsoleLog.txt", true);
				
				// Init the Status LED mask and region
				maskBmp			= statusLEDResource.LEDBitmap(LED.Mode.Mask);
				// This must follow InitializeComponent, because statusLed is only created there.
				maskLEDRegion	= ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
				statusLed.Region	= maskLEDRegion;

				// Save custom control object attributes
				this.origStateTextLocation	= new Point(stateText.Location.X, stateText.Location.Y);
				this.origAlarmHelpLocation	= new Point(alarmHelp.Location.X, alarmHelp.Location.Y);
				this.origStateTextSize		= new Size(stateText.Size.Width, stateText.Size.Height);
				// Example: stateText at X=60 and alarmHelp at X=40 give a shift of 20.
				this.stateTextShiftX		= stateText.Location.X - alarmHelp.Location.X;

				// Created last, so its handlers can rely on the controls and saved geometry above;
				// ConnectToServer is the call that sets EnableUpdates to true.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent	+= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent		+= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Updates are stopped and the handlers detached before the child components are
			// disposed. If realtimeThread was never created, the resulting exception is swallowed
			// by the empty catch, so base disposal still runs.
			try
			{
				// turn off status data retrieval to isolate disposal
				realtimeThread.EnableUpdates = false;

				// disconnect from event handlers
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch (Exception) {}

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
		/// Looks up the interface by configuration ID on the existing Globals.Remote. Unlike
		/// ConnectToServer, it neither creates the remote system nor enables updates.
		/// </summary>
		public void SetConfig(string id)
		{
			configID = id;
			bool status = false;

			iRemoteRI = (IRemoteRI)Globals.Remote.GetControlPanelRemoteInterface(configID);
			status = (null == iRemoteRI) ? false : true;

			TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + status, "RI Control Panel");
		}

		/// <summary>
		/// Setting true replaces the resource name in consoleLabel1 with the remote instrument
		/// name, but only when an interface exists; setting false does not restore the resource
		/// name.
		/// </summary>
		public bool UseLongName
		{
			set
			{
				useLongName = value;
				if(useLongName && iRemoteRI!=null)
				{
					consoleLabel1.Text = iRemoteRI.Name;
				}
			}
			get
			{
				return useLongName;
			}
		}


		/// <summary>
		/// Use windowing region to enforce the rounded corners
		/// </summary>
		public bool RoundedCorners
		{
			get
			{
				return roundedCorners;
			}
			set
			{
				roundedCorners = value;
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Corners are reapplied on every layout pass while RoundedCorners is true, not only
			// when the property is set.
			if (RoundedCorners)
			{
				ConsoleStyles.MakeRoundedCorners(this);
			}
			base.OnLayout (levent);
		}

		// Update instrument status   
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// statusObject stays null when there is no interface or the read throws; the display
			// handler treats a null object as the not-connected case.
			statusObject = null;
			try
			{
				if (null != iRemoteRI)
				{
					string statusXml = iRemoteRI.RIStatusXml;  // not thread-safe

					statusObject = statusXml;
				}
			}
			catch (System.Exception er)
			{
				TraceLog.WriteException(er);
			}
		}

		//asynchronous call allows state changes to be updated even if they cause an 
		//exception which otherwise would lock the UI
		private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			// Localized strings are fetched on each update; the State and Function fields in the
			// status XML are matched against this translated text.
			try
			{
				//cache the language translated strings for the System State values
				string sSystemStateInitializing	= Resources.GetICSEnumeration( "tSystemState", "SystemStateInitializing_0");
				string sSystemStateIdle			= Resources.GetICSEnumeration( "tSystemState", "SystemStateIdle_1");
				string sSystemStateGettingReady	= Resources.GetICSEnumeration( "tSystemState", "SystemStateGettingReady_2");
				string sSystemStateRunning		= Resources.GetICSEnumeration( "tSystemState", "SystemStateRunning_4");
				string sSystemStateError		= Resources.GetICSEnumeration( "tSystemState", "SystemStateError_5");
				string sSystemStateErrorDefault	= Resources.GetString( "Error_RIError");
				
				//cache the language translated strings for additional state information
				string sNotConnected	= Resources.GetString( "RIControlPanel_NotConnected");
				string sDelimiter		= Resources.GetString( "State_Delimiter");
				string sRunningFunction	= Resources.GetICSEnumeration( "tFunction", "Fid_RunningFunction_1005");

				//cache the language translated string for Boolean.Off value		
				string sBooleanOff = Resources.GetICSEnumeration( "gBoolean", "BooleanOff_0B");
				
				// grab the remote status for the panel to decide if we
				// need to change the display
				if (null != iRemoteRI)
				{
					// When iRemoteRI is null this refresh is skipped, and the else branch below
					// forces isOffline to true instead.
					isOffline = ! iRemoteRI.IsOnLine;
				}

				// A null status object, for example after a failed read, also takes the
				// not-connected branch even when iRemoteRI exists.
				if ((null != iRemoteRI) && (null != oStatusXml))
				{
					// Update RI Status
					string statusXml = (string)oStatusXml;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXml);
					XmlNode root = doc.DocumentElement;

					// The XmlNode indexer returns null for a missing child, so status XML lacking
					// any of these elements throws here, and the catch skips the rest of this
					// update.
					string state		= root["State"].InnerText;
					string function		= root["Function"].InnerText;
					string functionText	= root["FunctionTextID"].InnerText;
					string LedState		= root["LedState"].InnerText;

					bool isIriumExclusive = iRemoteRI.IsExclusive;
					if (!isOffline)
					{
						Exclusive = isIriumExclusive;
					}

					// Both flags compare the XML text with localized enumeration strings; in this
					// method only the recycle flag is used, to show recycleButton while recycling
					// is active.
					isPurgeActive = root["PurgeValveState"].InnerText == Resources.GetICSEnumeration( "tPurgeValveState", "PurgeValveState_2");
					isRecycleActive = root["RecycleValveState"].InnerText == Resources.GetICSEnumeration( "tRecycleValveState", "RecycleValveState_1");
					recycleButton.Visible = isRecycleActive;
					polarityBox.Text = root["Polarity"].InnerText;

					// initializing hides all real process value responses
					bool hideAllFields = (root["State"].InnerText == Resources.GetICSEnumeration( "tSystemState", "SystemStateInitializing_0"));

					// hide channelA whenever State == SystemStateinitializing
					SetChannelAVisibility(hideAllFields);

					// Update RefractiveIndex parms
					channelRefractiveIndex.ConsoleFontStyle = FontStyleType.NumericValue;
					channelRefractiveIndex.Text = root["RIUSignal"].InnerText;

					bool flowCellTempEnable = false;
					// Text that does not parse as a boolean leaves flowCellTempEnable false, so
					// the setpoint box shows the localized Off text instead of a number.
					bool.TryParse(root["FlowCellTempEnable"].InnerText, out flowCellTempEnable);
					if (flowCellTempEnable)
					{
						flowCellTempSetpointBox.Text = root["FlowCellTempSetpoint"].InnerText;
					}
					else
					{
						flowCellTempSetpointBox.Text = sBooleanOff;
					}

					flowCellTempBox.Text = root["FlowCellTempCurrent"].InnerText; 

					// Update LED indicator
					statusLed.Mode = statusLEDResource.StringToMode(LedState);

					// Update info text
					// Color red when in error state
					if (state == sSystemStateError)
					{
						stateText.ConsoleFontStyle = FontStyleType.LabelValueError;
					}
					else
					{
						stateText.ConsoleFontStyle = FontStyleType.LabelValue;
					}

					// Text chosen by state: Error shows the alarm text or a default, Getting Ready
					// joins state and function text with the delimiter, Running depends on the
					// function, Initializing and Idle show only the function text, and any other
					// state shows itself.
					if (state == sSystemStateError)
					{
						XmlNode infoNode = root["LedAlarm"];
						if(infoNode["Text"].InnerText != "")
						{
							stateText.TruncatedText = infoNode["Text"].InnerText;
							// Convert.ToInt16 throws on non-numeric text or on a value above
							// 32767; the catch then logs it, and the layout and child-flag steps
							// of this update are skipped.
							alarmID = Convert.ToInt16(infoNode["ID"].InnerText);
							alarmHelp.Visible = true;
						}
						else
						{
							stateText.TruncatedText = sSystemStateErrorDefault;
							alarmHelp.Visible = false;     
						}
					}
					else if (state == sSystemStateGettingReady)
					{
						stateText.TruncatedText = state + sDelimiter + functionText;
						alarmHelp.Visible = false;     
					}
					else if (state == sSystemStateRunning)
					{
						// If the function equals the localized running-function text, only the
						// state is shown. If it equals functionText, it is shown once rather than
						// as X, delimiter, X. Otherwise both texts are joined.
						if (function == sRunningFunction)
						{
							stateText.TruncatedText = state;
						}
						else if (function == functionText)
						{
							stateText.TruncatedText = function;
						}
						else
						{
							stateText.TruncatedText = function + sDelimiter + functionText;
						}

						alarmHelp.Visible = false;     
					}
					else if (state == sSystemStateInitializing)
					{
						stateText.TruncatedText = functionText;
						alarmHelp.Visible = false;     
					}
					else if (state == sSystemStateIdle)
					{
						stateText.TruncatedText = functionText;
						alarmHelp.Visible = false;     
					}
					else
					{
						stateText.TruncatedText = state;
						alarmHelp.Visible = false;     
					}
				}
				else
				{
					// if server is down, show off-line message
					statusLed.Mode = LED.Mode.Off;
					isOffline = true;
					stateText.TruncatedText = sNotConnected;
				}
				// shift the stateText window right to acommodate the alarmHelp.jpg:
				if (alarmHelp.Visible)
				{
					// With the alarm icon visible, stateText returns to its designed place and
					// width. With it hidden, stateText starts at the icon's X and grows by
					// stateTextShiftX, so a width of 100 with a shift of 20 becomes 120.
					stateText.Location = new Point(origStateTextLocation.X, origStateTextLocation.Y);
					stateText.Size = new Size(origStateTextSize.Width, origStateTextSize.Height);
				}
				else
				{
					stateText.Location = new Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
					stateText.Size = new Size(origStateTextSize.Width + stateTextShiftX, origStateTextSize.Height);
				}

				// force re-draw of control
				Invalidate(true);

				// Runs on every update, including the not-connected case, so each IConsoleControl
				// child always gets the current offline and exclusive values.
				foreach (Control child in this.Controls)
				{
					// Set IConsoleControl offline property
					if (child is IConsoleControl)
					{
						IConsoleControl consoleChild = (IConsoleControl)child;
						consoleChild.Offline = isOffline;
						consoleChild.Exclusive = Exclusive;
					}
				}
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
		}
		



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RIControlPanel));
			this.channelRIUAAULabel = new ElveZa.ConsoleLabel();
			this.channelRefractiveIndex = new ElveZa.ConsoleLabel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.statusLed = new ElveZa.ConsoleStatusLED();
			this.stateText = new ElveZa.ConsoleLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.recycleButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.polarityBox = new ElveZa.ConsoleLabel();
			this.flowCellTempSetpointBox = new ElveZa.ConsoleLabel();
			this.flowCellTempBox = new ElveZa.ConsoleLabel();
			this.alarmHelp = new System.Windows.Forms.PictureBox();
			this.labelFlowCellUnits = new ElveZa.ConsoleLabel();
			this.labelFlowCell = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.channelRIUAAULabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelRefractiveIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFlowCellUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFlowCell)).BeginInit();
			this.SuspendLayout();
			// 
			// channelRIUAAULabel
			// 
			this.channelRIUAAULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelRIUAAULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChannelABackground;
			this.channelRIUAAULabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelNormal;
			this.channelRIUAAULabel.DecimalPlaces = -1;
			this.channelRIUAAULabel.Exclusive = false;
			resources.ApplyResources(this.channelRIUAAULabel, "channelRIUAAULabel");
			this.channelRIUAAULabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.channelRIUAAULabel.Name = "channelRIUAAULabel";
			this.channelRIUAAULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.channelRIUAAULabel.Offline = false;
			this.channelRIUAAULabel.WordWrap = false;
			this.channelRIUAAULabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// channelRefractiveIndex
			// 
			this.channelRefractiveIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.channelRefractiveIndex.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChannelABackground;
			this.channelRefractiveIndex.ConsoleFontStyle = ElveZa.FontStyleType.NumericValue;
			this.channelRefractiveIndex.DecimalPlaces = 3;
			this.channelRefractiveIndex.Exclusive = false;
			resources.ApplyResources(this.channelRefractiveIndex, "channelRefractiveIndex");
			this.channelRefractiveIndex.ForeColor = System.Drawing.Color.Navy;
			this.channelRefractiveIndex.Name = "channelRefractiveIndex";
			this.channelRefractiveIndex.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.channelRefractiveIndex.Offline = false;
			this.toolTip1.SetToolTip(this.channelRefractiveIndex, resources.GetString("channelRefractiveIndex.ToolTip"));
			this.channelRefractiveIndex.WordWrap = false;
			this.channelRefractiveIndex.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChannelABackground;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LabelNormal;
			this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// statusLed
			// 
			resources.ApplyResources(this.statusLed, "statusLed");
			this.statusLed.Mode = ElveZa.LED.Mode.Off;
			this.statusLed.Name = "statusLed";
			this.statusLed.TabStop = false;
			this.statusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// stateText
			// 
			this.stateText.AutoEllipsis = true;
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.ChannelABackground;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.LabelValue;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// recycleButton
			// 
			this.recycleButton.Image = ((System.Drawing.Image)(resources.GetObject("recycleButton.Image")));
			resources.ApplyResources(this.recycleButton, "recycleButton");
			this.recycleButton.Name = "recycleButton";
			this.toolTip1.SetToolTip(this.recycleButton, resources.GetString("recycleButton.ToolTip"));
			this.recycleButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Name = "label2";
			// 
			// polarityBox
			// 
			this.polarityBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.polarityBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataBackground;
			this.polarityBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelValueEditable;
			this.polarityBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.polarityBox.DecimalPlaces = 1;
			this.polarityBox.Exclusive = false;
			resources.ApplyResources(this.polarityBox, "polarityBox");
			this.polarityBox.ForeColor = System.Drawing.Color.Blue;
			this.polarityBox.Name = "polarityBox";
			this.polarityBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.polarityBox.Offline = false;
			this.toolTip1.SetToolTip(this.polarityBox, resources.GetString("polarityBox.ToolTip"));
			this.polarityBox.WordWrap = false;
			this.polarityBox.Click += new System.EventHandler(this.OnPolarity_Click);
			// 
			// flowCellTempSetpointBox
			// 
			this.flowCellTempSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.flowCellTempSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataBackground;
			this.flowCellTempSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelValueEditable;
			this.flowCellTempSetpointBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.flowCellTempSetpointBox.DecimalPlaces = 1;
			this.flowCellTempSetpointBox.Exclusive = false;
			resources.ApplyResources(this.flowCellTempSetpointBox, "flowCellTempSetpointBox");
			this.flowCellTempSetpointBox.ForeColor = System.Drawing.Color.Blue;
			this.flowCellTempSetpointBox.Name = "flowCellTempSetpointBox";
			this.flowCellTempSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.flowCellTempSetpointBox.Offline = false;
			this.toolTip1.SetToolTip(this.flowCellTempSetpointBox, resources.GetString("flowCellTempSetpointBox.ToolTip"));
			this.flowCellTempSetpointBox.WordWrap = false;
			this.flowCellTempSetpointBox.Click += new System.EventHandler(this.flowCellTemperatureSetpoint_Click);
			// 
			// flowCellTempBox
			// 
			this.flowCellTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.flowCellTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataBackground;
			this.flowCellTempBox.ConsoleFontStyle = ElveZa.FontStyleType.NumericValue;
			this.flowCellTempBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.flowCellTempBox.DecimalPlaces = 1;
			this.flowCellTempBox.Exclusive = false;
			resources.ApplyResources(this.flowCellTempBox, "flowCellTempBox");
			this.flowCellTempBox.ForeColor = System.Drawing.Color.Navy;
			this.flowCellTempBox.Name = "flowCellTempBox";
			this.flowCellTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.flowCellTempBox.Offline = false;
			this.toolTip1.SetToolTip(this.flowCellTempBox, resources.GetString("flowCellTempBox.ToolTip"));
			this.flowCellTempBox.WordWrap = false;
			// 
			// alarmHelp
			// 
			this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.alarmHelp, "alarmHelp");
			this.alarmHelp.Name = "alarmHelp";
			this.alarmHelp.TabStop = false;
			this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
			// 
			// labelFlowCellUnits
			// 
			this.labelFlowCellUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.labelFlowCellUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataBackground;
			this.labelFlowCellUnits.ConsoleFontStyle = ElveZa.FontStyleType.LabelNormal;
			this.labelFlowCellUnits.DecimalPlaces = -1;
			this.labelFlowCellUnits.Exclusive = false;
			resources.ApplyResources(this.labelFlowCellUnits, "labelFlowCellUnits");
			this.labelFlowCellUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.labelFlowCellUnits.Name = "labelFlowCellUnits";
			this.labelFlowCellUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.labelFlowCellUnits.Offline = false;
			this.labelFlowCellUnits.WordWrap = false;
			// 
			// labelFlowCell
			// 
			this.labelFlowCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.labelFlowCell.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataBackground;
			this.labelFlowCell.ConsoleFontStyle = ElveZa.FontStyleType.LabelNormal;
			this.labelFlowCell.DecimalPlaces = -1;
			this.labelFlowCell.Exclusive = false;
			resources.ApplyResources(this.labelFlowCell, "labelFlowCell");
			this.labelFlowCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.labelFlowCell.Name = "labelFlowCell";
			this.labelFlowCell.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.labelFlowCell.Offline = false;
			this.labelFlowCell.WordWrap = false;
			// 
			// RIControlPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.labelFlowCellUnits);
			this.Controls.Add(this.recycleButton);
			this.Controls.Add(this.polarityBox);
			this.Controls.Add(this.flowCellTempSetpointBox);
			this.Controls.Add(this.flowCellTempBox);
			this.Controls.Add(this.labelFlowCell);
			this.Controls.Add(this.alarmHelp);
			this.Controls.Add(this.statusLed);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.channelRIUAAULabel);
			this.Controls.Add(this.channelRefractiveIndex);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.stateText);
			this.Name = "RIControlPanel";
			resources.ApplyResources(this, "$this");
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.channelRIUAAULabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelRefractiveIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarityBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFlowCellUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFlowCell)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private bool ReconnectToServer()
		{
			// Repeats the connection with the arguments saved by the most recent ConnectToServer
			// call.
			return ConnectToServer(theConsoleArgs);
		}

		public bool ConnectToServer(String consoleArgs)
		{
			bool status = false;

            theConsoleArgs = consoleArgs;

			Connection b = new Connection();

			try
			{

				// Globals.Remote is shared and created only when it is null, so a later call with
				// different arguments reuses the existing remote system.
				if (null == Globals.Remote)
				{
					Globals.Remote = b.CreateRemoteSystem(consoleArgs);
				}
				
				IRemote remote = Globals.Remote;
				string remoteSystemConfig = remote.RemoteSystem.SystemConfigXml;

				// Pump 0 answering true to IsNanoPump switches the system style type before
				// SetType below reads the configuration.
				IInstrumentBase pump = remote.RemoteSystem.Pump(0);
				if ((null != pump) && pump.DoCommand( "<IsNanoPump/>"))
				{
					Globals.systemStyle.Type = AcquitySettings.SystemTypes.NanoAcquity;
				}
				
				if (Globals.MassLynxIsRunning()) // Protect from chameleon detector config errors
				{
					// When that check is true, SetType receives the instrument list instead of the
					// full system configuration XML.
					remoteSystemConfig = remote.RemoteSystem.InstrumentList;
				}
				Globals.systemStyle.SetType(remoteSystemConfig);
				// Without a valid identity no interface is requested, iRemoteRI becomes null and
				// the method returns false.
				iRemoteRI = validIdentity ? 
					// have to start qualifying interfaces, in the case of Alliance since it no longer is a remote server
					(IRemoteRI)remote.GetControlPanelRemoteInterface(identityInfo.InstrumentType) : null;
				
				status = (null == iRemoteRI) ? false : true;

				TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + status, "RI Control Panel");
			}
			catch (System.Exception er)
			{
				TraceLog.WriteException(er);
				status = false;
			}
			
			// This runs even after a failed connection; the display handler then shows the
			// not-connected text on each update.
			realtimeThread.EnableUpdates = true;
			
			return status;
		}

		public void SetPurge()
		{
			try
			{
				if (null != iRemoteRI)
				{
					// Opens a modal purge dialog bound to the current interface; nothing happens
					// when not connected.
					RIPurgeForm aRIPurgeForm = new RIPurgeForm(iRemoteRI);
					aRIPurgeForm.ShowDialog();
				}
			}
			catch (Exception er)
			{
				TraceLog.WriteException(er);
			}
		}

		public void SetRecycle()
		{
			try
			{
				if (null != iRemoteRI)
				{
					// Reads fresh status instead of the last displayed value, and passes whether
					// recycling is active right now to RIGlobals.SetRecycle.
					string statusXml = iRemoteRI.RIStatusXml;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXml);
					XmlNode root = doc.DocumentElement;
					string recycleState = root["RecycleValveState"].InnerText;

					bool isRecycle = (recycleState == Resources.GetICSEnumeration( "tRecycleValveState", "RecycleValveState_1")) ? true : false;
					RIGlobals.SetRecycle(iRemoteRI, isRecycle);
				}
			}
			catch (Exception er)
			{
				TraceLog.WriteException(er);
			}
		}

		public void SetPolarity()
		{
			try
			{
				if (null != iRemoteRI)
				{
					string statusXml = iRemoteRI.RIStatusXml;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXml);
					XmlNode root = doc.DocumentElement;

					// Any polarity text other than the localized negative value, including
					// unexpected text, counts as positive.
					bool isPositive = root["Polarity"].InnerText != Resources.GetICSEnumeration( "tPolarity", "NegativePolarity_0");
					// After we read the right state, toggle the setting.
					RIGlobals.SetPolarity(iRemoteRI, isPositive);
				}
			}
			catch (Exception er)
			{
				TraceLog.WriteException(er);
			}

		}
		public bool ResetInstrument()
		{
			// Returns true only when ResetRI returned without throwing; returns false when not
			// connected or when the call throws.
			bool status = false;

			try
			{
				if (null != iRemoteRI)
				{
					iRemoteRI.ResetRI();
					status = true;
				}
			}
			catch (System.Exception er)
			{
				TraceLog.WriteException(er);
				status = false;
			}
			
			return status;
		}

		#region event handlers
		private void OnMenuReset_Click(object sender, EventArgs e)
		{
			ResetInstrument();
		}

		private void OnMenuAutozero_Click(object sender, EventArgs e)
		{
			// Passes iRemoteRI even when it is null; MenuItemOnlineOffline disables this menu item
			// in that case.
			RIGlobals.AutoZero(iRemoteRI);
		}

		private void SetChannelAVisibility(bool hideAllFields)
		{
			// Both channelRefractiveIndex and channelRIUAAULabel are hidden while the State field
			// reads as initializing.
			channelRefractiveIndex.Visible	= !hideAllFields;
			channelRIUAAULabel.Visible		= !hideAllFields;
		}
		#endregion

		private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This handler is wired to MouseUp of the panel and most of its child controls, so a
			// right-click on almost any of them opens the command popup.
			if (MouseButtons.Right == e.Button)
			{
				popup.TrackPopup(this.PointToScreen(new Point(e.X,e.Y)));
			}
		}
	
		private void OnPolarity_Click(object sender, System.EventArgs e)
		{
			SetPolarity();
		}

		#region menu event handlers
		private void MenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (null != iRemoteRI)
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = iRemoteRI.IsAvailable && iRemoteRI.IsIdle;
			}
			else
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
			}
		}

		private void PurgeMenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (null != iRemoteRI)
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = iRemoteRI.IsAvailable && (iRemoteRI.IsIdle || iRemoteRI.IsPurging);
			}
			else
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
			}
		}
        
		private void MenuItemNotExclusive(object sender, EventArgs e)
		{
			if (null != iRemoteRI)
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = !iRemoteRI.IsExclusive;
			}
			else
			{
				((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
			}
		}
		#endregion

		private void OnPurgeMenu_Click(object sender, EventArgs e)
		{
			SetPurge();
		}

		private void OnRecycleMenu_Click(object sender, EventArgs e)
		{
			SetRecycle();
		}

		private void flowCellTemperatureSetpoint_Click(object sender, EventArgs e)
		{
			// Passes the current setpoint text, which may be the localized Off string when the
			// flow cell temperature is disabled.
			RIGlobals.ShowSetFlowCellTemp( iRemoteRI, flowCellTempSetpointBox.Text);
		}

		private void OnHelpMenu_Click(object sender, EventArgs e)
		{
			F1HelpFilter.SetHelpID( this, helpFile, helpKeyword);
			F1HelpFilter.ShowContextHelp();
		}

		private void alarmHelp_Click(object sender, System.EventArgs e)
		{
			// A click is ignored until an alarm with text has been shown.
			if(alarmID == -1)
				return;
            
			ElveZa.V140.IdentityInfo identityInfo = ElveZa.V140.Identity.Info();

			string helpFileName = identityInfo.HelpFile + ".chm";

			// launch the help file to the right alarm page:
			string htmlName;
			// Example: alarm 1234 opens HelpSubFileAlarmPage/Alarm_Help_1234.htm inside helpFile,
			// while alarm 3001 opens HelpFileAlarmPage/Alarm_Help_3001.htm with an empty sub-file
			// argument.
			if(alarmID<3000)
			{
				htmlName = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
				F1HelpFilter.SetHelpID(this, helpFile, htmlName, helpFileName);
			}
			else
			{
				htmlName = identityInfo.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
				F1HelpFilter.SetHelpID(this, "", htmlName, helpFileName);
			}

			F1HelpFilter.ShowContextHelp();

			// make help file back to original desktop using help keyword:
			F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, helpFileName);


		}

		private void launchConsoleButton_Click(object sender, System.EventArgs e)
		{
			LaunchConsoleClient(theConsoleArgs);
		}

		public bool LaunchConsoleClient(String consoleArgs)
		{
			// Passes the arguments straight to Connection's static launcher and returns its
			// result.
			return Connection.LaunchConsoleClient(consoleArgs); 
		}
	}
}
