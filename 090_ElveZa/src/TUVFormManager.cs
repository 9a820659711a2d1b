/*
 * Connects one TUV detector instrument to the console host. It does this through a shared remote
 * system, and it exposes a control panel, an instrument image and startup settings. It also sends
 * some remote commands only when the instrument's firmware version allows them. Initialize must
 * run first: it stores the instrument id, derives the serial number and obtains the IRemoteTUV
 * interface that the remote-facing members depend on. Firmware checks parse the IcsVersion element
 * of the configuration XML and cache each answer in a nullable field. The startup members share
 * one TUVStartupSettings object and one TUVEquilControl, copying parameters between the saved
 * settings and the control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using INSTRUMENTIFCLib;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Per-instrument manager; one instance holds the remote interface, id and startup state for a
    /// single TUV, so members that talk to the device are usable only after Initialize has set
    /// iRemoteTUV.
    /// </summary>
    public class TUVFormManager : IStartupFormManager, ILeakDetectors, IConsoleArguments,
        ITUVFormManagerCompatibility

    {
        #region Constructor

        public TUVFormManager()
        {
        }

        #endregion

        #region Generic Interface methods and private data

        /// <summary>
        /// Expects instId in a form such as "TUV#123"; the part after the first '#' becomes the
        /// serial number shown when the long name is in use.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            // Save pointer to interface and callbacks
            parentForm = mdiParentForm;
            // The show handlers are only stored here; nothing in this class invokes them.
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;

            // Create remote interface
            if (Globals.Remote == null)
            {
                // Globals.Remote is shared by every manager, so only the first Initialize call
                // creates the remote system, using whatever ConsoleArguments held at that moment.
                Globals.Remote = new Connection().CreateRemoteSystem(consoleArgs);
            }
            // The "as" cast yields null if the remote object for this id is not an IRemoteTUV, and
            // the next line would then throw.
            iRemoteTUV = Globals.Remote.GetRemoteInterface(instId) as IRemoteTUV;
            // TopFormNodeName is read here, before serialNumber is parsed below, so the product
            // name uses whatever serialNumber held on entry.
            iRemoteTUV.ProductName = TopFormNodeName;

            // Set Serial Number to instance name
            int i = instrumentId.IndexOf("#");
            // Example: "TUV#123" gives IndexOf 3, and Remove(0, 4) leaves "123". A '#' at index 0
            // or no '#' at all (-1) fails the i > 0 test, and serialNumber keeps its previous
            // value.
            if (i > 0) serialNumber = instrumentId.Remove(0, i + 1);
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // No device level parameters - do nothing
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // No Children - do nothing
            return null;
        }

        public void LoadForms()
        {
        }

        public string TopFormNodeName
        {
            get
            {
                // The module name comes from the string resources; with useLongName set, the
                // TUVSerialNumber resource is used as a format string with serialNumber as
                // argument {0} and appended.
                string name = Resources.GetString("TUVName");
                // Append Serial Number of instrument to module name if required
                if (useLongName) name += String.Format(Resources.GetString("TUVSerialNumber"), serialNumber);
                return name;
            }
        }

        public bool UseLongName
        {
            // Write-only; it affects later reads of TopFormNodeName and each ControlPanel created
            // afterwards, not controls already built.
            set { useLongName = value; }
        }

        public void ShowForm(string formName)
        {
        }

        public string[] AdditionalForms
        {
            get { return null; }
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        public void UpdateSystemGui()
        {
        }

        /// <summary>
        /// Chooses a converter by matching the XML root name against the identity's root element
        /// names, checked in order: Calibration, NoiseDriftTest, then SampleScanResults. It returns
        /// true only if one of them matched and the converter finished.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            // Convert XML from Sample Configuration Utility to text for CDS
            bool xmlConverted = false;
            // textOut is assigned only after a converter returns. On malformed XML, a missing or
            // invalid identity, an unmatched root or a thrown exception, the caller gets an empty
            // string and false.
            textOut = string.Empty;
            try
            {
                xmlConverted = false;
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlIn);
                XmlNode xmlRoot = xmlDocument.DocumentElement;
                // Without valid identity information no root name can be matched, so every input
                // is reported as not converted.
                if ((identityInfo != null) && identityInfo.IsValid)
                {
                    // Contains, not equality, is used, so a root name that merely includes the
                    // identity's element name also matches.
                    if (xmlRoot.Name.Contains(identityInfo.RootElement("Calibration")))
                    {
                        textOut = TUVCalibrateWavelength.XmlToText(xmlIn);
                        xmlConverted = true;
                    }
                    else if (xmlRoot.Name.Contains(identityInfo.RootElement("NoiseDriftTest")))
                    {
                        textOut =TUVAnalogNoiseAndDrift.XmlToText(xmlIn);
                        xmlConverted = true;
                    }
                    else if (xmlRoot.Name.Contains(identityInfo.RootElement("SampleScanResults")))
                    {
                        textOut = TUVNewScan.XmlToText(xmlIn);
                        xmlConverted = true;
                    }
                }
            }
            catch { }
            return xmlConverted;
        }

        #endregion

        #region Control Panel Form

        /// <summary>
        /// Builds a new TUVControlPanel on every read, because each caller parents it into its own
        /// container; ConsoleArguments and InstrumentId must already be set for the connection and
        /// configuration to succeed.
        /// </summary>
        public UserControl ControlPanel
        {
            get
            {
                // Return a new instance since it gets parented
                TUVControlPanel controlPanel = new TUVControlPanel();
                controlPanel.UseLongName = useLongName;
                controlPanel.RoundedCorners = true;
                // Connects with the stored console arguments before SetConfig, so the panel is
                // configured for this instrument id over a live connection.
                controlPanel.ConnectToServer(ConsoleArguments);
                controlPanel.SetConfig(InstrumentId);
                return controlPanel;
            }
        }

        #endregion

        #region Status Control Form

        public UserControl StatusControl
        {
            get { return null; }
        }

        #endregion

        #region Counter methods and private data

        // Not supported by this module
        public ICounterControl[] CounterControls
        {
            get { return null; }
        }

        #endregion

        #region Leak sensor methods

        // Only makes sense in supporting Identity
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                if (!((identityInfo != null) && identityInfo.IsValid) ||
                    !identityInfo.HasLeakDetector) return null;

                return null;
            }
        }

        #endregion

        #region Instrument Image and Glow methods and private data

        public IInstrumentBase Instrument
        {
            // Exposes the same remote interface object that Initialize obtained; it is null before
            // Initialize.
            get { return iRemoteTUV; }
        }

        public InstrumentImage Image
        {
            get
            {
                // Created once and cached, unlike ControlPanel; the first read needs iRemoteTUV,
                // so it must follow Initialize.
                if (instrumentImage == null)
                {
                    instrumentImage = new TuvInstrumentImage(iRemoteTUV.Name);
                }
                return instrumentImage;
            }
        }

        #endregion

        #region Instrument Identifier methods

        public string InstrumentId
        {
            get { return instrumentId; }
        }

        #endregion

        #region Showing Forms

        private void ShowTUVDetectorTopForm()
        {
        }

        private void ShowTUVSchematicForm()
        {
        }

        #endregion

        #region ToolBarButton Events Handlers

        /// <summary>
        /// Toolbar handlers forward to TUVGlobals with the cached isDualMode and isLampOn flags
        /// rather than querying the device first.
        /// </summary>
        private void OnWavelengthMode(object sender, EventArgs e)
        {
            TUVGlobals.WavelengthMode(iRemoteTUV, isDualMode,identityInfo);
        }

        private void OnAutoZero(object sender, EventArgs e)
        {
            TUVGlobals.AutoZero(iRemoteTUV);
        }
        
        private void OnSetLamp(object sender, EventArgs e)
        {
            TUVGlobals.SetLamp(iRemoteTUV, isLampOn);   
        }

        #endregion

        #region Old Api Facade Methods

        /// <summary>
        /// Wraps a fresh control panel in a panel of the given size. The offsets (-3, -2) shift the
        /// control up and left, so its first three columns and two rows fall outside the panel's
        /// visible area.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel vp = new Panel();
            vp.Height = height;
            vp.Width = width;
            UserControl control = ControlPanel;
            control.Left = -3;
            control.Top = -2;
            vp.Controls.Add(control);
            return vp;
        }

        /// <summary>
        /// Empty until Initialize finds a '#' in the instrument id.
        /// </summary>
        private string serialNumber = string.Empty;
        private bool useLongName = false;
        private IParentForm iParentForm = null;
        private IRemoteTUV iRemoteTUV = null;
        private TUVDetectorTopForm tuvDetectorTopForm = null;
        private TUVSchematicForm tuvSchematicForm = null;
        private object syncObject = new object();
        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        private bool isLampOn = false;
        private bool isDualMode = false;
        private string lampStateText = String.Empty;
        private ICounterControl[] counterControls;
        private LeakDetectorUserControl[] leakDetControls;
        private const int leakDetCount = 1;
        private ConsoleToolBar systemToolBar;
        private InstrumentImage instrumentImage = null;
        private string instrumentId = String.Empty;
        /// <summary>
        /// Passed to the remote system on first creation and to each control panel; set it through
        /// ConsoleArguments before Initialize.
        /// </summary>
        private string consoleArgs = string.Empty;
        public IParameterControl FlowControl
        {
            get { return null; }
        }
        public string ConsoleArguments
        {
            get { return consoleArgs; }
            set { consoleArgs = value; }
        }
        #endregion

        #region Firmware version queries

        /// <summary>
        /// Returns the IcsVersion text and splits it on '.'. For example, "1.45.2" gives major 1
        /// and minor 45, and "1" gives minor 0. An unparsable part leaves 0 because TryParse writes
        /// 0 on failure. "1.5" gives minor 5, not 50.
        /// </summary>
        private string IcsVersion(out int major, out int minor)
        {
            string icsVersion = null;
            minor = major = 0;
            try
            {
                string configXml = iRemoteTUV.ConfigurationXml;
                // Empty or null configuration XML leaves the result null and both numbers 0, which
                // every version check treats as no match.
                if (!string.IsNullOrEmpty(configXml)) // may be null, especially for clients
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(configXml);
                    XmlNode instConfigXml = xmldoc.DocumentElement;
                    XmlNode icsVersionXml = instConfigXml["IcsVersion"];
                    if (icsVersionXml != null)
                    {
                        icsVersion = icsVersionXml.InnerText;
                        if (!string.IsNullOrEmpty(icsVersion))
                        {
                            string[] parts = icsVersion.Split('.');
                            int.TryParse(parts[0], out major);
                            if (parts.Length > 1) int.TryParse(parts[1], out minor);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including malformed XML or a null iRemoteTUV, resets all outputs,
                // so callers see the same result as for missing version data.
                icsVersion = null;
                minor = major = 0;
            }
            return icsVersion;
        }

        /// <summary>
        /// Null means not yet computed; once set, the answer is kept for the lifetime of this
        /// manager, even if it was computed from empty version data.
        /// </summary>
        private bool? _IsServer131 = null;
        public bool IsServer131
        {
            get
            {
                if (!_IsServer131.HasValue)
                {
                    int major, minor;
                    string icsVersion = IcsVersion(out major, out minor);
                    // True only for exactly 1.31; for example, 1.3 parses as minor 3 and gives
                    // false.
                    _IsServer131 = (major == 1 && minor == 31);
                }
                return _IsServer131 == true;
            }
        }
        private bool? _IsServer140 = null;
        private bool? _IsServer140OrLater = null;
        /// <summary>
        /// Return true if firmware version is 1.40 (orLater==false) or 1.40+ (orLater==true);
        /// </summary>
        /// <param name="orLater">true=1.40+, false=1.40 only</param>
        /// <returns></returns>
        public bool IsServer140(bool orLater)
        {
            // Each flag has its own cache, so calling with true and with false can each parse the
            // configuration XML once.
            if (!(orLater ? _IsServer140OrLater : _IsServer140).HasValue)
            {
                int major, minor;
                string icsVersion = IcsVersion(out major, out minor);
                // Example for 1.45: orLater gives true (45 >= 40) and exact gives true (40 <= 45 <
                // 50). For 2.05: orLater is true through major > 1, while exact is false.
                if (orLater)
                    _IsServer140OrLater = (major > 1 || (major == 1 && minor >= 40));
                else
                    _IsServer140 = (major == 1 && 40 <= minor && minor < 50);

            }
            return (orLater ? _IsServer140OrLater : _IsServer140) == true;
        }
        private bool? _IsServer150 = null;
        private bool? _IsServer150OrLater = null;
        /// <summary>
        /// Return true if firmware version is 1.50 (orLater==false) or 1.50+ (orLater==true);
        /// </summary>
        /// <param name="orLater">true=1.50+, false=1.50 only</param>
        /// <returns></returns>
        public bool IsServer150(bool orLater)
        {
            // Same scheme as IsServer140. The exact band is 1.50 to 1.59, and orLater accepts any
            // major above 1 or 1.50 and up.
            if (!(orLater ? _IsServer150OrLater : _IsServer150).HasValue)
            {
                int major, minor;
                string icsVersion = IcsVersion(out major, out minor);
                if (orLater)
                    _IsServer150OrLater = (major > 1 || (major == 1 && minor >= 50));
                else
                    _IsServer150 = (major == 1 && 50 <= minor && minor < 60);

            }
            return (orLater ? _IsServer150OrLater : _IsServer150) == true;
        }
        private bool? _IsServer160 = null;
        private bool? _IsServer160OrLater = null;
        /// <summary>
        /// Return true if firmware version is 1.60 (orLater==false) or 1.60+ (orLater==true);
        /// </summary>
        /// <param name="orLater">true=1.60+, false=1.60 only</param>
        /// <returns></returns>
        public bool IsServer160(bool orLater)
        {
            // Same scheme again. The exact band is 1.60 to 1.69, and orLater accepts any major
            // above 1 or 1.60 and up.
            if (!(orLater ? _IsServer160OrLater : _IsServer160).HasValue)
            {
                int major, minor;
                string icsVersion = IcsVersion(out major, out minor);
                if (orLater)
                    _IsServer160OrLater = (major > 1 || (major == 1 && minor >=60));
                else
                    _IsServer160 = (major == 1 && (60<=minor && minor<70));

            }
            return (orLater ? _IsServer160OrLater : _IsServer160) == true;
        }

        string _ServerVersion = null;
        public string ServerVersion
        {
            get
            {
                // Cached only when non-empty, so a null or empty version is looked up again on
                // every read.
                if (string.IsNullOrEmpty(_ServerVersion))
                {
                    int major, minor;
                    _ServerVersion = IcsVersion(out major, out minor);
                }
                return _ServerVersion;
            }
        }

        string _ClientVersion = null;
        public string ClientVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_ClientVersion))
                {
                    // The empty string is only a placeholder during the lookup; it is replaced
                    // either by the file version or by null on failure, and both lead to a retry
                    // on the next read.
                    _ClientVersion = "";
                    try
                    {
                        // Looks for "<ProductRoot>Server.exe" in the settings' bin directory and
                        // reports that executable's file version, not the firmware version.
                        string fn = string.Format("{0}\\{1}Server.exe", AcquitySettings.BinDirectory,Identity.Info().ProductRoot);
                        FileVersionInfo v = FileVersionInfo.GetVersionInfo(fn);
                        _ClientVersion = v.FileVersion;
                    }
                    catch (Exception)
                    {
                        _ClientVersion = null;
                    }
                }
                return _ClientVersion;
            }
        }

        #endregion

        #region Firmware V1.31

        #endregion

        #region Firmware V1.40


        bool? _ShutterIdleEnabled = null;
        public bool ShutterIdleEnabled 
        {
            get
            {
                if (IsServer140(orLater: true))
                {
                }
                return _ShutterIdleEnabled == true;
            }
        }

        // Should not be called if this feature is not supported by instrument
        public ServerLibEnum.TUVFilterPosition FilterPosition
        {
            get
            {
                // OrderFilter is the value returned whenever neither firmware branch changes pos.
                ServerLibEnum.TUVFilterPosition pos = ServerLibEnum.TUVFilterPosition.OrderFilter;
                if (IsServer140(orLater: false))
                {
                }
                else if (IsServer150(orLater: true))
                {
                }
                return pos;
            }
            set
            {
                // Forwards to SetFilterPosition, which chooses what to do from the firmware
                // version.
                SetFilterPosition(value);
            }
        }

        public string FilterPositionText
        {
            get
            {
                string text = "";
                if (IsServer140(orLater: true))
                {
                }
                return text;
            }
        }

        #endregion

        #region Firmware v1.31 and v1.40 (Air Blot schedule09)

        #endregion

        #region Firmware v1.50

        bool? _SupportsReducedIO = null;
        public bool SupportsReducedIO
        {
            get
            {
                if (IsServer150(orLater: true))
                {
                }
                return _SupportsReducedIO == true;
            }
        }

        bool? _SupportsTempControl = null;
        public bool SupportsTempControl
        {
            get
            {
                if (IsServer150(orLater: true))
                {
                }
                return _SupportsTempControl == true;
            }
        }

        bool? _SupportsLampMemDevice = null;
        public bool SupportsLampMemDevice
        {
            get
            {
                if (IsServer150(orLater: true))
                {
                }
                return _SupportsLampMemDevice == true;
            }
        }

        bool? _SupportsFlowCellMemDevice = null;
        public bool SupportsFlowCellMemDevice
        {
            get
            {
                if (IsServer150(orLater: true))
                {
                }
                return _SupportsFlowCellMemDevice == true;
            }
        }

        bool? _SupportCoolerHardware = null;
        public bool SupportCoolerHardware
        {
            get
            {
                if (IsServer150(orLater: true))
                {
                }
                return _SupportCoolerHardware == true;
            }
        }

        #endregion

        #region W2489.TUVDetector140 Private methods

        #region Set and Get interface functions
        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            if (IsServer150(orLater: true))
            {
            }
            return;
        }
        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            tempControllerSetting = 0;
            if (IsServer150(orLater: true))
            {
            }
            return false;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            if (IsServer150(orLater: true))
            {
            }
            return;
        }
        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            lampMemDevReq = false;
            if (IsServer150(orLater: true))
            {
            }
            return false;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            if (IsServer150(orLater: true))
            {
            }
            return;
        }
        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            flowCellMemDevReq = false;
            if (IsServer150(orLater: true))
            {
            }
            return false;
        }

        public bool SetClockTime(uint time)
        {
            // 1.50 function
            if (IsServer150(orLater: true))
            {
            }
            return false;
        }

        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            if (IsServer150(orLater: true))
            {
            }
        }
        #endregion
        #region Set functions
        /// <summary>
        /// The remote call is made only for firmware 1.31 or 1.40 to 1.49, and only for ChA or ChB;
        /// any other channel value sends nothing.
        /// </summary>
        public void SetWavelength(ServerLibEnum.TUVChannel ch, float wavelength)
        {
            // IsServer131 is tested first; when it is true, short-circuit evaluation skips the
            // IsServer140 lookup.
            if (IsServer131 || IsServer140(orLater: false))
            {
                switch (ch)
                {
                    case ServerLibEnum.TUVChannel.ChA:
                        iRemoteTUV.SetWavelength(ServerLibEnum.TUVChannel.ChA, wavelength);
                        break;
                    case ServerLibEnum.TUVChannel.ChB:
                        iRemoteTUV.SetWavelength(ServerLibEnum.TUVChannel.ChB, wavelength);
                        break;
                }
            }
            else if (IsServer150(orLater: true))
            {
            }
        }

        /// <summary>
        /// Same version gate as SetWavelength; only the DualWavelength and SingleWavelength modes
        /// are forwarded, and other mode values send nothing.
        /// </summary>
        public void SetMode(ServerLibEnum.TUVWavelengthMode mode)
        {
            if (IsServer131 || IsServer140(orLater: false))
            {
                switch (mode)
                {
                    case ServerLibEnum.TUVWavelengthMode.DualWavelength:
                        iRemoteTUV.SetMode(ServerLibEnum.TUVWavelengthMode.DualWavelength);
                        break;
                    case ServerLibEnum.TUVWavelengthMode.SingleWavelength:
                        iRemoteTUV.SetMode(ServerLibEnum.TUVWavelengthMode.SingleWavelength);
                        break;
                }
            }
            else if (IsServer150(orLater: true))
            {
            }
        }

        /// <summary>
        /// Same version gate; the cancel is sent for ChA or ChB only.
        /// </summary>
        public void CancelAutoZero(ServerLibEnum.TUVChannel ch)
        {
            if (IsServer131 || IsServer140(orLater: false))
            {
                switch (ch)
                {
                    case ServerLibEnum.TUVChannel.ChA:
                        iRemoteTUV.CancelAutoZero(ServerLibEnum.TUVChannel.ChA);
                        break;
                    case ServerLibEnum.TUVChannel.ChB:
                        iRemoteTUV.CancelAutoZero(ServerLibEnum.TUVChannel.ChB);
                        break;
                }
            }
            else if (IsServer150(orLater: true))
            {
            }
        }

        /// <summary>
        /// The remote call is made only for firmware 1.31 or 1.40 to 1.49. Each switch is sent by
        /// name; unlisted values send nothing.
        /// </summary>
        public void SetSwitchState(ServerLibEnum.TUVSwitches sw, bool bOn)
        {
            if (IsServer131 || IsServer140(orLater: false))
            {
                switch (sw)
                {
                    case ServerLibEnum.TUVSwitches.eSw1:
                        iRemoteTUV.SetSwitchState(ServerLibEnum.TUVSwitches.eSw1, bOn);
                        break;
                    case ServerLibEnum.TUVSwitches.eSW2:
                        iRemoteTUV.SetSwitchState(ServerLibEnum.TUVSwitches.eSW2, bOn);
                        break;
                }
            }
            else if (IsServer150(orLater: true))
            {
            }
        }

        public void SetFilterConfig(bool shutterIdleEnabled)
        {
            if (IsServer140(orLater: true))
            {
            }
        }

        public void SetFilterPosition(ServerLibEnum.TUVFilterPosition pos)
        {
            if (IsServer140(orLater: false))
            {
            }
            else if (IsServer150(orLater: true))
            {
            }
        }

        #endregion
        #endregion

        #region W2489.TUVDetector140+ Public methods
        #endregion

        #region ICS Remote interface functions
        #region Time functions
        #endregion
        #region Counter functions
        #endregion
        #region Temperature functions
        #endregion
        #region W2489.TUVDetector150+ ICS function calls
        #region Set functions
        #endregion
        #endregion
        #endregion

        #region CharacterizeControl and EquilControl methods 

        /// <summary>
        /// Always null; the host gets no characterize control from this module.
        /// </summary>
        public UserControl CharacterizeControl
        {
            get { return null; }
        }

        public UserControl EquilControl
        {
            get
            {
                // Built once and reused, so the startup members below all read and write the same
                // control instance.
                if (tuvEquilControl == null) tuvEquilControl = new TUVEquilControl();
                return tuvEquilControl;
            }
        }

        #endregion

        #region LoadSettings, Get and PrimeControl methods and private data

        public void LoadSettings()
        {
        }

        /// <summary>
        /// Always null, whatever parameter is requested.
        /// </summary>
        public string Get(string parameter)
        {
            return null;
        }

        public UserControl PrimeControl
        {
            get { return null; }
        }

        #endregion

        #region messageLog methods and private data

        public MessageLog Log
        {
            get { return log; }
            set { log = value; }
        }

        #endregion

        #region Set, UpdateData and Validate methods 

        public void Set(string parameter, string value)
        {
        }

        public void UpdateData(bool readFromForms)
        {
        }

        /// <summary>
        /// Always succeeds with an empty message.
        /// </summary>
        public bool Validate(out string msg)
        {
            msg = "";
            return true;
        }

        public XmlDocument doc
        {
            // A new empty document on every read, so changes made to a returned document are not
            // kept.
            get { return new XmlDocument(); }
        }

        #endregion

        #region IStartupFormPackage methods and private data

        public bool AdvanceStartup()
        {
            return true;
        }

        /// <summary>
        /// Needs Log and RestoreSettings to have run first, since log and tuvStartupSettings are
        /// dereferenced here; the nano defaults are then pushed into the equilibration control.
        /// </summary>
        public void DefaultNanoSettings()
        {
            // Posted before the defaults are applied, so the log entry appears even if applying
            // them throws.
            log.Post(this, "Setting nano defaults");
            tuvStartupSettings.SetNanoDefaults();
            (EquilControl as TUVEquilControl).Apply(tuvStartupSettings.parameters);
        }

        /// <summary>
        /// Same order as DefaultNanoSettings: reset the shared settings, then refresh the
        /// equilibration control from them.
        /// </summary>
        public void DefaultSettings()
        {
            log.Post(this, "Setting defaults");
            tuvStartupSettings.SetDefaults();
            (EquilControl as TUVEquilControl).Apply(tuvStartupSettings.parameters);
        }

        public void InterruptStartup()
        {
        }

        public bool LogResult(string functionName, string instrumentName, string context)
        {
            return true;
        }

        /// <summary>
        /// The only place that creates tuvStartupSettings, so it must precede DefaultSettings,
        /// DefaultNanoSettings, StoreSettings and RunStartup.
        /// </summary>
        public void RestoreSettings()
        {
            if (tuvStartupSettings == null) tuvStartupSettings = new TUVStartupSettings(instrumentId);
            // Restore loads the saved parameters before the control is refreshed, so the control
            // shows the restored values.
            tuvStartupSettings.Restore();
            (EquilControl as TUVEquilControl).Apply(tuvStartupSettings.parameters);
        }

        /// <summary>
        /// Applies the saved lamp state to the instrument and reports success at once. With no
        /// remote interface it still returns true after logging.
        /// </summary>
        public bool RunStartup()
        {
            log.Post(this, "RunStartup() begins");
            if (iRemoteTUV != null)
            {
                iRemoteTUV.SetLamp(tuvStartupSettings.parameters.lampOn);
            }
            return true;
        }

        public string Settings
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Stage values are stored from integers set through StartupStage, which casts without
        /// checking range.
        /// </summary>
        enum Stage
        {
            Null,
            SettingMethod
        }

        /// <summary>
        /// The setter takes effect only while StartupState is Null; at any other state the
        /// assignment is ignored.
        /// </summary>
        public int StartupStage
        {
            get { return (int)startupStage; }
            set 
            { 
                if (StartupState == StState.Null)
                {
                    startupStage = (Stage)value;
                }
            }
        }

        public StState StartupState
        {
            get { return startupState; }
        }

        /// <summary>
        /// Copies the current control values into the shared parameters before Store, so what is
        /// persisted matches what the user sees in the equilibration control.
        /// </summary>
        public void StoreSettings()
        {
            (EquilControl as TUVEquilControl).Retrieve(tuvStartupSettings.parameters);
            tuvStartupSettings.Store();
        }

        private MessageLog log = null;
        private TUVEquilControl tuvEquilControl = null;
        private TUVStartupSettings tuvStartupSettings = null;
        /// <summary>
        /// Read once when the manager is constructed; later identity changes are not seen by this
        /// instance.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        private Stage startupStage = Stage.Null;
        private StState startupState = StState.Null;

        #endregion
    }

    /// <summary>
    /// Instrument picture with two LED boxes; images come from identity settings when provided,
    /// else from the built-in resource names.
    /// </summary>
    public class TuvInstrumentImage : InstrumentImage
    {
        /// <summary>
        /// Static, so the identity is read once for the type and shared by every image.
        /// </summary>
        private static IdentityInfo identityInfo = Identity.Info();

        #region Constructor, Dispose and Initialization

        /// <summary>
        /// Designer constructor; it builds the child controls but sets no images or LEDs.
        /// </summary>
        public TuvInstrumentImage()
        {
            try
            {
                 InitializeComponent();
            }
            catch (Exception ex)
            {
                // Errors are traced rather than thrown, so the designer can still open the
                // control.
                TraceLog.WriteException(ex);
            } 
        }

        public TuvInstrumentImage(string moduleName) : base(moduleName)
        {
            try
            {
                InitializeComponent();
                pictureBox = tuvPictureBox;
                ToolTipText = Resources.GetString("TUVName");

                // default
                string unGlowed = "ElveZa.Images.Tuv.gif";
                string glowed = "ElveZa.Images.TUVglow.gif";

                // overide default with Identity.Info() settings
                string InstrumentImage = identityInfo.GetIdentityString("InstrumentImage");
                // Only a non-null, non-empty identity string replaces the default resource name.
                if (InstrumentImage != string.Empty && !(InstrumentImage is null))
                {
                    unGlowed = InstrumentImage;
                }
                string InstrumentImageGlow = identityInfo.GetIdentityString("InstrumentImageGlow");
                if (InstrumentImageGlow != string.Empty && !(InstrumentImageGlow is null))
                {
                    glowed = InstrumentImageGlow;
                }

                // Images are first sought through LoadImagesFromUIAssy; only if that returns false
                // are the names treated as manifest resources of this assembly.
                if (!LoadImagesFromUIAssy(unGlowed, glowed))
                {
                    Assembly assembly = this.GetType().Assembly;
                    Stream im = assembly.GetManifestResourceStream(unGlowed);
                    // GetManifestResourceStream returns null for an unknown name, and the Bitmap
                    // constructor then throws; the outer catch swallows it, leaving the image
                    // without bitmaps.
                    bitmap = new System.Drawing.Bitmap(im);
                    im = assembly.GetManifestResourceStream(glowed);
                    bitmapHighLighted = new System.Drawing.Bitmap(im);

                }

                // The two LED boxes and their original locations are stored in the same order, so
                // index 0 and 1 refer to the same LED in both arrays.
                leds = new PictureBox[] {ledPictureBox1, ledPictureBox2 };
                ledLocations = new Point[] { ledPictureBox1.Location, ledPictureBox2.Location };

                // The count of 2 matches the two entries in leds and ledLocations.
                InitializeBase(2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer container only for explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TuvInstrumentImage));
            this.tuvPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tuvPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tuvPictureBox
            // 
            resources.ApplyResources(this.tuvPictureBox, "tuvPictureBox");
            this.tuvPictureBox.Name = "tuvPictureBox";
            this.tuvPictureBox.TabStop = false;
            // 
            // ledPictureBox1
            // 
            resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.TabStop = false;
            // 
            // ledPictureBox2
            // 
            resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.TabStop = false;
            // 
            // TuvInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.tuvPictureBox);
            this.Name = "TuvInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.tuvPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Private members

        private PictureBox tuvPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }

    /// <summary>
    /// User interface for TUV lamp counter device
    /// </summary>
    public class TUVLampCounterControl : PMIUserControl
    {
        #region Fields

        // Pointers to Interface to access implementation to device
        private IRemoteTUV iRemoteTUV = null;

        // Identity information
        private IdentityInfo identityInfo = Identity.Info();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TUVLampCounterControl()
        {
            // Caption and units come from string resources at construction, before any remote
            // interface is assigned.
            caption.Text = Resources.GetString("TUVLampCounter_Caption");
            counter.Units = Resources.GetString("TUVLampCounter_Units");
            // The counter part of events is automatically handled by base call
            counter.Click += new EventHandler(lampCounter_Click);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Refresh user interface using latest values from device
        /// </summary>
        public override void UpdateControl()
        {
            // Needs RemoteTUV to be set. A null interface, malformed XML or a missing element
            // throws, and the catch below leaves the counter as it was or partly updated.
            try
            {
                // Get device status XML fragment and convert to XMLDocument for easy parsing
                string tuvPXml = iRemoteTUV.TuvStatusXml;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(tuvPXml);
                XmlNode TUVXmlElement = doc.DocumentElement;
                // Invariant culture means "1234.5" parses with a dot decimal separator regardless
                // of the user's locale.
                counter.Value = Convert.ToDouble(TUVXmlElement["LampHours"].InnerText,
                    System.Globalization.NumberFormatInfo.InvariantInfo);
                // The value is set before the threshold is parsed, so a missing LampHoursThreshold
                // element still leaves the new lamp hours shown.
                double threshold = Convert.ToDouble(TUVXmlElement["LampHoursThreshold"].InnerText,
                    System.Globalization.NumberFormatInfo.InvariantInfo);
                counter.Threshold = threshold;
            }
            catch (Exception)
            {
               
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Process lamp counter Click event
        /// </summary>
        /// <param name="sender">Triggering object</param>
        /// <param name="e">Arguments associated with event</param>
        private void lampCounter_Click(object sender, EventArgs e)
        {
            // Opens a dialog seeded from the counter and sends a new threshold only when the user
            // confirms with OK.
            try
            {
                // Collect new value desired from user
                SetMaintenanceLevelForm slLampForm = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"),
                    counter, identityInfo, "HelpID_LampLife");
                slLampForm.Title = Resources.GetString("LampCounter_Caption");
                // The user may choose a threshold from 0 to 50000 hours; the chosen setting is
                // cast to int before it is sent.
                slLampForm.Minimum = 0;
                slLampForm.Maximum = 50000;
                if (slLampForm.ShowDialog() == DialogResult.OK)
                    iRemoteTUV.SetLampHoursThreshold((int)slLampForm.Setting);
            }
            catch (Exception ex)
            {
                // Failures, including a null remote interface, are traced rather than shown to the
                // user.
                TraceLog.WriteException(ex);
            }
        }

        #endregion

        #region IRemoteTUV methods and private data

        /// <summary>
        /// Get or set IRemoteTUV interface
        /// </summary>
        public IRemoteTUV RemoteTUV
        {
            get { return iRemoteTUV; }
            // Must be assigned before UpdateControl or a click on the counter, both of which use
            // it.
            set { iRemoteTUV = value; }
        }

        #endregion
    }
}
