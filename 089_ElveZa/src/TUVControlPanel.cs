/*
 * Shows the live status of one remote TUV instrument and lets the user act on it through a popup
 * menu, a lamp button, two clickable wavelength labels and an alarm-help icon. Construction
 * applies the console style, builds the menu, loads the lamp bitmaps and LED mask, and subscribes
 * two handlers to a RealtimeThread. One handler returns the instrument's status XML as an object.
 * The other takes that object as a string, parses it and updates every label, the LED, the lamp
 * button and the layout. SetConfig supplies the shared iRemoteTUV that every handler and command
 * checks for null, and ConnectToServer turns the thread's updates on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;

using ElveZa.Remote;
using SystemTypes = ElveZa.AcquitySettings.SystemTypes;

using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Docking;
using Utilities = ElveZa.Utilities;


namespace ElveZa
{
    /// <summary>
    /// Summary description for TUVControlPanel.
    /// </summary>
    [Guid("EB00FA3D-E151-40dd-9AD1-6F47052D4879")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class TUVControlPanel : System.Windows.Forms.UserControl
    {
        #region Initialize/Construction

        /// <summary>
        /// Copied from the server's exclusive flag only while the instrument is online. It is
        /// pushed to every IConsoleControl child on each status update.
        /// </summary>
        bool Exclusive = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Make this class ComVisible
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Runs when the type is registered for COM. ComHelper marks the type as safe for
            // scripting.
            ComHelper.RegisterSafeForScripting(t);
        }

        /// <summary>
        /// Counterpart of RegisterFunction. It removes the safe-for-scripting marking when the type
        /// is unregistered.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Shown on the lamp button whenever the lamp is in neither the on nor the off state.
        /// </summary>
        private Bitmap lampError;
        private Bitmap lampOff;
        private Bitmap lampOn;
        /// <summary>
        /// Region taken from the non-black part of the LED mask bitmap. It clips statusLed to the
        /// LED shape.
        /// </summary>
        private Region maskLEDRegion;
        private Bitmap maskBmp;
        #region Console Controls

        private ConsoleLabel label13;
        private ConsoleLabel label10;
        private ConsoleLabel channelBAbsorbance;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel channelAAULabel;
        private ConsoleLabel channelAAbsorbance;
        private ConsoleLabel waveBoxA;
        private ConsoleLabel waveBoxB;
        private ConsoleLabel channelBAULabel;
        private ConsoleLabel label27;
        private ConsoleLabel consoleLabel1;
        private ConsoleStatusLED statusLed;
        private ConsoleLabel stateText;
        /// <summary>
        /// Stays null until SetConfig resolves a remote that implements IRemoteTUV. While it is
        /// null, status updates show the not-connected text and every command returns false.
        /// </summary>
        private IRemoteTUV iRemoteTUV = null;

        /// <summary>
        /// Source of the two status events handled in the Thread Handlers region.
        /// </summary>
        private RealtimeThread realtimeThread;

        private System.Windows.Forms.ImageList lampImageList;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle lampButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private ConsoleStatusLED statusLEDResource;

        /// <summary>
        /// Created after InitializeComponent. Its ConsoleArgs value is what SetConfig and
        /// ReconnectToServer pass to the server lookup.
        /// </summary>
        private CPConsoleButton cpConsoleButton1 = null;
        #endregion

        /// <summary>
        /// Recomputed on each status update by comparing the Lamp element with the localized
        /// lamp-state enumeration strings. At most one of the five state flags is true.
        /// </summary>
        private bool bLampOff = false;
        private bool bLampLighting = false;
        private bool bLampWarmup = false;
        private bool bLampOn = false;
        private bool bLampError = false;
        /// <summary>
        /// True only when the instrument is online, not held exclusively, and the lamp is neither
        /// lighting nor warming up.
        /// </summary>
        private bool bLampAvailable = false;
        private bool bDualMode = false;
        /// <summary>
        /// Forced to true when there is no remote or no status object. It is pushed to the child
        /// controls' Offline property at the end of each update.
        /// </summary>
        private bool isOffline = false;
        private bool useLongName = false;

        // this member now controls the control corners
        private bool roundedCorners = false;

        /// <summary>
        /// Key used by SetConfig to look up the remote and by the display handler's first online
        /// check.
        /// </summary>
        string configID;
        /// <summary>
        /// Captured during field initialization, before either constructor body runs. A null or
        /// invalid result makes validIdentity false.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        private bool validIdentity = false;

        /// <summary>
        /// -1 means no help topic is available, and clicking the alarm icon then does nothing.
        /// </summary>
        private int alarmID = -1;
        /// <summary>
        /// Lazy cache of the remote's name, filled by the InstrumentID getter. SetConfig clears it
        /// so that a new remote's name gets read.
        /// </summary>
        private string instrumentID = "";
        private ConsoleLabel shutterLabel;

        private ConsoleLabel shutterPosition;
        private PopupMenu popup;
        /// <summary>
        /// The original positions and size are recorded once after InitializeComponent. They let
        /// each update restore the layout or shift stateText into the alarm icon's space.
        /// </summary>
        private Point origStateTextLocation;
        private Size origStateTextSize;
        private PictureBox alarmHelp;
        private System.Drawing.Point origAlarmHelpLocation;
        /// <summary>
        /// Horizontal gap from the alarm icon's left edge to stateText's left edge. For example, if
        /// stateText starts at X 40 and the icon at X 20, the gap is 20. With the icon hidden, the
        /// text moves to X 20 and grows 20 wider, so its right edge stays put.
        /// </summary>
        private int stateTextShiftX;
        /// <summary>
        /// Static, so every instance shares one value. It is set by each construction that has a
        /// valid identity.
        /// </summary>
        static string helpFile = null;

        /// <summary>
        /// Shared by both constructors. Any exception is written to TraceLog and swallowed, so the
        /// steps after the failing one are skipped, not retried.
        /// </summary>
        private void ConstructTUVControlPanel()
        {
            try
            {
                // Double buffering with all painting done in WM_PAINT keeps the frequent status
                // repaints from flickering.
                this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer
                    | System.Windows.Forms.ControlStyles.UserPaint
                    | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint,
                    true);

                this.validIdentity = identityInfo != null && identityInfo.IsValid;

                if (this.validIdentity)
                {
                    // Help file name built from the identity's help sub-file name plus the .chm
                    // extension.
                    helpFile = identityInfo.HelpSubFile + ".chm";
                }

                // Instantiate
                statusLEDResource = new ConsoleStatusLED();

                // Resources must be initialized and the culture set before the Resources.GetString
                // calls below. Otherwise the title and menu text could not be looked up.
                Utilities.DemandLoad();
                Resources.Initialize(this.GetType().Assembly);
                AcquityResources.SetCulture();

                // Creates every child control. Everything after this line refers to those
                // controls, so it must stay ahead of them.
                InitializeComponent();

                // Init console buttons for TUV control panel
                this.cpConsoleButton1 = new CPConsoleButton(this, false);

                // force it to recalculate
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

                // Default title. Status updates later replace it with the role name, or with this
                // same text when the role name is empty.
                this.consoleLabel1.Text = Resources.GetString("TUVName");

                // Get style from registry
                SystemTypes systemType = this.validIdentity ? identityInfo.DefaultSystemType : SystemTypes.Acquity;
                // Falls back to the Acquity type when the identity is not valid. The HClass type
                // alone selects the NewRig font facade; every other type gets Tahoma.
                Globals.systemStyle.Type = systemType;
                ConsoleFontDef.Facade = (systemType == SystemTypes.HClass) ? ConsoleFacadeType.NewRig : ConsoleFacadeType.Tahoma;
                Color backColor = ConsoleStyles.GetColor(BackgroundStyleType.Deemphasis);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Deemphasis);

                // Only direct children are visited, and only ConsoleLabel instances are restyled.
                foreach (Control control in this.Controls)
                {
                    if (control is ConsoleLabel)
                        ConsoleStyles.ChangeBackground(control, BackgroundStyleType.Deemphasis);
                }

                // Each menu command is bound to a handler in this class, except Launch Console,
                // which uses the console button's event.
                MenuCommand autozeroMenuItem = new MenuCommand(Resources.GetString("TUVControlPanel_AutoZero"), new EventHandler(this.autozeroMenu_Click));
                MenuCommand resetMenuItem = new MenuCommand(Resources.GetString("Menu_ResetTUV"), new EventHandler(this.resetMenu_Click));
                MenuCommand helpMenuItem = new MenuCommand(Resources.GetString("TUVControlPanel_Help"), new EventHandler(this.helpMenu_Click));

                // The final menu order is Autozero, a separator, Launch Console if added, Reset
                // and Help.
                this.popup = new PopupMenu();
                this.popup.MenuCommands.AddRange(
                    new MenuCommand[] {
                        autozeroMenuItem,
                        new MenuCommand("-")
                    });

                // Case-insensitive prefix test on the current process name. It decides whether the
                // Launch Console item is offered.
                bool isRunningFromConsole = System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase);

                // Add the launch console menu item if we are NOT running from the console.
                if (!isRunningFromConsole)
                {
                    popup.MenuCommands.Add(new MenuCommand(Resources.GetString("Launch_Console"), this.cpConsoleButton1.LaunchConsoleMenuEvent));
                }

                this.popup.MenuCommands.AddRange(
                    new MenuCommand[] {
                        resetMenuItem,
                        helpMenuItem
                    });

                // Update handlers set each item's Enabled state. Autozero needs the remote to
                // report IsAvailable, reset needs the remote not to be exclusive, and both are
                // disabled when there is no remote.
                autozeroMenuItem.Update += new System.EventHandler(this.MenuItemOnlineOffline);
                resetMenuItem.Update += new System.EventHandler(this.MenuItemNotExclusive);

                // Load Lamp Button Bitmaps
                lampError = ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampErrorTool_small.gif", new Point(0, 0));
                lampOff = ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOffTool_small.gif", new Point(0, 0));
                lampOn = ResourceHelper.LoadBitmap("ElveZa.CommonForms", "ElveZa.Images.LampOnTool_small.gif", new Point(0, 0));

                // Opens the trace log that the catch blocks throughout the class write to.
                TraceLog.Initialize("AcquityConsoleLog.txt", true);

                // The mask bitmap from the LED resource becomes a region from which black pixels
                // are excluded. Assigning it clips the visible status LED to the lit shape.
                maskBmp = this.statusLEDResource.LEDBitmap(LED.Mode.Mask);
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                this.statusLed.Region = this.maskLEDRegion;

                // Must run after InitializeComponent has applied the resource layout, since these
                // values are the baseline for every later move or resize of stateText.
                origStateTextLocation = new Point(this.stateText.Location.X, this.stateText.Location.Y);
                origAlarmHelpLocation = new Point(this.alarmHelp.Location.X, this.alarmHelp.Location.Y);
                origStateTextSize = new Size(this.stateText.Size.Width, this.stateText.Size.Height);
                stateTextShiftX = this.stateText.Location.X - this.alarmHelp.Location.X;

                // Created and subscribed last. Both handlers touch controls and fields set up
                // earlier in this method.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        public TUVControlPanel()
        {
            ConstructTUVControlPanel();
        }

        /// <summary>
        /// Stores the configuration ID before construction. A later SetConfig call is still what
        /// resolves the remote.
        /// </summary>
        public TUVControlPanel(string id)
        {
            configID = id;

            ConstructTUVControlPanel();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing unless the control-panel context is locked. The remote is looked up through
        /// a CachedRemoteTUVAdapter using the console button's ConsoleArgs. If the result does not
        /// implement IRemoteTUV, iRemoteTUV becomes null and the panel shows the not-connected
        /// state.
        /// </summary>
        public void SetConfig(string id)
        {
            using (ControlPanelContext context = new ControlPanelContext())
            {
                if (context.IsLocked)
                {
                    configID = id;

                    bool isAvail = false;

                    IInstrumentBase remote = Globals.GetRemoteInstrument<CachedRemoteTUVAdapter>(this.cpConsoleButton1.ConsoleArgs, configID);

                    isAvail = remote != null;

                    iRemoteTUV = remote as IRemoteTUV;
                    // Cleared so the InstrumentID getter reads the new remote's name on next use.
                    this.instrumentID = "";
                }
            }
        }

        /// <summary>
        /// Setting this to true copies the remote's name into the title at once, but only if a
        /// remote is already set. Status updates later set the title from the role name regardless
        /// of this flag.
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

                if (useLongName && iRemoteTUV != null)
                {
                    this.consoleLabel1.Text = iRemoteTUV.Name;
                }
            }
        }
        /// <summary>
        /// Read only in OnLayout, so a change takes effect on the next layout pass.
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
            // Reapplied on every layout so the corner shape follows the current size.
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);

            base.OnLayout(levent);
        }

        /// <summary>
        /// Reads the remote's name on first use and caches it. If there is no remote, or reading
        /// the name throws, the getter returns an empty string and tries again on the next call.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(this.instrumentID))
                    {
                        if (this.iRemoteTUV != null)
                            this.instrumentID = this.iRemoteTUV.Name;
                    }
                }
                catch
                {
                }

                return this.instrumentID;
            }
        }

        #endregion

        #region Thread Handlers

        /// <summary>
        /// Supplies the status object for a display update. It yields the status XML string for the
        /// current instrument, or null when there is no remote or the fetch throws.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;

            try
            {
                if (this.iRemoteTUV != null)
                {
                    string xml = InstrumentGlobals<IRemoteTUV>.StatusXml(this.InstrumentID);
                    statusObject = xml;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Turns one status object into the whole visible state. If any expected element is missing
        /// from the XML, the resulting exception is logged, and the controls keep whatever was set
        /// before the failure.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                if (this.iRemoteTUV != null)
                {
                    // Replaced below by an online check keyed on InstrumentID rather than
                    // configID.
                    isOffline = !InstrumentGlobals<IRemoteTUV>.IsOnline(configID);

                    // An empty role name falls back to the generic TUV title.
                    if (string.IsNullOrEmpty(TUVGlobals.RoleName(instrumentID)))
                        consoleLabel1.TruncatedText = Resources.GetString("TUVName");
                    else
                        // If we somehow get a role name empty, we should revert to TUV.
                        consoleLabel1.TruncatedText = TUVGlobals.RoleName(instrumentID);

                }

                // Every state test below is a plain string equality against these localized
                // enumeration texts. The status XML must carry the same texts for any branch to
                // match.
                String initializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                String idle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                String preparing = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                String running = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                String systemError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");

                String errorText = Resources.GetString("Error_TUVError");
                String notConnectedText = Resources.GetString("TUVControlPanel_NotConnected");
                String stateDelimiter = Resources.GetString("State_Delimiter");

                String lampOff = Resources.GetICSEnumeration("tLampState", "LampOff_0");
                String lampLighting = Resources.GetICSEnumeration("tLampState", "LampLighting_1");
                String lampWarmup = Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
                String lampOn = Resources.GetICSEnumeration("tLampState", "LampOn_3");
                String lampError = Resources.GetICSEnumeration("tLampState", "LampError_4");

                String fidChromatogram = Resources.GetICSEnumeration("tFunction", "Fid_LcChromatogram_1001");
                String fidDiagnostic = Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1");
                // A function text equal to the noise-null text is blanked, so that state shows no
                // detail after the delimiter.
                String fidNoiseNull = Resources.GetICSEnumeration("tFunctionTextID", "FidState_NoiseNull_140_0");

                if (this.iRemoteTUV != null)
                    isOffline = !InstrumentGlobals<IRemoteTUV>.IsOnline(this.InstrumentID);

                //
                // If it is defined, use it to update the controls
                //
                if (this.iRemoteTUV != null && oStatusXml != null)
                {
                    string statusXml = (string)oStatusXml;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode node = doc.DocumentElement;

                    string status = node["State"].InnerText;
                    string function = node["Function"].InnerText;
                    string functionText = node["FunctionTextID"].InnerText;
                    if (functionText == fidNoiseNull)
                        functionText = string.Empty;
                    string filterPosition = node["FilterPosition"].InnerText;
                    string lampState = node["Lamp"].InnerText;
                    string ledState = node["LedState"].InnerText;

                    // Read even when offline, because bLampAvailable uses this fresh value while
                    // the shared Exclusive flag keeps its last online value.
                    bool fromExclusive = InstrumentGlobals<IRemoteTUV>.IsExclusive(this.InstrumentID);

                    if (!isOffline)
                        Exclusive = fromExclusive;

                    // Invariant number format, so values such as 1234.5 parse the same under any
                    // UI culture.
                    float lampHoursThreshold = Convert.ToSingle(node["LampHoursThreshold"].InnerText,
                            System.Globalization.NumberFormatInfo.InvariantInfo);
                    float lampHours = Convert.ToSingle(node["LampHours"].InnerText,
                            System.Globalization.NumberFormatInfo.InvariantInfo);

                    int warningCount = 0;
                    string warningInfo = string.Empty;

                    // A threshold of zero or less turns the warning off. For example, a threshold
                    // of 2000 with 2000.5 hours adds the lamp-hours warning, while 1999 hours does
                    // not.
                    if (lampHours > lampHoursThreshold && lampHoursThreshold > 0f)
                    {
                        warningCount++;
                        warningInfo += Resources.GetString("TUVLampHoursWarning");
                    }
                    // Called on every update, with an empty string when no warning applies.
                    this.cpConsoleButton1.SetState(warningInfo);

                    bLampOff = (lampState == lampOff);
                    bLampLighting = (lampState == lampLighting);
                    bLampWarmup = (lampState == lampWarmup);
                    bLampOn = (lampState == lampOn);
                    bLampError = (lampState == lampError);

                    // On and off are the only states in which the lamp button can show the on or
                    // off bitmap.
                    bool isLampOnOrOff = bLampOff || bLampOn;
                    // For example, an online, non-exclusive instrument with the lamp in error is
                    // available. SetLampControl still disables the button, because the state is
                    // neither on nor off.
                    bLampAvailable = !isOffline && (!fromExclusive) && (!bLampLighting) && (!bLampWarmup);


                    // When the lamp is not on, the absorbance fields show the lamp-state text in
                    // place of a number.
                    bool showLampControl = (!bLampOn);

                    // During initialization or calibration every channel and shutter field is
                    // hidden.
                    bool initializingStart = (node["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"));
                    bool calibrating = (node["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataCalibrating_2"));
                    bool shutterOpen = (filterPosition == Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3"));
                    bool hideAllFields = false;

                    if (initializingStart || calibrating)
                        hideAllFields = true;

                    // The argument is true when the filter is anywhere but the shutter position.
                    // Absorbance fields are shown only in that case.
                    SetChannelAVisibility(!shutterOpen, hideAllFields);

                    // The shutter label and position appear only when the filter is at the shutter
                    // position and fields are not hidden.
                    this.shutterLabel.Visible = !hideAllFields & shutterOpen;
                    this.shutterPosition.Visible = !hideAllFields & shutterOpen;

                    XmlNode nodeChannelA = node["ChannelA"];

                    if (showLampControl)
                    {
                        this.channelAAbsorbance.ConsoleFontStyle = FontStyleType.MultiLineValue;
                        this.channelAAbsorbance.TruncatedText = lampState;
                    }
                    else
                    {
                        this.channelAAbsorbance.ConsoleFontStyle = FontStyleType.ValueFloatFormatted;
                        this.channelAAbsorbance.Text = nodeChannelA["Absorbance"].InnerText;
                    }

                    this.waveBoxA.Text = nodeChannelA["Wavelength"].InnerText;

                    // ChannelB is read only in dual mode, so single-mode status XML may omit it.
                    bDualMode = (node["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4"));
                    if (bDualMode)
                    {
                        XmlNode nodeChannelB = node["ChannelB"];

                        if (showLampControl)
                        {
                            this.channelBAbsorbance.ConsoleFontStyle = FontStyleType.MultiLineValue;
                            this.channelBAbsorbance.TruncatedText = lampState;
                        }
                        else
                        {
                            this.channelBAbsorbance.ConsoleFontStyle = FontStyleType.ValueFloatFormatted;
                            this.channelBAbsorbance.Text = nodeChannelB["Absorbance"].InnerText;
                        }

                        this.waveBoxB.Text = nodeChannelB["Wavelength"].InnerText;
                    }
                    // Called after the values are written, with the same shutter and hide rules as
                    // channel A plus the dual-mode test.
                    SetChannelBVisibility(bDualMode, !shutterOpen, hideAllFields);
                    SetLampControl(bLampOn, bLampAvailable, isLampOnOrOff);


                    // The LED resource maps the LedState text to an LED mode.
                    this.statusLed.Mode = this.statusLEDResource.StringToMode(ledState);

                    if (status == systemError)
                        this.stateText.ConsoleFontStyle = FontStyleType.ErrorData;
                    else
                        this.stateText.ConsoleFontStyle = FontStyleType.MultiLineValue;

                    // In error state the alarm text from LedAlarm is shown when present. Otherwise
                    // the generic TUV error text is shown and the help icon is hidden.
                    if (status == systemError)
                    {
                        XmlNode nodeLedAlarm = node["LedAlarm"];

                        if (nodeLedAlarm["Text"].InnerText != "")
                        {
                            stateText.TruncatedText = nodeLedAlarm["Text"].InnerText;
                            // In Server 1.50, the AlarmType is an enum. Pull based in the AlarmTypeValue
                            this.alarmID = TUVGlobals.Compat(this.iRemoteTUV.Name).IsServer150(true) ? Convert.ToInt16(nodeLedAlarm["TypeValue"].InnerText) : -1;
                            // Now that we are doing the AlarmID stuff off the value, firmware version shouldn't matter.
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            stateText.TruncatedText = errorText;
                            alarmHelp.Visible = false;
                        }
                    }
                    else if (status == preparing)
                    {
                        // Shown as the state text, then the delimiter, then the function detail.
                        stateText.TruncatedText = status + stateDelimiter + functionText;
                        alarmHelp.Visible = false;
                    }
                    else if (status == running)
                    {
                        // In a chromatogram run the detail is appended only while the countdown
                        // parses as a positive number. For example, "12.5" gives state, delimiter
                        // and detail. "0", an empty value or non-numeric text gives the state
                        // alone.
                        if (function == fidChromatogram)
                        {
                            string mbfCountdown = node["MbfCountdown"].InnerText;

                            double parsedInterval;
                            if (double.TryParse(mbfCountdown, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out parsedInterval) && parsedInterval > 0D)
                            {
                                stateText.TruncatedText = status + stateDelimiter + functionText;
                            }
                            else
                            {
                                stateText.TruncatedText = status;
                            }
                        }
                        else if (function == fidDiagnostic)
                        {
                            stateText.TruncatedText = functionText;
                        }
                        else
                        {
                            // Example -SystemAutozero/CompensatingForOffsets
                            stateText.TruncatedText = function + stateDelimiter + functionText;
                        }

                        alarmHelp.Visible = false;
                    }
                    else if (status == initializing)
                    {
                        stateText.TruncatedText = functionText;
                        alarmHelp.Visible = false;
                    }
                    else if (status == idle)
                    {
                        stateText.TruncatedText = functionText;
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        stateText.TruncatedText = status;
                        alarmHelp.Visible = false;
                    }
                }
                else // IRemote is null
                {
                    // No remote or no status object: the LED goes off, the panel is marked offline
                    // and the not-connected text is shown. The alarm icon's visibility is left
                    // unchanged.
                    this.statusLed.Mode = LED.Mode.Off;
                    isOffline = true;
                    stateText.TruncatedText = notConnectedText;
                }

                // With the icon visible, stateText returns to its original place and size.
                // Otherwise it starts at the icon's X and widens by stateTextShiftX.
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
                // Update My Label Fields
                this.Invalidate(true);

                // Set All Other Console Control State
                foreach (Control control in this.Controls)
                {
                    if (control is IConsoleControl)
                    {
                        IConsoleControl icontrol = (IConsoleControl)control;
                        icontrol.Offline = isOffline;
                        icontrol.Exclusive = Exclusive;
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Builds the child controls, with positions and text taken from the resource file. Most
        /// labels, the LED, the lamp button and the panel itself share consoleLabel1_MouseUp, so a
        /// right-click on any of them opens the popup menu. The wavelength labels, the lamp button
        /// and the alarm icon have their own click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVControlPanel));
            this.label13 = new ConsoleLabel();
            this.label10 = new ConsoleLabel();
            this.channelBAbsorbance = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.channelAAULabel = new ConsoleLabel();
            this.channelAAbsorbance = new ConsoleLabel();
            this.waveBoxA = new ConsoleLabel();
            this.waveBoxB = new ConsoleLabel();
            this.channelBAULabel = new ConsoleLabel();
            this.label27 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.stateText = new ConsoleLabel();
            this.lampImageList = new System.Windows.Forms.ImageList(this.components);
            this.lampButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.shutterLabel = new ConsoleLabel();
            this.shutterPosition = new ConsoleLabel();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBAbsorbance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelAAULabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelAAbsorbance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveBoxA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveBoxB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBAULabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label13.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.label13.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.label13.DecimalPlaces = -1;
            this.label13.Exclusive = false;
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label13.Name = "label13";
            this.label13.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.label13.Offline = false;
            this.label13.WordWrap = false;
            this.label13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.label10.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label10.Name = "label10";
            this.label10.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            this.label10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // channelBAbsorbance
            // 
            this.channelBAbsorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.channelBAbsorbance.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.channelBAbsorbance.ConsoleFontStyle = FontStyleType.ValueIntegerFormatted;
            this.channelBAbsorbance.DecimalPlaces = -1;
            this.channelBAbsorbance.Exclusive = false;
            resources.ApplyResources(this.channelBAbsorbance, "channelBAbsorbance");
            this.channelBAbsorbance.ForeColor = System.Drawing.Color.Silver;
            this.channelBAbsorbance.Name = "channelBAbsorbance";
            this.channelBAbsorbance.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.channelBAbsorbance.Offline = false;
            this.channelBAbsorbance.WordWrap = false;
            this.channelBAbsorbance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.consoleLabel3.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            this.consoleLabel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // channelAAULabel
            // 
            this.channelAAULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.channelAAULabel.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.channelAAULabel.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.channelAAULabel.DecimalPlaces = -1;
            this.channelAAULabel.Exclusive = false;
            resources.ApplyResources(this.channelAAULabel, "channelAAULabel");
            this.channelAAULabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.channelAAULabel.Name = "channelAAULabel";
            this.channelAAULabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.channelAAULabel.Offline = false;
            this.channelAAULabel.WordWrap = false;
            this.channelAAULabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // channelAAbsorbance
            // 
            this.channelAAbsorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.channelAAbsorbance.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.channelAAbsorbance.ConsoleFontStyle = FontStyleType.ValueIntegerFormatted;
            this.channelAAbsorbance.DecimalPlaces = -1;
            this.channelAAbsorbance.Exclusive = false;
            resources.ApplyResources(this.channelAAbsorbance, "channelAAbsorbance");
            this.channelAAbsorbance.ForeColor = System.Drawing.Color.Silver;
            this.channelAAbsorbance.Name = "channelAAbsorbance";
            this.channelAAbsorbance.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.channelAAbsorbance.Offline = false;
            this.channelAAbsorbance.WordWrap = false;
            this.channelAAbsorbance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // waveBoxA
            // 
            this.waveBoxA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.waveBoxA.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.waveBoxA.ConsoleFontStyle = FontStyleType.TreeSubItem;
            this.waveBoxA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.waveBoxA.DecimalPlaces = -1;
            this.waveBoxA.Exclusive = false;
            resources.ApplyResources(this.waveBoxA, "waveBoxA");
            this.waveBoxA.ForeColor = System.Drawing.Color.Blue;
            this.waveBoxA.Name = "waveBoxA";
            this.waveBoxA.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.waveBoxA.Offline = false;
            this.waveBoxA.WordWrap = false;
            this.waveBoxA.Click += new System.EventHandler(this.waveBoxA_Click);
            // 
            // waveBoxB
            // 
            this.waveBoxB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.waveBoxB.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.waveBoxB.ConsoleFontStyle = FontStyleType.TreeSubItem;
            this.waveBoxB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.waveBoxB.DecimalPlaces = -1;
            this.waveBoxB.Exclusive = false;
            resources.ApplyResources(this.waveBoxB, "waveBoxB");
            this.waveBoxB.ForeColor = System.Drawing.Color.Blue;
            this.waveBoxB.Name = "waveBoxB";
            this.waveBoxB.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.waveBoxB.Offline = false;
            this.waveBoxB.WordWrap = false;
            this.waveBoxB.Click += new System.EventHandler(this.waveBoxB_Click);
            // 
            // channelBAULabel
            // 
            this.channelBAULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.channelBAULabel.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.channelBAULabel.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.channelBAULabel.DecimalPlaces = -1;
            this.channelBAULabel.Exclusive = false;
            resources.ApplyResources(this.channelBAULabel, "channelBAULabel");
            this.channelBAULabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.channelBAULabel.Name = "channelBAULabel";
            this.channelBAULabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.channelBAULabel.Offline = false;
            this.channelBAULabel.WordWrap = false;
            this.channelBAULabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label27.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.label27.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.label27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label27.DecimalPlaces = -1;
            this.label27.Exclusive = false;
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label27.Name = "label27";
            this.label27.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.label27.Offline = false;
            this.label27.WordWrap = false;
            this.label27.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            this.statusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.AutoEllipsis = true;
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.stateText.ConsoleFontStyle = FontStyleType.MultiLineValue;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // lampImageList
            // 
            this.lampImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lampImageList.ImageStream")));
            this.lampImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.lampImageList.Images.SetKeyName(0, "");
            this.lampImageList.Images.SetKeyName(1, "");
            this.lampImageList.Images.SetKeyName(2, "");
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
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            // 
            // shutterLabel
            // 
            this.shutterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.shutterLabel.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.shutterLabel.ConsoleFontStyle = FontStyleType.TitleInformation;
            this.shutterLabel.DecimalPlaces = -1;
            this.shutterLabel.Exclusive = false;
            resources.ApplyResources(this.shutterLabel, "shutterLabel");
            this.shutterLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.shutterLabel.Name = "shutterLabel";
            this.shutterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.shutterLabel.Offline = false;
            this.shutterLabel.WordWrap = false;
            // 
            // shutterPosition
            // 
            this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.shutterPosition.ConsoleBackStyle = BackgroundStyleType.Deemphasis;
            this.shutterPosition.ConsoleFontStyle = FontStyleType.MultiLineValue;
            this.shutterPosition.DecimalPlaces = -1;
            this.shutterPosition.Exclusive = false;
            resources.ApplyResources(this.shutterPosition, "shutterPosition");
            this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
            this.shutterPosition.Name = "shutterPosition";
            this.shutterPosition.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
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
            // TUVControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.shutterPosition);
            this.Controls.Add(this.shutterLabel);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lampButton);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.channelBAbsorbance);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.channelAAULabel);
            this.Controls.Add(this.channelAAbsorbance);
            this.Controls.Add(this.waveBoxA);
            this.Controls.Add(this.waveBoxB);
            this.Controls.Add(this.channelBAULabel);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Name = "TUVControlPanel";
            resources.ApplyResources(this, "$this");
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.label13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBAbsorbance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelAAULabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelAAbsorbance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveBoxA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveBoxB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBAULabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reconnects using the console arguments stored by the last ConnectToServer or by the
        /// console button.
        /// </summary>
        private bool ReconnectToServer()
        {
            return ConnectToServer(this.cpConsoleButton1.ConsoleArgs);
        }

        /// <summary>
        /// Runs only while the control-panel context is locked, and returns false otherwise or when
        /// any step throws. It stores the arguments for later SetConfig and reconnect calls,
        /// creates the remote system and sets the system style. It does not set iRemoteTUV;
        /// SetConfig does that.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool connected = false;

            using (ControlPanelContext context = new ControlPanelContext())
            {
                if (context.IsLocked)
                {
                    this.cpConsoleButton1.ConsoleArgs = consoleArgs;

                    try
                    {
                        Globals.CreateRemoteSystem(consoleArgs);

                        IRemote remote = Globals.Remote;

                        string config = Globals.SystemConfigXml;

                        // If pump index 0 answers the nano-pump query, the style type becomes
                        // NanoAcquity before SetType applies the configuration.
                        IInstrumentBase pumpB = remote.RemoteSystem.Pump(0);
                        if (pumpB != null && pumpB.DoCommand("<IsNanoPump/>"))
                            Globals.systemStyle.Type = SystemTypes.NanoAcquity;

                        // While MassLynx is running, the style comes from the remote system's
                        // instrument list instead of the system configuration XML.
                        if (Globals.MassLynxIsRunning())
                        {
                            config = remote.RemoteSystem.InstrumentList;
                        }

                        Globals.systemStyle.SetType(config);

                        connected = true;
                        TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + connected.ToString(), "TUV Control Panel");
                    }
                    catch (Exception exception)
                    {
                        TraceLog.WriteException(exception);

                        connected = false;
                    }
                    // Realtime updates are enabled even when connecting failed, so the panel goes
                    // on showing the not-connected state.
                    realtimeThread.EnableUpdates = true;
                }
            }
            return connected;
        }

        /// <summary>
        /// Prefills the dialog with channel A's current wavelength, read straight from the remote
        /// rather than from the last update, and bounds the value to 190 through 700. The new value
        /// is sent only on OK. Returns true whenever a remote exists, even after Cancel. Returns
        /// false with no remote or on any exception.
        /// </summary>
        public bool ShowWaveLengthA()
        {
            bool ret = false;

            try
            {
                ParameterForm form = new ParameterForm(identityInfo, "HelpID_SetWavelength");

                form.Prompt = string.Format(Resources.GetString("TUVControlPanel_WavelengthAPrompt"), (char)955);
                form.Units = Resources.GetString("Wavelength_Units");

                form.Text = Resources.GetString("TUVControlPanel_SetWavelengthA");
                form.Minimum = 190f;
                form.Maximum = 700f;

                if (this.iRemoteTUV != null)
                {
                    string statusXml = this.iRemoteTUV.TuvStatusXml;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode node = doc.DocumentElement;

                    XmlNode nodeChannelA = node["ChannelA"];

                    form.SettingInvariant = nodeChannelA["Wavelength"].InnerText;

                    if (form.ShowDialog() == DialogResult.OK)
                        TUVGlobals.Compat(this.iRemoteTUV.Name).SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_A, form.SettingValue);

                    ret = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);

                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same as the channel A dialog but reads and sets ChannelB. If the status has no ChannelB
        /// element, the exception is logged and the result is false.
        /// </summary>
        public bool ShowWaveLengthB()
        {
            bool ret = false;

            try
            {
                ParameterForm form = new ParameterForm(identityInfo, "HelpID_SetWavelength");

                form.Prompt = string.Format(Resources.GetString("TUVControlPanel_WavelengthBPrompt"), (char)955);
                form.Units = Resources.GetString("Wavelength_Units");

                form.Text = Resources.GetString("TUVControlPanel_SetWavelengthB");
                form.Minimum = 190f;
                form.Maximum = 700f;

                if (this.iRemoteTUV != null)
                {
                    string statusXml = this.iRemoteTUV.TuvStatusXml;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode node = doc.DocumentElement;

                    XmlNode nodeChannelB = node["ChannelB"];


                    form.SettingInvariant = nodeChannelB["Wavelength"].InnerText;

                    if (form.ShowDialog() == DialogResult.OK)
                        TUVGlobals.Compat(this.iRemoteTUV.Name).SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_B, form.SettingValue);

                    ret = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);

                ret = false;
            }
            return ret;
        }

        // Only toggles in between on and off
        public bool SetLamp()
        {
            // Reads the lamp state fresh. Only the on state counts as on, so off, error, lighting
            // and warmup all lead to a request to turn the lamp on. The command is sent only after
            // the user answers Yes. The result is true whenever a remote exists, whatever the
            // answer.
            bool ret = false;

            try
            {
                if (this.iRemoteTUV != null)
                {
                    string statusXml = this.iRemoteTUV.TuvStatusXml;

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode node = doc.DocumentElement;

                    string lampState = node["Lamp"].InnerText;
                    bool lampOn = (lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"));

                    if (AcquityMessageBox.Show(
                        string.Format(Resources.GetString("TUVControlPanel_SetLampCaption"), lampOn ? Resources.GetString("TUVControlPanel_SetLampOn") : Resources.GetString("TUVControlPanel_SetLampOff")),
                        Resources.GetString("TUVControlPanel_SetLampPrompt"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                    {
                        this.iRemoteTUV.SetLamp(!lampOn);
                    }
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);

                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns false when there is no remote or the reset call throws.
        /// </summary>
        public bool ResetInstrument()
        {
            bool ret = false;

            try
            {
                if (this.iRemoteTUV != null)
                {
                    this.iRemoteTUV.ResetTuv();
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);

                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns false when there is no remote or the autozero call throws.
        /// </summary>
        public bool Autozero()
        {
            bool ret = false;

            try
            {
                if (this.iRemoteTUV != null)
                {
                    this.iRemoteTUV.Autozero();
                    ret = true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);

                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// The menu handlers ignore the command's result; failures are already written to the trace
        /// log.
        /// </summary>
        private void resetMenu_Click(object sender, System.EventArgs e)
        {
            ResetInstrument();
        }
        private void autozeroMenu_Click(object sender, System.EventArgs e)
        {
            Autozero();
        }

        /// <summary>
        /// The AU label also needs the lamp on. For example, with the lamp off and the filter away
        /// from the shutter, the absorbance field shows the lamp-state text and the AU label stays
        /// hidden.
        /// </summary>
        private void SetChannelAVisibility(bool shutterOpen, bool hideAllFields)
        {
            this.label10.Visible = !hideAllFields;
            this.channelAAbsorbance.Visible = !hideAllFields & shutterOpen;
            this.channelAAULabel.Visible = !hideAllFields & bLampOn & shutterOpen;
            this.waveBoxA.Visible = !hideAllFields;
            this.consoleLabel3.Visible = !hideAllFields;
        }
        /// <summary>
        /// Because &amp; binds tighter than &amp;&amp;, every channel B field needs dual mode and
        /// not-hidden. The absorbance fields also need the shutter condition, and the AU label also
        /// needs the lamp on.
        /// </summary>
        private void SetChannelBVisibility(bool dual, bool shutterOpen, bool hideAllFields)
        {
            this.label27.Visible = !hideAllFields & dual;
            this.channelBAbsorbance.Visible = dual && !hideAllFields & shutterOpen;
            this.channelBAULabel.Visible = dual && !hideAllFields & bLampOn & shutterOpen;
            this.waveBoxB.Visible = !hideAllFields & dual;
            this.label13.Visible = !hideAllFields & dual;
        }

        /// <summary>
        /// Outside the stable on and off states the button is disabled and shows the error bitmap.
        /// Otherwise availability sets Enabled, and the on or off bitmap matches the lamp.
        /// </summary>
        private void SetLampControl(bool isLampOn, bool isLampAvailable, bool isLampInGoodStableState)
        {
            if (!isLampInGoodStableState)
            {
                this.lampButton.Enabled = false;
                this.lampButton.Image = lampError;
            }
            else
            {
                this.lampButton.Enabled = isLampAvailable;
                this.lampButton.Image = (isLampOn ? lampOn : lampOff);
            }
        }
        #endregion

        #region Event Handlers

        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right button opens the popup menu. The event position is converted with
            // this panel's PointToScreen.
            if (e.Button == MouseButtons.Right)
            {
                this.popup.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        private void waveBoxA_Click(object sender, System.EventArgs e)
        {
            ShowWaveLengthA();
        }

        private void waveBoxB_Click(object sender, System.EventArgs e)
        {
            ShowWaveLengthB();
        }

        private void lampButton_Click(object sender, System.EventArgs e)
        {
            SetLamp();
        }

        /// <summary>
        /// Runs before the menu item is shown. It enables autozero only when the remote reports
        /// IsAvailable.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            if (this.iRemoteTUV != null)
                ((MenuCommand)sender).Enabled = this.iRemoteTUV.IsAvailable;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// Enables reset only while the remote is not held exclusively.
        /// </summary>
        private void MenuItemNotExclusive(object sender, System.EventArgs e)
        {
            if (this.iRemoteTUV != null)
                ((MenuCommand)sender).Enabled = !this.iRemoteTUV.IsExclusive;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        private void helpMenu_Click(object sender, System.EventArgs e)
        {
            // Points F1 help at the control-panel topic before showing it.
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_ControlPanel");
            F1HelpFilter.ShowContextHelp();
        }

        private void alarmHelp_Click(object sender, System.EventArgs e)
        {
            // No alarm help ID was read from the last error status.
            if (alarmID == -1)
                return;

            F1HelpFilter.SetDriverAlarmHelp(Identity.Info(), alarmID);
            F1HelpFilter.ShowContextHelp();
            // After showing the alarm topic, F1 help is pointed back at the control-panel topic.
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_ControlPanel");
        }
        #endregion
    }
}
