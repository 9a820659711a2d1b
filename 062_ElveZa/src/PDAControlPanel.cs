/*
 * A COM-visible user control that shows one instrument's live status (name, status LED, state
 * text, filter position, lamp button and alarm help icon) and offers reset, help and lamp
 * commands. The constructor builds and styles the child controls, the popup menu and lamp images,
 * then hooks two RealtimeThread events. RealTimeThreadEvent fetches status XML, and
 * DisplayStatusDataEvent parses it into the controls and shared flags. SetConfig picks the
 * instrument and sets iRemotePDA, and ConnectToServer creates the remote system and enables
 * updates. Until iRemotePDA is set, fetches return null and the panel shows the not-connected
 * text. The lamp flags, isExclusive, isOffline and alarmID written by the display handler are read
 * later by the button, menu and alarm-help handlers.
 */
using System;
using System.Globalization;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.Security.Permissions;

// Crownwood DotNetMagic
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;

// Talrelor
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// The fixed GUID and AutoDispatch class interface let this control be registered and called
    /// through COM; the two static functions below run during COM registration and unregistration.
    /// </summary>
    [Guid("C9C912F7-72EF-4B35-9D44-0AD6A7D3B826"),
    ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PDAControlPanel : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel shutterPosition;

        /// <summary>
        /// Called by COM registration for this type and hands it to ComHelper to be marked safe for
        /// scripting; the LinkDemand requires the immediate caller to hold unmanaged-code
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }
        /// <summary>
        /// Counterpart of RegisterFunction, run on COM unregistration to remove the
        /// safe-for-scripting marking.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Evaluated as a field initializer, before the constructor body runs; it may be null,
        /// which the constructor checks before reading help and system-type data.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Only read in OnLayout, so a change takes effect at the next layout pass.
        /// </summary>
        private bool roundedCorners = false;
        private System.Drawing.Bitmap lampError;
        private System.Drawing.Bitmap lampOff;
        private System.Drawing.Bitmap lampOn;
        /// <summary>
        /// Built from the Off-mode LED bitmap with black as the key colour and assigned to
        /// statusLed.Region, so the LED control is clipped to the shape that GetRegion returns.
        /// </summary>
        private System.Drawing.Region maskLEDRegion;
        private System.Drawing.Bitmap maskBmp;
        /// <summary>
        /// Pushed to every IConsoleControl child after each update, but only overwritten while
        /// online, so it keeps the last online value when the instrument goes offline; isExclusive,
        /// by contrast, is refreshed on every status message.
        /// </summary>
        private bool Exclusive = false;
        private ConsoleLabel consoleLabel1;
        private ConsoleStatusLED statusLed;
        private ConsoleLabel stateText;

        private string configID;    // AccessControlLevel configID allows us to use a specific instrument, rather than Globals.thissystem.pda(0).
        /// <summary>
        /// Stays null until SetConfig resolves an instrument; every fetch, command and menu-enable
        /// path checks for null first.
        /// </summary>
        private IRemotePDA iRemotePDA = null;
        private RealtimeThread realtimeThread = null;
        /// <summary>
        /// These five lamp flags are recomputed together on every status message by comparing the
        /// Lamp element with the localized lamp-state strings.
        /// </summary>
        private bool bLampOff = false;
        private bool bLampLighting = false;
        private bool bLampWarmup = false;
        private bool bLampOn = false;
        private bool bLampError = false;
        private bool bLampAvailable = false;
        private bool isOffline = false;
        private bool isExclusive = false;

        /// <summary>
        /// A value of -1 means no alarm page is known, and alarmHelp_Click then returns without
        /// opening help.
        /// </summary>
        private Int32 alarmID = -1;
        /// <summary>
        /// Caches the instrument name; an empty string means it is not yet resolved. SetConfig
        /// clears it and the InstrumentID getter fills it lazily.
        /// </summary>
        private String instrumentID = "";
        private bool useLongName = false;
        private bool validIdentity;

        // Help data
        private static string helpSubFile;
        /// <summary>
        /// Both help file paths are static, so every instance built with a valid identity
        /// overwrites the values shared by all panels.
        /// </summary>
        private static string helpFile;
        private string helpKeyword;
        private System.Windows.Forms.ImageList imageList1;
        private ButtonWithStyle lampButton;
        private ConsoleLabel label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private ConsoleStatusLED statusLEDResource;
        private PopupMenu popup;
        private CPConsoleButton cpConsoleButton1;
        /// <summary>
        /// Captured once in the constructor, before any status update moves stateText, so the
        /// layout can be restored whenever the alarm icon is shown again.
        /// </summary>
        private System.Drawing.Point origStateTextLocation;
        private System.Drawing.Size origStateTextSize;
        private PictureBox alarmHelp;
        private Point origAlarmHelpLocation;
        /// <summary>
        /// Horizontal distance from the alarm icon's left edge to the state text's left edge, used
        /// to slide the text over the icon's space when the icon is hidden.
        /// </summary>
        private int stateTextShiftX;

        // Device Constructor
        public PDAControlPanel() : base()
        {
            // Leaves configID null; an instrument is chosen later through SetConfig.
            ConstructPDAControlPanel();
        }
        public PDAControlPanel(string id) : base()
        {
            // Only stores the id; iRemotePDA stays null until SetConfig is called.
            configID = id;
            ConstructPDAControlPanel();
        }
        
        // Constructor
        private void ConstructPDAControlPanel()
        {
            // All construction runs inside one try, so an exception is logged and the control is
            // left only partly built rather than failing to construct.
            try
            {
                // hardware accelerated Drawing, no flickering 
                this.SetStyle(ControlStyles.UserPaint |
                              ControlStyles.AllPaintingInWmPaint |
                              ControlStyles.DoubleBuffer, true);
                // Desktop / Console styles
                AcquitySettings.SystemTypes systemType = 0;

                // With no valid identity, systemType stays 0 (not the classic type) and the help
                // fields keep whatever an earlier instance set.
                validIdentity = identityInfo != null && identityInfo.IsValid ;
                if (validIdentity)
                {
                    systemType = identityInfo.DefaultSystemType;
                    // The suffixes form compiled-HTML-help paths: a .chm file name and a
                    // "file.chm::" prefix for pages inside it.
                    helpFile = identityInfo.HelpFile + ".chm";
                    helpSubFile = identityInfo.HelpSubFile + ".chm::";
                    helpKeyword = identityInfo.HelpKeyword("HelpID_ControlPanel");
                }

                // A non-child LED instance used only as a source of LED bitmaps and for turning
                // the status LedState string into an LED mode.
                statusLEDResource = new ConsoleStatusLED();
                // Resources and culture are set up before InitializeComponent and before the
                // GetString calls below, which read from them.
                ElveZa.Utilities.DemandLoad();
                ElveZa.Resources.Initialize(GetType().Assembly);
                AcquityResources.SetCulture();
                InitializeComponent();
                // Created after InitializeComponent, and its classic flag follows the same
                // system-type test used for the font facade.
                cpConsoleButton1 = new CPConsoleButton(this, (systemType == AcquitySettings.SystemTypes.TalrelorClassic));
                this.AutoScaleMode = AutoScaleMode.Font;

                consoleLabel1.Text = ElveZa.Resources.GetString("PDAName");
                // The facade is set on the ConsoleFontDef type rather than on this control.
                ConsoleFontDef.Facade = (systemType == AcquitySettings.SystemTypes.TalrelorClassic) ? ConsoleFacadeType.Classic : ConsoleFacadeType.Modern;
                ConsoleStyles.GetColor(BackgroundStyleType.Lightest);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Lightest);
                // Only direct children that are ConsoleLabel get the Lightest background; the LED,
                // lamp button and alarm icon are left as designed.
                foreach (Control ctl in this.Controls)
                {
                    if (ctl is ConsoleLabel)
                        ConsoleStyles.ChangeBackground(ctl, BackgroundStyleType.Lightest);
                }

                popup = new PopupMenu();

                MenuCommand resetMenu = new MenuCommand(ElveZa.Resources.GetString("Menu_ResetPDA"), new EventHandler(this.resetMenu_Click));
                MenuCommand helpMenu = new MenuCommand(ElveZa.Resources.GetString("PDAControlPanel_Help"), new EventHandler(this.helpMenu_Click));

                // The launch-console command is added only when the host process name does not
                // start with that prefix (case-insensitive), and it then sits first in the menu,
                // ahead of reset and help.
                if (!System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase))
                {
                    MenuCommand consoleMenu = new MenuCommand(ElveZa.Resources.GetString("Menu_LaunchConsole"), cpConsoleButton1.LaunchConsoleMenuEvent);
                    popup.MenuCommands.Add(consoleMenu);
                }

                popup.MenuCommands.AddRange(new MenuCommand[] { resetMenu, helpMenu });

                // The reset item's Enabled state is recomputed by MenuItemNotExclusive each time
                // the menu raises Update, so it follows the latest isExclusive value.
                resetMenu.Update += new EventHandler(MenuItemNotExclusive);

                // The three lamp images come from embedded resources in the named assembly;
                // SetLampControl switches among them.
                lampError = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampErrorTool_small.gif", new Point(0, 0));
                lampOff = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOffTool_small.gif", new Point(0, 0));
                lampOn = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOnTool_small.gif", new Point(0, 0));

                // The LED is clipped to the outline of its Off bitmap, which gives the round LED
                // look on the panel.
                maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Off);
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                statusLed.Region = maskLEDRegion;

                TraceLog.Initialize("AcquityConsoleLog.txt", true);

                // Copies of the designer positions and size; the display handler always lays out
                // from these originals, so the shifts do not add up across updates.
                origStateTextLocation = new System.Drawing.Point(stateText.Location.X, stateText.Location.Y);
                origAlarmHelpLocation = new System.Drawing.Point(alarmHelp.Location.X, alarmHelp.Location.Y);
                origStateTextSize = new System.Drawing.Size(stateText.Size.Width, stateText.Size.Height);
                stateTextShiftX = stateText.Location.X - alarmHelp.Location.X;

                // The thread is created and wired here, but its updates are only switched on by
                // ConnectToServer.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// Works only while ControlPanelContext reports a lock; otherwise nothing changes. The
        /// instrument is looked up by configID and cast with "as", so iRemotePDA is null when
        /// nothing is found or the object lacks IRemotePDA. Clearing instrumentID makes the
        /// InstrumentID getter resolve the new name.
        /// </summary>
        public void SetConfig(string id)
        {
            using (ControlPanelContext cpc = new ControlPanelContext())
                if (cpc.IsLocked)
                {
                    configID = id;
                    instrumentID = "";
                    bool bConStatus = false;
                    iRemotePDA = Globals.GetRemoteInstrument<CachedRemotePDAAdapter>(configID) as IRemotePDA;

                    bConStatus = iRemotePDA != null;   //really means online coming from Thinclient

                    TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : " + bConStatus.ToString(), "PDA Control Panel");
                }
        }
        /// <summary>
        /// Setting true replaces the name label with the remote name at once when connected;
        /// setting false does not restore it, and later status updates overwrite the label with the
        /// role name or the default resource name.
        /// </summary>
        public bool UseLongName
        {
            get { return useLongName; }
            set
            {
                useLongName = value;
                if (useLongName && iRemotePDA != null)
                    consoleLabel1.Text = iRemotePDA.Name;
            }
        }
        /// <summary>
        /// Changing this value does not itself start a layout pass.
        /// </summary>
        public bool RoundedCorners
        {
            get { return roundedCorners; }
            set { roundedCorners = value; }
        }
        /// <summary>
        /// Resolves the name from iRemotePDA on first use and caches it; any exception from the
        /// remote call is swallowed, so callers get an empty string.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(instrumentID))
                        if (iRemotePDA != null)
                            instrumentID = iRemotePDA.Name;
                }
                catch { }
                return instrumentID;
            }
        }

        /// <summary>
        /// Supplies status for the realtime thread. statusObject stays null when no instrument is
        /// set or the fetch throws, and the display handler shows that null as not connected.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemotePDA != null)
                {
                    string statusXml = ElveZa.InstrumentGlobals<IRemotePDA>.StatusXml(InstrumentID);
                    statusObject = statusXml;
                }
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Turns one status XML string into the panel display. The order matters: the flags are
        /// computed first, then lamp control, filter text, LED mode, state text, then the
        /// alarm-icon layout, and finally Offline and Exclusive are pushed to the children. A null
        /// status means not connected.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
        {
            try
            {
                if (iRemotePDA != null) {                    
                    isOffline = !ElveZa.InstrumentGlobals<IRemotePDA>.IsOnline(configID);
                    
                    // the role name can change while configID stays the same.
                    if (String.IsNullOrEmpty(PDAGlobals.RoleName(instrumentID)))
                        consoleLabel1.TruncatedText = ElveZa.Resources.GetString("PDAName");
                    else
                        consoleLabel1.TruncatedText = PDAGlobals.RoleName(instrumentID);
                }

                // initializing here to dump the deadly GetICSEnumeration dependency.  call at the class globals
                // level kills the console, so keep it local.
                string State_Initializing = ElveZa.Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                // State names come from localized resources, and matching uses plain string
                // equality, so the status XML must carry these exact strings.
                string State_Idle = ElveZa.Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                string State_GettingReady = ElveZa.Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                string State_Running = ElveZa.Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                string State_Error = ElveZa.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                string State_PDA_Error = ElveZa.Resources.GetString("Error_PDAError");
                string State_NotConnected = ElveZa.Resources.GetString("PDAControlPanel_NotConnected");
                string State_Delimiter = ElveZa.Resources.GetString("State_Delimiter");

                string Lamp_Off = ElveZa.Resources.GetICSEnumeration("tLampState", "LampOff_0");
                string Lamp_Lighting = ElveZa.Resources.GetICSEnumeration("tLampState", "LampLighting_1");
                string Lamp_Warmup = ElveZa.Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
                string Lamp_On = ElveZa.Resources.GetICSEnumeration("tLampState", "LampOn_3");
                string Lamp_Error = ElveZa.Resources.GetICSEnumeration("tLampState", "LampError_4");

                // Compared case-sensitively, so only the exact text "true" counts as exclusive
                // access.
                string true_string = "true";
                string Function_Run = ElveZa.Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
                string Function_Diagnostic = ElveZa.Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1");

                // Offline is computed again here from the resolved instrument name, and this value
                // is the one used for the rest of the update.
                isOffline = !ElveZa.InstrumentGlobals<IRemotePDA>.IsOnline(InstrumentID);

                if (oStatusXml != null)
                {
                    string statusXml = (string)oStatusXml;
                    XmlDocument xmldoc = new XmlDocument();
                    // With a null resolver, LoadXml does not fetch external DTDs or entities.
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(statusXml);
                    XmlNode root = xmldoc.DocumentElement;

                    // The element indexer returns null for a missing child, so a missing element
                    // throws and the catch logs it; the rest of this update is then skipped and
                    // earlier display values remain.
                    string exclusiveAccess = root["IsExclusive"].InnerText;
                    string currentState = root["State"].InnerText;
                    string function = root["Function"].InnerText;
                    string functionText = root["FunctionTextID"].InnerText;
                    string shutterPositionS = root["FilterPosition"].InnerText;
                    string lampState = root["Lamp"].InnerText;
                    string leds = root["LedState"].InnerText;
                    // Parsed with the invariant culture, so the XML must use a dot decimal, for
                    // example "1500.5".
                    Single lampHoursThreshold = Convert.ToSingle(root["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
                    Single lampHours = Convert.ToSingle(root["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);

                    int nWarnings = 0;
                    string sWarnings = string.Empty;
                    // A threshold of 0 or less turns the warning off; with a threshold of 2000,
                    // lamp hours of 2000.5 trigger it but exactly 2000 does not.
                    if (lampHours > lampHoursThreshold && lampHoursThreshold > 0)
                    {
                        nWarnings++;
                        sWarnings = ElveZa.Resources.GetString("PDALampHoursWarning");
                    }

                    // Receives the warning text, or an empty string when there is no lamp-hours
                    // warning.
                    this.cpConsoleButton1.SetState(sWarnings);

                    isExclusive = (exclusiveAccess == true_string);
                    if (!isOffline)
                        Exclusive = isExclusive;
                    bLampOff = (lampState == Lamp_Off);
                    bLampLighting = (lampState == Lamp_Lighting);
                    bLampWarmup = (lampState == Lamp_Warmup);
                    bLampOn = (lampState == Lamp_On);
                    bLampError = (lampState == Lamp_Error);
                    // Only Off and On are treated as stable; lighting, warming up, error, or any
                    // unrecognized text shows the error image with the button disabled.
                    bool bLampInGoodState = bLampOff || bLampOn;
                    // The lamp can be switched only when online, not held exclusively, and not in
                    // a lighting or warm-up transition.
                    bLampAvailable = !isOffline && !isExclusive && !bLampLighting && !bLampWarmup;
                    SetLampControl(bLampOn, bLampAvailable, bLampInGoodState);
                    
                    shutterPosition.Text = shutterPositionS;

                    statusLed.Mode = statusLEDResource.StringToMode(leds);
                    if (currentState == State_Error)
                        stateText.ConsoleFontStyle = FontStyleType.Message;
                    else
                        stateText.ConsoleFontStyle = FontStyleType.Dropdown;

                    //insert alarm help button if there's an alarm
                    if (currentState == State_Error)
                    {
                        // When the alarm has text, the help icon is shown. The alarm type is read
                        // only if IsServer150(true) holds, otherwise alarmID is -1 and clicking
                        // the icon does nothing. Convert.ToInt16 throws on non-numeric text, which
                        // ends the update in the catch.
                        XmlNode alarm = root["LedAlarm"];
                        if (alarm["Text"].InnerText != "")
                        {
                            stateText.TruncatedText = alarm["Text"].InnerText;
                            this.alarmID = PDAGlobals.Compat(iRemotePDA.Name).IsServer150(true) ? Convert.ToInt16(alarm["TypeValue"].InnerText) : -1 ;
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            stateText.TruncatedText = State_PDA_Error;
                            alarmHelp.Visible = false;
                        }
                    }
                    else if (currentState == State_GettingReady)
                    {
                        // Shows the state followed by the delimiter and the function text, for
                        // example "<state><delimiter><function text>".
                        stateText.TruncatedText = currentState + State_Delimiter + functionText;
                        alarmHelp.Visible = false;
                    }
                    else if (currentState == State_Running)
                    {
                        // For the run function, a countdown that parses and is positive (such as
                        // "12.5") adds the function text; "0", a negative value or unparsable text
                        // shows the state alone.
                        if (function == Function_Run)
                        {
                            double mbfCountdown;
                            if (double.TryParse(root["MbfCountdown"].InnerText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out mbfCountdown) &&
                                mbfCountdown > 0)
                                stateText.TruncatedText = currentState + State_Delimiter + functionText;
                            else
                                stateText.TruncatedText = currentState;
                        }
                        else if (function == Function_Diagnostic)
                            stateText.TruncatedText = functionText;
                        else
                            stateText.TruncatedText = function + State_Delimiter + functionText;
                        alarmHelp.Visible = false;
                    }
                    else if (currentState == State_Initializing)
                    {
                        // While initializing, only the function text is shown.
                        stateText.TruncatedText = functionText;
                        alarmHelp.Visible = false;
                    }
                    else if (currentState == State_Idle)
                    {
                        stateText.TruncatedText = functionText;          // this is map to ready if IFC is idle
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        stateText.TruncatedText = currentState;
                        alarmHelp.Visible = false;
                    }
                }
                else
                {
                    // With no status the LED goes off and the panel is marked offline, which later
                    // disables the child controls; the lamp button and alarm icon keep their last
                    // state.
                    statusLed.Mode = LED.Mode.Off;
                    isOffline = true;
                    stateText.TruncatedText = State_NotConnected;
                }

                // adjust alarm help button visibility
                if (alarmHelp.Visible)
                {
                    // With the icon visible, the state text returns to its designer position and
                    // width.
                    stateText.Location = new System.Drawing.Point(origStateTextLocation.X, origStateTextLocation.Y);
                    stateText.Size = new System.Drawing.Size(origStateTextSize.Width, origStateTextSize.Height);
                }
                else
                {
                    // With the icon hidden, the text starts at the icon's X and widens by the
                    // shift; for example, with the icon at X=20 and the text at X=40 and width
                    // 100, the text moves to X=20 with width 120.
                    stateText.Location = new System.Drawing.Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
                    stateText.Size = new System.Drawing.Size(origStateTextSize.Width + stateTextShiftX, origStateTextSize.Height);
                }

                // Invalidate(true) repaints the children too; the loop then sets Offline and
                // Exclusive on each direct child implementing IConsoleControl.
                this.Invalidate(true);
                foreach (Control ctl in this.Controls)
                {
                    if (ctl is IConsoleControl)
                    {
                        IConsoleControl iCtl = (IConsoleControl)ctl;
                        iCtl.Offline = isOffline;
                        iCtl.Exclusive = Exclusive;
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Designer layout: text, positions and images come from the resource file. Right-button
        /// release on the panel, name label, LED, state text and lamp button all go to the popup
        /// handler, and the alarm icon's click goes to alarm help.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAControlPanel));
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.stateText = new ElveZa.ConsoleLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lampButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label2 = new ElveZa.ConsoleLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.shutterPosition = new ElveZa.ConsoleLabel();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Lightest;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SmallReverse;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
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
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Lightest;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Dropdown;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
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
            // lampButton
            // 
            this.lampButton.Image = ((System.Drawing.Image)(resources.GetObject("lampButton.Image")));
            resources.ApplyResources(this.lampButton, "lampButton");
            this.lampButton.Name = "lampButton";
            this.toolTip1.SetToolTip(this.lampButton, resources.GetString("lampButton.ToolTip"));
            this.lampButton.Click += new System.EventHandler(this.lampButton_Click);
            this.lampButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // label2
            // 
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Medium;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.DropdownReverseBold;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.label2.Offline = false;
            this.label2.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Lightest;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Small;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // shutterPosition
            // 
            this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Lightest;
            this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.Dropdown;
            this.shutterPosition.DecimalPlaces = -1;
            this.shutterPosition.Exclusive = false;
            resources.ApplyResources(this.shutterPosition, "shutterPosition");
            this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
            this.shutterPosition.Name = "shutterPosition";
            this.shutterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Real;
            this.shutterPosition.Offline = false;
            this.shutterPosition.WordWrap = false;
            // 
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // PDAControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.shutterPosition);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lampButton);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Name = "PDAControlPanel";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.PDAControlPanel_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Disposes the designer container, which owns the image list and tooltip, when disposing
        /// is true, then lets the base control dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When RoundedCorners is set, the corner shaping is reapplied on every layout pass before
        /// the base layout runs.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);
            base.OnLayout(levent);
        }

        /// <summary>
        /// Reconnects using the console arguments stored on the console button by the last
        /// ConnectToServer or SetConsoleArgs.
        /// </summary>
        private bool ReconnectToServer()
        {
            return ConnectToServer(cpConsoleButton1.ConsoleArgs);
        }

        /// <summary>
        /// Only stores the arguments; no connection is made.
        /// </summary>
        public void SetConsoleArgs(string consoleArgs)
        {
            cpConsoleButton1.ConsoleArgs = consoleArgs;
        }

        /// <summary>
        /// Under the ControlPanelContext lock, stores the arguments, creates the remote system and
        /// sets the system type. When the lock is not held, it returns false and leaves updates as
        /// they were. Updates are enabled whenever the lock is held, even if connecting threw, and
        /// the result is true only when every step succeeded.
        /// </summary>
        public bool ConnectToServer(String consoleArgs)
        {
            bool bConStatus = false;

            using (ControlPanelContext cpc = new ControlPanelContext())
                if (cpc.IsLocked)
                {
                    cpConsoleButton1.ConsoleArgs = consoleArgs;
                    try
                    {
                        ElveZa.Remote.IRemote remote;
                        Globals.CreateRemoteSystem(consoleArgs);
                        remote = Globals.Remote;

                        string systemConfig = Globals.SystemConfigXml;
                        var pump = remote.RemoteSystem.Pump(0);
                        // A pump 0 that answers the nano-pump command switches the shared system
                        // style to the nano type before SetType runs.
                        if (pump != null && pump.DoCommand("<IsNanoPump/>")) // discovered
                            Globals.systemStyle.Type = ElveZa.AcquitySettings.SystemTypes.NanoAcquity;

                        // When the running check is true, the remote instrument list replaces the
                        // system config XML as the input to SetType.
                        if (Globals.MassLynxIsRunning())
                            systemConfig = remote.RemoteSystem.InstrumentList;

                        Globals.systemStyle.SetType(systemConfig);

                        bConStatus = true;
                        TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : " + bConStatus.ToString(), "PDA Control Panel");
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex);
                        bConStatus = false;
                    }
                    realtimeThread.EnableUpdates = true;
                }
            return bConStatus;
        }

        /// <summary>
        /// Reads the lamp state from fresh status XML, asks for confirmation and, on Yes, requests
        /// the opposite state. It returns true whenever the dialog was shown, whatever the answer,
        /// and false for a null instrument or any exception.
        /// </summary>
        public static bool SetLamp(IRemotePDA iRemotePDA)
        {
            bool bResult = false;
            try
            {
                if (iRemotePDA != null)
                {
                    string pdaStatus = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(pdaStatus);
                    bool bLampOn = xmldoc.DocumentElement["Lamp"].InnerText == ElveZa.Resources.GetICSEnumeration("tLampState", "LampOn_3");

                    // Confirm Lamp on or off action
                    if (AcquityMessageBox.Show(String.Format(ElveZa.Resources.GetString("PDAControlPanel_SetLampCaption"),
                        bLampOn ? ElveZa.Resources.GetString("PDAControlPanel_SetLampOn") : ElveZa.Resources.GetString("PDAControlPanel_SetLampOff")),
                        ElveZa.Resources.GetString("PDAControlPanel_SetLampPrompt"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Confirm, "acqconsl.chm::",
                        "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
                    {
                        iRemotePDA.SetLamp(!bLampOn);
                    }
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Returns true only when the reset call returned without throwing; a null instrument or an
        /// exception gives false.
        /// </summary>
        public bool ResetInstrument()
        {
            bool bResult = false;
            try
            {
                if (iRemotePDA != null)
                {
                    iRemotePDA.ResetPDA();
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Follows the same contract as ResetInstrument: true only when the remote call completed
        /// without an exception.
        /// </summary>
        public bool Autozero()
        {
            bool bResult = false;
            try
            {
                if (iRemotePDA != null)
                {
                    iRemotePDA.Autozero();
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Runs the reset from the popup menu; the result is ignored.
        /// </summary>
        private void resetMenu_Click(object sender, EventArgs e)
        {
            ResetInstrument();
        }

        /// <summary>
        /// Runs autozero; the result is ignored.
        /// </summary>
        private void autozeroMenu_Click(object sender, EventArgs e)
        {
            Autozero();
        }
        /// <summary>
        /// An unstable lamp always gives a disabled button with the error image. Otherwise
        /// availability controls Enabled, and the image shows on or off.
        /// </summary>
        private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampInGoodStableState)
        {
            if (isLampInGoodStableState == false)
            {
                lampButton.Enabled = false;
                lampButton.Image = lampError;
            }
            else
            {
                lampButton.Enabled = isLampAvailable;
                if (isLampOn)
                    lampButton.Image = lampOn;
                else
                    lampButton.Image = lampOff;
            }
        }

        /// <summary>
        /// Shows the popup menu on right-button release, at the event point converted to screen
        /// coordinates through this panel.
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                popup.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }
        /// <summary>
        /// Passes the current instrument to the static SetLamp, which does nothing when it is null.
        /// </summary>
        private void lampButton_Click(object sender, EventArgs e)
        {
            SetLamp(iRemotePDA);
        }
        /// <summary>
        /// Enables the sender menu command only while the instrument reports itself available; with
        /// no instrument, the command is disabled.
        /// </summary>
        private void MenuItemOnlineOffline(Object sender, EventArgs e)
        {
            if (iRemotePDA != null)
                ((MenuCommand)sender).Enabled = iRemotePDA.IsAvailable;
            else
                ((MenuCommand)sender).Enabled = false;
        }
        /// <summary>
        /// Disables the sender command while the last status reported exclusive access or no
        /// instrument is set.
        /// </summary>
        private void MenuItemNotExclusive(Object sender, EventArgs e)
        {
            if (iRemotePDA != null)
                ((MenuCommand)sender).Enabled = !isExclusive;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// Points F1 help at the control panel's page, then opens it.
        /// </summary>
        private void helpMenu_Click(object sender, EventArgs e)
        {
            F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);
            F1HelpFilter.ShowContextHelp();
        }

        private void PDAControlPanel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the page for the current alarm, built as the alarm page folder plus "/Alarm_Help_"
        /// + id + ".htm", so alarmID 42 gives ".../Alarm_Help_42.htm". The help ID is then reset to
        /// the control panel keyword so later F1 presses show the general page.
        /// </summary>
        private void alarmHelp_Click(object sender, EventArgs e)
        {
            if (alarmID == -1) return;
            IdentityInfo info = Identity.Info();
            String helpFileMsg = info.HelpFile + ".chm";
            String helpFileLocation = info.HelpSubFile + ".chm::";
            String alarmHelpLocation = info.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
    
            F1HelpFilter.SetHelpID(this, helpFileLocation, alarmHelpLocation, helpFileMsg);
            F1HelpFilter.ShowContextHelp();
            F1HelpFilter.SetHelpID(this, helpFileLocation, helpKeyword, helpFileMsg);
        }

    }
}
