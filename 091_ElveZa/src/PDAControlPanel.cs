/*
 * Builds a WinForms user control that shows the live status of a remote PDA instrument: its name,
 * state text, status LED, filter position and lamp button. It also offers a right-click menu for
 * reset, help and, in some host processes, a console launch. Construction loads resources and
 * styles, creates child controls, the popup menu and lamp bitmaps, then wires a RealtimeThread.
 * That thread's RealTimeThreadEvent fetches the status XML, and its DisplayStatusDataEvent parses
 * that XML and restyles the controls. SetConfig chooses the remote proxy the poll reads from, and
 * ConnectToServer builds the remote system and sets EnableUpdates on the thread. Both run inside
 * ControlPanelContext, a named mutex defined at the end of the file.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

using NameData;
using ElveZa;
using ElveZa.Utilities;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Menus;


namespace ElveZa
{
    /// <summary>
    /// Exposed to COM with a fixed GUID and an automation dispatch interface; the two static
    /// functions below run when the type is registered or unregistered for COM.
    /// </summary>
    [GuidAttribute("6DE82A45-1B78-42DD-B301-569B82FCD1C4")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PDAControlPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer container that owns imageList1 and toolTip1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Construction and Initialization
        ConsoleLabel consoleLabel2;
        /// <summary>
        /// Shows the FilterPosition text from each status update; the display handler has a local
        /// string with the same name, so it must write through this.shutterPosition.
        /// </summary>
        ConsoleLabel shutterPosition;

        /// <summary>
        /// Read by OnLayout on every layout pass, so changing it takes effect at the next layout.
        /// </summary>
        private bool roundedCorners = false;
        /// <summary>
        /// Exclusive flag pushed to every IConsoleControl child; it only follows isExclusive while
        /// online, so when offline it keeps the last online value.
        /// </summary>
        private bool Exclusive = false;

        /// <summary>
        /// Lamp button images chosen by SetLampControl: the error image for unstable lamp states,
        /// and the on or off image otherwise.
        /// </summary>
        private Bitmap lampError;
        private Bitmap lampOff;
        private Bitmap lampOn;

        /// <summary>
        /// Lamp flags recomputed on each parsed status by comparing the XML Lamp text with
        /// localized enumeration strings.
        /// </summary>
        private bool bLampOff = false;
        private bool bLampLighting = false;
        private bool bLampWarmup = false;
        private bool bLampOn = false;
        private bool bLampError = false;
        /// <summary>
        /// False while offline, exclusive, lighting or warming up; it decides whether the lamp
        /// button is enabled in a stable state.
        /// </summary>
        private bool bLampAvailable = false;
        /// <summary>
        /// Clip region built from the LED mask bitmap with black as the key colour and assigned to
        /// statusLed in the constructor.
        /// </summary>
        private Region maskLEDRegion;
        private Bitmap maskBmp;
        /// <summary>
        /// Set again on every display update; it is forced true when no status XML arrived.
        /// </summary>
        private bool isOffline = false;
        /// <summary>
        /// Raw exclusive flag from the last parsed status; MenuItemNotExclusive reads it to enable
        /// or disable the Reset menu item.
        /// </summary>
        private bool isExclusive = false;

        private bool useLongName = false;

        /// <summary>
        /// Evaluated as a field initializer before any constructor body runs; it may be null, which
        /// the constructor checks before use.
        /// </summary>
        IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Created in the constructor after InitializeComponent; it stores the console arguments
        /// and receives the lamp-hours warning text.
        /// </summary>
        private CPConsoleButton cpConsoleButton1 = null;
        bool validIdentity = false;
        /// <summary>
        /// Help topic number for the current alarm; -1 means there is no alarm page, and
        /// alarmHelp_Click then does nothing.
        /// </summary>
        int alarmID = -1;
        
        /// <summary>
        /// Static, so every panel shares these; each panel built with a valid identity overwrites
        /// them.
        /// </summary>
        static string helpSubFile = null;
        static string helpFile = null;
        /// <summary>
        /// Default help keyword for this panel; alarmHelp_Click restores it after showing an alarm
        /// page.
        /// </summary>
        string helpKeyword = null;

        // We keep track of this when we construct the control and when SetConfig is called.
        string configID;

        // We keep a reference to the RemotePDA object pointer 
        ElveZa.Remote.IRemotePDA iRemotePDA;
        private ConsoleLabel consoleLabel1;
        private ConsoleStatusLED statusLed;
        private ConsoleLabel stateText;

        // This is where the real-time thread lives that updates the instrument status.
        // It is furnished with a delegate function which updates the display in a thread-safe way.
        RealtimeThread realtimeThread;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Cached instrument name; SetConfig clears it, and the InstrumentID getter refills it from
        /// the proxy on demand.
        /// </summary>
        string instrumentID = "";
        private ButtonWithStyle lampButton;
        private ConsoleLabel label2;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Never added to Controls; it only supplies the LED mask bitmap and the StringToMode
        /// conversion.
        /// </summary>
        ConsoleStatusLED statusLEDResource;

        /// <summary>
        /// Right-click menu, shown by consoleLabel1_MouseUp for the panel and for the child
        /// controls wired to that handler.
        /// </summary>
        PopupMenu popup;
        /// <summary>
        /// Design-time geometry captured after InitializeComponent, so the display handler can
        /// reflow stateText without drifting.
        /// </summary>
        System.Drawing.Point origStateTextLocation;
        System.Drawing.Size origStateTextSize;
        private System.Windows.Forms.PictureBox alarmHelp;
        System.Drawing.Point origAlarmHelpLocation;
        /// <summary>
        /// Horizontal distance from alarmHelp to stateText, e.g. stateText at X=40 and alarmHelp at
        /// X=20 give 20; when the help icon hides, stateText moves to X=20 and grows 20 pixels
        /// wider.
        /// </summary>
        int stateTextShiftX;

        /// <summary>
        /// Runs during COM registration of the type and passes it to ComHelper's scripting
        /// registration.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }

        /// <summary>
        /// Counterpart of RegisterFunction, run when the type is unregistered for COM.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Shared by both constructors; the whole body sits in one try, so a failing step is only
        /// logged and the fields set after it stay null.
        /// </summary>
        private void ConstructPDAControlPanel()
        {
            try
            {
                // This set of style flags will eliminate the "flicker" when updating controls.
                // Do this for all panels.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

                // What type of system are we?
                AcquitySettings.SystemTypes defaultSystemType = AcquitySettings.SystemTypes.SystemType_None;
                // Help settings are only filled from a valid identity; otherwise the help fields
                // keep their previous (static) or null values.
                validIdentity = identityInfo != null && identityInfo.IsValid;
                if (validIdentity)
                {
                    defaultSystemType = identityInfo.DefaultSystemType;
                    // The help path gets its extension here, and the sub file also gets the "::"
                    // separator used for paths inside a compiled help file.
                    helpFile = identityInfo.HelpFile + ".chm";
                    helpSubFile = identityInfo.HelpSubFile + ".chm::";
                    helpKeyword = identityInfo.HelpKeyword("HelpID_ControlPanel");
                }

                // Must exist before the mask bitmap is taken from it further down.
                statusLEDResource = new ConsoleStatusLED();

                // Make sure resources are loaded and set the resource culture to the current environment.
                Utilities.DemandLoad();
                // Resources must be initialized before the Resources.GetString calls below, and
                // the culture must be set before any text is read.
                Resources.Initialize(GetType().Assembly);
                AcquityResources.SetCulture();
                // Initialize Controls.
                InitializeComponent();
                // Built after InitializeComponent because it takes this panel; the flag is true
                // only for the Minilab system type.
                cpConsoleButton1 = new CPConsoleButton(this, defaultSystemType == AcquitySettings.SystemTypes.SystemType_Minilab);
                AutoScaleMode = AutoScaleMode.Font;
                consoleLabel1.Text = Resources.GetString("PDAName");
                // ConsoleFontDef is static, so the facade chosen here applies to every console
                // control in the process.
                ConsoleFontDef.Facade = (defaultSystemType == AcquitySettings.SystemTypes.SystemType_Minilab) ? ConsoleFacadeType.Alpha : ConsoleFacadeType.Beta;
                Color backgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Console); // Static for now
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Console);
                // Only ConsoleLabel children are restyled; the LED, lamp button and help picture
                // keep their designer backgrounds.
                foreach (Control c in Controls)
                    if (c is ConsoleLabel)
                        ConsoleStyles.ChangeBackground(c, BackgroundStyleType.Console);

                // Create popup menu.
                popup = new PopupMenu();
                // Menu order ends up as the optional launch item, then Reset, then Help.
                MenuCommand resetMenu = new MenuCommand(Resources.GetString("Menu_ResetPDA"), new EventHandler(resetMenu_Click));
                MenuCommand helpMenu = new MenuCommand(Resources.GetString("PDAControlPanel_Help"), new EventHandler(helpMenu_Click));
                //Only put add this to menu if it hasn't been already added Instrument Manager
                if (!Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase))
                {
                    MenuCommand cmdLaunchConsole = new MenuCommand(Resources.GetString("Menu_LaunchConsole"), new EventHandler(cpConsoleButton1.LaunchConsoleMenuEvent));
                    popup.MenuCommands.Add(cmdLaunchConsole);
                }
                popup.MenuCommands.AddRange(
                    new MenuCommand[] { 
                        resetMenu,
                        helpMenu }
                    );
                // The Update event fires before the menu shows, so Reset is re-enabled or disabled
                // from the latest isExclusive each time.
                resetMenu.Update += new EventHandler(this.MenuItemNotExclusive);

                // Set up lamp control images. These need to be read from file so we can scale them.
                lampError = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampErrorTool_small.gif", new Point(0, 0));
                lampOff = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOffTool_small.gif", new Point(0, 0));
                lampOn = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOnTool_small.gif", new Point(0, 0));

                maskBmp = statusLEDResource.LEDBitmap(LED.Mode.LED_Mask);
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                // Gives the LED control the non-rectangular outline of the mask.
                statusLed.Region = maskLEDRegion;

                // Setup logging.
                TraceLog.Initialize("AcquityConsoleLog.txt", true);

                // Setup realtime instrument status updates.
                // When we pass over the thread, we give a Control to use for Invoke.
                // Any status updates will be passed to the PDAControlPanel using this.

                origStateTextLocation = new Point(stateText.Location.X, stateText.Location.Y);
                // Captured before the realtime thread starts, because the display handler moves
                // and resizes stateText on every update.
                origAlarmHelpLocation = new Point(alarmHelp.Location.X, alarmHelp.Location.Y);
                origStateTextSize = new Size(stateText.Size.Width, stateText.Size.Height);
                stateTextShiftX = stateText.Location.X - alarmHelp.Location.X;


                // The panel is handed over as the control the thread uses for Invoke, so display
                // updates run on the UI thread.
                realtimeThread = new RealtimeThread(this);
                // Display handler: parses the polled object and updates the controls.
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                // Poll handler: returns the status XML that the display handler then receives.
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion

        #region Control behavior
        /// <summary>
        /// Design-time or default construction; configID stays null until SetConfig.
        /// </summary>
        public PDAControlPanel()
        {
            // Create without a SetConfig (so it uses the default) 
            ConstructPDAControlPanel();
        }

        /// <summary>
        /// configID is set before construction, but no proxy is bound until SetConfig runs.
        /// </summary>
        public PDAControlPanel(string id)
        {
            // This is the constructor called by the host. It sets the instrument config.
            configID = id;
            ConstructPDAControlPanel();
        }

        // Clean up any resources being used.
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
        /// Runs under the named mutex; if the wait returns without the lock, nothing changes. The
        /// cached name is cleared so the next InstrumentID read fetches it from the new proxy.
        /// </summary>
        public void SetConfig(string id)
            {
            // Keep track of what system we want to talk to.
            // This will be called any time the view is changed.
            using (ControlPanelContext threadLock = new ControlPanelContext())
            {
                if (threadLock.IsLocked)
                {
                    configID = id;
                    instrumentID = "";
                    bool success = false;
                    // The "as" cast leaves the proxy null when the returned object is not an
                    // IRemotePDA, which stops polling and makes the panel show "not connected".
                    iRemotePDA = Globals.GetRemoteInstrument<CachedRemotePDAAdapter>(configID) as IRemotePDA;
                    success = iRemotePDA != null;
                    TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + success.ToString(), "PDA Control Panel");
                }
            }
            // We do not handle the connection to the instrument here. If is done
            // by the Connect button and Proxy method.
        }

        /// <summary>
        /// Setting true copies the proxy name into the label; the next display update rewrites the
        /// label with the role name anyway.
        /// </summary>
        public bool UseLongName
        {
            get
            {
                return useLongName;

            }
            set
            {
                useLongName = value;
                if (useLongName && iRemotePDA != null)
                {
                    consoleLabel1.Text = iRemotePDA.Name;
                }
            }
        }

        /// <summary>
        /// No relayout is forced here; rounding applies at the next OnLayout.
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

        /// <summary>
        /// Lazy getter: on first use after SetConfig it reads the proxy name. Any exception is
        /// swallowed, so it can return an empty or null name and will try again on the next call.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemotePDA != null)
                            instrumentID = iRemotePDA.Name;
                    }
                }
                catch
                {
                }
                return instrumentID;
            }
        }
        #endregion
        #region Realtime Thread
        // This function is called continuously, so we need to read this outside 
        // the thread-safe display update function which only happens when necessary.
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null; // preset null in case of exception
            try
            {
                // With no proxy the status object stays null, and the display handler switches to
                // the not-connected view.
                if (iRemotePDA != null)
                {
                    // Status is keyed by instrument name, not by configID.
                    string statusXml = InstrumentGlobals<IRemotePDA>.StatusXml(InstrumentID);
                    statusObject = statusXml;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        // This is called each time the control is scanned. Make sure to call the
        // instrument explicitly if you need data that can change instantaneously.
        // Only update the display if the cached object you pass back has changed.
        // WHen you update the display, call Update() on the display control if you
        // update more than one.
        void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            // Parsing and every control update share one try, so a missing XML element (indexer
            // returns null, then InnerText throws) or a bad number aborts the rest of the update
            // and keeps what was already changed.
            try
            {
                if (iRemotePDA != null)
                {
                    isOffline = !InstrumentGlobals<IRemotePDA>.IsOnline(configID);
                    // Shows the role name for this instrument, or the default PDA caption when the
                    // role name is empty.
                    if (String.IsNullOrEmpty(PDAGlobals.RoleName(instrumentID))) consoleLabel1.TruncatedText = Resources.GetString("PDAName");
                    else consoleLabel1.TruncatedText = PDAGlobals.RoleName(instrumentID);

                }
                // Localized enumeration texts; the XML values are compared with them by exact
                // string equality, so the server text must match the local lookup exactly.
                string tSystemStateInit = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                string tSystemStateIdle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                string tSystemStateGettingReady = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                string tSystemStateRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                string tSystemStateError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                string PDAError = Resources.GetString("Error_PDAError");
                string PDAConsoleNotConnected = Resources.GetString("PDAControlPanel_NotConnected");
                string stateInfoSeperator = Resources.GetString("State_Delimiter");
                string tLampOff = Resources.GetICSEnumeration("tLampState", "LampOff_0");
                string tLampLighting = Resources.GetICSEnumeration("tLampState", "LampLighting_1");
                string tLampWarmup = Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
                string tLampOn = Resources.GetICSEnumeration("tLampState", "LampOn_3");
                string tLampError = Resources.GetICSEnumeration("tLampState", "LampError_4");
                // Exact, case-sensitive match, so only the text "true" counts as exclusive.
                string sPDAExclusive = "true";
                string fid_PDA_Function1 = Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
                string fid_PDA_Diagnostic = Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1");

                // This result, keyed by InstrumentID, is the offline flag the rest of the update
                // uses.
                isOffline = !InstrumentGlobals<IRemotePDA>.IsOnline(InstrumentID);

                // A null object means the poll had no proxy or failed.
                if (oStatusXml != null)
                {
                    string statusXml = (string)oStatusXml;

                    XmlDocument resultDoc = new XmlDocument();
                    // No resolver, so loading the status never fetches external DTDs or entities.
                    resultDoc.XmlResolver = null;
                    resultDoc.LoadXml(statusXml);
                    XmlNode resultNode = resultDoc.DocumentElement;
                    string isExcl = resultNode["IsExclusive"].InnerText;
                    string state = resultNode["State"].InnerText;
                    string function = resultNode["Function"].InnerText;
                    string functionTextID = resultNode["FunctionTextID"].InnerText;
                    string shutterPosition = resultNode["FilterPosition"].InnerText;
                    string lampState = resultNode["Lamp"].InnerText;
                    string ledState = resultNode["LedState"].InnerText;
                    // Invariant culture, so "2000.5" parses the same on any locale; a missing or
                    // non-numeric value throws and ends the update.
                    float lampThresholdHours = Convert.ToSingle(resultNode["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
                    float lampHours = Convert.ToSingle(resultNode["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
                    int alarmCount = 0;
                    string checks = string.Empty;

                    // Example: threshold 2000 and hours 2100.5 add the lamp-hours warning; a
                    // threshold of 0 or less turns the check off.
                    if (lampHours > lampThresholdHours && lampThresholdHours > 0.0f)
                    {
                        alarmCount++;
                        checks += Resources.GetString("PDALampHoursWarning");
                    }
                    // Receives an empty string when there is no warning.
                    cpConsoleButton1.SetState(checks);

                    isExclusive = (isExcl == sPDAExclusive);
                    // Exclusive is left unchanged while offline.
                    if (!isOffline)
                        Exclusive = isExclusive;

                    // Update lamp control images.
                    bLampOff = (lampState == tLampOff);
                    bLampLighting = (lampState == tLampLighting);
                    bLampWarmup = (lampState == tLampWarmup);
                    bLampOn = (lampState == tLampOn);
                    bLampError = (lampState == tLampError);
                    // Only Off or On count as stable; lighting, warmup, error or unrecognized text
                    // disable the button and show the error image.
                    bool isLampInGoodStableState = bLampOff || bLampOn;
                    // Example: online, not exclusive, lamp On gives available true, so the button
                    // is enabled and shows the on image.
                    bLampAvailable = (isOffline || isExclusive || bLampLighting || bLampWarmup) ? false : true;

                    SetLampControl(bLampOn, bLampAvailable, isLampInGoodStableState);


                    // Update shutter position.
                    this.shutterPosition.Text = shutterPosition;

                    // Update LED status.
                    statusLed.Mode = statusLEDResource.StringToMode(ledState);

                    // Update state text based on instrument state. We occasionally show "alarm help" attached
                    // to the state text so users can get help for any specific alarm that is in use.
                    // On "Running" system state, text is changed depending what "Function" property of the PDA instrument is in.
                    // In this case, we are concerned with handling just two functions: "AcqEdit" and "Diagnostics".
                    if (state == tSystemStateError)
                        stateText.ConsoleFontStyle = FontStyleType.FTS_MidBoldError;
                    else
                        stateText.ConsoleFontStyle = FontStyleType.FTS_MidBold;
                    // The alarm id is set only when the compatibility check passes, otherwise it
                    // stays -1, and the help icon is shown either way. A non-numeric TypeValue
                    // throws.
                    if (state == tSystemStateError)
                    {
                        XmlNode alarm = resultNode["LedAlarm"];

                        // An empty alarm text falls back to the generic PDA error caption and
                        // hides the help icon.
                        if (alarm["Text"].InnerText != "") 
                        {
                            stateText.TruncatedText = alarm["Text"].InnerText;
                            alarmID = PDAGlobals.Compat(iRemotePDA.Name).IsServer150(true) ? System.Convert.ToInt16(alarm["TypeValue"].InnerText) : -1;
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            stateText.TruncatedText = Resources.GetString("Error_PDAError");
                            alarmHelp.Visible = false;
                        }

                    }
                    else if (state == tSystemStateGettingReady)
                    {
                        // Shows state, separator and function text, e.g. "Getting Ready" plus the
                        // separator and the current step.
                        stateText.TruncatedText = state + stateInfoSeperator + functionTextID;
                        alarmHelp.Visible = false;
                    }
                    else if (state == tSystemStateRunning)
                    {
                        // For this function the step text is appended only while MbfCountdown
                        // parses as a positive number: "12.5" shows state plus step, while "0" or
                        // unparsable text shows the state alone.
                        if (function == fid_PDA_Function1)
                        {
                            string MbfCountdown = resultNode["MbfCountdown"].InnerText;
                            double d;
                            if (Double.TryParse(MbfCountdown, NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out d) && d > 0)
                            {
                                stateText.TruncatedText = state + stateInfoSeperator + functionTextID;
                            }
                            else
                            {
                                stateText.TruncatedText = state;
                            }
                        }
                        else if (function == fid_PDA_Diagnostic)
                        {
                            // Diagnostics show only the function text, without the state.
                            stateText.TruncatedText = functionTextID;
                        }
                        else
                        {
                            // Any other running function shows its raw function value, the
                            // separator and its text.
                            stateText.TruncatedText = function + stateInfoSeperator + functionTextID;
                        }
                        alarmHelp.Visible = false;
                    }
                    else if (state == tSystemStateInit)
                    {
                        stateText.TruncatedText = functionTextID;
                        alarmHelp.Visible = false;
                    }
                    else if (state == tSystemStateIdle)
                    {
                        stateText.TruncatedText = functionTextID;
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        // An unrecognized state string is shown exactly as received.
                        stateText.TruncatedText = state;
                        alarmHelp.Visible = false;
                    }
                }
                else
                {
                    // Not-connected view; alarmHelp keeps whatever visibility the previous update
                    // left.
                    statusLed.Mode = LED.Mode.LED_Off;
                    isOffline = true;
                    stateText.TruncatedText = PDAConsoleNotConnected;
                }

                // Move message left to make room for alarm help if it is showing.

                if (alarmHelp.Visible)
                {
                    // Help icon showing: stateText returns to its designer position and size, to
                    // the right of the icon.
                    stateText.Location = new Point(origStateTextLocation.X, origStateTextLocation.Y);
                    stateText.Size = new Size(origStateTextSize.Width, origStateTextSize.Height);
                }
                else
                {
                    // Help icon hidden: stateText starts at the icon's X and is widened by
                    // stateTextShiftX, so its right edge stays where it was.
                    stateText.Location = new Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
                    stateText.Size = new Size(origStateTextSize.Width + stateTextShiftX, origStateTextSize.Height);
                }

                // Redraw the panel
                this.Invalidate(true);

                // Go through each control and set their offline property.
                foreach (Control c in Controls)
                {
                    // Every IConsoleControl child gets the same Offline and Exclusive flags, so
                    // the whole panel greys or locks together.
                    if (c is IConsoleControl)
                    {
                        IConsoleControl consoleControl = (IConsoleControl)c;
                        consoleControl.Offline = isOffline;
                        consoleControl.Exclusive = Exclusive;
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Layout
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
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.BST_WhiteConsole;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.FTS_LargeBold;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalOrExp;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.LED_CleanOff;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            this.statusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.BST_WhiteConsole;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.FTS_MidBold;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalOrExp;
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
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.BST_Transparent;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.FTS_SmallBold;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalOrExp;
            this.label2.Offline = false;
            this.label2.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.BST_WhiteConsole;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.FTS_Normal;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalOrExp;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // shutterPosition
            // 
            this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.BST_WhiteConsole;
            this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.FTS_MidBold;
            this.shutterPosition.DecimalPlaces = -1;
            this.shutterPosition.Exclusive = false;
            resources.ApplyResources(this.shutterPosition, "shutterPosition");
            this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
            this.shutterPosition.Name = "shutterPosition";
            this.shutterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DecimalOrExp;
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
        /// Rounding is reapplied before the base layout on every layout pass while RoundedCorners
        /// is true.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);

            base.OnLayout(levent);
        }

        /// <summary>
        /// Reconnects with the arguments stored by the last SetConsoleArgs or ConnectToServer call.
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
        /// Runs under the named mutex and returns false without doing anything if the lock is not
        /// obtained. Otherwise it creates the remote system, may mark the style as Nano from pump
        /// 0, then sets the system type from the instrument list.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool success = false;
            using (ControlPanelContext threadLock = new ControlPanelContext())
            {
                if (threadLock.IsLocked)
                {
                    cpConsoleButton1.ConsoleArgs = consoleArgs;
                    try
                    {
                        Globals.CreateRemoteSystem(consoleArgs);
                        IRemote remote = Globals.Remote;
                        string instrumentList = Globals.SystemConfigXml;
                        // Index 0 is the first pump of the remote system; when there is no pump
                        // the Nano check is skipped.
                        IInstrumentBase pump = remote.RemoteSystem.Pump(0);

                            if (pump != null && pump.DoCommand("<IsNanoPump/>"))
                                Globals.systemStyle.Type = AcquitySettings.SystemTypes.SystemType_Nano;
                            // When this check is true, the live instrument list from the remote
                            // system replaces the configuration XML before the system type is set.
                            if (Globals.MassLynxIsRunning())
                            {
                                instrumentList = remote.RemoteSystem.InstrumentList;
                            }
                            // Determine the system type - vanquish, minilab or nano
                            Globals.systemStyle.SetType(instrumentList);
                            success = true;

                        TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + success.ToString(), "PDA Control Panel");
                    }
                    catch (Exception e)
                    {
                        TraceLog.WriteException(e);
                        success = false;
                    }
                    // Updates are switched on even when the connection attempt threw, as long as
                    // the lock was held.
                    realtimeThread.EnableUpdates = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Reads a fresh status through the compatibility adapter, asks the user, and on Yes
        /// requests the opposite lamp state. It returns true once the dialog has run, even if the
        /// user answers No, and false for a null proxy or an exception.
        /// </summary>
        public static bool SetLamp(IRemotePDA iRemotePDA)
        {
            bool success = false;
            try
            {
                if (iRemotePDA != null)
                {
                    string statusXml = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;

                    XmlDocument resultDoc = new XmlDocument();
                    resultDoc.XmlResolver = null;
                    resultDoc.LoadXml(statusXml);
                    XmlNode resultNode = resultDoc.DocumentElement;
                    string lampState = resultNode["Lamp"].InnerText;

                    // Any state other than On counts as off, so answering Yes from such a state
                    // requests lamp on.
                    bool isLampOn = (lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"));

                    // The last two arguments give the help file and topic for the message box's
                    // help button.
                    if (AcquityMessageBox.Show(String.Format(Resources.GetString("PDAControlPanel_SetLampCaption"), isLampOn ?
                        Resources.GetString("PDAControlPanel_SetLampOn") :
                        Resources.GetString("PDAControlPanel_SetLampOff")),
                                    Resources.GetString("PDAControlPanel_SetLampPrompt"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question, "acqconsl.chm::", "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
                        iRemotePDA.SetLamp(!isLampOn);

                    success = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns true only when a proxy exists and ResetPDA returned without throwing; exceptions
        /// are logged.
        /// </summary>
        public bool ResetInstrument()
        {
            bool success = false;
            try
            {
                if (iRemotePDA != null)
                {
                    iRemotePDA.ResetPDA();
                    success = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same pattern as ResetInstrument: true only if the proxy call completed.
        /// </summary>
        public bool Autozero()
        {
            bool success = false;
            try
            {
                if (iRemotePDA != null)
                {
                    iRemotePDA.Autozero();
                    success = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                success = false;
            }

            return success;
        }


        #endregion

        #region Events

        #region Popup Menu
        // Popup menu events
        private void resetMenu_Click(object sender, System.EventArgs e)
        {
            ResetInstrument();
        }

        private void autozeroMenu_Click(object sender, System.EventArgs e)
        {
            Autozero();
        }
        #endregion

        /// <summary>
        /// Example: lamp Warmup gives stable false, so the button is disabled with the error image.
        /// Lamp On, available gives an enabled button with the on image.
        /// </summary>
        private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampInGoodStableState)
        {
            if (!isLampInGoodStableState)
            {
                lampButton.Enabled = false;
                lampButton.Image = lampError;
            }
            else
            {
                lampButton.Enabled = isLampAvailable;
                lampButton.Image = isLampOn ? lampOn : lampOff;
            }
        }

        /// <summary>
        /// Only the right button opens the menu; the event point is converted with this panel's
        /// PointToScreen.
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popup.TrackPopup(this.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// The result of SetLamp is not checked; failures are only logged inside it.
        /// </summary>
        private void lampButton_Click(object sender, System.EventArgs e)
        {
            SetLamp(iRemotePDA);
        }

        /// <summary>
        /// Enables the sender menu item only when a proxy exists and reports IsAvailable.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            if(iRemotePDA != null)
                ((MenuCommand)sender).Enabled = iRemotePDA.IsAvailable;
            else
                ((MenuCommand)sender).Enabled = false;

        }

        /// <summary>
        /// Enables the sender menu item only when a proxy exists and the last status was not
        /// exclusive.
        /// </summary>
        private void MenuItemNotExclusive(object sender, System.EventArgs e)
        {
            if (iRemotePDA != null)
                ((MenuCommand)sender).Enabled = !isExclusive;
            else
                ((MenuCommand)sender).Enabled = false;

        }

        /// <summary>
        /// Uses the static help file names and this panel's keyword set at construction.
        /// </summary>
        private void helpMenu_Click(object sender, System.EventArgs e)
        {
            // Update F1HelpFilter, which is used to track F1 help requests, and post a help request
            // for the selected view.
            // (order of these statements is important)
            F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);
            F1HelpFilter.ShowContextHelp();
        }

        private void PDAControlPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With alarm id 42 the page becomes the identity's alarm page path followed by
        /// "/Alarm_Help_42.htm". The id -1 returns at once.
        /// </summary>
        private void alarmHelp_Click(object sender, System.EventArgs e)
        {
            if (alarmID == -1)
                return;
            IdentityInfo identityInfo = Identity.Info();
            string helpFile = identityInfo.HelpFile + ".chm";
            string helpSubFile = identityInfo.HelpSubFile + ".chm::";
            string helpSubFileAlarmPage = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + System.Convert.ToString(alarmID) + ".htm";

            // Update F1HelpFilter, which is used to track F1 help requests, and post a help request
            // for the selected view.
            // (order of these statements is important)
            F1HelpFilter.SetHelpID(this, helpSubFile, helpSubFileAlarmPage, helpFile);
            // The default keyword is restored only after the alarm page is shown, so F1 on this
            // panel goes back to the normal topic.
            F1HelpFilter.ShowContextHelp();

            // Revert back to normal help for this control.
            F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);
        }
    }
    #endregion

    // http://msdn.microsoft.com/msdnmag/issues/03/10/NETMutexes/
    class ControlPanelContext : IDisposable
    {
        /// <summary>
        /// Static and named, so every instance in this process shares one mutex object and other
        /// processes opening the same name share the lock. It is created on first use.
        /// </summary>
        static Mutex m = null;
        private bool isLocked = false;
        /// <summary>
        /// Locks in the constructor and releases in Dispose, so it is meant to be used with a using
        /// block.
        /// </summary>
        public ControlPanelContext()
        {
            Lock();
        }
        void Lock()
        {
            if (m == null)
            {
                // create it, hook up the security
                MutexSecurity.MutexCreator mmc = new MutexSecurity.MutexCreator();
                m = mmc.CreateMutexNoSecurity("PDAControlPanelContext");
            }
            // WaitOne has no timeout, so a caller blocks until the holder releases the mutex; a
            // mutex abandoned by another holder also counts as acquired.
            try
            {
                isLocked = m.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex is still owned by the waiting thread, so it counts as locked
                // and must be released.
                isLocked = true;
            }
        }
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
        }
        // implement IDisposable
        public void Dispose()
        {
            // Releases only a lock that was taken; ReleaseMutex must run on the thread that
            // acquired it, so Dispose belongs on the constructing thread.
            if (isLocked)
                m.ReleaseMutex();
        }
    }

}
