/*
 * Manages the console side of one PDA detector. Initialize binds the object to a remote instrument
 * and to the host MDI window. Navigator callbacks and ShowForm open two MDI forms, which are
 * created on first use. UpdateSystemGui polls status XML to set the lamp toolbar button and the
 * instrument image LEDs. The version-handling members read the server's ICS version from its
 * configuration XML. Depending on that version, they call one of two spellings of a remote member,
 * skip the call, or fall back to values kept locally. Initialize must run first, because most
 * members dereference the remote proxy and the compatibility holder it creates.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using ElveZa;
using ElveZa.Remote;
using ElveZa.CommonForms;
using ElveZa.PlotControl;
using ServerLibEnum = ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    public class PDAFormManager : IStartupFormManager, Remote.IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, IPDAFormManagerCompatibility, ICompatibility
    {
        #region Private Properties
        /// <summary>
        /// Created together with PDASchematicForm by LoadForms and kept for the life of this
        /// manager. Each later show reuses this instance.
        /// </summary>
        private PDADetectorTopForm PDADetectorTopForm = null;
        private PDASchematicForm PDASchematicForm = null;
        /// <summary>
        /// Remote proxy set by Initialize. Most members call it directly. Some members check for
        /// null, but many do not, so they fail if Initialize has not run.
        /// </summary>
        private IRemotePDA iRemotePDA = null;
        /// <summary>
        /// Kept by SetSystemToolBar so that UpdateSystemGui can refresh the lamp button state on
        /// each poll.
        /// </summary>
        private ConsoleToolBar systemToolBar;
        /// <summary>
        /// Text after the first '#' in the instrument ID. TopFormNodeName shows it when the long
        /// name is enabled.
        /// </summary>
        private string serialNumber = string.Empty;
        private bool useLongName = false;

        /// <summary>
        /// Set by casting parentForm in LoadForms. The show methods use it to freeze painting and
        /// set captions.
        /// </summary>
        private IParentForm iParentForm = null;
        /// <summary>
        /// Guards the lazy creation in LoadForms, so concurrent callers cannot create either form
        /// twice.
        /// </summary>
        private object syncObject = new object();

        /// <summary>
        /// Built on the first CounterControls access and returned unchanged afterwards.
        /// </summary>
        private ICounterControl[] counterControls;

        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;

        private MessageLog log = null;
        /// <summary>
        /// Created only by RestoreSettings. DefaultSettings, DefaultNanoSettings, RunStartup and
        /// StoreSettings all dereference it, so RestoreSettings must run before them.
        /// </summary>
        private PDAStartupSettings pdaStartupSettings = null;
        /// <summary>
        /// Captured once at construction. XmlToText and LeakDetControls check that it is non-null
        /// and valid before using it.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        #endregion

        /// <summary>
        /// Derived from lampState on each UpdateSystemGui poll. OnSetLamp passes it to
        /// PDAGlobals.SetLamp, so the button acts on the state from the last poll.
        /// </summary>
        private bool isLampOn = false;
        private string lampState = string.Empty;

        #region Version Handling Properties
        /// <summary>
        /// Holds local copies of values that older servers cannot store or report. Initialize
        /// creates it before the ProductName assignment, which writes into it.
        /// </summary>
        private PDAFormManagerCompatibility compat = null;
        #endregion

        public PDAFormManager() { }

        /// <summary>
        /// Created lazily by Image. UpdateSystemGui updates the LEDs only after Image has been read
        /// at least once.
        /// </summary>
        InstrumentImage instrumentImage = null;
        string instrumentId = "PDA";
        /// <summary>
        /// Used by Initialize when it looks up the remote instrument, so ConsoleArguments must be
        /// assigned before Initialize for it to take effect.
        /// </summary>
        string consoleArgs = string.Empty;
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            // The order below matters. The remote proxy must exist before ProductName is assigned,
            // because that setter queries the server version through it.
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;          
            instrumentId = instId;

            compat = new PDAFormManagerCompatibility();

            // The cast is an 'as' cast, so the field is null if the adapter does not implement
            // IRemotePDA. Later unguarded members would then throw.
            iRemotePDA = Globals.GetRemoteInstrument<CachedRemotePDAAdapter>(consoleArgs, instrumentId) as IRemotePDA;
                                         
            // For remote use.
            ProductName = TopFormNodeName;

            // The serial number is only taken when '#' is after the first character. For example,
            // "PDA#1234" gives "1234", while "#1234" or "PDA" leave it empty.
            int index = instrumentId.IndexOf("#");
            if (index > 0)
                serialNumber = instrumentId.Remove(0, index + 1);
        }

        /// <summary>
        /// Register callback methods for sub-systems.
        /// </summary>
        /// <param name="navigatorTree"></param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Inside the English resource context, the callback keys are built from English
            // strings. They therefore match the English node Names set by
            // GetSubSystemNavigatorNode, whatever the UI culture.
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(
                    TopFormNodeName,
                    new ConsoleTreeView.TreeViewDelegate(ShowPDADetectorTopForm));

                // The child key is the parent key and the child name joined by '|', which mirrors
                // the tree path of the interactive display node.
                navigatorTree.SetCallback(
                    TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
                    new ConsoleTreeView.TreeViewDelegate(ShowPDASchematicForm));
            }
        }

        /// <summary>
        /// Get sub-system navigator tree node for Method Configuration.
        /// </summary>
        /// <returns></returns>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // The visible Text uses the current-culture display name. The Name is overwritten
            // below with the English string so that it lines up with the keys registered in
            // RegisterCallbacks.
            string iGraphPage = Resources.GetString("InteractiveDisplayName");

            TreeNode node = new TreeNode(iGraphPage);
            node.Name = iGraphPage;

            TreeNode[] iGraphPageNode = new TreeNode[] { node };
            TreeNode rootNode = new TreeNode(TopFormNodeName, iGraphPageNode);

            // The tag casts the remote proxy to IInstrumentBase2. An InvalidCastException is
            // thrown if the proxy does not implement that interface.
            rootNode.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);

            using (new EnglishResourceContext())
            {
                node.Name = Resources.GetString("InteractiveDisplayName");
                rootNode.Name = TopFormNodeName;
            }

            return rootNode;
        }

        /// <summary>
        /// This method loads PDA forms.
        /// </summary>
        public void LoadForms()
        {
            // The cast throws if the host window does not implement IParentForm. The show methods
            // depend on this field.
            iParentForm = (IParentForm)parentForm;
            lock (syncObject)
            {
                // For PDADetector subsystem top form.
                if (this.PDADetectorTopForm == null)
                {
                    // The top form is created first because the schematic form below takes it as a
                    // constructor argument. Toolbar clicks on both forms are routed to the
                    // showSystem handler given to Initialize.
                    this.PDADetectorTopForm = new PDADetectorTopForm(iRemotePDA);
                    this.PDADetectorTopForm.MdiParent = parentForm;
                    this.PDADetectorTopForm.Dock = DockStyle.Fill;
                    this.PDADetectorTopForm.toolbar.ToolButtonClick += showSystem;
                }

                // For PDADetector interactive string diagram form.
                if (this.PDASchematicForm == null)
                {
                    this.PDASchematicForm = new PDASchematicForm(iRemotePDA, this.PDADetectorTopForm);
                    this.PDASchematicForm.MdiParent = parentForm;
                    this.PDASchematicForm.Dock = DockStyle.Fill;
                    this.PDASchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        /// <summary>
        /// Get top navigation tree node for PDADetector subsystem.
        /// </summary>
        public string TopFormNodeName
        {
            get
            {
                // The value is recomputed on every read. Changing UseLongName or serialNumber
                // changes the name that navigator lookups and captions compare against.
                string name = Resources.GetString("PDAName");

                if (useLongName)
                {
                    // The resource string is used as a format pattern with serialNumber as
                    // argument {0}, and the result is appended to the short name.
                    name += string.Format(Resources.GetString("PDASerialNumber"), serialNumber);
                }

                return name;
            }
        }

        public bool UseLongName
        {
            set { useLongName = value; }
        }

        /// <summary>
        /// Show form, called by central naviagtor.
        /// </summary>
        /// <param name="formName">node name clicked in navigator</param>
        public void ShowForm(string formName)
        {
            // A node name that matches neither the top node name nor the current-culture
            // interactive display name is ignored.
            if (formName == TopFormNodeName)
                ShowPDADetectorTopForm();
            else if (formName == Resources.GetString("InteractiveDisplayName"))
                ShowPDASchematicForm();
        }

        /// <summary>
        /// Gets any additional forms
        /// </summary>
        public string[] AdditionalForms
        {
            get { return null; }
        }

        /// <summary>
        /// Add the lamp button to the system tool bar and connect its event handler.
        /// </summary>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // With a null toolbar, no button is added, but the field is still overwritten with
            // null below.
            if (toolBar != null)
            {
                //We have to add system tool button before attach the form to Central Navigator.
                //otherwise, the system tool button can not be displayed.
                string name = iRemotePDA.Name;
                // The button caption is the remote instrument name, a separator resource and the
                // lamp button resource. The same name is passed as the delegate context below.
                string serviceLampButton = name + Resources.GetString("COLUMN") + Resources.GetString("PDASystemLampButton");

                toolBar.AddButton(
                    ConsoleToolBar.ToolButton.Lamp,
                    serviceLampButton,
                    "PDA_SetLamp");

                toolBar.SetButtonDelegate(
                    ConsoleToolBar.ToolButton.Lamp,
                    new ConsoleToolBar.ToolButtonDelegate(OnSetLamp),
                    name);
            }

            // Stored even when null. UpdateSystemGui passes this value to
            // PDAGlobals.SetLampControl on every poll.
            this.systemToolBar = toolBar;
        }

        /// <summary>
        /// Set the Instrument menu (from the MenuControl)
        /// </summary>
        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        /// <summary>
        /// This method updates GUI, called by central navigator.
        /// </summary>
        public void UpdateSystemGui()
        {
            try
            {
                // The status XML comes through PDAGlobals.Compat, keyed by the instrument name,
                // not through this manager's own PDAStatusXml property.
                string statusXml = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;

                // Parse status xml.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(statusXml);
                XmlNode root = xmlDoc.DocumentElement;

                bool isOffline = !iRemotePDA.IsOnLine;

                // A missing Lamp or LedState element throws a NullReferenceException. The catch
                // below logs it, and any fields already updated in this poll keep their new
                // values.
                lampState = root["Lamp"].InnerText;
                // Lighting, warm-up and on all count as lit, so the lamp button treats a lamp that
                // is still warming up as already on.
                isLampOn = (lampState == Resources.GetString("LampState_Lighting")
                    || lampState == Resources.GetString("LampState_Warmup")
                    || lampState == Resources.GetString("LampState_On"));

                PDAGlobals.SetLampControl(systemToolBar, isOffline, root, iRemotePDA.Name);                

                if (instrumentImage != null)
                {
                    // The first LED shows only online state, green or off. The second LED is
                    // copied from the server's LedState text.
                    string modeLedState = "Off";
                    if (!isOffline)
                    {
                        modeLedState = "Green";
                    }

                    instrumentImage.UpdateLedStates(new string[] { modeLedState, root["LedState"].InnerText });
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This method retrieved a string from the Xml provided.  If the string cannot be retrieved
        /// an empty string is returned.
        /// </summary>
        /// <param name="xmlIn">input xml string</param>
        /// <param name="textOut">output text</param>
        /// <returns>true if indentification of XML passed, false otherwise</returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            // Defaults give (false, "") for an invalid identity, for a root that matches no known
            // type, and for any parse or formatter exception.
            bool result = false;
            textOut = string.Empty;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlIn);
                XmlNode root = xmlDoc.DocumentElement;

                if (identityInfo != null && identityInfo.IsValid)
                {
                    // Matching is by substring of the root element name and runs in this order, so
                    // a root name matching more than one pattern is handled by the first branch
                    // that matches.
                    if (root.Name.Contains(identityInfo.RootElement("Calibration")))
                    {
                        textOut = PDACalibrateWavelength.XmlToText(xmlIn);
                        result = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("NoiseAndDriftResults")))
                    {
                        textOut = NoiseDriftDiagSimplified.XmlToText(xmlIn);
                        result = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("MercuryCalibration")))
                    {
                        textOut = PDAMercuryCalibration.XmlToText(xmlIn);
                        result = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("CalibrationVerification")))
                    {
                        textOut = PDACalibrationVerification.XmlToText(xmlIn);
                        result = true;
                    }
                }                
            }
            catch
            {
                textOut = "";
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A new panel is built and connected on every read. Callers own the returned control.
        /// </summary>
        public UserControl ControlPanel
        {
            get
            {
                // The control connects using the current ConsoleArguments and is configured for
                // this instrument ID.
                PDAControlPanel control = new PDAControlPanel(instrumentId);
                control.UseLongName = useLongName;
                control.RoundedCorners = true;
                control.ConnectToServer(ConsoleArguments);
                control.SetConfig(InstrumentId);
                return control;
            }
        }

        public UserControl StatusControl
        {
            get
            {
                return new PDAStatusControl(iRemotePDA, useLongName);
            }
        }

        public ICounterControl[] CounterControls
        {
            get
            {
                PDALampCounterControl lampCounterCtrl = new PDALampCounterControl();
                lampCounterCtrl.RemotePDA = iRemotePDA;

                // The array is created once. Every later read returns that same array and its
                // first control.
                if (counterControls == null)
                {
                    counterControls = new ICounterControl[] { lampCounterCtrl };
                }

                return counterControls;
            }
        }

        private LeakDetectorUserControl[] leakDetControls;
        private const int leakDetCount = 1;
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                // check if leak detectors are present
                if (identityInfo == null || !identityInfo.IsValid || !identityInfo.HasLeakDetector)
                    return null;

                try
                {
                    // Status XML is fetched and parsed before the controls are built. Any failure
                    // is logged, and the existing array is returned, which is null on the first
                    // call.
                    string instrStatusXml = iRemotePDA.StatusXml;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(instrStatusXml);
                    XmlNode root = xmlDoc.DocumentElement;
                    if (leakDetControls == null)
                    {
                        // leakDetCount is 1, so one control is built with Index 0. Its
                        // LeakDetector is the remote proxy cast with 'as', which gives null if the
                        // proxy does not implement ILeakDetector.
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];
                        for (int i = 0; i < leakDetCount; i++)
                        {
                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = this.InstrumentId;
                            leakDetControls[i].Name = Resources.GetString("PDAName");
                            leakDetControls[i].LeakDetector = iRemotePDA as ILeakDetector;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "PDAFormManager");
                }
                return leakDetControls;
            }
        }

        public IInstrumentBase Instrument
        {
            get
            {
                return iRemotePDA;
            }
        }

        public InstrumentImage Image
        {
            get
            {
                // The image is named after the remote instrument and kept, so UpdateSystemGui
                // always updates the same image instance.
                if (instrumentImage == null)
                    instrumentImage = new PdaInstrumentImage(iRemotePDA.Name);
                return instrumentImage;
            }
        }

        public string InstrumentId
        {
            get { return instrumentId; }
        }

        /// <summary>
        /// Show PDADetectorTopForm.
        /// </summary>
        private void ShowPDADetectorTopForm()
        {
            // The wait cursor covers only form creation in LoadForms. It is reset before the form
            // is shown.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (this.PDADetectorTopForm != null)
            {
                // Painting of the parent stays frozen while the child is shown and raised, then it
                // is unfrozen. Show or BringToFront throwing would leave it frozen.
                iParentForm.FreezePainting = true;
                this.PDADetectorTopForm.Show();
                this.PDADetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;

                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        /// <summary>
        /// Show PDASchematicForm.
        /// </summary>
        private void ShowPDASchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (this.PDASchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                this.PDASchematicForm.Show();
                this.PDASchematicForm.BringToFront();
                iParentForm.FreezePainting = false;

                // The caption is the top node name and the interactive display name, separated by
                // a space. The parent is then asked to resize for the schematic.
                iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                iParentForm.SetSchematicSize();
            }
        }

        private void OnSetLamp(Object sender, EventArgs e)
        {
            PDAGlobals.SetLamp(iRemotePDA, isLampOn);
        }

        #region IConfiguration

        public string ConsoleArguments
        {
            get { return consoleArgs; }
            set { consoleArgs = value; }
        }

        #endregion

        /// <summary>
        /// The panel takes the requested size. The control is placed at (-3, -2), so its left three
        /// and top two pixels fall outside the panel and are clipped.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel panel = new Panel();
            panel.Height = height;
            panel.Width = width;

            UserControl control = this.ControlPanel;
            control.Left = -3;
            control.Top = -2;
            panel.Controls.Add(control);

            return panel;
        }

        #region Unsupported Feature Handling

        public IParameterControl FlowControl { get { return null; } }

        #endregion

        #region Version Handling

        /// <summary>
        /// The raw ICS version string from the server's configuration XML. It is cached after the
        /// first successful read. While it stays null, every call to IcsVersion queries the server
        /// again.
        /// </summary>
        private string laceIcsVersion = null;
        private string IcsVersion(out int major, out int minor)
        {
            // (0, 0) is returned when the version is unknown, and every IsServer check then
            // evaluates to false.
            minor = major = 0;  // default to 1.0 if we cannot determine
            try
            {
                if (laceIcsVersion == null)
                {
                    string configStatusXml = iRemotePDA.ConfigurationXml;
                    if (!string.IsNullOrEmpty(configStatusXml))
                    {
                        // Parse status xml.
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(configStatusXml);
                        XmlNode ics = xmlDoc.DocumentElement["IcsVersion"];
                        if (ics != null)
                            laceIcsVersion = ics.InnerText; // will be parsed below
                    }
                }
                // The major and minor numbers come from the first two dot-separated parts. For
                // example, "1.50" gives (1, 50), "1.5" gives (1, 5), "2" gives (2, 0), and a
                // non-numeric part gives 0.
                if (!string.IsNullOrEmpty(laceIcsVersion))
                {
                    string[] values = laceIcsVersion.Split(new char[] { '.' });
                    int.TryParse(values[0], out major);
                    if (values.Length > 1)
                        int.TryParse(values[1], out minor);
                }
            }
            catch (Exception)
            {
                minor = major = 0;
            }
            // The string is returned even if parsing failed. It is null when the server supplied
            // no IcsVersion element.
            return laceIcsVersion;
        }

        public bool IsServer130
        {
            get
            {
                // The result is cached after the first evaluation. A version that could not be
                // read at that time is remembered as not 1.30 and is never rechecked.
                if (!_IsServer130.HasValue)
                {
                    int major, minor;
                    string icsVersion = IcsVersion(out major, out minor);
                    _IsServer130 = major == 1 && minor == 30;
                }
                return _IsServer130.HasValue && _IsServer130.Value;
            }
        } bool? _IsServer130 = null;

        /// <summary>
        /// With orLater set, the check is any 1.40 or later, including 2.x. Without it, the check
        /// is only 1.40 through 1.49. For example, "1.45" passes both ways, and "2.0" passes only
        /// with orLater.
        /// </summary>
        public bool IsServer140(bool orLater)
        {
            bool result = false;
            int major, minor;
            string icsVersion = IcsVersion(out major, out minor);
            if (orLater)
                result = (major > 1 || (major == 1 && minor >= 40));
            else
                result = (major == 1 && minor >= 40 && minor < 50);
            return result;
        }

        /// <summary>
        /// This follows the same pattern with a 1.50 threshold. Without orLater, only minors 50 to
        /// 59 of major 1 match, so "1.60" passes only with orLater.
        /// </summary>
        public bool IsServer150(bool orLater)
        {
            bool result = false;
            int major, minor;
            string icsVersion = IcsVersion(out major, out minor);
            if (orLater)
                result = (major > 1 || (major == 1 && minor >= 50));
            else
                result = (major == 1 && minor >= 50 && minor < 60);
            return result;
        }

        /// <summary>
        /// This follows the same pattern with a 1.60 threshold. Without orLater, the match is major
        /// 1 with minor 60 to 69.
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            bool result = false;
            int major, minor;
            string icsVersion = IcsVersion(out major, out minor);
            if (orLater)
                result = (major > 1 || (major == 1 && minor >= 60));
            else
                result = ((major == 1 && minor >= 60) && (minor < 70));
            return result;
        }

        public string ClientVersion
        {
            get
            {
                string version = "";
                try
                {
                    // The version is read from the file version of the server executable in the
                    // bin directory, whose name is the product root followed by "Server.exe". Any
                    // failure, such as a missing file, leaves the version empty.
                    string serverPath = string.Format("{0}\\{1}Server.exe", AcquitySettings.BinDirectory, Identity.Info().ProductRoot);
                    System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(serverPath);
                    version = verInfo.FileVersion;
                }
                catch (Exception)
                {
                }
                return version;
            }
        }

        public string ServerVersion
        {
            get
            {
                int major, minor;
                // This gives the raw ICS string without a client-side parse, or null when the
                // server does not report one.
                return IcsVersion(out major, out minor);
            }
        }

        public string PDAName
        {
            get
            {
                // The member name differs only for 1.50–1.59 servers. Other servers, older or 1.60
                // and later, are called through the upper-case spelling. The same split applies to
                // the members down to GetPDALeakDetectorCalibResults.
                if (IsServer150(false))
                    return iRemotePDA.PdaName;
                else
                    return iRemotePDA.PDAName;
            }
        }

        public string PDAConfig
        {
            get
            {
                if (IsServer150(false))
                    return iRemotePDA.PdaConfig;
                else
                    return iRemotePDA.PDAConfig;
            }
        }

        public string PDAStatusXml
        {
            get
            {
                if (IsServer150(false))
                    return iRemotePDA.PdaStatusXml;
                else
                    return iRemotePDA.PDAStatusXml;
            }
        }

        public void AbortPDA()
        {
            if (IsServer150(false))
                iRemotePDA.AbortPda();
            else
                iRemotePDA.AbortPDA();
        }

        public void ResetPDA()
        {
            if (IsServer150(false))
                iRemotePDA.ResetPda();
            else
                iRemotePDA.ResetPDA();
        }

        public bool CalibratePDALeakDetector()
        {
            if (IsServer150(false))
                return iRemotePDA.CalibratePdaLeakDetector();
            else
                return iRemotePDA.CalibratePDALeakDetector();
        }

        public void EnablePDALeakDetector(bool enable)
        {
            if (IsServer150(false))
                iRemotePDA.EnablePdaLeakDetector(enable);
            else
                iRemotePDA.EnablePDALeakDetector(enable);
        }

        public bool GetPDALeakDetectorCalibResults(out string resultsXml)
        {
            if (IsServer150(false))
                return iRemotePDA.GetPdaLeakDetectorCalibResults(out resultsXml);
            else
                return iRemotePDA.GetPDALeakDetectorCalibResults(out resultsXml);
        }

        public string ProductName
        {
            get
            {
                // The getter always returns the local copy, so it gives the last value assigned,
                // even when the server was not told about it.
                return compat.productName;
            }
            set
            {
                // The name is pushed to the server only when it is neither 1.30 nor 1.40–1.49. It
                // is stored locally in every case.
                if (iRemotePDA != null && !IsServer130 && !IsServer140(false))
                {
                    iRemotePDA.ProductName = value;
                }
                compat.productName = value;
            }
        }

        public bool ShutterIdleEnabled
        {
            get
            {
                return iRemotePDA.ShutterIdleEnabled;
            }
        }

        public bool SupportsReducedIO
        {
            get
            {
                return iRemotePDA.SupportsReducedIO;
            }
        }

        public bool SupportsTempControl
        {
            get
            {
                return iRemotePDA.SupportsTempControl;
            }
        }

        public bool SupportsLampMemDevice
        {
            get
            {
                return iRemotePDA.SupportsLampMemDevice;
            }
        }

        public bool SupportsFlowCellMemDevice
        {
            get
            {
                return iRemotePDA.SupportsFlowCellMemDevice;
            }
        }

        // Cooler Hardware is Installed behind the pda
        public bool SupportCoolerHardware
        {
            get
            {
                return iRemotePDA.SupportCoolerHardware;
            }
        }


        public ServerLibEnum.PDAShutterPosition ShutterPosition
        {
            get
            {
                // keep internal copy of shutter position up to date             
                if (IsServer150(true))
                    compat.shutterPosition = iRemotePDA.ShutterPosition;
                return compat.shutterPosition;
            }
            set
            {
                SetShutterPosition(value);
            }
        }

        public string ShutterPositionStatusText
        {
            get
            {
                return iRemotePDA.ShutterPositionStatusText;
            }
        }

        // Added for mercury cal
        public bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
        {
            bool retval = false;
            // The constants are sent only to 1.50 and later servers. A null remote, an older
            // server or any exception gives false.
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer150(true))
                        retval = iRemotePDA.SetCalibrationConstants(lambda1, lambda512, calType);
                }
                catch (Exception) { }
            }
            return retval;
        }

        // Added for mercury cal
        public bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType)
        {
            // These defaults are returned when the remote is null, when the server is older than
            // 1.50, or when the call was skipped.
            lambda1 = 0.0f;
            lambda512 = 0.0f;
            calType = ServerLibEnum.PDACalType.calNone;

            bool retval = false;
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer150(true))
                    {
                        retval = iRemotePDA.GetCalibrationConstants(out lambda1, out lambda512, out calType);
                    }
                }
                catch (Exception) { }
            }
            return retval;
        }

        /// <summary>
        /// The command is forwarded only to 1.50 and later servers. For other servers, and on any
        /// exception, it does nothing, and no result is reported.
        /// </summary>
        public void SetSwitchState(int sw, bool bOn)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer150(true))
                        iRemotePDA.SetSwitchState(sw, bOn);
                }
                catch (Exception) { }
            }
        }

        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    // The value is cached before the remote call, so
                    // GetTemperatureControllerSetting can report it even if the remote call
                    // throws.
                    compat.temperatureControllerSetting = tempControllerSetting;
                    iRemotePDA.SetTemperatureControllerSetting(tempControllerSetting);
                }
                catch (Exception) { }
            }
        }

        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            // The out value starts as the cached setting. When the remote proxy is null, callers
            // get that value with a false return.
            tempControllerSetting = compat.temperatureControllerSetting;

            if (iRemotePDA != null)
            {
                try { return iRemotePDA.GetTemperatureControllerSetting(out tempControllerSetting); }
                catch (Exception) { }
            }
            return false;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            if (iRemotePDA != null)
            {
                try // if hasn't been incremented then won't know about method and should fail silently
                {
                    iRemotePDA.SetLampMemDevRequired(lampMemDevReq);
                }
                catch (Exception) { }
            }
        }

        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            // Unlike the temperature setting, there is no local cache here. Callers get false and
            // false when the remote is null or the call throws.
            lampMemDevReq = false;

            if (iRemotePDA != null)
            {
                try { return iRemotePDA.GetLampMemDevRequired(out lampMemDevReq); }
                catch (Exception) { }
            }
            return false;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            if (iRemotePDA != null)
            {
                try // if hasn't been incremented then won't know about method and should fail silently
                {
                    iRemotePDA.SetFlowCellMemDevRequired(flowCellMemDevReq);
                }
                catch (Exception) { }
            }
        }

        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            flowCellMemDevReq = false;

            if (iRemotePDA != null)
            {
                try { return iRemotePDA.GetFlowCellMemDevRequired(out flowCellMemDevReq); }
                catch (Exception) { }
            }
            return false;
        }

        public bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos)
        {
            // energy stays null and false is returned unless a 1.50 or later server answers.
            energy = null;
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer150(true))
                    {
                        return iRemotePDA.ReadEnergy(out energy, exposureTime, pos);
                    }
                }
                catch (Exception) { }
            }
            return false;
        }

        public bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    // The position is cached before the version check, so the ShutterPosition
                    // getter on older servers reports it even though the server is not called and
                    // false is returned.
                    compat.shutterPosition = pos;
                    if (IsServer150(true))
                    {
                        return iRemotePDA.SetShutterPosition(pos);
                    }
                }
                catch (Exception) { }
            }
            return false;
        }

        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            if (iRemotePDA != null)
            {
                try // if not incremented then won't know about method and should fail silently
                {
                    iRemotePDA.SetFlowCellData(type, description, partNumber, serialNumber, pathLength, volume);
                }
                catch (Exception) { }
            }
        }

        public ServerLibEnum.PDADetType DetectorType
        {
            get
            {
                // Servers below 1.50 are always reported as the PDAType_Talrelor type.
                if (IsServer150(true))
                    return iRemotePDA.DetectorType;
                else
                    return ServerLibEnum.PDADetType.PDAType_Talrelor;
            }
        }

        public int MaxInstrumentWavelength
        {
            get
            {
                // 800 is used unless the server is 1.40 or later, in which case the server's own
                // maximum is returned. For example, "1.35" gives 800.
                int retVal = 800;

                if (IsServer140(true))
                    retVal = iRemotePDA.MaxInstrumentWavelength;
                return retVal;
            }
        }

        public void ResetAllDiagnostics()
        {
            // The call is not guarded, so it throws if the remote proxy is null.
            iRemotePDA.ResetAllDiagnostics();
        }

        public string TransformChannelId(string laceChannelId)
        {
            string ocxChannelId = laceChannelId;
            // Channel IDs are translated only for 1.30 servers and 1.40–1.49 servers. Every other
            // ID, and every ID on other servers, is returned unchanged.
            if (IsServer130 || IsServer140(false))
            {
                // convert "ChannelA" to "StatusCh1"
                if (laceChannelId.CompareTo("ChannelA") == 0)
                    ocxChannelId = "StatusCh1";
                // convert "ChannelB" to "StatusCh2"
                if (laceChannelId.CompareTo("ChannelB") == 0)
                    ocxChannelId = "StatusCh2";
            }
            return ocxChannelId;
        }
        #region IPDAFormManager Members

        public UserControl CharacterizeControl
        {
            get
            {
                return null;
            }
        }
        #endregion
        #endregion

        #region PDAEquilControl
        private PDAEquilControl pdaEquilControl = null;
        public UserControl EquilControl
        {
            get
            {
                // One equilibration control is shared by RestoreSettings, the default setters and
                // StoreSettings. Settings are applied to it and read back from it.
                if (pdaEquilControl == null)
                    pdaEquilControl = new PDAEquilControl();
                return pdaEquilControl;
            }
        }
        #endregion

        #region IStartup Members
        public void LoadSettings()
        {
        }

        public string Get(string parameter)
        {
            return null;
        }

        public UserControl PrimeControl
        {
            get
            {
                return null;
            }
        }

        public MessageLog Log
        {
            get { return log; }
            set { log = value; }
        }

        public void Set(string parameter, string value)
        {
        }

        public void UpdateData(bool readFromForms)
        {
        }

        public bool Validate(out string msg)
        {
            msg = "";
            return true;
        }

        public XmlDocument doc
        {
            get
            {
                return new XmlDocument();
            }
        }
        #endregion

        #region IStartupControlFormManager Members

        public bool AdvanceStartup()
        {
            return true;
        }

        public void DefaultNanoSettings()
        {
            // This needs Log to be assigned and RestoreSettings to have created
            // pdaStartupSettings. Otherwise the first or second line throws.
            log.Post(this, "Setting nano defaults");
            pdaStartupSettings.SetNanoDefaults();
            // EquilControl always holds a PDAEquilControl here, so the 'as' cast yields the shared
            // instance and the defaults are shown in it.
            PDAEquilControl equilCtrl = EquilControl as PDAEquilControl;
            equilCtrl.Apply(pdaStartupSettings.parameters);
        }

        public void DefaultSettings()
        {
            log.Post(this, "Setting defaults");
            pdaStartupSettings.SetDefaults();
            PDAEquilControl equilCtrl = EquilControl as PDAEquilControl;
            equilCtrl.Apply(pdaStartupSettings.parameters);
        }

        public void InterruptStartup()
        {
        }

        public bool LogResult(string functionName, string instrumentName, string context)
        {
            return true;
        }

        public void RestoreSettings()
        {
            // pdaStartupSettings is created here on the first call and reused afterwards. The
            // stored values are then loaded and pushed into the equilibration control.
            if (pdaStartupSettings == null)
                pdaStartupSettings = new PDAStartupSettings(instrumentId);
            pdaStartupSettings.Restore();
            PDAEquilControl equilCtrl = EquilControl as PDAEquilControl;
            equilCtrl.Apply(pdaStartupSettings.parameters);
        }
        #endregion

        #region IStartup3 Members (Extends IStartupControlFormManager)

        public bool RunStartup()
        {
            // This relies on Log and on pdaStartupSettings from RestoreSettings. With a null
            // remote, nothing is sent, but true is still returned.
            log.Post(this, "RunStartup() begins");

            if (iRemotePDA != null)
            {
                // If starting method asks for a light on, turn it on now.
                iRemotePDA.SetLamp(pdaStartupSettings.parameters.lampOn);
            }

            return true;

        }

        #region Settings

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

        #endregion

        #region StageEntry Enumeration

        private enum Stage { Null, SettingMethod }

        /// <summary>
        /// The stage is stored as an int. Values are cast to Stage without a range check, where 0
        /// is Null and 1 is SettingMethod.
        /// </summary>
        public int StartupStage
        {
            get
            {
                return (int)startupStage;
            }
            set
            {
                // Assignments are accepted only while StartupState is Configured. Otherwise they
                // are dropped without error.
                if (StartupState == StState.Configured)
                    startupStage = (Stage)value;
            }
        }

        private Stage startupStage = Stage.Null;
        #endregion

        #region StartupState

        public StState StartupState
        {
            get { return startupState; }
        }
        private StState startupState = StState.Configured;

        #endregion

        #endregion

        #region IMethodManager Members

        public void StoreSettings()
        {
            // The current UI values are copied into the parameters first, then persisted, so what
            // is saved reflects the equilibration control at this moment.
            PDAEquilControl equilCtrl = EquilControl as PDAEquilControl;
            equilCtrl.Retrieve(pdaStartupSettings.parameters);
            pdaStartupSettings.Store();
        }
        #endregion

        /// <summary>
        /// Holds client-side values for servers that cannot store or report them. The product name
        /// starts null, the shutter position starts open, and the temperature setting starts at 0.
        /// </summary>
        private class PDAFormManagerCompatibility
        {
            internal string productName = null;
            internal ServerLibEnum.PDAShutterPosition shutterPosition = ServerLibEnum.PDAShutterPosition.shutterOpen;
            internal string shutterPositionStatusText = "";
            internal int temperatureControllerSetting = 0;

            public PDAFormManagerCompatibility()
            {
            }
        }
    }
}
