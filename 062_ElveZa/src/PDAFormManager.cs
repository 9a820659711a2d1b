/*
 * Connects the console to a remote PDA instrument and supplies its navigator nodes, forms, toolbar
 * button, status controls, and startup settings. Initialize stores the parent form and handlers
 * and looks up the remote instrument using the current console arguments, so ConsoleArguments must
 * be set first. The navigator node names come from TopFormNodeName, and the two forms are created
 * lazily under a lock when a node is first shown. UpdateSystemGui parses status XML to refresh the
 * lamp flag read by the lamp button and the LED image. Compatibility members read the server's ICS
 * version once and send each call to the old or new remote member, keeping fallback values in a
 * private compat object.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

using ElveZa;
using ElveZa.Remote;

using ServerLibEnum = ElveZa.Remote.ServerLibEnum;

namespace ElveZa {
    public class PDAFormManager : IStartupFormManager, ElveZa.Remote.IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, IPDAFormManagerCompatibility, ICompatibility {

        #region Fields 
        /// <summary>
        /// Created on first show by LoadForms under syncObject, then reused; the schematic form
        /// below is built with a reference to this one.
        /// </summary>
        private PDADetectorTopForm PDADetectorTopForm;
        private PDASchematicForm PDASchematicForm;
        ElveZa.Remote.IRemotePDA iRemotePDA;
        bool useLongName;
        IParentForm iParentForm;
        Form parentForm;
        EventHandler showSystem;
        EventHandler showPage;
        ConsoleToolBar systemToolBar;
        /// <summary>
        /// Holds the text after the first '#' in the instrument id; stays empty when there is no
        /// '#' or it is the first character.
        /// </summary>
        string serialNumber = String.Empty;
        /// <summary>
        /// Built on the first CounterControls read and returned unchanged after that.
        /// </summary>
        ICounterControl[] counterControls;
        /// <summary>
        /// Refreshed by UpdateSystemGui from the Lamp status element and passed to
        /// PDAGlobals.SetLamp when the toolbar lamp button is clicked.
        /// </summary>
        bool isLampOn;
        private object syncObject = new object();
        private string lampState = String.Empty;
        private string instrumentId = "PDA";
        /// <summary>
        /// Passed to the remote lookup in Initialize and to ControlPanel, so it must be assigned
        /// through ConsoleArguments before Initialize runs.
        /// </summary>
        private string consoleArgs = String.Empty; // see ConsoleArguments!
        private LeakDetectorUserControl[] leakDetControls;
        /// <summary>
        /// Each instrument has exactly one leak detector, so LeakDetControls builds an array of
        /// this length.
        /// </summary>
        private const int leakDetCount = 1;
        /// <summary>
        /// Captured once at construction; XmlToText and LeakDetControls do nothing unless it is
        /// non-null and valid.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();
        #endregion

        #region Methods
        public PDAFormManager() {
        }

        /// <summary>
        /// Must run before any member that touches compat or iRemotePDA, because both are assigned
        /// only here.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            this.instrumentId = instId;

            // Created before ProductName is assigned below, because the ProductName setter writes
            // compat.productName.
            compat = new PDAFormManagerCompatibility();

   			// Connect to Remote PDA instrument
			iRemotePDA = Globals.GetRemoteInstrument<CachedRemotePDAAdapter>
                        (consoleArgs, instrumentId)
                        as ElveZa.Remote.IRemotePDA;

            // Must follow the remote lookup: the setter checks the server version, which reads the
            // remote configuration XML.
            ProductName = TopFormNodeName;

            // For example, "PDA#1234" gives index 3, and Remove(0, 4) leaves "1234" as the serial
            // number.
            int index = instrumentId.IndexOf("#");
            if (index > 0)
                serialNumber = instrumentId.Remove(0, index + 1);
        }

        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Keys are built with English resources so they match the English node Names set in
            // GetSubSystemNavigatorNode, whatever the UI language.
            using (new EnglishResourceContext()) {
                // Register callback delegate for navigator node click event.
                // Register callback delegate for Schematic click event
                navigatorTree.SetCallback(TopFormNodeName,
                                            new ConsoleTreeView.TreeViewDelegate
                                            (ShowPDADetectorTopForm));
                // A child node's key is its parent's name, then "|", then the child's name.
                navigatorTree.SetCallback(
                    TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
                    new ConsoleTreeView.TreeViewDelegate(ShowPDASchematicForm));
            }
        }

        /// <summary>
        /// Builds a top node named TopFormNodeName with one interactive display child; display text
        /// is localized and Name is English.
        /// </summary>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            string interactiveDisplayName = 
                Resources.GetString("InteractiveDisplayName");
            TreeNode intDispNode = new TreeNode(interactiveDisplayName);
            // Overwritten with the English name inside the resource context below.
            intDispNode.Name = interactiveDisplayName;
            TreeNode[] treeNode = { intDispNode };

            TreeNode navTreeNode = new TreeNode(TopFormNodeName, treeNode);
            // An explicit cast throws InvalidCastException if the remote instrument does not
            // implement IInstrumentBase2.
            navTreeNode.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);

            using (new EnglishResourceContext()) {
                intDispNode.Name = Resources.GetString("InteractiveDisplayName");
                navTreeNode.Name = TopFormNodeName;
            }
            return navTreeNode;
        }

        // We need to be careful when creating COM objects (forms) here
        // so they are always created on the main thread, otherwise we 
        // will get COM exceptions.
        public void LoadForms()
        {
            // The cast throws if the MDI parent passed to Initialize does not implement
            // IParentForm.
            iParentForm = (IParentForm)parentForm;

            // The null checks inside the lock make sure each form is created only once, even if
            // two show requests overlap.
            lock (syncObject) {
                if (this.PDADetectorTopForm == null) {
                    PDADetectorTopForm = new PDADetectorTopForm(iRemotePDA);
                    this.PDADetectorTopForm.MdiParent = parentForm;
                    this.PDADetectorTopForm.Dock = DockStyle.Fill;
                    // Toolbar clicks go to the showSystem handler given to Initialize.
                    PDADetectorTopForm.toolbar.ToolButtonClick += showSystem;
                }
                if (this.PDASchematicForm == null) {
                    // Created after the top form in the same lock, because its constructor is
                    // handed that form.
                    PDASchematicForm = new PDASchematicForm(iRemotePDA, this.PDADetectorTopForm);
                    this.PDASchematicForm.MdiParent = parentForm;
                    this.PDASchematicForm.Dock = DockStyle.Fill;
                    PDASchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        /// <summary>
        /// Recomputed on each read, so UseLongName should be set before nodes and callbacks are
        /// built; the keys come from this value.
        /// </summary>
        public string TopFormNodeName
        {
            get {
                // With useLongName, the serial number is formatted into the PDASerialNumber
                // resource and appended to the name; otherwise only the PDAName resource is used.
                return Resources.GetString("PDAName") +
                    (useLongName ? string.Format(Resources.GetString("PDASerialNumber"), serialNumber) : "");
            }
        }

        public bool UseLongName
		{
			set { useLongName = value; }
		}

		public void ShowForm(string formName)
        {
            // Matches against the current names; any other form name is ignored.
            if (formName == TopFormNodeName)
                ShowPDADetectorTopForm();
            else if (formName == Resources.GetString("InteractiveDisplayName"))
                ShowPDASchematicForm();
        }

        public string[] AdditionalForms
        {
            // Null means the PDA adds no extra forms.
            get { return null; }
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // Adds the lamp button only for a non-null toolbar, but the toolbar is stored either
            // way, and UpdateSystemGui passes it to PDAGlobals.SetLampControl.
            if (toolBar != null) {
                string instrumentName = iRemotePDA.Name;
                // The button label is the instrument name, the COLUMN resource, and the lamp
                // button text. The delegate is keyed by the same instrument name.
                string buttonName = instrumentName + Resources.GetString("COLUMN") +
                            Resources.GetString("PDASystemLampButton");
                toolBar.AddButton(ConsoleToolBar.ToolButton.SetLamp, buttonName, "PDA_SetLamp");
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp,
                        new ConsoleToolBar.ToolButtonDelegate(OnSetLamp), instrumentName); 
            }
            systemToolBar = toolBar;
        }

        // We have no menu
        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        /// <summary>
        /// Any failure while reading or parsing the status is logged and swallowed. Because the
        /// exception skips the later assignments, isLampOn keeps its previous value.
        /// </summary>
        public void UpdateSystemGui()
        {
            try {
                // Goes through PDAGlobals.Compat so the status property matching the server's
                // version is used.
                string deviceXml = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(deviceXml);

                XmlNode rootNode = doc.DocumentElement;

                bool disconnected = !iRemotePDA.IsOnLine;
                // If the Lamp element is missing, indexing gives null, and reading InnerText
                // throws into the catch below.
                lampState = rootNode["Lamp"].InnerText;
                // The lamp counts as on in the lighting, warmup, or on state; every other state
                // counts as off.
                isLampOn = lampState == Resources.GetString("LampState_Lighting") ||
                    lampState == Resources.GetString("LampState_Warmup") ||
                    lampState == Resources.GetString("LampState_On");

                PDAGlobals.SetLampControl(systemToolBar, disconnected, rootNode, iRemotePDA.Name);

                // LEDs are updated only after Image has created the instrument image. The first
                // LED is Green online or Off offline, and the second comes from LedState.
                if (instrumentImage != null) {
                    string onlineImage = "Off";
                    if (!disconnected) {
                        onlineImage = "Green";
                    }
                    instrumentImage.UpdateLedStates(new string[] {
                        onlineImage, rootNode["LedState"].InnerText });
                }
            }
            catch (Exception e) {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Chooses a converter by whether the root element name contains the identity's root name
        /// for each result kind. The tests run in order, so a root matching several kinds goes to
        /// the first match.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool converted = false;
            textOut = String.Empty;

            try {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                XmlNode root = doc.DocumentElement;

                // Without valid identity information nothing is converted, and the method returns
                // false with empty text.
                if (identityInfo != null && identityInfo.IsValid) {
                    if (root.Name.Contains(identityInfo.RootElement("Calibration"))) {
                        textOut = PDACalibrateWavelength.XmlToText(xmlIn);
                        converted = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("NoiseAndDriftResults"))) {
                        textOut = NoiseDriftDiagSimplified.XmlToText(xmlIn);
                        converted = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("MercuryCalibration"))) {
                        textOut = PDAMercuryCalibration.XmlToText(xmlIn);
                        converted = true;
                    }
                    else if (root.Name.Contains(identityInfo.RootElement("CalibrationVerification"))) {
                        textOut = PDACalibrationVerification.XmlToText(xmlIn);
                        converted = true;
                    }
                }
            }
            catch {
                // Malformed XML or a converter exception gives false with empty text.
                textOut = "";
                converted = false;
            }

            return converted;
        }

        public UserControl ControlPanel
        {
            get {
                // Returns a new panel on each read, connected to the server with the stored
                // console arguments and configured for this instrument.
                PDAControlPanel controlPanel = new PDAControlPanel(instrumentId);
                controlPanel.UseLongName = useLongName;
                controlPanel.RoundedCorners = true;
                controlPanel.ConnectToServer(this.ConsoleArguments);
                controlPanel.SetConfig(this.InstrumentId);
                return controlPanel;
            }
        }

        public UserControl StatusControl
        {
            // Returns a new status control on each read.
            get { return new PDAStatusControl(iRemotePDA, useLongName); }
        }

        public ICounterControl[] CounterControls
        {
            get {
                // A control is built on every read, but only the first one is stored in the cached
                // array.
                PDALampCounterControl control = new PDALampCounterControl();
                control.RemotePDA = iRemotePDA;
                if (counterControls == null)
                    counterControls = new ICounterControl[]{control};
                return counterControls;
            }
        }

        public LeakDetectorUserControl[] LeakDetControls
        {
            get {
                // Returns null when the identity is missing, invalid, or has no leak detector.
                if (identityInfo == null || !identityInfo.IsValid ||
                    !identityInfo.HasLeakDetector)
                    return null;

                try {
                    // The status is fetched and parsed before the controls are built. If either
                    // step throws, the error is logged and the controls are not created on this
                    // call.
                    string xmlStatus = iRemotePDA.StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xmlStatus);

                    // LeakDetector: per instrument - each instrument has one leak detector
                    if (leakDetControls == null) {

                        leakDetControls = new LeakDetectorUserControl[leakDetCount];

                        for (int i = 0; i < leakDetCount; i++) {

                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = this.InstrumentId;
                            leakDetControls[i].Name = Resources.GetString("PDAName");

                            // With 'as', LeakDetector is null if the remote object does not
                            // implement ILeakDetector.
                            leakDetControls[i].LeakDetector = iRemotePDA as ILeakDetector;

                        }

                    }
                }
                catch (Exception exc) {
                    TraceLog.WriteException(exc, "PDAFormManager");
                }

                return leakDetControls;
            }
        }

        public IInstrumentBase Instrument
        {
            get { return iRemotePDA; }
        }

        public InstrumentImage Image
        {
            get {
                // Created on first read; once it exists, UpdateSystemGui starts pushing LED states
                // to it.
                if (instrumentImage == null)
                    instrumentImage = new PdaInstrumentImage(iRemotePDA.Name);
                return instrumentImage;
            }
        }

        public string InstrumentId
        {
            get { return instrumentId; }
        }
        #endregion

        #region Private methods
        private void ShowPDADetectorTopForm()
        {
            // The wait cursor covers the form creation that LoadForms may do.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (PDADetectorTopForm != null) {
                // Painting is frozen while the form is shown and brought forward, then the caption
                // is set to the node name.
                iParentForm.FreezePainting = true;
                PDADetectorTopForm.Show();
                PDADetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        private void ShowPDASchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (PDASchematicForm != null) {
                iParentForm.FreezePainting = true;
                PDASchematicForm.Show();
                PDASchematicForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName + " " +
                    Resources.GetString("InteractiveDisplayName"));
                // Only the schematic view asks the parent to apply the schematic size.
                iParentForm.SetSchematicSize();
            }
        }

        private void OnSetLamp(object sender, EventArgs e)
        {
            // Sends the flag from the last UpdateSystemGui, so the action depends on the last
            // status that was read.
            PDAGlobals.SetLamp(iRemotePDA, isLampOn);
        }
        #endregion

        #region IRemoteInstrument Members
        public string ConsoleArguments
        {
            get { return consoleArgs; }
            set { consoleArgs = value; }
        }

        /// <summary>
        /// Wraps a new control panel in a fixed-size Panel, sized height by width.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            // 'shell' Panel with knockout properties
            Panel retControl = new System.Windows.Forms.Panel();
            retControl.Height = height;
            retControl.Width = width;

            UserControl control = this.ControlPanel;
            // Knock out some more pixels on the left and top
            control.Left = -3;
            control.Top = -2;
            // build a container for the control to reside in
            retControl.Controls.Add(control);
            return retControl;
        }

        public IParameterControl FlowControl
        {
            get { return null; }
        }

        #region Compatibility
        /// <summary>
        /// Reads IcsVersion from the configuration XML once and caches it. If the XML is empty or
        /// lacks the element, it is read again on the next call. For "1.50" it gives major 1 and
        /// minor 50; for "2" it gives major 2 and minor 0.
        /// </summary>
        string IcsVersion(out int major, out int minor)
        {
            major = minor = 0;

            try {
                if (laceIcsVersion == null) {
                    string laceConfigXml = iRemotePDA.ConfigurationXml;
                    if (!String.IsNullOrEmpty(laceConfigXml)) {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(laceConfigXml);
                        XmlNode node = doc.DocumentElement["IcsVersion"];
                        if (node != null)
                            laceIcsVersion = node.InnerText;
                    }
                }

                if (!String.IsNullOrEmpty(laceIcsVersion)) {
                    string[] parts = laceIcsVersion.Split('.');
                    // TryParse leaves the value at 0 when a part is not numeric.
                    int.TryParse(parts[0], out major);
                    if (parts.Length > 1)
                        int.TryParse(parts[1], out minor);
                }
            }
            catch (Exception) {
                // On any failure both numbers are 0, so every version test returns false; the
                // cached string, possibly null, is still returned.
                major = minor = 0;
            }

            return laceIcsVersion;
        }

        public bool IsServer130
        {
            get {
                // Computed once and cached. If the version is unknown on the first read, false is
                // cached and never rechecked.
                if (!_IsServer130.HasValue) {
                    int major, minor;
                    IcsVersion(out major, out minor);

                    _IsServer130 = (major == 1 && minor == 30);
                }
                return _IsServer130.HasValue && _IsServer130.Value;
            }
        }

        /// <summary>
        /// With orLater, true for 1.40 and above or any major above 1. Without it, true only for
        /// 1.40 to 1.49. For example, 2.0 gives true only with orLater.
        /// </summary>
        public bool IsServer140(bool orLater)
        {
            bool boolReturn = false;
            int major, minor;
            IcsVersion(out major, out minor);

            if (orLater) // or Later
                boolReturn = ((major > 1) || (major == 1 && minor >= 40));
            else
                boolReturn = ((major == 1 && minor >= 40 && minor < 50));

            return boolReturn;
        }

        /// <summary>
        /// Same pattern as IsServer140: 1.50 or later, or only 1.50 to 1.59.
        /// </summary>
        public bool IsServer150(bool orLater)
        {
            bool boolReturn = false;
            int major, minor;
            IcsVersion(out major, out minor);

            if (orLater) // or Later
                boolReturn = ((major > 1) || (major == 1 && minor >= 50));
            else
                boolReturn = ((major == 1 && minor >= 50 && minor < 60));

            return boolReturn;
        }

        /// <summary>
        /// Same pattern: 1.60 or later, or only 1.60 to 1.69.
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            bool boolReturn = false;
            int major, minor;
            IcsVersion(out major, out minor);

            if (orLater) // or Later
                boolReturn = ((major > 1) || (major == 1 && minor >= 60));
            else
                boolReturn = ((major == 1 && (minor >= 60 && minor < 70)));

            return boolReturn;
        }

        #region Version
        /// <summary>
        /// Returns the file version of the product server executable in the bin directory, or an
        /// empty string on any failure.
        /// </summary>
        public string ClientVersion
        {
            get
            {
                string version = "";
                try {
                    version = System.Diagnostics.FileVersionInfo.GetVersionInfo(
                    String.Format("{0}\\{1}Server.exe",
                    AcquitySettings.BinDirectory, Identity.Info().ProductRoot)
                    ).FileVersion;
                }
                catch (Exception) { }

                return version;
            }
        }

        public string ServerVersion
        {
            get
            {
                int unused1, unused2;
                // Returns the raw cached version string, which is null when the server did not
                // report one.
                return IcsVersion(out unused1, out unused2);
            }
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Only 1.5x servers use the Pda-cased remote members; all other versions use the PDA-cased
        /// ones. The same routing applies to the properties and methods below.
        /// </summary>
        public string PDAName {
            get { return IsServer150(false) ? iRemotePDA.PdaName : iRemotePDA.PDAName; } }

        public string PDAConfig {
            get { return IsServer150(false) ? iRemotePDA.PdaConfig : iRemotePDA.PDAConfig; } }

        public string PDAStatusXml {
            get { return IsServer150(false) ? iRemotePDA.PdaStatusXml : iRemotePDA.PDAStatusXml; } }
        #endregion

        #region New Methods
        // PDAAbort vs AbortPda
        public void AbortPDA()
        {
            if (IsServer150(false))
                iRemotePDA.AbortPda();
            else
                iRemotePDA.AbortPDA();
        }

        // PDAReset vs ResetPda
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

        #region Version Logic
        /// <summary>
        /// The getter reads compat, so it is valid only after Initialize. The setter always records
        /// the value locally, but sends it to the remote only for servers that are neither 1.30 nor
        /// 1.4x.
        /// </summary>
        public string ProductName
        {
            get { return compat.productName; }
            set
            {
                // Only need to set if not 130 or 140.
                if (iRemotePDA != null && !IsServer130 && !IsServer140(false)) {
                    iRemotePDA.ProductName = value;
                }
                compat.productName = value;
            }
        }


        /// <summary>
        /// Cache for IcsVersion; it stays null until the configuration reports a version.
        /// </summary>
        private string laceIcsVersion;
        /// <summary>
        /// Nullable so that "not yet computed" is distinct from a cached false.
        /// </summary>
        private bool? _IsServer130;

        public bool ShutterIdleEnabled
        {
            get { return iRemotePDA.ShutterIdleEnabled; }
        }

        public bool SupportsReducedIO
        {
            get { return iRemotePDA.SupportsReducedIO; }
        }

        public bool SupportsTempControl
        {
            get { return iRemotePDA.SupportsTempControl; }
        }

        public bool SupportsLampMemDevice
        {
            get { return iRemotePDA.SupportsLampMemDevice; }
        }

        public bool SupportsFlowCellMemDevice
        {
            get { return iRemotePDA.SupportsFlowCellMemDevice; }
        }

        public bool SupportCoolerHardware
        {
            get { return iRemotePDA.SupportCoolerHardware; }
        }

        /// <summary>
        /// On 1.50 or later, reads the remote position and caches it. On older servers, returns the
        /// last value passed to SetShutterPosition, or pdaShutterA by default.
        /// </summary>
        public ServerLibEnum.PDAShutterPosition ShutterPosition
        {
            get {
                if (IsServer150(true)) {
                    compat.shutterPosition = iRemotePDA.ShutterPosition;
                }
                return compat.shutterPosition;
            }
            set {
                this.SetShutterPosition(value);
            }
        }

        public string ShutterPositionStatusText
        {
            get { return iRemotePDA.ShutterPositionStatusText; }
        }

        /// <summary>
        /// Returns false when there is no remote, the server is older than 1.50, or the call
        /// throws.
        /// </summary>
        public bool SetCalibrationConstants(
            float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
        {
            bool success = false;
            if (iRemotePDA != null) {
                try {
                    if (IsServer150(true)) {
                        success = iRemotePDA.SetCalibrationConstants(lambda1, lambda512, calType);
                    }
                }
                catch (Exception) {
                }
            }
            return success;
        }

        public bool GetCalibrationConstants(out float lambda1, out float lambda512,
            out ServerLibEnum.PDACalType calType)
        {
            // These defaults are what callers get when the server is older than 1.50 or no remote
            // exists.
            lambda1 = 0f;
            lambda512 = 0f;
            calType = ServerLibEnum.PDACalType.pdaUvCoef;
            bool success = false;
            if (iRemotePDA != null) {
                try {
                    if (IsServer150(true)) {
                        success = iRemotePDA.GetCalibrationConstants(out lambda1, out lambda512, out calType);
                    }
                }
                catch (Exception) {
                }
            }
            return success;
        }

        public void SetSwitchState(int sw, bool bOn)
        {
            if (iRemotePDA != null) {
                try {
                    if (IsServer150(true)) {
                        iRemotePDA.SetSwitchState(sw, bOn);
                    }
                }
                catch (Exception) {
                }
            }
        }

        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            if (iRemotePDA != null) {
                try {
                    // Cached before the remote call, so the getter's fallback reflects the request
                    // even if the call throws.
                    compat.temperatureControllerSetting = tempControllerSetting;
                    iRemotePDA.SetTemperatureControllerSetting(tempControllerSetting);
                }
                catch (Exception) {
                }
            }
        }

        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            // Starts from the cached setting, so false comes with the last requested value when
            // there is no remote or the call throws.
            tempControllerSetting = compat.temperatureControllerSetting;
            if (iRemotePDA != null) {
                try {
                    return iRemotePDA.GetTemperatureControllerSetting(
                        out tempControllerSetting);
                }
                catch (Exception) {
                }
            }
            return false;
        }

        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            if (iRemotePDA != null) {
                try {
                    iRemotePDA.SetLampMemDevRequired(lampMemDevReq);
                }
                catch (Exception) {
                }
            }
        }

        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            // Returns false when the remote is missing or throws; the flag defaults to false.
            lampMemDevReq = false;
            if (iRemotePDA != null) {
                try {
                    return iRemotePDA.GetLampMemDevRequired(
                        out lampMemDevReq);
                }
                catch (Exception) {
                }
            }
            return false;
        }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            if (iRemotePDA != null) {
                try {
                    iRemotePDA.SetFlowCellMemDevRequired(
                        flowCellMemDevReq);
                }
                catch (Exception) {
                }
            }
        }

        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            flowCellMemDevReq = false;
            if (iRemotePDA != null) {
                try {
                    return iRemotePDA.GetFlowCellMemDevRequired(
                        out flowCellMemDevReq);
                }
                catch (Exception) {
                }
            }
            return false;
        }

        public bool ReadEnergy(
            out float[] energy, float exposureTime,
            ServerLibEnum.PDAShutterPosition pos)
        {
            // Stays null unless a 1.50 or later server returns data.
            energy = null;
            if (iRemotePDA != null) {
                try {
                    if (IsServer150(true)) {
                        return iRemotePDA.ReadEnergy(out energy,
                            exposureTime, pos);
                    }
                }
                catch (Exception) {
                }
            }
            return false;
        }

        public bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos)
        {
            if (iRemotePDA != null) {
                try {
                    // Recorded before the version check, so on older servers ShutterPosition
                    // reports this value even though the method returns false.
                    compat.shutterPosition = pos;
                    if (IsServer150(true)) {
                        return iRemotePDA.SetShutterPosition(pos);
                    }
                }
                catch (Exception) {
                }
            }
            return false;
        }

        public void SetFlowCellData(int type, string description,
            string partNumber, string serialNumber,
            float pathLength, float volume)
        {
            if (iRemotePDA != null) {
                try {
                    iRemotePDA.SetFlowCellData(type, description,
                        partNumber, serialNumber, pathLength, volume);
                }
                catch (Exception) {
                }
            }
        }

        public ServerLibEnum.PDADetType DetectorType
        {
            get {
                if (IsServer150(true)) {
                    return iRemotePDA.DetectorType;
                }
                else {
                    // Servers older than 1.50 report the detector type as undetected.
                    return ServerLibEnum.PDADetType.pdaUndetected;
                }
            }
        }

        public int MaxInstrumentWavelength
        {
            get {
                // Used as is for servers older than 1.40, which are not asked for their maximum.
                int maxWavelength = 800;

                if (IsServer140(true)) {
                    maxWavelength = iRemotePDA.MaxInstrumentWavelength;
                }
                return maxWavelength;
            }
        }

        // Resets: All Diagnostics Curves
        public void ResetAllDiagnostics()
        {
            iRemotePDA.ResetAllDiagnostics();
        }

        /// <summary>
        /// Only on 1.30 and 1.4x servers, ChannelA becomes StatusCh1 and ChannelB becomes
        /// StatusCh2. Other ids and newer servers pass through unchanged. A null id on those old
        /// servers throws.
        /// </summary>
        public string TransformChannelId(string laceChannelId)
        {
            string pdaChannelId = laceChannelId;

            if (IsServer130 || IsServer140(false)) {
                // Channel A = Status Ch.1
                if (laceChannelId.CompareTo("ChannelA") == 0) {
                    pdaChannelId = "StatusCh1";
                }

                // Channel B = Status Ch.2
                if (laceChannelId.CompareTo("ChannelB") == 0) {
                    pdaChannelId = "StatusCh2";
                }
            }

            return pdaChannelId;
        }

        /// <summary>
        /// Holds values the manager reports itself when an older server cannot supply them.
        /// </summary>
        private class PDAFormManagerCompatibility
        {
            internal string productName;
            internal Int32 temperatureControllerSetting;
            internal ServerLibEnum.PDAShutterPosition shutterPosition = ServerLibEnum.PDAShutterPosition.pdaShutterA;
            internal string shutterPositionStatusText = "";
        }
        private PDAFormManagerCompatibility compat;

        #endregion
        #endregion
        #endregion
        #endregion

        #region Some Props
        public UserControl CharacterizeControl
        {
            get {
                // Null means the PDA has no characterize control.
                return null;
            }
        }

        private PDAEquilControl pdaEquilControl;

        public UserControl EquilControl
        {
            get {
                // Created once and reused; the default, restore, and store methods all read or
                // write their parameters through it.
                if (pdaEquilControl == null) {
                    pdaEquilControl = new PDAEquilControl();
                }
                return pdaEquilControl;
            }
        }

        public void LoadSettings()
        {
        }

        public string Get(string parameter)
        {
            return null;
        }

        public UserControl PrimeControl
        {
            get {
                return null;
            }
        }

        public MessageLog Log
        {
            // Must be set before DefaultNanoSettings, DefaultSettings, or RunStartup, because each
            // of them calls log.Post.
            get { return log; }
            set {
                log = value;
            }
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
            get {
                return new XmlDocument();
            }
        }

        public bool AdvanceStartup()
        {
            return true;
        }

        /// <summary>
        /// Needs pdaStartupSettings, which only RestoreSettings creates, so RestoreSettings must
        /// run first or this throws NullReferenceException.
        /// </summary>
        public void DefaultNanoSettings()
        {
            log.Post(this, "Setting nano defaults");
            pdaStartupSettings.SetNanoDefaults();
                    (EquilControl as PDAEquilControl).Apply(pdaStartupSettings.parameters);
        }

        public void DefaultSettings()
        {
            log.Post(this,"Setting defaults");
            pdaStartupSettings.SetDefaults();
            (EquilControl as PDAEquilControl).Apply(pdaStartupSettings.parameters);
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
            // The only place the startup settings are created; later calls reuse the instance and
            // reload it.
            if (pdaStartupSettings == null) {
                pdaStartupSettings = new PDAStartupSettings(this.instrumentId);
            }
            pdaStartupSettings.Restore();
            (EquilControl as PDAEquilControl).Apply(pdaStartupSettings.parameters);
        }

        /// <summary>
        /// Sets the lamp from the stored lampOn parameter, which requires RestoreSettings first,
        /// and always reports success.
        /// </summary>
        public bool RunStartup()
        {
            log.Post(this, "RunStartup() begins");

            // Turn the lamp on
            if (iRemotePDA != null) {
                iRemotePDA.SetLamp(pdaStartupSettings.parameters.lampOn);
            }

            return true;
        }

        public string Settings
        {
            get {
                return null;
            }

            set {
            }
        }

        enum Stage {
            Null,
            SettingMethod
        };

        Stage startupStage;
        ElveZa.Remote.StState startupState = ElveZa.Remote.StState.Null;

        /// <summary>
        /// Exposes the stage as an int. The setter takes any int, including values outside Stage,
        /// but only while StartupState is Null.
        /// </summary>
        public int StartupStage
        {
            get {
                return (int)startupStage;
            }

            set {
                if (StartupState == ElveZa.Remote.StState.Null)
                    startupStage = (Stage)value;
            }
        }

        public ElveZa.Remote.StState StartupState
        {
            get {
                return this.startupState;
            }
        }

        public void StoreSettings()
        {
            (EquilControl as PDAEquilControl).Retrieve(pdaStartupSettings.parameters);
            pdaStartupSettings.Store();
        }

        /// <summary>
        /// Stays null until the Image getter creates it.
        /// </summary>
        InstrumentImage instrumentImage;
        MessageLog log;
        private PDAStartupSettings pdaStartupSettings;
        #endregion
    }
}
