using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using Crownwood.DotNetMagic.Menus;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Console plug-in for one photodiode-array detector. It holds one remote PDA interface,
    /// creates its two forms on first use, and forwards the compatibility calls only to servers it
    /// recognises.
    /// </summary>
    public class PDAFormManager : IStartupFormManager, IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, IPDAFormManagerCompatibility, ICompatibility
    {
        enum Stage
        {
            Null,
            SettingMethod
        }
        private PDADetectorTopForm PDADetectorTopForm;
        private PDASchematicForm PDASchematicForm;
        private IRemotePDA iRemotePDA;
        private bool useLongName;

        IParentForm iParentForm;
        Form parentForm;
        EventHandler showSystem;
        EventHandler showPage;
        ConsoleToolBar systemToolBar;
        private ICounterControl[] counterControls;
        private bool isLampOn;
        private LeakDetectorUserControl[] leakDetControls = null;
        private const int leakDetCount = 1; //leakDetCount & ldDisplayNames in LeakDetectorControl must agree

        string serialNumber = string.Empty;//serial number obtained from instId, for use by PDA only
        object syncObject = new object();//lock object

        string lampState = string.Empty;
        string instrumentId = "PDA";
        string consoleArgs = string.Empty;

        PDAFormManagerCompatibility compat;

        //// images
        private InstrumentImage instrumentImage;

        IdentityInfo identityInfo = Identity.Info();

        private MessageLog log;
        private PDAEquilControl pdaEquilControl;
        private PDAStartupSettings pdaStartupSettings;
        private string laceIcsVersion;

        Stage startupStage;
        StState startupState;

        private class PDAFormManagerCompatibility
        {
            internal string productName;
            internal int temperatureControllerSetting;
            internal ServerLibEnum.PDAShutterPosition shutterPosition = ServerLibEnum.PDAShutterPosition.OPEN;
            internal string shutterPositionStatusText = "";
        }

        public PDAFormManager()
        {
        }

        /// <summary>
        /// Called right after loading this assembly by the Acquity Console
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="mdiParentForm"></param>
        /// <param name="showSystemHandler"></param>
        /// <param name="showPageHandler"></param>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            this.parentForm = mdiParentForm;
            this.showSystem = showSystemHandler;
            this.showPage = showPageHandler;
            this.instrumentId = instId;

            // compat must exist before the ProductName assignment below, because that setter
            // writes compat.productName and checks the server version through iRemotePDA.
            compat = new PDAFormManagerCompatibility();
            // The remote interface may not be an IRemotePDA. The as-cast then leaves iRemotePDA
            // null, and most compatibility members check for that before using it.
            IInstrumentBase pdaIInstrument = Globals.s_IRemote.GetRemoteInterface(instrumentId);
            this.iRemotePDA = pdaIInstrument as IRemotePDA;

            //set ProductName now, after getting the Compat object
            this.ProductName = TopFormNodeName;

            // The serial number is the text after the first '#'. For "PDA#SN0115", i is 3,
            // Remove(0, 4) leaves "SN0115". With no '#', or a '#' at index 0, serialNumber stays
            // empty.
            int i = instrumentId.IndexOf("#");
            if (i > 0)
            {
                this.serialNumber = instrumentId.Remove(0, i + 1); ; //e.g. SN0115
            }
        }

        /// <summary>
        /// Called right after loading this assembly by the Acquity Console
        /// </summary>
        /// <param name="tv">Console Navigator Tree View</param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            //ConsoleTreeView is case sensitive, so register English node names
            using (new EnglishResourceContext())
            {
                // Callback keys are compared case-sensitively with node Names. These are English
                // here and in GetSubSystemNavigatorNode, so both must build the same "top|child"
                // path.
                navigatorTree.SetCallback(this.TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowPDADetectorTopForm));
                navigatorTree.SetCallback(this.TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowPDASchematicForm));
            }
        }

        /// <summary>
        /// Called right after registration
        /// </summary>
        /// <param name="configuration">uXml of the configuration object obtained from the LacInstrument or probably the ics</param>
        public System.Windows.Forms.TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // The node Text stays in the UI language. Only Name is switched to English below, so
            // the navigator shows localized text while callbacks match on English names.
            string nodeName = Resources.GetString("InteractiveDisplayName");

            System.Windows.Forms.TreeNode td = new System.Windows.Forms.TreeNode(nodeName);
            td.Name = nodeName; //will be over-written by the English version
            System.Windows.Forms.TreeNode[] tda = { td };

            System.Windows.Forms.TreeNode tnew = new System.Windows.Forms.TreeNode(TopFormNodeName, tda);

            bool bActive = true;
            // Cast to IInstrumentBase2. An instrument without that interface throws
            // InvalidCastException here.
            tnew.Tag = new NavigatorTag((IInstrumentBase2)Instrument, bActive);

            using (new EnglishResourceContext())
            {
                td.Name = Resources.GetString("InteractiveDisplayName");
                tnew.Name = TopFormNodeName;
            }
            return tnew;
        }

        /// <summary>
        /// lazy forms loading, called when a navigator is double-clicked or initially at startup
        /// </summary>
        public void LoadForms()
        {
            iParentForm = (IParentForm)parentForm;
            // The lock keeps two concurrent callers from each creating a form. The schematic form
            // is built second because its constructor takes the top form.
            lock (syncObject)
            {
                if (this.PDADetectorTopForm == null)
                {
                    this.PDADetectorTopForm = new PDADetectorTopForm(iRemotePDA);
                    this.PDADetectorTopForm.MdiParent = parentForm;
                    this.PDADetectorTopForm.Dock = DockStyle.Fill;
                    this.PDADetectorTopForm.toolbar.ToolButtonClick += showSystem;
                }
                if (this.PDASchematicForm == null)
                {
                    this.PDASchematicForm = new PDASchematicForm(iRemotePDA, PDADetectorTopForm);
                    this.PDASchematicForm.MdiParent = parentForm;
                    this.PDASchematicForm.Dock = DockStyle.Fill;
                    this.PDASchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        /// <summary>
        /// This is tricky because a physical PDA has no serial numbers of its own, but the configuration has.
        /// The Console DataTree uses the Configuration's SN.
        /// The topForm name must match the navigatorNode's
        /// So, the Tree's and the topForm's serial numbers came from different sources (because the PDA itself doesn't know) ! And, possibly different.
        /// Therefore, an instId with a Configuration serial number in it is passed to us from the Console, and we use it.
        /// </summary>
        public string TopFormNodeName
        {
            // With useLongName set, the formatted serial number is appended. The result must equal
            // the navigator node's Name, or the form and node stop matching.
            get
            {
                string PDATitle = Resources.GetString("PDAName");
                if (useLongName)
                    PDATitle += string.Format(Resources.GetString("PDASerialNumber"), serialNumber);
                return PDATitle;
            }
        }

        public bool UseLongName
        {
            set { useLongName = value; }
        }

        /// <summary>
        /// Called by the ACQUITY Console
        /// </summary>
        /// <param name="formName">one of TopFormNodeName,PDAAutoblendDisplayName,"PDA" for the schematic</param>
        public void ShowForm(string formName)
        {
            // Names are compared in the current UI language, not the English context used for
            // callbacks. A name matching neither form is ignored.
            if (formName == TopFormNodeName)
            {
                ShowPDADetectorTopForm();
                return;
            }
            if (formName == Resources.GetString("InteractiveDisplayName")) //Schematic is named "PDA"
            {
                ShowPDASchematicForm();
                return;
            }
        }

        /// <summary>
        /// May support an Additional Form
        /// </summary>
        public string[] AdditionalForms { get { return null; } }
        /// <summary>
        /// Called by the ACQUITY Console
        /// </summary>
        /// <param name="toolBar">Console toolBar or null</param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // A null toolbar is still stored. UpdateSystemGui then passes null on to
            // PDAGlobals.SetLampControl.
            if (toolBar != null)
            {
                string devName = iRemotePDA.Name;
                string buttonName = devName + Resources.GetString("COLUMN") + Resources.GetString("PDASystemLampButton");
                toolBar.AddButton(ConsoleToolBar.ToolButton.PDALamp, buttonName, "PDA_SetLamp");
                // devName goes with the delegate, so a shared toolbar can tell which PDA's lamp
                // button was pressed.
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PDALamp, new ConsoleToolBar.ToolButtonDelegate(OnSetLamp), devName);
            }
            systemToolBar = toolBar;

        }
        /// <summary>
        /// Sets the MenuControl for this Module
        /// </summary>
        /// <param name="systemMenu"></param>
        public void SetSystemMenu(MenuControl systemMenu)
        {
            //not implemented on PDA
        }
        /// <summary>
        /// called from the Console's status timer to update the local UI with status
        /// </summary>
        public void UpdateSystemGui()
        {
            // Any failure in this poll, such as a missing Lamp or LedState element, is only
            // logged. Fields already assigned in this pass keep their new values and the rest keep
            // the old ones.
            try
            {
                string RemoteXml = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(RemoteXml);
                XmlNode root = doc.DocumentElement;

                // "started" is the inverse of IsOnLine. The LED below is "Green" only when started
                // is false.
                bool started = !(iRemotePDA.IsOnLine);

                lampState = root["Lamp"].InnerText;
                // The lamp text is matched against the localized resource strings. Lighting,
                // Warmup and On all count as on, and any other text, including unknown text,
                // counts as off.
                isLampOn = (lampState == Resources.GetString("LampState_Lighting") || lampState == Resources.GetString("LampState_Warmup") || lampState == Resources.GetString("LampState_On"));

                PDAGlobals.SetLampControl(systemToolBar, started, root, iRemotePDA.Name);

                // LEDs update only after the Image property has created instrumentImage. Index 0
                // is the lamp LED and index 1 takes LedState, matching the LED order in
                // PdaInstrumentImage.
                if (instrumentImage != null)
                {
                    string pdaLampState = "Off";
                    if (!started) pdaLampState = "Green";

                    instrumentImage.UpdateLedStates(new string[] { pdaLampState, root["LedState"].InnerText });
                }

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

        }
        /// <summary>
        /// If a text string was transmitted as XML, any LAC/ACQUITY Instrument can use this method to convert it to text for printing, etc.<br/>
        /// This is actually text from an XML root node; but ACQUITY lab reports only specially-formatted string text.
        /// Other LAC Instruments supporting XMLblobs may have a Console Adapter for this method, to support this service.
        /// but so far, only PDA140Console Client and MobilePhase use it.
        /// </summary>
        /// <param name="xmlIn">text in xml syntax</param>
        /// <param name="textOut">text out</param>
        /// <returns>true if the input was understood and converted</returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            // Returns false with empty text for malformed XML, an invalid identity, a root name
            // matching none of the elements, or any converter exception.
            bool result = false;
            textOut = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                XmlNode root = doc.DocumentElement;

                //reminder: if we are sure it's a PDA, we need only look at the element name
                //but only Diagnostics have string XML written

                if (identityInfo != null && identityInfo.IsValid)
                {
                    // Roots are tested in this order by substring. A root name containing more
                    // than one of these element names takes the first branch it matches.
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

        public System.Windows.Forms.UserControl ControlPanel
        {
            get
            {
                // Each read builds and connects a new panel. Callers own the returned control.
                PDAControlPanel emptyPanel = new PDAControlPanel(this.instrumentId);
                emptyPanel.UseLongName = useLongName;
                emptyPanel.RoundedCorners = true;
                emptyPanel.ConnectToServer(ConsoleArguments);
                emptyPanel.SetConfig(InstrumentId);
                return emptyPanel;
            }
        }

        public System.Windows.Forms.UserControl StatusControl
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
                // A new lamp counter control is built on every read, but only the one from the
                // first read is stored and returned afterwards.
                PDALampCounterControl pdaCounterCtrl = new PDALampCounterControl();
                pdaCounterCtrl.RemotePDA = this.iRemotePDA;
                if (counterControls == null)
                {
                    counterControls = new ICounterControl[] { pdaCounterCtrl };
                }
                return counterControls;
            }
        }

        /// <summary>
        /// A remote instrument may have leakDetector(s)
        /// </summary>
        /// <returns>UserControl for Leak Detector(s) or null</returns>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                // Returns null unless the identity is valid and reports a leak detector.
                if (identityInfo == null || !identityInfo.IsValid
                    || !identityInfo.HasLeakDetector) return null;

                // The status XML is read and parsed before the controls are created. If that
                // throws on the first call, the exception is logged and null is returned. The next
                // call tries again.
                try
                {
                    string RemoteXml = this.iRemotePDA.StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(RemoteXml);
                    XmlNode root = doc.DocumentElement;
                    // Created once. leakDetCount entries share the same remote detector and are
                    // told apart by Index.
                    if (leakDetControls == null)
                    {
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];
                        for (int i = 0; i < leakDetCount; i++)
                        {
                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = this.InstrumentId;
                            leakDetControls[i].Name = Resources.GetString("PDAName");
                            leakDetControls[i].LeakDetector = this.iRemotePDA as ILeakDetector;
                        }
                    }
                } catch (Exception exc)
                {
                    TraceLog.WriteException(exc, "PDAFormManager");
                }
                return leakDetControls;
            }
        }

        public IInstrumentBase Instrument
        {
            get
            {
                return this.iRemotePDA;
            }
        }

        //// InstrumentImage
        public InstrumentImage Image
        {
            get
            {
                // Built lazily with the remote module name. Until this runs, UpdateSystemGui skips
                // the LED update.
                if (this.instrumentImage == null)
                {
                    this.instrumentImage = new PdaInstrumentImage(this.iRemotePDA.Name);
                }
                return this.instrumentImage;
            }
        }

        /// <summary>
        /// The Console asked this compatibility shim for the Instrument Id, saved at startup
        /// </summary>
        public string InstrumentId
        {
            get
            {
                return instrumentId;
            }
        }

        #region private helper methods
        private void ShowPDADetectorTopForm()
        {
            Cursor.Current = Cursors.WaitCursor; //spin the wait cursor
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (this.PDADetectorTopForm != null)
            {
                // Painting is frozen while the form is shown and raised, so the MDI parent redraws
                // once.
                iParentForm.FreezePainting = true;
                this.PDADetectorTopForm.Show();
                this.PDADetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(this.TopFormNodeName);
            }
        }

        private void ShowPDASchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor; //spin the wait cursor
            this.LoadForms();
            Cursor.Current = Cursors.Default;
            if (this.PDASchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                this.PDASchematicForm.Show(); // open the schematic
                this.PDASchematicForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(this.TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                iParentForm.SetSchematicSize();
            }
        }

        private void OnSetLamp(object sender, EventArgs e)
        {
            // Sends the lamp state from the last UpdateSystemGui poll, not a fresh read from the
            // instrument.
            PDAGlobals.SetLamp(this.iRemotePDA, isLampOn);
        }
        #endregion private helper methods

        #region IConsoleArguments
        public string ConsoleArguments
        {
            get { return consoleArgs; }
            set { consoleArgs = value; }
        }

        #endregion IConsoleArguments

        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel viewPortPanel = new Panel();
            viewPortPanel.Height = height;
            viewPortPanel.Width = width;

            UserControl ctrlPanel = this.ControlPanel;
            // Negative offsets push the control's top-left edge outside the viewport, so the panel
            // clips it.
            ctrlPanel.Left = -3;
            ctrlPanel.Top = -2;

            viewPortPanel.Controls.Add(ctrlPanel);

            return viewPortPanel;
        }
        public IParameterControl FlowControl
        {
            get { return null; }
        }

        private string IcsVersion(out int major, out int minor)
        {
            // Both outputs default to 0, so an unreadable version counts as none of the known
            // servers.
            major = minor = 0;
            try
            {
                //laceIcsVersion is the only guaranteed to be supported version method
                if (laceIcsVersion == null)
                {
                    // The version comes from the IcsVersion element of the configuration XML. It
                    // is cached only when found, so a missing element or empty configuration is
                    // read again on the next call.
                    string configXml = iRemotePDA.ConfigurationXml;
                    if (!string.IsNullOrEmpty(configXml))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(configXml);
                        XmlNode root = doc.DocumentElement;
                        XmlNode nodeVersion = root["IcsVersion"];
                        if (nodeVersion != null)
                        {
                            laceIcsVersion = nodeVersion.InnerText;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(laceIcsVersion))
                {
                    // Only the first two dot-separated parts are used. "1.40.3" gives major 1 and
                    // minor 40, "1" gives minor 0, and a non-numeric part parses as 0.
                    var s = laceIcsVersion.Split('.');
                    int.TryParse(s[0], out major);
                    if(s.Length > 1)
                    {
                        int.TryParse(s[1], out minor);
                    }
                }
            }
            catch (Exception)
            {
                major = minor = 0;
            }
            // Returns the raw version text. It is null when no version has been found yet.
            return laceIcsVersion;
        }

        //// internal
        private bool? _IsServer130;
        public bool IsServer130
        {
            get
            {
                // Computed once and kept for the life of this object. If the version could not be
                // read on that first call, this stays false even after the version becomes
                // available.
                if (!_IsServer130.HasValue)
                {
                    int a, b;
                    IcsVersion(out a, out b);
                    _IsServer130 = a == 1 && b == 30;
                }
                return _IsServer130.HasValue && _IsServer130.Value;
            }
        }

        /// <summary>
        /// orLater=false means 1.40 to 1.49 only. orLater=true also accepts any major above 1: for
        /// example 2.05 gives true, 1.39 gives false.
        /// </summary>
        public bool IsServer140(bool orLater)
        {
            bool rv = false;
            int iMajor, iMinor;
            IcsVersion(out iMajor, out iMinor);
            if (orLater)
            {
                rv = (iMajor > 1 || (iMajor == 1 && iMinor >= 40));
            }
            else
            {
                rv = (iMajor == 1 && iMinor >= 40 && iMinor < 50);
            }
            return rv;
        }

        /// <summary>
        /// Same ranges as IsServer140 for the 1.5x band: 1.50 to 1.59, or with orLater, 1.50 and up
        /// and any major above 1.
        /// </summary>
        public bool IsServer150(bool orLater)
        {
            bool rv = false;
            int iMajor, iMinor;
            IcsVersion(out iMajor, out iMinor);
            if (orLater)
            {
                rv = (iMajor > 1 || (iMajor == 1 && iMinor >= 50));
            }
            else
            {
                rv = (iMajor == 1 && iMinor >= 50 && iMinor < 60);
            }
            return rv;
        }

        /// <summary>
        /// Same ranges for the 1.6x band: 1.60 to 1.69, or with orLater, 1.60 and up and any major
        /// above 1.
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            bool rv = false;
            int iMajor, iMinor;
            IcsVersion(out iMajor, out iMinor);
            if (orLater)
            {
                rv = (iMajor > 1 || (iMajor == 1 && iMinor >= 60));
            }
            else
            {
                rv = (iMajor == 1 && (iMinor >= 60 && iMinor < 70));
            }
            return rv;
        }

        public string ClientVersion
        {
            get
            {
                string version = "";

                try
                {
                    // Reads the file version of "<BinDirectory>\<ProductRoot>Server.exe". Any
                    // failure, such as a missing file, leaves the empty string.
                    string svcFilePath = string.Format("{0}\\{1}Server.exe", AcquitySettings.BinDirectory,
                        Identity.Info().ProductRoot);
                    version = FileVersionInfo.GetVersionInfo(svcFilePath).FileVersion;

                }
                catch (Exception)
                {
                    //ignore
                }
                return version;
            }
        }

        public string ServerVersion
        {
            get
            {
                int major, minor;
                return IcsVersion(out major, out minor);
            }
        }

        /// <summary>
        /// sends Console XML to the RemoteControl component probably in the Ics
        /// </summary>
        public string PDAName
        {
            get
            {
                // Like the calls below, this reaches the IRemotePDA members only on 1.30 and
                // 1.40–1.49 servers. Every other server gets the fallback value.
                if (IsServer130 || IsServer140(false))
                {
                    return iRemotePDA.PDAName;
                }
                return "";
            }
        }

        /// <summary>
        /// sends Console XML to the RemoteControl component probably in the Ics
        /// </summary>
        public string PDAConfig
        {
            get
            {
                if (IsServer130 || IsServer140(false))
                {
                    return iRemotePDA.PDAConfig;
                }
                return "";
            }
        }

        /// <summary>
        /// sends Console XML to the RemoteControl component probably in the Ics
        /// </summary>
        public string PDAStatusXml
        {
            get
            {
                if (IsServer130 || IsServer140(false))
                {
                    return iRemotePDA.PDAStatusXml;
                }
                return "";
            }
        }

        /// <summary>
        /// Abort any in-process instrument operation and return to the ready state.
        /// </summary>
        public void AbortPDA()
        {
            if (IsServer130 || IsServer140(false))
            {
                iRemotePDA.AbortPDA();
            }
        }

        /// <summary>
        /// Reset instrument to power-on state.
        /// </summary>
        public void ResetPDA()
        {
            if (IsServer130 || IsServer140(false))
            {
                iRemotePDA.ResetPDA();
            }
        }

        /// <summary>
        /// Calibrate the leak detector.
        /// </summary>
        /// <returns> true or false to indicate the success of the calibration attempt </returns>
        public bool CalibratePDALeakDetector()
        {
            if (IsServer130 || IsServer140(false))
            {
                return iRemotePDA.CalibratePDALeakDetector();
            }
            return false;
        }

        /// <summary>
        ///  Compatibility method that enables a previously calibrated leak detector
        /// </summary>
        /// <param name="enable">true or false to indicate the enable/disable of leak detection</param>
        public void EnablePDALeakDetector(bool enable)
        {
            if (IsServer130 || IsServer140(false))
            {
                iRemotePDA.EnablePDALeakDetector(enable);
            }
        }

        public bool GetPDALeakDetectorCalibResults(out string resultsXml)
        {
            if (IsServer130 || IsServer140(false))
            {
                return iRemotePDA.GetPDALeakDetectorCalibResults(out resultsXml);
            }
            // resultsXml must be set on every path, so the unsupported case gives an empty string
            // with false.
            resultsXml = "";
            return false;
        }

        /// <summary>
        /// The LiquidChrom official name of this acquity instrument e.g. Eclipse_N
        /// </summary>
        public string ProductName
        {
            get
            {
                return this.compat.productName;
            }
            set
            {
                //assign to the actual instrument also, so its XML includes it, if and when
                if (iRemotePDA != null && !IsServer130 && !IsServer140(false))
                {
                    iRemotePDA.ProductName = value;
                }
                // The local copy is always kept, so the getter works on every server version. The
                // instrument itself is given the name only when iRemotePDA exists and the server
                // is neither 1.30 nor 1.4x.
                this.compat.productName = value;
            }
        }
        public bool ShutterIdleEnabled
        {
            get
            {
                return false;
            }
        }
        public bool SupportsReducedIO
        {
            get
            {
                return false;
            }
        }
        public bool SupportsTempControl
        {
            get
            {
                return false;
            }
        }
        public bool SupportsLampMemDevice
        {
            get
            {
                return false;
            }
        }
        public bool SupportsFlowCellMemDevice
        {
            get
            {
                return false;
            }
        }
        public bool SupportCoolerHardware
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Gets or sets the position of the filter assembly within the PDA.
        /// </summary>
        public ServerLibEnum.PDAShutterPosition ShutterPosition
        {
            get
            {
                return this.compat.shutterPosition;
            }
            set
            {
                // The getter returns the last requested position, not the position read back from
                // the instrument.
                this.SetShutterPosition(value);
            }
        }
        /// <summary>
        /// a method that translates the current state of the shutter in the PDA to the user.
        /// </summary>
        public string ShutterPositionStatusText { get { return string.Empty; } }

        /// <summary>
        /// a method that allows a user to the write the calibration constants back into the PDA.
        /// </summary>
        /// <param name="lambda1">first calibration constant to be written to the PDA</param>
        /// <param name="lambda512">second calibration constant to be written to the PDA</param>
        /// <param name="calType">type of calibration constant being provided</param>
        /// <returns></returns>
        public bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType)
        {
            // Any exception from the remote call is swallowed, and false is returned.
            bool bVal = false;
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer130 || IsServer140(false))
                    {
                        ServerLibEnum.PDACalType c;
                        switch (calType)
                        {
                            case ServerLibEnum.PDACalType.Erbium:
                                c = ServerLibEnum.PDACalType.Erbium;
                                break;
                            case ServerLibEnum.PDACalType.Mercury:
                                c = ServerLibEnum.PDACalType.Mercury;
                                break;
                            case ServerLibEnum.PDACalType.Unknown:
                            // Unknown and any unlisted enum value are sent as Unknown.
                            default:
                                c = ServerLibEnum.PDACalType.Unknown;
                                break;
                        }
                        bVal = iRemotePDA.SetCalibrationConstants(lambda1, lambda512, c);
                    }
                }
                catch (Exception)
                { }
            }

            return bVal;
        }
        /// <summary>
        /// a method that gets the calibration constants from the PDA
        /// </summary>
        /// <param name="lambda1">first calibration constant to be read from the PDA</param>
        /// <param name="lambda512">second calibration constant to be read from the PDA</param>
        /// <param name="calType">type of calibration constant contained in the PDA</param>
        /// <returns></returns>
        public bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType)
        {
            // Outputs are zeroed first, so callers get 0, 0 and Unknown on a null remote, an
            // unsupported server, or a swallowed exception.
            lambda1 = 0;
            lambda512 = 0;
            calType = ServerLibEnum.PDACalType.Unknown;
            bool bVal = false;
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer130 || IsServer140(false))
                    {
                        ServerLibEnum.PDACalType c = ServerLibEnum.PDACalType.Unknown;
                        bVal = iRemotePDA.GetCalibrationConstants(out lambda1, out lambda512, out c);
                        switch (c)
                        {
                            case ServerLibEnum.PDACalType.Erbium:
                                calType = ServerLibEnum.PDACalType.Erbium;
                                break;
                            case ServerLibEnum.PDACalType.Mercury:
                                calType = ServerLibEnum.PDACalType.Mercury;
                                break;
                            case ServerLibEnum.PDACalType.Unknown:
                            // Any unrecognised remote calibration type is reported as Unknown.
                            default:
                                calType = ServerLibEnum.PDACalType.Unknown;
                                break;
                        }
                    }
                }
                catch (Exception)
                { }
            }

            return bVal;
        }

        /// <summary>
        /// a method that allows a user to manually enable digital I/O lines on the PDA.
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="bOn"></param>
        public void SetSwitchState(int sw, bool bOn)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer130 || IsServer140(false))
                    {
                        // sw is passed on without a range check. A value with no named
                        // switch is passed through as it is.
                        iRemotePDA.SetSwitchState(sw, bOn);
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Legacy will store for later use, but no PDA hardware this old will ever require it.
        /// </summary>
        /// <param name="tempControllerSetting">ignored (legacy hardware)</param>
        public void SetTemperatureControllerSetting(int tempControllerSetting)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    // Only stored, and only when a remote PDA exists. Nothing is sent to the
                    // instrument.
                    compat.temperatureControllerSetting = tempControllerSetting;
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Legacy method returns the last-stored value for methods that call it.
        /// </summary>
        /// <param name="tempControllerSetting">legacy stored value returned (not the actual thermostat setting)</param>
        /// <returns>true always</returns>
        public bool GetTemperatureControllerSetting(out int tempControllerSetting)
        {
            // Returns true whenever a remote PDA exists. The value is the last stored one, 0 if
            // nothing was ever stored.
            tempControllerSetting = compat.temperatureControllerSetting;
            if (iRemotePDA != null)
            {
                try
                {
                    return true;
                }
                catch (Exception)
                { }
            }
            return false;
        }

        /// <summary>
        /// a legacy method that no instrument will ever have to support, can store for later use
        /// </summary>
        /// <param name="lampMemDevReq">true/false</param>
        public void SetLampMemDevRequired(bool lampMemDevReq)
        {
            //no-op
        }

        /// <summary>
        /// a legacy method that no instrument will ever have to support, legacy place holder
        /// </summary>
        /// <param name="cLampMemDevReq">false</param>
        /// <returns>false</returns>
        public bool GetLampMemDevRequired(out bool lampMemDevReq)
        {
            lampMemDevReq = false;
            if (iRemotePDA != null)
            {
                try
                {
                    return false; // PDA doesn't support this 2998 feature
                }
                catch (Exception)
                { }
            }
            return false;
        }

        /// <summary>
        /// a legacy method that no instrument will ever have to support, can store for later use
        /// </summary>
        /// <param name="flowCellMemDevReq">true/false</param>
        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
        {
            //noop
        }

        /// <summary>
        /// a legacy method that no instrument will ever have to support, only provides legacy API support, no other function
        /// </summary>
        /// <param name="flowCellMemDevReq">false</param>
        /// <returns>false</returns>
        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
        {
            flowCellMemDevReq = false;
            //noop
            return false;
        }

        /// <summary>
        /// a method that reads the light intensity data
        /// </summary>
        /// <param name="energy">a one dimensional array intensity (mV) vs. wavelength(nm)</param>
        /// <param name="exposureTime">integration time for the fifty-one to be collected</param>
        /// <param name="pos">shutter position from which to acquire the intensity data</param>
        /// <returns></returns>
        public bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos)
        {
            // energy stays null on every false return.
            energy = null;
            if (iRemotePDA != null)
            {
                try
                {
                    if (IsServer130 || IsServer140(false))
                    {
                        ServerLibEnum.PDAShutterPosition s = ServerLibEnum.PDAShutterPosition.OPEN;
                        switch (pos)
                        {
                            case ServerLibEnum.PDAShutterPosition.ERBIUM:
                                s = ServerLibEnum.PDAShutterPosition.ERBIUM;
                                break;
                            case ServerLibEnum.PDAShutterPosition.OPEN:
                                s = ServerLibEnum.PDAShutterPosition.OPEN;
                                break;
                            case ServerLibEnum.PDAShutterPosition.PROTEIN:
                                s = ServerLibEnum.PDAShutterPosition.PROTEIN;
                                break;
                            // Any position other than ERBIUM, OPEN or PROTEIN maps to SHUTTER.
                            // SetShutterPosition uses the same mapping, so keep the two switches
                            // in step.
                            default:
                                s = ServerLibEnum.PDAShutterPosition.SHUTTER;
                                break;
                        }
                        return iRemotePDA.ReadEnergy(out energy, exposureTime, s);
                    }
                }
                catch (Exception)
                { }
            }
            return false;
        }

        /// <summary>
        /// a method that allows the user to set the current filter assembly.
        /// </summary>
        public bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos)
        {
            if (iRemotePDA != null)
            {
                try
                {
                    // Stored before the version check, so ShutterPosition reports the request even
                    // when the server never receives it. With a null remote, nothing is stored.
                    compat.shutterPosition = pos;
                    if (IsServer130 || IsServer140(false))
                    {
                        ServerLibEnum.PDAShutterPosition s = ServerLibEnum.PDAShutterPosition.OPEN;
                        switch (pos)
                        {
                            case ServerLibEnum.PDAShutterPosition.ERBIUM:
                                s = ServerLibEnum.PDAShutterPosition.ERBIUM;
                                break;
                            case ServerLibEnum.PDAShutterPosition.OPEN:
                                s = ServerLibEnum.PDAShutterPosition.OPEN;
                                break;
                            case ServerLibEnum.PDAShutterPosition.PROTEIN:
                                s = ServerLibEnum.PDAShutterPosition.PROTEIN;
                                break;
                            default:
                                s = ServerLibEnum.PDAShutterPosition.SHUTTER;
                                break;
                        }
                        return iRemotePDA.SetShutterPosition(s);
                    }
                }
                catch (Exception)
                { }
            }
            return false;
        }

        /// <summary>
        /// a legacy method that no instrument will ever have to support, only provides legacy API support, no other function
        /// </summary>
        /// <param name="type">0=LUF,1=SFC,2=EWPDA</param>
        /// <param name="description">blank</param>
        /// <param name="partNumber">blank</param>
        /// <param name="serialNumber">blank</param>
        /// <param name="pathLength">blank</param>
        /// <param name="volume">blank</param>
        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume)
        {
            //noop
        }

        /// <summary>
        /// a method that returns the detector type as indicated in the PDA (i.e. UPLC or HPLC)
        /// </summary>
        public ServerLibEnum.PDADetType DetectorType
        {
            get
            {
                // Only 1.40–1.49 servers are asked for their detector type. 1.30 and all others
                // report Type_Unknown.
                if (IsServer140(false))
                {
                    switch (iRemotePDA.DetectorType)
                    {
                        case ServerLibEnum.PDADetType.HPLC_2998_800NM:
                            return ServerLibEnum.PDADetType.HPLC_2998_800NM;
                        case ServerLibEnum.PDADetType.UPLC_LG_500NM:
                            return ServerLibEnum.PDADetType.UPLC_LG_500NM;
                        case ServerLibEnum.PDADetType.UPLC_EWPDA_800NM:
                            return ServerLibEnum.PDADetType.UPLC_EWPDA_800NM;
                        default:
                            return ServerLibEnum.PDADetType.Type_Unknown;
                    }
                }
                return ServerLibEnum.PDADetType.Type_Unknown;
            }
        }

        /// <summary>
        /// a method that allows a user to the determine the maximum wavelength the PDA is capable of communicating.
        /// </summary>
        public int MaxInstrumentWavelength
        {
            get
            {
                int iMaxWavelength = 800; //return the correct known value if the server doesn't support the setting
                // Servers from 1.40 on report their own maximum. Older servers and unreadable
                // versions keep 800.
                if (IsServer140(true))
                {
                    iMaxWavelength = iRemotePDA.MaxInstrumentWavelength;
                }
                return iMaxWavelength;
            }
        }
        public void ResetAllDiagnostics()
        {
        }

        /// <summary>
        /// a compatibility method that can translate the channel id names for supported PDA Status Channels
        /// </summary>
        /// <param name="laceChannelId">LACE channel ID name for PDA Status Channels</param>
        /// <returns>a channel id that matches the PDA value</returns>
        public string TransformChannelId(string laceChannelId)
        {
            //assume already in this correct and current format
            string aceChannelId = laceChannelId;

            //adjust for prior mismatched names for the same pair of channels
            if (IsServer130 || IsServer140(false))
            {
                // Only 1.30 and 1.4x servers use the StatusCh names for these two channels. Any
                // other id, or any other server, passes through unchanged.
                if (laceChannelId.CompareTo("ChannelA") == 0) aceChannelId = "StatusCh1";
                if (laceChannelId.CompareTo("ChannelB") == 0) aceChannelId = "StatusCh2";
            }
            return aceChannelId;
        }

        /// <summary>
        /// a control for use in collecting the PDA's special Characterize method data
        /// </summary>
        public UserControl CharacterizeControl { get { return null; } }

        public UserControl EquilControl
        {
            get
            {
                // Created once and reused. The startup settings methods cast this property to
                // PDAEquilControl and depend on that.
                if (pdaEquilControl == null)
                {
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
            get { return null; }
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

        /// <summary>
        /// The Console's ConsoleDataTree calls this method to pick up element(s) within the subsystem's method.
        /// Not sure it will ever be supported on a PDA, but expected to generate large method _xml,
        /// and contain the Equilibrate and Post Run and some other element(s) -- details TBD.
        /// </summary>
        public System.Xml.XmlDocument doc { get { return new XmlDocument(); } }

        #region IStartupFormManager implementation

        public bool AdvanceStartup()
        {
            return true;
        }

        /// <summary>
        /// Needs Log assigned and RestoreSettings run first, since log and pdaStartupSettings are
        /// used without a null check.
        /// </summary>
        public void DefaultNanoSettings()
        {
            log.Post(this, "Setting nano defaults");
            this.pdaStartupSettings.SetNanoDefaults();
            ((PDAEquilControl)EquilControl).Apply(pdaStartupSettings.parameters);
        }

        /// <summary>
        /// Same precondition as DefaultNanoSettings: Log set and RestoreSettings already run.
        /// </summary>
        public void DefaultSettings()
        {
            log.Post(this, "Setting defaults");
            this.pdaStartupSettings.SetDefaults();
            ((PDAEquilControl)EquilControl).Apply(pdaStartupSettings.parameters);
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
            // The only place pdaStartupSettings is created. Other startup members assume this has
            // run.
            if (this.pdaStartupSettings == null)
            {
                this.pdaStartupSettings = new PDAStartupSettings(instrumentId);
            }
            this.pdaStartupSettings.Restore();
            ((PDAEquilControl)EquilControl).Apply(pdaStartupSettings.parameters);
        }

        public bool RunStartup()
        {
            log.Post(this, "RunStartup() begins");
            // Switches the lamp according to the startup parameters. pdaStartupSettings must
            // already exist through RestoreSettings.
            if (iRemotePDA != null)
            {
                iRemotePDA.SetLamp(pdaStartupSettings.parameters.lampOn);
            }
            return true;
        }

        public string Settings
        {
            get { return null; }
            set { }
        }

        public int StartupStage
        {
            get { return (int)startupStage; }
            set
            {
                // The new stage is ignored unless StartupState is Ready. The int is cast without a
                // range check, so 0 is Null and 1 is SettingMethod.
                if (this.StartupState == StState.Ready)
                {
                    this.startupStage = (PDAFormManager.Stage)value;
                }
            }
        }

        public StState StartupState
        {
            get { return startupState; }
        }

        /// <summary>
        /// Copies the control's values into the parameters before storing them. Reversing the two
        /// steps would store the previous values.
        /// </summary>
        public void StoreSettings()
        {
            ((PDAEquilControl)EquilControl).Retrieve(pdaStartupSettings.parameters);
            pdaStartupSettings.Store();
        }

        #endregion
    }
}
