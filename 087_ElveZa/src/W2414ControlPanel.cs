/*
 * A Windows Forms user control, also exposed to COM through auto-dispatch, that shows the live
 * status of one instrument reached through a remote interface. It shows a signal value, polarity,
 * flow cell temperature, an optional external column temperature, a status LED and a state line
 * with an alarm help icon. Construction builds the child controls, a right-click popup menu and a
 * RealtimeThread whose two events split the work: one handler polls the remote interface for a
 * status XML string plus flags, the other parses that XML and updates the labels. The remote
 * interface comes from SetConfig or ConnectToServer; until one succeeds the display shows the
 * not-connected text. ConnectToServer turns realtime updates on, and Dispose turns them off and
 * unhooks both handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	[Guid("AF9E90F9-8424-441B-BFCC-FC11745CD2CF"), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class W2414ControlPanel : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Region cut from the red LED bitmap and applied to statusLed, so the LED control is
		/// clipped to the shape of that bitmap.
		/// </summary>
		private System.Drawing.Region maskLEDRegion;
		private Bitmap maskBmp;
        private ConsoleLabel signalRIULabel;
        private ConsoleLabel channelRefractiveIndex;
        private ConsoleLabel consoleLabel1;
        private ConsoleStatusLED statusLed;
        private ConsoleLabel stateText;
        /// <summary>
        /// Remote instrument interface; null until SetConfig or ConnectToServer obtains one, and
        /// every handler checks it before use.
        /// </summary>
        private ElveZa.Remote.IRemoteW2414 iRemoteRI;
        private RealtimeThread realtimeThread;
		private ImageList imageList1;
        private ButtonWithStyle recycleButton;
        private Label label2;
        private ToolTip toolTip1;
		private ConsoleStatusLED statusLEDResource;
        /// <summary>
        /// Offline/exclusive value pushed to every IConsoleControl child; it only follows
        /// isExclusive while the instrument is online, so when offline it keeps its last value.
        /// </summary>
        private bool Exclusive = false;
        /// <summary>
        /// Written by both the polling handler and the display handler; true whenever there is no
        /// interface or no status XML.
        /// </summary>
        private bool isOffline = false;
        private bool useLongName = false;
        private bool roundedCorners = false;
		private string configID;
		private PopupMenu popup;
        private CPConsoleButton cpConsoleButton1 = null;
        /// <summary>
        /// Designer layout of stateText and alarmHelp, captured once after InitializeComponent so
        /// the state text can be moved back and forth when the alarm icon appears or hides.
        /// </summary>
        Point origStateTextLocation;
        Size origStateTextSize;
        private PictureBox alarmHelp;
        /// <summary>
        /// Evaluated at field initialisation, before the constructor body runs; may be null, which
        /// ConstructRIControlPanel treats as an invalid identity.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        private bool validIdentity = false;
        /// <summary>
        /// -1 means no alarm ID has been read yet; alarmHelp_Click does nothing in that case.
        /// </summary>
        private int alarmID = -1;
        private string helpKeyword = null;
        Point origAlarmHelpLocation;
        /// <summary>
        /// Static, so every instance shares it and the last instance constructed with a valid
        /// identity sets it.
        /// </summary>
        private static string helpFile = null;
        private bool isPurgeActive = false;
        private bool isRecycleActive = false;
        private ConsoleLabel polarityBox;
        private ConsoleLabel flowCellTempSetpointBox;
        private ConsoleLabel flowCellTempBox;
        private ConsoleLabel labelFlowCell;
        /// <summary>
        /// Raw exclusive flag as last polled from the instrument; copied into Exclusive only while
        /// online.
        /// </summary>
        private bool isExclusive = false;
        /// <summary>
        /// Horizontal gap between the alarm icon and the state text, used to widen the state text
        /// when the icon is hidden.
        /// </summary>
        private int stateTextShiftX;
        private bool hasExternalColumnHeater = false;
        private ConsoleLabel extColumnTempSetpointBox;
        private ConsoleLabel extColumnTempBox;
        private ConsoleLabel labelExtColumnHeater;

		/// <summary>
		/// Called by the COM registration tooling because of the ComRegisterFunction attribute,
		/// with the type being registered.
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterFunction(Type t)
		{
			// Makes the control appear as safe to script in HTML within Internet Explorer for COM based controls.
			ComHelper.RegisterSafeForScripting(t);
		}

		/// <summary>
		/// Counterpart run at COM unregistration; it reverses the registration done in
		/// RegisterFunction.
		/// </summary>
		[ComUnregisterFunction]
		public static void UnregisterFunction(Type t)
		{
			ComHelper.UnregisterSafeForScripting(t);
		}

		/// <summary>
		/// Shared body of both constructors. All steps sit in one try, so an exception is only
		/// logged and the fields assigned after the failing step (popup, region, realtimeThread)
		/// stay null.
		/// </summary>
		private void ConstructRIControlPanel()
		{
			try
			{
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                // Help file and keyword are only set when the identity exists and reports valid;
                // otherwise they keep their previous (static) or null value.
                validIdentity = (identityInfo != null) && identityInfo.IsValid;
                if (validIdentity)
                {
                    helpFile = identityInfo.HelpSubFile + ".chm::";
                    helpKeyword = identityInfo.HelpKeyword("control_panel");
                }
				statusLEDResource = new ConsoleStatusLED();

				// Resource libraries must be loaded and initialised before InitializeComponent and
				// before any Resources.GetString call below.
				Utilities.DemandLoad();	//ensures the resource libraries are loaded
				Resources.Initialize(GetType().Assembly);
				AcquityResources.SetCulture();

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

                // Created before the popup menu because the launch-console menu item binds to this
                // object's LaunchConsoleMenuEvent.
                cpConsoleButton1 = new CPConsoleButton(this, false);

                AutoScaleMode = AutoScaleMode.Font;
                this.consoleLabel1.Text = Resources.GetString("RIName");
                Color c = ConsoleStyles.GetColor(BackgroundStyleType.Accented_Bkgnd);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Accented_Bkgnd);
                // Only direct children that are ConsoleLabel get the accented background; other
                // controls and nested children are untouched.
                foreach (Control c1 in this.Controls)
                {
                    if (c1 is ConsoleLabel)
                        ConsoleStyles.ChangeBackground(c1, BackgroundStyleType.Accented_Bkgnd);
                }


                MenuCommand menuItemAutoZero = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("RIControlPanel_AutoZero"), new EventHandler(OnMenuAutozero_Click));
                MenuCommand menuItemPurge = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Purge"), new EventHandler(OnPurgeMenu_Click));
                MenuCommand menuItemRecycle = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Recycle"), new EventHandler(OnRecycleMenu_Click));
                MenuCommand menuItemReset = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_ResetRI"), new EventHandler(OnMenuReset_Click));
                MenuCommand menuItemHelp = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("RIControlPanel_Help"), new EventHandler(this.OnHelpMenu_Click));

                popup = new PopupMenu();
                // The launch-console entry is omitted when this code already runs inside the
                // standalone console process.
                if (!IsStandaloneConsole)
                {
                    MenuCommand menuItemConsole = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Launch_ACQUITY_UPLC_Console"), new EventHandler(cpConsoleButton1.LaunchConsoleMenuEvent));
                    this.popup.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] { 
                    menuItemAutoZero,
                    menuItemPurge,
                    menuItemRecycle,
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                    menuItemConsole,
                    menuItemReset,
                    menuItemHelp});
                }
                else
                {
                    this.popup.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] { 
                    menuItemAutoZero,
                    menuItemPurge,
                    menuItemRecycle,
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                    menuItemReset,
                    menuItemHelp});
                }
				// Update handlers re-evaluate each item's enabled state: auto-zero and recycle
				// need an available, idle instrument; purge also allows a purging one; reset only
				// needs the instrument not to be exclusive.
				menuItemAutoZero.Update+=new EventHandler(this.MenuItemOnlineOffline);
                menuItemPurge.Update += new EventHandler(this.PurgeMenuItemOnlineOffline);
				menuItemRecycle.Update+=new EventHandler(this.MenuItemOnlineOffline);
				menuItemReset.Update+=new EventHandler(this.MenuItemNotExclusive);

                TraceLog.Initialize("AcquityConsoleLog.txt", true);

                // Color.Black is passed as the key colour when building the region from the red
                // LED bitmap.
                maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Red);
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                this.statusLed.Region = maskLEDRegion;

                // Worked example: with stateText at X=40 and alarmHelp at X=20, stateTextShiftX is
                // 20; when the icon is hidden the state text moves to X=20 and grows 20 pixels
                // wider, filling the icon's space.
                origStateTextLocation = new Point(stateText.Location.X, stateText.Location.Y);
                origAlarmHelpLocation = new Point(alarmHelp.Location.X, alarmHelp.Location.Y);
                origStateTextSize = new Size(stateText.Size.Width, stateText.Size.Height);
                stateTextShiftX = stateText.Location.X - alarmHelp.Location.X;
				// Created last so that every control the handlers touch already exists when the
				// thread can raise events.
				realtimeThread = new RealtimeThread(this);

				realtimeThread.DisplayStatusDataEvent+=new ElveZa.RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent+=new ElveZa.RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}

            catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public W2414ControlPanel()
		{
			// Builds the panel without an id; the remote interface must later come from SetConfig
			// or ConnectToServer.
			ConstructRIControlPanel();
		}

		public W2414ControlPanel(string id)
		{
			// The id is stored before construction, but no remote interface is fetched here;
			// SetConfig does that.
			configID = id;
			ConstructRIControlPanel();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Updates are stopped before the handlers are removed; the catch absorbs failures such
			// as realtimeThread being null after a failed construction.
			try
			{
                realtimeThread.EnableUpdates = false;
				// Removing a newly created delegate works because delegate equality compares
				// target and method.
				realtimeThread.DisplayStatusDataEvent-= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent-=new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			catch(Exception)
			{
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

		/// <summary>
		/// Precondition: Globals.Remote must already exist (ConnectToServer creates it), since this
		/// method calls it without a null check or try. Unlike ConnectToServer it does not enable
		/// realtime updates.
		/// </summary>
		public void SetConfig(string id)
		{
			configID = id;

            bool result = false;
            iRemoteRI = (ElveZa.Remote.IRemoteW2414)Globals.Remote.GetControlPanelRemoteInterface(configID);
            result = (iRemoteRI != null); 
			TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + result.ToString(), "RI Control Panel");
		}

        #region Properties
        /// <summary>
        /// Display short name or long name on the control panel
        /// </summary>
        public bool UseLongName
        {
            get
            {
                return this.useLongName;
            }
            set
            {
                this.useLongName = value;
                // Only switching on takes effect, and only when an interface exists; setting false
                // leaves the current name text in place.
                if ((this.useLongName == true) && (this.iRemoteRI != null))
                    this.consoleLabel1.Text = this.iRemoteRI.Name;
            }
        }
        /// <summary>
        /// Round corners on control panel
        /// </summary>
        public bool RoundedCorners
        {
            get
            {
                return this.roundedCorners;
            }
            // The setter does not trigger layout; the new value applies at the next OnLayout.
            set
            {
                this.roundedCorners = value;
            }
        }
        #endregion
       
       #region methods

        /// <summary>
        /// Perform round corner operation
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Corners are reshaped on every layout pass while the flag is set, so resizing keeps
            // them rounded.
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);
            
            base.OnLayout(levent);
        }


        /// <summary>
        /// Poll step: reads status XML and flags from the instrument. statusObject stays null when
        /// there is no interface or a call throws; on a throw, flags read before the failing call
        /// keep their new values and the rest keep old ones.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent( out object statusObject)
		{
			statusObject = null;
			try
			{
                if (this.iRemoteRI != null)
                {
                    string stateXml = this.iRemoteRI.RIStatusXml;
                    statusObject = stateXml;
                    isOffline = !iRemoteRI.IsOnLine;
                    isExclusive = iRemoteRI.IsExclusive;
                    hasExternalColumnHeater = iRemoteRI.HasExternalColumnHeater;                    
				}
				else
				{
					isOffline = true;
                    isExclusive = false;
                    hasExternalColumnHeater = false;
				}
			}
			catch(Exception ex)
			{	
				TraceLog.WriteException(ex);
			}
		}

	
        /// <summary>
        /// Display step: receives the object produced by the poll handler. The XML texts are
        /// compared with resource enumeration strings, so they must match those strings exactly for
        /// a state to be recognised.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
                string sSysStateInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                string sSysStateIdle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                string sSysStateGettingReady = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                string sSysStateRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                string sSysStateError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                string sErrorRIError = Resources.GetString("Error_RIError");
                string sRIControlPanelNotConnected = Resources.GetString("RIControlPanel_NotConnected");
                string sSeparator = Resources.GetString("State_Delimiter");
                string sFIDRunningFunction = Resources.GetICSEnumeration("tFunction", "Fid_RunningFunction_1005");
                string sBooleanOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                // Any missing child element makes the indexer return null and the InnerText access
                // throw; the catch logs it and the rest of this update, including the offline push
                // to children, is skipped.
                if ((this.iRemoteRI != null) && (oStatusXml != null))
                {
                    String statusXml = (String)oStatusXml;
                    XmlDocument stateDoc = new XmlDocument();
                    stateDoc.XmlResolver = null;
                    stateDoc.LoadXml(statusXml);
                    XmlNode stateNode = stateDoc.DocumentElement;
                    string sStateText = stateNode["State"].InnerText;
                    string sFunctionText = stateNode["Function"].InnerText;
                    string sFunctionTextID = stateNode["FunctionTextID"].InnerText;
                    string sLedState = stateNode["LedState"].InnerText;


                    // While offline, Exclusive keeps its last online value.
                    if (!isOffline)
                        this.Exclusive = isExclusive;

                    isPurgeActive = (stateNode["PurgeValveState"].InnerText == Resources.GetICSEnumeration("tPurgeValveState", "PurgeValveState_2"));

                    isRecycleActive = (stateNode["RecycleValveState"].InnerText == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_1"));
                    recycleButton.Visible = isRecycleActive;
                                      
                    this.polarityBox.Text = stateNode["Polarity"].InnerText;

                    // During initialising, the signal value and its label are hidden.
                    bool hideAllFields = (stateNode["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"));
                    SetChannelAVisibility(hideAllFields);

                    this.channelRefractiveIndex.ConsoleFontStyle = FontStyleType.Data_Large_B;
                    this.channelRefractiveIndex.Text = stateNode["RIUSignal"].InnerText;
                    
                    bool isFlowCellTempEnabled;
                    // A TryParse failure leaves the flag false, so an unparsable value shows the
                    // Off text rather than the setpoint.
                    Boolean.TryParse(stateNode["FlowCellTempEnable"].InnerText, out isFlowCellTempEnabled);
                    if (isFlowCellTempEnabled)
                        flowCellTempSetpointBox.Text = stateNode["FlowCellTempSetpoint"].InnerText;
                    else
                        flowCellTempSetpointBox.Text = sBooleanOff;

                    flowCellTempBox.Text = stateNode["FlowCellTempCurrent"].InnerText;
                    
                    // External column controls follow the flag read in the last poll, not anything
                    // in this XML.
                    SetExtColumnTemperaureVisibility(hasExternalColumnHeater);

                    if (hasExternalColumnHeater)
                    {
                        bool isExtColumnTempEnabled;
                        Boolean.TryParse(stateNode["ExtColumnTempEnable"].InnerText, out isExtColumnTempEnabled);
                        if (isExtColumnTempEnabled)
                            extColumnTempSetpointBox.Text = stateNode["ExtColumnTempSetpoint"].InnerText;
                        else
                            extColumnTempSetpointBox.Text = sBooleanOff;

                        extColumnTempBox.Text = stateNode["ExtColumnTempCurrent"].InnerText;
                    }

                    statusLed.Mode = statusLEDResource.StringToMode(sLedState);

                    // Error state is shown in bold, every other state in regular weight.
                    if (sStateText == sSysStateError)
                        stateText.ConsoleFontStyle = FontStyleType.Status_B;
                    else
                        stateText.ConsoleFontStyle = FontStyleType.Status_R;

                    if (sStateText == sSysStateError)
                    {
                        // An error with alarm text shows that text, stores its ID (parsed as a
                        // 16-bit integer) and shows the help icon; an empty alarm text falls back
                        // to the generic error string with no icon.
                        XmlNode stateAlarm = stateNode["LedAlarm"];
                        if (stateAlarm["Text"].InnerText != "")
                        {
                            stateText.TruncatedText = stateAlarm["Text"].InnerText;
                            alarmID = System.Convert.ToInt16(stateAlarm["ID"].InnerText);
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            stateText.TruncatedText = sErrorRIError;
                            alarmHelp.Visible = false;

                        }
                    }
                    else if (sStateText == sSysStateGettingReady)
                    {
                        // Getting-ready shows the state and the function ID text joined by the
                        // localized separator.
                        stateText.TruncatedText = sStateText + sSeparator + sFunctionTextID;
                        alarmHelp.Visible = false;
                    }
                    else if (sStateText == sSysStateRunning)
                    {
                        // Running: the running-function text shows the state alone, equal function
                        // and function ID texts show once, otherwise both are joined.
                        if (sFunctionText == sFIDRunningFunction)
                            stateText.TruncatedText = sStateText;
                        else
                            if (sFunctionText == sFunctionTextID)
                            stateText.TruncatedText = sFunctionText;
                        else
                            stateText.TruncatedText = sFunctionText + sSeparator + sFunctionTextID;
                        alarmHelp.Visible = false;
                    }
                    else if (sStateText == sSysStateInitializing)
                    {
                        stateText.TruncatedText = sFunctionTextID;
                        alarmHelp.Visible = false;

                    }
                    else if (sStateText == sSysStateIdle)
                    {
                        stateText.TruncatedText = sFunctionTextID;
                        alarmHelp.Visible = false;

                    }
                    else
                    {
                        stateText.TruncatedText = sStateText;
                        alarmHelp.Visible = false;
                    }

                }
                else
                {
                    // No interface or no status object: LED off, panel treated as offline and the
                    // not-connected text shown.
                    statusLed.Mode = LED.Mode.Off;
                    isOffline = true;
                    stateText.TruncatedText = sRIControlPanelNotConnected;
                }

                // With the icon visible the state text sits at its designer spot; when hidden it
                // starts at the icon's X and widens by stateTextShiftX.
                if (alarmHelp.Visible)
                {
                    stateText.Location = new Point(origStateTextLocation.X, origStateTextLocation.Y);
                    stateText.Size = new Size(origStateTextSize.Width, origStateTextSize.Height);
                }
                else
                {
                    stateText.Location = new Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
                    stateText.Size = new Size(origStateTextSize.Width + stateTextShiftX, origStateTextSize.Height);
                }

				// Repaints children too, then pushes offline and exclusive to each child
				// implementing IConsoleControl.
				this.Invalidate(true);
                foreach (Control system in this.Controls)
                {
                    if (system is IConsoleControl)
                    {
                        IConsoleControl iconsoleSystem = (IConsoleControl) system;
                        iconsoleSystem.Offline = isOffline;
                        iconsoleSystem.Exclusive = Exclusive;
                    }
                }
			}
			catch(Exception ex)
			{	
				TraceLog.WriteException(ex);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(W2414ControlPanel));
            this.signalRIULabel = new ElveZa.ConsoleLabel();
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
            this.extColumnTempSetpointBox = new ElveZa.ConsoleLabel();
            this.extColumnTempBox = new ElveZa.ConsoleLabel();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.labelFlowCell = new ElveZa.ConsoleLabel();
            this.labelExtColumnHeater = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.signalRIULabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelRefractiveIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempSetpointBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColumnHeater)).BeginInit();
            this.SuspendLayout();
            // 
            // signalRIULabel
            // 
            this.signalRIULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.signalRIULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accented_Bkgnd;
            this.signalRIULabel.ConsoleFontStyle = ElveZa.FontStyleType.Data_Bold_R;
            this.signalRIULabel.DecimalPlaces = -1;
            this.signalRIULabel.Exclusive = false;
            resources.ApplyResources(this.signalRIULabel, "signalRIULabel");
            this.signalRIULabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.signalRIULabel.Name = "signalRIULabel";
            this.signalRIULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.signalRIULabel.Offline = false;
            this.signalRIULabel.WordWrap = false;
            this.signalRIULabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // channelRefractiveIndex
            // 
            this.channelRefractiveIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.channelRefractiveIndex.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accented_Bkgnd;
            this.channelRefractiveIndex.ConsoleFontStyle = ElveZa.FontStyleType.Data_Large_B;
            this.channelRefractiveIndex.DecimalPlaces = 3;
            this.channelRefractiveIndex.Exclusive = false;
            resources.ApplyResources(this.channelRefractiveIndex, "channelRefractiveIndex");
            this.channelRefractiveIndex.ForeColor = System.Drawing.Color.Navy;
            this.channelRefractiveIndex.Name = "channelRefractiveIndex";
            this.channelRefractiveIndex.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.channelRefractiveIndex.Offline = false;
            this.toolTip1.SetToolTip(this.channelRefractiveIndex, resources.GetString("channelRefractiveIndex.ToolTip"));
            this.channelRefractiveIndex.WordWrap = false;
            this.channelRefractiveIndex.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accented_Bkgnd;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Data_Bold_R;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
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
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Accented_Bkgnd;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Status_R;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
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
            this.polarityBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.polarityBox.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.polarityBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.polarityBox.DecimalPlaces = 1;
            this.polarityBox.Exclusive = false;
            resources.ApplyResources(this.polarityBox, "polarityBox");
            this.polarityBox.ForeColor = System.Drawing.Color.Blue;
            this.polarityBox.Name = "polarityBox";
            this.polarityBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.polarityBox.Offline = false;
            this.toolTip1.SetToolTip(this.polarityBox, resources.GetString("polarityBox.ToolTip"));
            this.polarityBox.WordWrap = false;
            this.polarityBox.Click += new System.EventHandler(this.OnPolarity_Click);
            // 
            // flowCellTempSetpointBox
            // 
            this.flowCellTempSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowCellTempSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.flowCellTempSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.flowCellTempSetpointBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowCellTempSetpointBox.DecimalPlaces = 1;
            this.flowCellTempSetpointBox.Exclusive = false;
            resources.ApplyResources(this.flowCellTempSetpointBox, "flowCellTempSetpointBox");
            this.flowCellTempSetpointBox.ForeColor = System.Drawing.Color.Blue;
            this.flowCellTempSetpointBox.Name = "flowCellTempSetpointBox";
            this.flowCellTempSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.flowCellTempSetpointBox.Offline = false;
            this.toolTip1.SetToolTip(this.flowCellTempSetpointBox, resources.GetString("flowCellTempSetpointBox.ToolTip"));
            this.flowCellTempSetpointBox.WordWrap = false;
            this.flowCellTempSetpointBox.Click += new System.EventHandler(this.flowCellTemperatureSetpoint_Click);
            // 
            // flowCellTempBox
            // 
            this.flowCellTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowCellTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.flowCellTempBox.ConsoleFontStyle = ElveZa.FontStyleType.Data_Large_B;
            this.flowCellTempBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.flowCellTempBox.DecimalPlaces = 1;
            this.flowCellTempBox.Exclusive = false;
            resources.ApplyResources(this.flowCellTempBox, "flowCellTempBox");
            this.flowCellTempBox.ForeColor = System.Drawing.Color.Navy;
            this.flowCellTempBox.Name = "flowCellTempBox";
            this.flowCellTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.flowCellTempBox.Offline = false;
            this.toolTip1.SetToolTip(this.flowCellTempBox, resources.GetString("flowCellTempBox.ToolTip"));
            this.flowCellTempBox.WordWrap = false;
            // 
            // extColumnTempSetpointBox
            // 
            this.extColumnTempSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.extColumnTempSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.extColumnTempSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.extColumnTempSetpointBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.extColumnTempSetpointBox.DecimalPlaces = 1;
            this.extColumnTempSetpointBox.Exclusive = false;
            resources.ApplyResources(this.extColumnTempSetpointBox, "extColumnTempSetpointBox");
            this.extColumnTempSetpointBox.ForeColor = System.Drawing.Color.Blue;
            this.extColumnTempSetpointBox.Name = "extColumnTempSetpointBox";
            this.extColumnTempSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.extColumnTempSetpointBox.Offline = false;
            this.toolTip1.SetToolTip(this.extColumnTempSetpointBox, resources.GetString("extColumnTempSetpointBox.ToolTip"));
            this.extColumnTempSetpointBox.WordWrap = false;
            this.extColumnTempSetpointBox.Click += new System.EventHandler(this.extColumnTemperatureSetpoint_Click);
            // 
            // extColumnTempBox
            // 
            this.extColumnTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.extColumnTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.extColumnTempBox.ConsoleFontStyle = ElveZa.FontStyleType.Data_Large_B;
            this.extColumnTempBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.extColumnTempBox.DecimalPlaces = 1;
            this.extColumnTempBox.Exclusive = false;
            resources.ApplyResources(this.extColumnTempBox, "extColumnTempBox");
            this.extColumnTempBox.ForeColor = System.Drawing.Color.Navy;
            this.extColumnTempBox.Name = "extColumnTempBox";
            this.extColumnTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.extColumnTempBox.Offline = false;
            this.toolTip1.SetToolTip(this.extColumnTempBox, resources.GetString("extColumnTempBox.ToolTip"));
            this.extColumnTempBox.WordWrap = false;
            // 
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // labelFlowCell
            // 
            this.labelFlowCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelFlowCell.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.labelFlowCell.ConsoleFontStyle = ElveZa.FontStyleType.Data_Bold_R;
            this.labelFlowCell.DecimalPlaces = -1;
            this.labelFlowCell.Exclusive = false;
            resources.ApplyResources(this.labelFlowCell, "labelFlowCell");
            this.labelFlowCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelFlowCell.Name = "labelFlowCell";
            this.labelFlowCell.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.labelFlowCell.Offline = false;
            this.labelFlowCell.WordWrap = false;
            // 
            // labelExtColumnHeater
            // 
            this.labelExtColumnHeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelExtColumnHeater.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control_Bkgnd;
            this.labelExtColumnHeater.ConsoleFontStyle = ElveZa.FontStyleType.Data_Bold_R;
            this.labelExtColumnHeater.DecimalPlaces = -1;
            this.labelExtColumnHeater.Exclusive = false;
            resources.ApplyResources(this.labelExtColumnHeater, "labelExtColumnHeater");
            this.labelExtColumnHeater.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelExtColumnHeater.Name = "labelExtColumnHeater";
            this.labelExtColumnHeater.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.labelExtColumnHeater.Offline = false;
            this.labelExtColumnHeater.WordWrap = false;
            // 
            // W2414ControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.polarityBox);
            this.Controls.Add(this.channelRefractiveIndex);
            this.Controls.Add(this.extColumnTempSetpointBox);
            this.Controls.Add(this.extColumnTempBox);
            this.Controls.Add(this.labelExtColumnHeater);
            this.Controls.Add(this.recycleButton);
            this.Controls.Add(this.flowCellTempSetpointBox);
            this.Controls.Add(this.flowCellTempBox);
            this.Controls.Add(this.labelFlowCell);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.signalRIULabel);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Name = "W2414ControlPanel";
            resources.ApplyResources(this, "$this");
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.signalRIULabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelRefractiveIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempSetpointBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColumnHeater)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Reconnects with the console arguments stored by the last ConnectToServer call.
        /// </summary>
        private bool ReconnectToServer()
        {
            return this.ConnectToServer(cpConsoleButton1.ConsoleArgs);
        }
        /// <summary>
        /// Creates the shared Globals.Remote only once; later calls reuse it whatever consoleArgs
        /// they pass. The interface is requested by the identity's instrument type, not by
        /// configID, and is null without a valid identity.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            #region Server and Instruments Initialization

            bool result = false;
            cpConsoleButton1.ConsoleArgs = consoleArgs;
            Connection connect = new Connection();
            try
            {
                if (Globals.Remote == null)
                {
                    Globals.Remote = connect.CreateRemoteSystem(consoleArgs);
                }
                ElveZa.Remote.IRemote remote = Globals.Remote;
                string xml = remote.RemoteSystem.SystemConfigXml;
                ElveZa.Remote.IInstrumentBase iRemotePump;
                iRemotePump = remote.RemoteSystem.Pump(0);
                Brand.Set("Acquity");
                // Brand is first set to the default and switched only when pump 0 exists and
                // answers the nano command with true.
                if ((iRemotePump != null) && iRemotePump.DoCommand("<IsNanoPump/>"))
                {
                    Brand.Set("nanoAcquity");
                }
                // When MassLynx is running, the style is set from the instrument list instead of
                // the system configuration XML.
                if (Globals.MassLynxIsRunning())
                {
                    xml = remote.RemoteSystem.InstrumentList;
                }
                Globals.systemStyle.SetType(xml);
               

                this.iRemoteRI = this.validIdentity ?
                    (ElveZa.Remote.IRemoteW2414)remote.GetControlPanelRemoteInterface(identityInfo.InstrumentType) : null;
                result = (this.iRemoteRI != null);
                TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + result.ToString(), "RI Control Panel");
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                result = false;
            }

            // Updates are enabled even when connecting failed; the display then shows the
            // not-connected state.
            realtimeThread.EnableUpdates = true;
            #endregion
            return result;
        }
        #region Menu Actions

        /// <summary>
        /// Opens the purge dialog modally; nothing happens without an interface.
        /// </summary>
        public void SetPurge()
        {
            try
            {
                if (this.iRemoteRI != null)
                {
                    RIPurgeForm PurgeForm = new RIPurgeForm(this.iRemoteRI);
                    PurgeForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// Reads the valve state fresh from the instrument rather than using isRecycleActive;
        /// bRecycle is true when the valve currently reports the recycle state, and
        /// RIGlobals.SetRecycle receives that current state.
        /// </summary>
        public void SetRecycle()
        {

            try
            {
                if (this.iRemoteRI != null)
                {
                    String statusXml = this.iRemoteRI.RIStatusXml;
                    XmlDocument stateDoc = new XmlDocument();
                    stateDoc.XmlResolver = null;
                    stateDoc.LoadXml(statusXml);
                    XmlNode stateNode = stateDoc.DocumentElement;
                    string sRecycleValveState = stateNode["RecycleValveState"].InnerText;
                    bool bRecycle = (sRecycleValveState == Resources.GetICSEnumeration("tRecycleValveState", "RecycleValveState_1"));
                    RIGlobals.SetRecycle(this.iRemoteRI, bRecycle);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// bPolarity is true for any polarity text other than the negative one, including
        /// unexpected values; RIGlobals.SetPolarity receives that current state.
        /// </summary>
        public void SetPolarity()
        {

            try
            {
                if (this.iRemoteRI != null)
                {
                    String statusXml = this.iRemoteRI.RIStatusXml;
                    XmlDocument stateDoc = new XmlDocument();
                    stateDoc.XmlResolver = null;
                    stateDoc.LoadXml(statusXml);
                    XmlNode stateNode = stateDoc.DocumentElement;
                    bool bPolarity = stateNode["Polarity"].InnerText != Resources.GetICSEnumeration("tPolarity", "NegativePolarity_0");

                    RIGlobals.SetPolarity(this.iRemoteRI, bPolarity);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

       
        /// <summary>
        /// Returns true only when ResetRI returned without throwing; false with no interface or on
        /// any exception.
        /// </summary>
        public bool ResetInstrument()
        {
            bool result = false;
            try
            {
                if (this.iRemoteRI != null)
                {
                    this.iRemoteRI.ResetRI();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                result = false;
            }
            return result;
        }

        private void OnMenuReset_Click(object sender, System.EventArgs e)
        {
            this.ResetInstrument();
        }
        private void OnMenuAutozero_Click(object sender, System.EventArgs e)
        {
            // Passes the interface even when it is null; the menu item is disabled in that case by
            // MenuItemOnlineOffline.
            RIGlobals.AutoZero(this.iRemoteRI);
        }

        #endregion

        /// <summary>
        /// True hides the signal value and its label; false shows both.
        /// </summary>
        private void SetChannelAVisibility(bool hideAllFields)
        {
            this.channelRefractiveIndex.Visible = !hideAllFields;
            this.signalRIULabel.Visible = !hideAllFields;            
        }

        /// <summary>
        /// Shows or hides the setpoint, current value and caption of the external column heater
        /// together.
        /// </summary>
        private void SetExtColumnTemperaureVisibility(bool visibility)
        {
            this.extColumnTempSetpointBox.Visible = visibility; 
            this.extColumnTempBox.Visible = visibility;
            this.labelExtColumnHeater.Visible = visibility; 

        }

        /// <summary>
        /// Shared right-click handler for the panel and most children; it opens the popup built in
        /// the constructor.
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.popup.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        private void OnPolarity_Click(object sender, System.EventArgs e)
        {
            this.SetPolarity();
        }
        /// <summary>
        /// Enabled only with an interface whose instrument is both available and idle.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            if (this.iRemoteRI  != null)
                ((MenuCommand)sender).Enabled = this.iRemoteRI.IsAvailable && this.iRemoteRI.IsIdle;
            else
                ((MenuCommand)sender).Enabled = false;

        }
        /// <summary>
        /// Like MenuItemOnlineOffline, but a purging instrument also counts, so purge can be opened
        /// during a purge.
        /// </summary>
        private void PurgeMenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            if (this.iRemoteRI != null)
                ((MenuCommand)sender).Enabled = this.iRemoteRI.IsAvailable && (this.iRemoteRI.IsIdle || this.iRemoteRI.IsPurging);
            else
                ((MenuCommand)sender).Enabled = false;

        }
        
        /// <summary>
        /// Enabled whenever an interface exists and the instrument is not exclusive, regardless of
        /// online or idle state.
        /// </summary>
        private void MenuItemNotExclusive(object sender, System.EventArgs e)
        {
            if (this.iRemoteRI != null)
                ((MenuCommand)sender).Enabled = !this.iRemoteRI.IsExclusive;
            else
                ((MenuCommand)sender).Enabled = false;

        }
        private void OnPurgeMenu_Click(object sender, System.EventArgs e)
        {
            this.SetPurge();
        }
        private void OnRecycleMenu_Click(object sender, System.EventArgs e)
        {
            this.SetRecycle();
        }

        private void flowCellTemperatureSetpoint_Click(object sender, System.EventArgs e)
        {
            // Passes the displayed text, which may be the Off text rather than a number.
            RIGlobals.ShowSetFlowCellTemp(this.iRemoteRI, this.flowCellTempSetpointBox.Text);
        }

        private void extColumnTemperatureSetpoint_Click(object sender, System.EventArgs e)
        {
            W2414Globals.ShowSetExtColumnTemp(this.iRemoteRI, this.extColumnTempSetpointBox.Text);
        }

        private void OnHelpMenu_Click(object sender, System.EventArgs e)
        {
            // Uses the shared static help file and this instance's keyword, both null without a
            // valid identity.
            F1HelpFilter.SetHelpID(this, W2414ControlPanel.helpFile, helpKeyword);
		    F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Builds a page name from the alarm ID. Example: alarmID 1234 gives the sub-file alarm
        /// page plus "/Alarm_Help_1234.htm"; IDs of 3000 and above use the main file's alarm page
        /// with an empty sub-file.
        /// </summary>
        private void alarmHelp_Click(object sender, System.EventArgs e)
        {
            if(alarmID == -1)
                return;            
            // These locals shadow the fields of the same names; the static helpFile is reached
            // through the class name.
            IdentityInfo identityInfo  = Identity.Info();
            String helpFile = identityInfo.HelpFile + ".chm";
            string helpID;
            if(alarmID < 3000)
            {
                helpID = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + System.Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, W2414ControlPanel.helpFile, helpID, helpFile);
            }
            else
            {
                helpID = identityInfo.HelpFileAlarmPage + "/Alarm_Help_" + System.Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, "", helpID, helpFile);
            }

		    F1HelpFilter.ShowContextHelp();
            // After the alarm page is shown, the help ID is reset to the panel keyword so later
            // help requests open the panel page.
            F1HelpFilter.SetHelpID(this, W2414ControlPanel.helpFile, helpKeyword, helpFile);
        }
        // launch the remote console
        private void launchConsoleButton_Click(object sender, EventArgs e)
        {
            this.LaunchConsoleClient(cpConsoleButton1.ConsoleArgs);
        }
        public bool LaunchConsoleClient(string consoleArgs)
        {
            // Delegates to Connection with the given arguments and returns its result.
            return Connection.LaunchConsoleClient(consoleArgs);
        }  
        #endregion

        public static bool IsStandaloneConsole
        {
            get
            {
                // Re-evaluated on every access; a case-insensitive prefix match on the current
                // process name.
                return (Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase));
            }
        } 
    }
}
