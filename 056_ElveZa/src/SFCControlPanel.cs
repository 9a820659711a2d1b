/*
 * Shows the live status of one remote instrument reached through an IRemoteSFC interface: an LED,
 * the measured pressure and setpoint, inlet pressure with a warning icon, a CO2 state and a state
 * or alarm line. Construction builds the designer controls, a right-click popup menu whose entries
 * depend on the components XML file, the LED's clipping region, and a RealtimeThread wired to two
 * handlers. ConnectToServer or SetConfig must supply iRemoteSFC, and ConnectToServer also turns
 * polling on. The fetch handler reads the status XML string from the interface. The display
 * handler parses such a string, updates the labels and pushes the offline and exclusive flags to
 * each IConsoleControl child. Menu items, the setpoint label and the alarm icon call back into the
 * remote interface, a pressure dialog or the help viewer.
 */
namespace ElveZa
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using ElveZa.Remote;
    using Crownwood.DotNetMagic.Menus;

    /// <summary>
    /// Exposes the control to COM through a late-bound dispatch interface under a fixed GUID; the
    /// two registration functions below add and remove the scripting registration for this type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch), Guid("2D499155-9757-492b-90C8-94F22225EADB")]
    public class SFCControlPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private PictureBox alarmHelp;
        private ConsoleLabel pressureRead;
        private ConsoleLabel pressureSet;
        private ConsoleLabel pressureUnitsLabel;
        private ConsoleLabel co2Read;
        private ConsoleLabel co2Label;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel inletUnitsLabel;
        private ConsoleLabel inletPressure;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ConsoleStatusLED statusLed;
        private ToolTip toolTip1;
        /// <summary>
        /// Region built from the LED mask bitmap; it limits statusLed's drawn and clickable area to
        /// the LED shape.
        /// </summary>
        private Region maskLEDRegion = null;
        private Bitmap maskBmp = null;
        /// <summary>
        /// Last IsExclusive value read from the status XML; it is pushed to every IConsoleControl
        /// child after each display update.
        /// </summary>
        private bool Exclusive = false;
        private ConsoleLabel label10;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel stateText;
        /// <summary>
        /// Set by the id constructor or by SetConfig; only SetConfig uses it, as the key for the
        /// remote interface lookup.
        /// </summary>
        private string configID;
        /// <summary>
        /// Null until SetConfig or ConnectToServer obtains the interface; most callers test it for
        /// null and treat the panel as not connected.
        /// </summary>
        private IRemoteSFC iRemoteSFC;
        private RealtimeThread realtimeThread;
        private bool isOffline = false;
        /// <summary>
        /// Stored by ConnectToServer so that ReconnectToServer and the launch-console menu item
        /// reuse the same arguments.
        /// </summary>
        private string theConsoleArgs;
        private System.Windows.Forms.ImageList imageList1;
        private ToolTip valvePositionToolTip;
        private ToolTip maintenanceCounterToolTip;
        private ConsoleStatusLED statusLEDResource;
        private bool useLongName;
        private bool roundedCorners;
        private Label label2;
        private PopupMenu popup;
        /// <summary>
        /// Captured once InitializeComponent has placed the controls; the display handler
        /// repositions stateText from these two points.
        /// </summary>
        private Point origStateTextLocation;
        private Point origAlarmHelpLocation;
        /// <summary>
        /// Value of -1 means no alarm has been recorded, and alarmHelp_Click then does nothing;
        /// otherwise it holds the last alarm TypeValue.
        /// </summary>
        private int alarmID = -1;
        /// <summary>
        /// Help page that alarmHelp_Click makes the F1 target again after showing an alarm page.
        /// </summary>
        private string helpKeyword = "/Troubleshoot_CCMan/CCManager_troubleshooting.htm";

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Called when the assembly is registered for COM.
            ComHelper.RegisterSafeForScripting(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        /// <summary>
        /// Shared by both constructors. The whole body sits in one try block, so a failure is
        /// logged and the remaining steps are skipped, which leaves the fields they would set
        /// (popup, LED region, realtimeThread) unset.
        /// </summary>
        private void ConstructSFCControlPanel()
        {
            try
            {
                // Double-buffered user painting lets the control draw itself without the flicker
                // of separate background and foreground passes.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                TraceLog.Initialize(@"AcquityConsoleLog.txt", true);

                statusLEDResource = new ConsoleStatusLED();

                // Resources must be initialized here, because the menu captions below and the
                // display handler read their strings through it.
                Utilities.DemandLoad();
                Resources.Initialize(GetType().Assembly);

                // Required for Windows Form Designer support
                InitializeComponent();

                // after initialization you know where label is
                origStateTextLocation = new Point(stateText.Location.X, stateText.Location.Y);
                // Only the X of this point is used; when the alarm icon is hidden, stateText moves
                // to this X.
                origAlarmHelpLocation = new Point(alarmHelp.Location.X, alarmHelp.Location.Y);

                // All three commands are created up front, and the components file decides which
                // of them go into the menu.
                MenuCommand launchConsole = new MenuCommand(Resources.GetString("Menu_LaunchConsole"), new EventHandler(launchConsole_Click));
                MenuCommand resetMenu = new MenuCommand(Resources.GetString("Menu_ResetSFC"), new EventHandler(resetMenu_Click));
                MenuCommand help = new MenuCommand(Resources.GetString("SFCControlPanel_Help"), new EventHandler(helpMenu_Click));

                // Load AcquityComponents.xml
                XmlDocument componentsDoc = new XmlDocument();
                string fpath = string.Empty;
                fpath = AcquitySettings.AcquityComponentsFile;
                // A missing or malformed components file is logged and treated as having no
                // ACQ-SM instrument config node, so the rest of the setup still runs.
                XmlNode instrumentConfig = null;
                // The file is loaded in its own try block, so a missing or unreadable file leaves
                // instrumentConfig null instead of aborting construction.
                try
                {
                    componentsDoc.Load(fpath);
                    // Look up the ACQ-SM instrument configuration node
                    instrumentConfig = componentsDoc.SelectSingleNode("/AcquityComponents/InstrumentConfig/ACQ-SM");
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }

                popup = new PopupMenu();
                // If the ACQ-SM node exists, the launch-console entry is left out and only reset
                // and help are offered.
                if (instrumentConfig != null)
                {
                    popup.MenuCommands.AddRange(new MenuCommand[] { resetMenu, help });
                }
                else
                {
                    popup.MenuCommands.AddRange(new MenuCommand[] { launchConsole, resetMenu, help });
                }

                // Before the reset entry is shown, its Update event disables it when the
                // instrument reports exclusive use or when no interface is connected.
                resetMenu.Update += new EventHandler(MenuItemNotExclusive);

                // The colour at pixel (1,1) is taken as the image's background and made
                // transparent. The cast throws if the image is not a Bitmap, and the outer catch
                // then ends construction.
                Bitmap pic = (Bitmap)pictureBox1.Image;
                Color c1 = pic.GetPixel(1, 1);
                pic.MakeTransparent(c1);
                pictureBox1.Image = pic;

                // The mask-mode LED bitmap, keyed on black, produces the region that clips
                // statusLed.
                maskBmp = statusLEDResource.LEDBitmap(LED.Mode.Mask);
                maskLEDRegion = ConsoleStyles.GetRegion(maskBmp, Color.Black, true);
                statusLed.Region = maskLEDRegion;

                // Only the handlers are attached here; polling starts when ConnectToServer sets
                // EnableUpdates.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public SFCControlPanel()
        {
            ConstructSFCControlPanel();
        }

        /// <summary>
        /// Stores the id before building the control but does not connect; SetConfig or
        /// ConnectToServer still has to be called.
        /// </summary>
        public SFCControlPanel(string id)
        {
            configID = id;
            ConstructSFCControlPanel();
        }

        #region Components Designer generated code

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Releases the designer components only on an explicit Dispose. Any exception,
                // including one from the base class, is swallowed.
                if (disposing && (components != null))
                {
                    components.Dispose();                    
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
                // ignore exceptions since we may already be in the process of shutting down
            }
        }

        /// <summary>
        /// Looks the interface up through Globals.Remote, so a remote system must already exist
        /// there, for example from an earlier ConnectToServer. It does not enable polling. The log
        /// line reuses the "ConnectToServer" tag.
        /// </summary>
        public void SetConfig(string id)
        {
            configID = id;
            bool returnValue = false;
            iRemoteSFC = (IRemoteSFC)Globals.Remote.GetControlPanelRemoteInterface(configID);
            returnValue = (iRemoteSFC != null) ? true : false;
            TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + returnValue.ToString(), "SFC Control Panel");
        }

        /// <summary>
        /// Setting true copies iRemoteSFC.Name into the header label, so an interface must already
        /// be connected. Setting false leaves the current text unchanged.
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
                if (useLongName)
                {
                    consoleLabel1.Text = iRemoteSFC.Name;
                }
            }
        }
        
        /// <summary>
        /// Read by OnLayout on each layout pass; the setter itself does not trigger a new layout.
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
        /// Real-time thread fetch call-back - collect status data
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // Starts as null, so when no interface is connected or the read throws, the display
            // handler receives null and shows the not-connected state.
            statusObject = null;
            try
            {
                if (iRemoteSFC != null)
                {
                    string status = iRemoteSFC.SFCManagerStatusXml;
                    statusObject = status;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Real-time thread update call-back - display status data
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                string sTextID_Initializing = Resources.GetString("State_Initializing");
                string sTextID_Idle = Resources.GetString("State_Idle");
                string sTextID_Running = Resources.GetString("State_Running");
                string sTextID_Error = Resources.GetString("State_Error");

                string sErrorSFCError = Resources.GetString("Error_SFCError");
                string sNotConnected = Resources.GetString("SFCControlPanel_NotConnected");
                string sTextDelimiter = Resources.GetString("State_Delimiter");

                // The IsExclusive text must match this lowercase literal exactly; any other text,
                // such as "True", counts as not exclusive.
                string trueValue = @"true";

                if (iRemoteSFC != null)
                {
                    // Refreshed from the interface before parsing, so the exclusive update below
                    // and the flags pushed at the end use the current online state.
                    isOffline = !iRemoteSFC.IsOnLine;
                }

                // Both the interface and a status string are needed for a full update; otherwise
                // the else branch shows the not-connected state.
                if ((iRemoteSFC != null) && (oStatusXml != null))
                {
                    #region Get the status

                    // Load the status XML into a DOM                
                    string statusXml = (string)oStatusXml;

                    // Create an XmlDocument object
                    XmlDocument doc = new XmlDocument();
                    // Load the XML string into the document
                    doc.LoadXml(statusXml);

                    // Get the root node of the current status XML
                    XmlNode rootNode = doc.DocumentElement;

                    // The alarm node is read here but used only in the error branch below.
                    XmlNode ledAlarm = rootNode["LedAlarm"];

                    // While the instrument is offline, Exclusive keeps the value from the last
                    // online update.
                    if (isOffline == false)
                    {
                        Exclusive = rootNode["IsExclusive"].InnerText == trueValue;
                    }
                    string ledState = rootNode["LedState"].InnerText;

                    statusLed.Mode = statusLEDResource.StringToMode(ledState);

                    // Units are reset before any pressure is localized, so the numbers and both
                    // units labels come from the same unit setting.
                    Globals.ResetPressureUnits();
                    pressureRead.Text = Globals.LocalizePressure(rootNode["PressureMeasurement"].InnerText);
                    // When pressure control reports the localized False_0 text, the setpoint label
                    // shows that same text instead of a number.
                    if (rootNode["PressureControlActive"].InnerText == Resources.GetICSEnumeration("tPressureControlActive", "False_0"))
                    {
                        pressureSet.Text = Resources.GetICSEnumeration("tPressureControlActive", "False_0");
                    }
                    else
                    {
                        pressureSet.Text = Globals.LocalizePressure(rootNode["PressureSetpoint"].InnerText);
                    }
                    pressureUnitsLabel.Text = Globals.PressureUnits;
                    inletPressure.Text = Globals.LocalizePressure(rootNode["InletPressurePSI"].InnerText);
                    co2Read.Text = rootNode["SFCManCO2State"].InnerText;
                    inletUnitsLabel.Text = Globals.PressureUnits;

                    string state = rootNode["State"].InnerText;

                    string sEnumError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    string sEnumInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                    string sEnumRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                    string sEnumSystemInitializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    string sEnumIdle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                    
                    string function = rootNode["Function"].InnerText;
                    string functionTextID = rootNode["FunctionTextID"].InnerText;
                    string sMessage = string.Empty;
                    // An inlet Warning shows the icon on a yellow background, Low shows it on red,
                    // and any other state hides it and restores the panel's normal background.
                    // sMessage starts empty on each pass, so the tooltip holds only the current
                    // message.
                    if (rootNode["InletPressureState"].InnerText == Resources.GetICSEnumeration("tPressureState", "Warning_2"))
                    {
                        pictureBox1.Visible = true;
                        inletPressure.BackColor = Color.FromArgb(225, 225, 128);
                        sMessage += Resources.GetString("CCMWarning_InletPressure");
                        toolTip1.SetToolTip(pictureBox1, sMessage);

                    }
                    else if (rootNode["InletPressureState"].InnerText == Resources.GetICSEnumeration("tPressureState", "Low_3"))
                    {
                        pictureBox1.Visible = true;
                        inletPressure.BackColor = Color.FromArgb(255, 128, 128);
                        sMessage += Resources.GetString("CCMLow_InletPressure");
                        toolTip1.SetToolTip(pictureBox1, sMessage);
                    }
                    else
                    {
                        pictureBox1.Visible = false;
                        inletPressure.BackColor = Color.FromArgb(226, 234, 243);
                    }

                    // setting status message text style to regular by default
                    stateText.ConsoleFontStyle = FontStyleType.Regular;

                    // States are matched against localized enumeration text from Resources, so the
                    // status XML must carry the same strings.
                    if(state == sEnumError)
                    {
                        // setting status text font style to warning for Error and setting the status message text to the alarm type.
                        stateText.ConsoleFontStyle = FontStyleType.Warning;
                        // A non-empty alarm Type is shown as the state text, its TypeValue is kept
                        // in alarmID (for example "3005" gives 3005) and the help icon appears. A
                        // non-numeric TypeValue makes Convert.ToInt16 throw, and the outer catch
                        // then skips the layout and flag updates.
                        if (ledAlarm["Type"].InnerText != "")
                        {
                            stateText.TruncatedText = ledAlarm["Type"].InnerText;
                            alarmID = Convert.ToInt16(ledAlarm["TypeValue"].InnerText);
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            // else setting status text to just Error
                            stateText.TruncatedText = sEnumError;
                            alarmHelp.Visible = false;
                        }
                    }
                    else if (state == sEnumInitializing ||
                             state == sEnumRunning ||
                             state == sEnumSystemInitializing)
                    {
                        // Getting ready, running and system initializing all show the current
                        // function text instead of the state name.
                        stateText.TruncatedText = rootNode["FunctionTextID"].InnerText;
                        alarmHelp.Visible = false;
                    }
                    else if (state == sEnumIdle)
                    {
                        stateText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        // A state that matches none of the known enumerations is shown as its raw
                        // text.
                        stateText.TruncatedText = rootNode["State"].InnerText;
                        alarmHelp.Visible = false;
                    }

                    #endregion
                }
                else
                {
                    // No interface or no status string means LED off, offline, and the
                    // not-connected message.
                    statusLed.Mode = LED.Mode.Off;
                    isOffline = true;                    
                    stateText.TruncatedText = Resources.GetString("SFCControlPanel_NotConnected");
                }

                // The NotActive function text is replaced by a single space, so the line appears
                // blank.
                if (stateText.TruncatedText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_NotActive_0"))
                {
                    stateText.TruncatedText = " ";
                }

                // With the icon visible, stateText keeps its designer position. With the icon
                // hidden, it moves to the icon's X and takes the icon's place.
                if (alarmHelp.Visible)
                {
                    stateText.Location = new Point(origStateTextLocation.X, origStateTextLocation.Y);
                }
                else
                {
                    stateText.Location = new Point(origAlarmHelpLocation.X, origStateTextLocation.Y);
                }

                // Invalidate(true) repaints the child controls too. The loop then sets the flags
                // only on children that implement IConsoleControl, such as the console labels.
                this.Invalidate(true);
                foreach (Control control in this.Controls)
                {
                    if (control is IConsoleControl)
                    {
                        IConsoleControl console = (IConsoleControl)control;
                        console.Offline = isOffline;
                        console.Exclusive = Exclusive;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or missing-node failure is logged, and the labels keep whatever this
                // pass had already written.
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFCControlPanel));
            this.label10 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.stateText = new ConsoleLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.valvePositionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.maintenanceCounterToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.pressureRead = new ConsoleLabel();
            this.pressureSet = new ConsoleLabel();
            this.pressureUnitsLabel = new ConsoleLabel();
            this.co2Read = new ConsoleLabel();
            this.co2Label = new ConsoleLabel();
            this.statusLed = new ConsoleStatusLED();
            this.consoleLabel2 = new ConsoleLabel();
            this.inletUnitsLabel = new ConsoleLabel();
            this.inletPressure = new ConsoleLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.label10.Cursor = System.Windows.Forms.Cursors.Default;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            this.label10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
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
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // pressureRead
            // 
            this.pressureRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.pressureRead.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.pressureRead.Cursor = System.Windows.Forms.Cursors.Default;
            this.pressureRead.DecimalPlaces = 0;
            this.pressureRead.Exclusive = false;
            resources.ApplyResources(this.pressureRead, "pressureRead");
            this.pressureRead.ForeColor = System.Drawing.Color.Navy;
            this.pressureRead.Name = "pressureRead";
            this.pressureRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.pressureRead.Offline = false;
            this.pressureRead.WordWrap = false;
            // 
            // pressureSet
            // 
            this.pressureSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureSet.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.pressureSet.ConsoleFontStyle = ElveZa.FontStyleType.SetPoint;
            this.pressureSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pressureSet.DecimalPlaces = 0;
            this.pressureSet.Exclusive = false;
            resources.ApplyResources(this.pressureSet, "pressureSet");
            this.pressureSet.ForeColor = System.Drawing.Color.Blue;
            this.pressureSet.Name = "pressureSet";
            this.pressureSet.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.pressureSet.Offline = false;
            this.pressureSet.WordWrap = false;
            this.pressureSet.Click += new System.EventHandler(this.pressureSet_Click);
            // 
            // pressureUnitsLabel
            // 
            this.pressureUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.pressureUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.pressureUnitsLabel.DecimalPlaces = -1;
            this.pressureUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.pressureUnitsLabel, "pressureUnitsLabel");
            this.pressureUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureUnitsLabel.Name = "pressureUnitsLabel";
            this.pressureUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.pressureUnitsLabel.Offline = false;
            this.pressureUnitsLabel.WordWrap = false;
            // 
            // co2Read
            // 
            this.co2Read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.co2Read.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.co2Read.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.co2Read.Cursor = System.Windows.Forms.Cursors.Default;
            this.co2Read.DecimalPlaces = 1;
            this.co2Read.Exclusive = false;
            resources.ApplyResources(this.co2Read, "co2Read");
            this.co2Read.ForeColor = System.Drawing.Color.Navy;
            this.co2Read.Name = "co2Read";
            this.co2Read.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.co2Read.Offline = false;
            this.co2Read.WordWrap = false;
            // 
            // co2Label
            // 
            this.co2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.co2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.co2Label.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.co2Label.Cursor = System.Windows.Forms.Cursors.Default;
            this.co2Label.DecimalPlaces = -1;
            this.co2Label.Exclusive = false;
            resources.ApplyResources(this.co2Label, "co2Label");
            this.co2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.co2Label.Name = "co2Label";
            this.co2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.co2Label.Offline = false;
            this.co2Label.WordWrap = false;
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // inletUnitsLabel
            // 
            this.inletUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inletUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.inletUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.inletUnitsLabel.DecimalPlaces = -1;
            this.inletUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.inletUnitsLabel, "inletUnitsLabel");
            this.inletUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.inletUnitsLabel.Name = "inletUnitsLabel";
            this.inletUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.inletUnitsLabel.Offline = false;
            this.inletUnitsLabel.WordWrap = false;
            // 
            // inletPressure
            // 
            this.inletPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inletPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Opaque;
            this.inletPressure.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.inletPressure.Cursor = System.Windows.Forms.Cursors.Default;
            this.inletPressure.DecimalPlaces = 0;
            this.inletPressure.Exclusive = false;
            resources.ApplyResources(this.inletPressure, "inletPressure");
            this.inletPressure.ForeColor = System.Drawing.Color.Navy;
            this.inletPressure.Name = "inletPressure";
            this.inletPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currency;
            this.inletPressure.Offline = false;
            this.inletPressure.WordWrap = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // SFCControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.inletUnitsLabel);
            this.Controls.Add(this.inletPressure);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.statusLed);
            this.Controls.Add(this.co2Read);
            this.Controls.Add(this.co2Label);
            this.Controls.Add(this.pressureUnitsLabel);
            this.Controls.Add(this.pressureRead);
            this.Controls.Add(this.pressureSet);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Name = "SFCControlPanel";
            resources.ApplyResources(this, "$this");
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Repeats ConnectToServer with the stored arguments, which are null if it has never been
        /// called.
        /// </summary>
        private bool ReconnectToServer()
        {
            return ConnectToServer(theConsoleArgs);
        }

        /// <summary>
        /// Creates the remote system, stores it in Globals.Remote for SetConfig and other users,
        /// and sets the system type: the default type, or the nano type if pump 0 answers true to
        /// IsNanoPump. It sets that type from the system config XML, or from the instrument list
        /// when the Globals check returns true. The interface is fetched by the fixed "ACQ-CCM"
        /// key, not by configID. Polling is enabled even after a failure, so the display keeps
        /// showing not connected. Returns true only when the interface was obtained.
        /// </summary>
        public bool ConnectToServer(string consoleArgs)
        {
            bool returnValue = false;
            theConsoleArgs = consoleArgs;
            Connection conn = new Connection();
            try
            {
                IRemote remote = conn.CreateRemoteSystem(consoleArgs);
                Globals.Remote = remote;
                string tmpSystemConfigXml = remote.RemoteSystem.SystemConfigXml;
                Globals.systemStyle.Type = AcquitySettings.SystemTypes.Acquity;
                IInstrumentBase pump = remote.RemoteSystem.Pump(0);
                if (pump != null && pump.DoCommand("<IsNanoPump/>"))
                {
                    Globals.systemStyle.Type = AcquitySettings.SystemTypes.NanoAcquity;
                }

                if (Globals.MassLynxIsRunning())
                {
                    tmpSystemConfigXml = remote.RemoteSystem.InstrumentList;
                }

                Globals.systemStyle.SetType(tmpSystemConfigXml);

                iRemoteSFC = (IRemoteSFC)remote.GetControlPanelRemoteInterface("ACQ-CCM");
                returnValue = (iRemoteSFC != null) ? true : false;
                TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + returnValue.ToString(), "CCM Control Panel");
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                returnValue = false;
            }
            
            // Set up poll of server
            realtimeThread.EnableUpdates = true;
            return returnValue;
        }

        /// <summary>
        /// Reset the instrument
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        public bool ResetInstrument()
        {
            // Returns false when no interface is connected or the reset call throws; true means
            // the call returned without an exception.
            bool returnValue = false;
            try
            {
                if (iRemoteSFC != null)
                {
                    iRemoteSFC.ResetSFCManager();
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                returnValue = false;
            }
            return returnValue;
        }

        private void resetMenu_Click(object sender, EventArgs e)
        {
            ResetInstrument();
        }

        /// <summary>
        /// Wired to the header labels, the state text and the panel background. A right click opens
        /// the popup at the click point, converted to screen coordinates with this control's
        /// PointToScreen.
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                popup.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Enables a menu item only while an interface is connected and reports itself available.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, EventArgs e)
        {
            if (iRemoteSFC != null)
            {
                ((MenuCommand)sender).Enabled = iRemoteSFC.IsAvailable;
            }
            else
            {
                ((MenuCommand)sender).Enabled = false;
            }
        }

        /// <summary>
        /// Update handler for the reset item: enabled only with a connected interface that is not
        /// held exclusively.
        /// </summary>
        private void MenuItemNotExclusive(object sender, EventArgs e)
        {
            if (iRemoteSFC != null)
            {
                ((MenuCommand)sender).Enabled = !iRemoteSFC.IsExclusive;
            }
            else
            {
                ((MenuCommand)sender).Enabled = false;
            }
        }

        /// <summary>
        /// Builds the "&lt;HelpSubFile&gt;.chm::" prefix and opens a fixed topic inside that help
        /// file.
        /// </summary>
        private void helpMenu_Click(object sender, EventArgs e)
        {
            IdentityInfo id = Identity.Info();
            string helpFile = id.HelpSubFile + ".chm::";

            F1HelpFilter.SetHelpID(this, helpFile, "Prepare_CCMan/specify_pressure_gradients.htm");
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Show the Set Pressure dialog box
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        public bool ShowSetPressure()
        {
            // The allowed range scales with the pressure conversion factor; with a factor of 2 it
            // is 3000 to 12000. An entry of 4000 sends state 1 and setpoint 2000 back in base
            // units, while an entry of 0 sends state 0 and setpoint 0. Returns true whenever the
            // instrument is online, even if the dialog is cancelled. It returns false when offline
            // or when anything throws, including a null interface.
            bool returnValue = false;
            float state = 0;
            float PressureSetpoint = 0;

            try
            {
                if (iRemoteSFC.IsOnLine)
                {
                    IdentityInfo id = Identity.Info();
                    ParameterForm f = new ParameterForm(id, "Prepare_CCMan/specify_system_pressure_settings.htm ");

                    f.Prompt = Resources.GetString("SFC_Pressure");
                    f.OffIsZero = true;
                    f.Units = Globals.PressureUnits;

                    f.Minimum = (float)(1500 * Globals.PressureConversionFactor);
                    f.Maximum = (float)(6000 * Globals.PressureConversionFactor);
                    f.Setting = pressureSet.Text;

                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        PressureSetpoint = f.SettingValue;
                        if (PressureSetpoint > 0)
                        {
                            state = 1;
                            PressureSetpoint /= (float)Globals.PressureConversionFactor;
                        }
                        else
                        {
                            state = 0;
                        }
                        iRemoteSFC.SetPressure(state, PressureSetpoint);

                    }

                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Rounded corners are reapplied on every layout pass, before the base layout runs.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (RoundedCorners)
            {
                ConsoleStyles.MakeRoundedCorners(this);
            }

            base.OnLayout(levent);
        }

        /// <summary>
        /// Starts the console client with the arguments stored by ConnectToServer.
        /// </summary>
        private void launchConsole_Click(object sender, EventArgs e)
        {
            Connection.LaunchConsoleClient(theConsoleArgs);
        }

        /// <summary>
        /// IDs below 3000 use a page under HelpSubFileAlarmPage inside the sub help file, so 1204
        /// gives ".../Alarm_Help_1204.htm". Higher IDs, such as 3005, use HelpFileAlarmPage with no
        /// sub file. After the page is shown, the F1 target is reset to helpKeyword.
        /// </summary>
        private void alarmHelp_Click(object sender, EventArgs e)
        {
            if (alarmID == -1) return;

            IdentityInfo id = Identity.Info();
            string defaultHelpFile = id.HelpFile + ".chm";
            string helpFile = id.HelpSubFile + ".chm::";
            string alarmHelpPage;
            if (alarmID < 3000)
            {
                alarmHelpPage = id.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, helpFile, alarmHelpPage, defaultHelpFile);
            }
            else
            {
                alarmHelpPage = id.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, "", alarmHelpPage, defaultHelpFile);
            }
            F1HelpFilter.ShowContextHelp();

            F1HelpFilter.SetHelpID(this, helpFile, helpKeyword, defaultHelpFile);
        }

        /// <summary>
        /// Clicking the setpoint label opens the pressure dialog.
        /// </summary>
        private void pressureSet_Click(object sender, EventArgs e)
        {
            ShowSetPressure();
        }
    }
}
