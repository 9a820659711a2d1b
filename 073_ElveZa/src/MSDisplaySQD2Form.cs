/*
 * Shows the live status of one detector and lets the user change its ion mode. A RealtimeThread
 * calls GetStatusThread to fetch the remote's status XML, then hands that string or null to
 * DisplayStatusData. DisplayStatusData sets the LEDs, toolbar buttons, the Exclusive and Offline
 * flags, the health text and the readback labels, and it shows or hides labels by the ION_MODE
 * element. Polling runs only while the form is active: activation turns updates on, and
 * deactivation and Dispose turn them off. The ionMode field is shared: each poll overwrites it
 * with the instrument's value, and the ion mode click handler seeds its dialog from it.
 */
namespace ElveZa
{
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using ElveZa.Remote;

    /// <summary>
    /// Status screen for one detector; it polls the instrument through a realtime thread and
    /// rebuilds the readbacks and visibility from each status XML by ion mode.
    /// </summary>
    [ComVisible(false)]
    public class MSDisplaySQD2Form : ConsoleForm
    {
        /// <summary>
        /// Each poll empties alarmText while the remote is online and fills it with the comms error
        /// text while it is not.
        /// </summary>
        private ElveZa.ConsoleLabel alarmText;
        private ElveZa.ConsoleLabel analyserLabel;
        private ElveZa.ConsoleLabel analyserReadbackLabel;
        private ElveZa.ConsoleLabel appiLampLabel;
        private ElveZa.ConsoleLabel apciProbeLabel;
        private ElveZa.ConsoleLabel apciTempReadback;
        private ElveZa.ConsoleLabel capillaryLabel;
        private ElveZa.ConsoleLabel capillaryReadbackLabel;
        private ElveZa.ConsoleLabel cone2ReadbackLabel;
        private ElveZa.ConsoleLabel coneGasFlowReadbackLabel;
        private ElveZa.ConsoleLabel coneLabel;
        private ElveZa.ConsoleLabel coneReadbackLabel;
        private ElveZa.ConsoleLabel coronaLabel;
        private ElveZa.ConsoleLabel coronaReadbackLabel;
        private IContainer components;
        private ElveZa.ConsoleLabel desolvationGasFlowReadback;
        private ElveZa.ConsoleLabel desolvationGasLabel;
        private ElveZa.ConsoleLabel desolvationLabel;
        private ElveZa.ConsoleLabel desolvationReadbackLabel;
        private ElveZa.ConsoleLabel detectorLabel;
        private ElveZa.ConsoleLabel dynodeLabel1;
        private ElveZa.ConsoleLabel extractorLabel;
        private ElveZa.ConsoleLabel extractorReadbackLabel;
        private ElveZa.ConsoleLabel gasLabel;
        private ElveZa.ConsoleLabel ionModeLabel;
        /// <summary>
        /// This label and its readback are made visible only by the two NanoFlow branches, and
        /// every other branch hides them.
        /// </summary>
        private ElveZa.ConsoleLabel NanoflowGasLabel;
        private ElveZa.ConsoleLabel NanoflowGasReadback;
        /// <summary>
        /// Both LED fields are internal, so other code in the assembly can reach them. SetMSLeds
        /// drives both on each poll that has parsed status.
        /// </summary>
        internal ElveZa.ConsoleStatusLED operateStandbyLed;
        private ElveZa.ConsolePanel ledPanel;
        private ElveZa.ConsoleLabel operate;
        private ElveZa.ConsoleLabel phosphorLabel;
        private ElveZa.ConsoleLabel power;
        internal ElveZa.ConsoleStatusLED powerLed;
        private ElveZa.ConsoleLabel probeLabel;
        private ElveZa.ConsolePanel displayPanel;
        private ElveZa.ConsoleLabel quadLabel;
        private System.Windows.Forms.PictureBox sqPicture;
        private ElveZa.ConsoleLabel sourceHexapoleLabel;
        private ElveZa.ConsoleLabel sourceLabel;
        private ElveZa.ConsoleLabel sourceTempReadbackLabel;
        private ElveZa.ConsoleLabel stateText;
        /// <summary>
        /// Owns the polling. The constructor attaches the fetch and display handlers, and
        /// EnableUpdates follows activation, deactivation and Dispose.
        /// </summary>
        private RealtimeThread realtimeThread;
        private MenuControl topMenu;
        /// <summary>
        /// Resolved once at construction. SetMSHealth shows it while MSGlobals.RemoteMS reports
        /// offline.
        /// </summary>
        private readonly string targetOfflineText = Resources.GetString("targetOffline");
        /// <summary>
        /// Built by AddToolbar. Each poll switches its operate, gas, collision gas, tune and
        /// stop-flow buttons and its offline state.
        /// </summary>
        public MSToolBar toolbar;
        /// <summary>
        /// filename and keyword are passed by ref to F1HelpFilter.GetHelpID each time the form is
        /// activated. No other code here reads them.
        /// </summary>
        private string filename;
        /// <summary>
        /// AddToolbar reads IsTQ and IsTQD2 from this field during construction, so a null remote
        /// throws before the form is shown.
        /// </summary>
        private IRemoteMS iRemoteMS;
        /// <summary>
        /// Empty until the first parsed poll. The ion mode dialog is seeded from it, so a click
        /// before then opens the dialog with an empty mode.
        /// </summary>
        private string ionMode = "";
        private string keyword;

        public MSDisplaySQD2Form(IRemoteMS iRemote, MSDetectorTopForm parent)
        {
            // The remote is stored before anything else because AddToolbar, called a few steps
            // below, reads its TQ flags.
            this.iRemoteMS = iRemote;
            this.InitializeComponent();
            // The form starts exclusive. The first successful status poll recomputes this from the
            // acquiring, exclusive and locked flags.
            base.Exclusive = true;
            // The menu must exist before it is restyled with the console background and the
            // top-menu font below.
            this.topMenu = parent.AddMenu(this);
            this.toolbar = this.AddToolbar(this);
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleColor);
            ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.ConsoleColor);
            ConsoleStyles.ChangeFont(this.topMenu, FontStyleType.TopMenu);
            // The thread is created last, after every control its display handler writes to
            // exists.
            this.realtimeThread = new RealtimeThread(this);
            // The status fetch runs on the realtime thread. The display handler receives whatever
            // object that fetch produced, including null.
            this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
            this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
        }

        /// <summary>
        /// Appends a &lt;param name=... type="string"&gt; element holding the value as its text.
        /// </summary>
        private static void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
        {
            XmlElement newChild = xmlDoc.CreateElement("param");
            newChild.SetAttribute("name", Name);
            newChild.SetAttribute("type", "string");
            // Setting InnerText escapes markup characters, so a value such as a<b is stored as
            // text, not as child elements.
            newChild.InnerText = Value;
            parentNode.AppendChild(newChild);
        }

        /// <summary>
        /// Each bitmap array holds the off image at index 0 and the on image at index 1. Tune has a
        /// single image.
        /// </summary>
        public MSToolBar AddToolbar(Form f)
        {
            MSToolBar toolbar;
            Bitmap[] operateBitmaps = new Bitmap[2];
            Bitmap[] gasBitmaps = new Bitmap[2];
            Bitmap[] collisionGasBitmaps = new Bitmap[2];
            Bitmap[] tuneBitmaps = new Bitmap[1];
            // Every image name below is loaded by MSToolBar.LoadBitmap against this one assembly
            // name.
            string assemblyName = "ElveZa.MSDetector";
            operateBitmaps[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOffTool_large.gif");
            operateBitmaps[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOnTool_large.gif");
            gasBitmaps[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            gasBitmaps[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");
            // Collision gas reuses the gas off and on images.
            collisionGasBitmaps[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            collisionGasBitmaps[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");
            tuneBitmaps[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.TuneTool_large.gif");
            MSToolBar.ToolButton[] tb = new MSToolBar.ToolButton[1];
            // Sized from the form's Size at this point, after InitializeComponent has applied the
            // form's resources.
            toolbar = new MSToolBar(base.Size, tb);
            // Non-Xevo systems add a separator and the home button.
            if (Globals.systemStyle.Type != SystemTypes.Xevo)
            {
                toolbar.AddButton(MSToolBar.ToolButton.Separator);
                toolbar.AddButton(MSToolBar.ToolButton.ReturnHome);
            }
            f.Controls.Add(toolbar);
            // The home and stop-flow delegates are bound whether or not those buttons were added
            // above.
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));
            toolbar.AddButton(MSToolBar.ToolButton.Separator);
            // The name "Operate" is the key the next call uses to bind the handler, so the two
            // strings must match. The same holds for Gas, CollisionGas and Tune.
            toolbar.AddButton(operateBitmaps, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            toolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));
            toolbar.AddButton(gasBitmaps, Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
            toolbar.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));
            // The collision gas button exists only on TQ or TQD2 remotes. SetCollisionGasControl
            // is still called on every poll.
            if (this.iRemoteMS.IsTQ || this.iRemoteMS.IsTQD2)
            {
                toolbar.AddButton(collisionGasBitmaps, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
                toolbar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
            }
            // Tune gets a one-image array, unlike the two-state buttons above.
            toolbar.AddButton(tuneBitmaps, Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
            toolbar.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));
            return toolbar;
        }

        public override MenuControl AddMenu(Form f)
        {
            // Builds Configure with the module information item, Maintain with the log entry item,
            // and then the shared help menu.
            MenuControl menu = ElveZa.Globals.CreateMenu();
            // Copies the passed form's background color. The constructor later restyles the menu
            // background with the console color.
            menu.BackColor = f.BackColor;
            MenuCommand configure = new MenuCommand(Resources.GetString("Menu_Configure"));
            menu.MenuCommands.Add(configure);
            MenuCommand viewModuleInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo));
            configure.MenuCommands.Add(viewModuleInfo);
            // Enabling of the information item is re-evaluated through MenuItemAvailable each time
            // the menu updates.
            viewModuleInfo.Update += new EventHandler(this.MenuItemAvailable);
            MenuCommand maintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            menu.MenuCommands.Add(maintain);
            maintain.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(this.OnAddLogEntry)));
            ElveZa.Globals.AddHelpMenu(menu);
            f.Controls.Add(menu);
            return menu;
        }

        protected override void Dispose(bool disposing)
        {
            // Updates are switched off before the components are disposed, so no further status
            // display is pushed into controls being torn down.
            this.realtimeThread.EnableUpdates = false;
            // InitializeComponent never assigns components, so the field stays null and only the
            // base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies one status poll to the screen. A null or unparsable status, or a missing
        /// element, leaves some labels with the values from the previous poll, because the
        /// exception is only logged.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                // Offline if either the global link flag or the remote reports not online. Either
                // one alone skips all XML parsing below.
                bool isOffline = !MSGlobals.isOnLine || !this.iRemoteMS.IsOnLine;
                // stateText is emptied here while online. SetMSHealth refills it at the end of a
                // poll that gets that far.
                this.stateText.TruncatedText = this.iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");
                this.alarmText.TruncatedText = this.iRemoteMS.IsOnLine ? "" : Resources.GetString("alarmCommsErrorText");
                // The form is greyed when the link is down or when the remote itself reports
                // offline. The toolbar only follows the link state.
                base.Offline = isOffline | this.iRemoteMS.IsOffline;
                this.toolbar.SetOffline("MS", isOffline);
                // These defaults are used when no status is parsed. With empty texts, SetMSHealth
                // clears stateText unless the remote reports offline.
                MSGlobals.LedState ledState = MSGlobals.LedState.Offline;
                string readyText = "";
                string readyTip = "";
                // A null status, which the fetch returns after an exception or with no remote,
                // takes the else branch like a lost link.
                if ((oStatusXml != null) && !isOffline)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // Malformed XML throws here. The catch below then skips SetMSHealth, so the
                    // health text keeps its last value.
                    xmlDoc.LoadXml((string) oStatusXml);
                    // Each msRoot[name] lookup returns the first child element of that name or
                    // null, and a null makes the InnerText read that follows throw.
                    XmlNode msRoot = xmlDoc.DocumentElement;
                    // The LEDs are set before any other element is read, so they update even when
                    // a later element is missing.
                    this.SetMSLeds(msRoot);
                    // Only the exact lowercase text "true" counts as acquiring. Any other value,
                    // including "True", reads as false.
                    MSGlobals.isAcquiring = "true" == msRoot["ACQUIRING"].InnerText;
                    // Exclusive when acquiring, when online with the global exclusive flag set, or
                    // when the remote is locked.
                    base.Exclusive = (MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive)) || this.iRemoteMS.IsLocked;
                    // Each control setter gets the toolbar and the acquiring flag. How the buttons
                    // respond to the flag is decided inside MSGlobals.
                    MSGlobals.SetOperateControl(this.toolbar, MSGlobals.isAcquiring);
                    MSGlobals.SetGasControl(this.toolbar, MSGlobals.isAcquiring);
                    MSGlobals.SetCollisionGasControl(this.toolbar, MSGlobals.isAcquiring);
                    // Tune is always passed false here, while operate and gas follow the acquiring
                    // flag.
                    MSGlobals.SetTuneControl(this.toolbar, false);
                    // bool.Parse accepts "true" or "false" in any case and throws on anything
                    // else, which aborts the rest of this poll.
                    bool enabled = bool.Parse(msRoot["LC_PUMP_STATE"].InnerText);
                    // The stop-flow button is enabled only while LC_PUMP_STATE parses as true.
                    this.toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, enabled);
                    // Stored in the field so the ion mode dialog opens with the instrument's
                    // current mode.
                    this.ionMode = msRoot["ION_MODE"].InnerText;
                    // The resource key is built from the raw mode text, so "ES+" looks up
                    // "IonMode_ES+". A new mode needs a matching resource entry.
                    this.ionModeLabel.Text = Resources.GetString("IonMode_" + this.ionMode);
                    // Selects the corona readback further down. Only the exact value "current"
                    // shows current; anything else shows voltage.
                    string voltageMode = msRoot["CURRENT_VOLTAGE_MODE"].InnerText;
                    // The lamp text is set in every mode, but the mode branches below decide
                    // whether it is visible.
                    this.appiLampLabel.Text = GetAPPIStatus(msRoot["APPI_LAMP_STATE"].InnerText);
                    // Each branch sets the visibility of every mode-dependent label. A mode string
                    // matching no branch leaves the rest of the layout and values from the previous poll.
                    this.capillaryLabel.Visible = true;
                    // Modes come in plus and minus pairs that share one layout. Only the exact
                    // strings below match, with the case as written.
                    this.capillaryReadbackLabel.Visible = true;
                    if ((this.ionMode == "ES+") || (this.ionMode == "ES-"))
                    {
                        this.desolvationLabel.Visible = true;
                        this.desolvationReadbackLabel.Visible = true;
                        this.apciProbeLabel.Visible = false;
                        this.apciTempReadback.Visible = false;
                        this.coronaLabel.Visible = false;
                        this.coronaReadbackLabel.Visible = false;
                        this.cone2ReadbackLabel.Visible = false;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = false;
                        this.NanoflowGasReadback.Visible = false;
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
                        // Parsed with the invariant culture and rounded to whole numbers, so
                        // "25.6" shows as "26" whatever the UI culture.
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        // Capillary is shown with two decimals, so 3.456 shows as "3.46".
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(msRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = false;
                    }
                    else if ((this.ionMode == "APcI+") || (this.ionMode == "APcI-"))
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        this.cone2ReadbackLabel.Visible = false;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = false;
                        this.NanoflowGasReadback.Visible = false;
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
                        // The capillary label text is not set in this branch because the branch
                        // hides the capillary pair.
                        this.apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // APcI hides the capillary pair. It is shown again before the branches on
                        // each poll, so a later mode change brings it back.
                        this.capillaryLabel.Visible = false;
                        this.capillaryReadbackLabel.Visible = false;
                        this.appiLampLabel.Visible = false;
                    }
                    else if ((this.ionMode == "APPI+") || (this.ionMode == "APPI-"))
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = false;
                        this.coronaReadbackLabel.Visible = false;
                        this.cone2ReadbackLabel.Visible = false;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = false;
                        this.NanoflowGasReadback.Visible = false;
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
                        // APPI shows the probe temperature like APcI does, but it keeps the corona
                        // pair hidden and shows the lamp text.
                        this.apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // In APPI modes the same capillary readback is labelled as repeller.
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(msRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = true;
                    }
                    else if ((this.ionMode == "ESCi+") || (this.ionMode == "ESCi-"))
                    {
                        this.desolvationLabel.Visible = true;
                        this.desolvationReadbackLabel.Visible = true;
                        this.apciProbeLabel.Visible = false;
                        this.apciTempReadback.Visible = false;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        // ESCi and the dual-source modes are the only branches that show the
                        // second cone readback.
                        this.cone2ReadbackLabel.Visible = true;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = false;
                        this.NanoflowGasReadback.Visible = false;
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
                        // ESCi reads separate ES and APCI cone elements. Both cone readbacks are
                        // shown.
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(msRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = false;
                    }
                    else if ((this.ionMode == "APPI+/APcI+") || (this.ionMode == "APPI-/APcI-"))
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        // The dual-source modes show almost every source label: the probe
                        // temperature, the corona pair, both cones and the lamp. Only the
                        // desolvation pair is hidden.
                        this.cone2ReadbackLabel.Visible = true;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = false;
                        this.NanoflowGasReadback.Visible = false;
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
                        this.apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        // The dual-source mode takes the first cone from the APPI element and the
                        // second from the APCI element.
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(msRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = true;
                    }
                    else if ((this.ionMode == "NanoFlow+") || (this.ionMode == "NanoFlow-"))
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = false;
                        this.apciTempReadback.Visible = false;
                        this.coronaLabel.Visible = false;
                        this.coronaReadbackLabel.Visible = false;
                        this.cone2ReadbackLabel.Visible = false;
                        this.desolvationGasLabel.Visible = true;
                        this.NanoflowGasLabel.Visible = true;
                        this.NanoflowGasReadback.Visible = true;
                        // NanoFlow reuses the desolvation gas label with purge-gas text and adds
                        // the nanoflow gas pressure pair.
                        this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_NanoflowPurgeGasLabel");
                        this.coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(msRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = false;
                        // One decimal place, so 1.25 shows as "1.2" or "1.3" depending on the
                        // rounding of the double value.
                        this.NanoflowGasReadback.Text = string.Format("{0:0.0}", Convert.ToDouble(msRoot["NANOFLOW_GAS_PRESSURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_NanoflowGasUnits");
                    }
                    // Scientific format with two decimals and two exponent digits, so 0.0000123
                    // shows as "1.23E-05".
                    this.analyserReadbackLabel.Text = string.Format("{0:0.00E+00}", Convert.ToDouble(msRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_AnalyserPressure_Units");
                    // Whole units, rounded, so "120.4" shows as "120".
                    this.sourceTempReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_SourceTemp_Units");
                    // These common readbacks are written in every mode, even when their labels are
                    // hidden. Each element must therefore exist, or this poll stops here.
                    this.desolvationReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvTemp_Units");
                    this.desolvationGasFlowReadback.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvationGasFlow_Units");
                    this.coneGasFlowReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeGasFlow_Units");
                    this.extractorReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(msRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ExtactorVoltage_Units");
                    // The corona pair is visible only in the APcI, ESCi and dual-source modes, but
                    // the element for the chosen reading is read in every mode.
                    if ("current" == voltageMode)
                    {
                        // Both corona branches use one decimal place, so 4.56 shows as "4.6".
                        this.coronaReadbackLabel.Text = string.Format("{0:0.0}", Convert.ToDouble(msRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaCurrent_Units");
                    }
                    else
                    {
                        this.coronaReadbackLabel.Text = string.Format("{0:0.0}", Convert.ToDouble(msRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaVoltage_Units");
                    }
                    // Health "ready" gives LedState.Ready and any other value LedState.NotReady.
                    ledState = (msRoot["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Ready : MSGlobals.LedState.NotReady;
                    // The remote's own offline flag overrides the health result.
                    ledState = this.iRemoteMS.IsOffline ? MSGlobals.LedState.Offline : ledState;
                    string translationID = msRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
                    // The message and advice texts are both looked up by the same translation id.
                    readyText = Resources.GetICSEnumeration(translationID, "message");
                    readyTip = Resources.GetICSEnumeration(translationID, "advice");
                }
                else
                {
                    // With no usable status, true is passed to all four controls, the same value
                    // used for operate and gas while acquiring.
                    MSGlobals.SetOperateControl(this.toolbar, true);
                    MSGlobals.SetGasControl(this.toolbar, true);
                    MSGlobals.SetCollisionGasControl(this.toolbar, true);
                    MSGlobals.SetTuneControl(this.toolbar, true);
                }
                // Runs after both branches, so a lost link also updates stateText from the
                // defaults set above.
                this.SetMSHealth(ledState, readyText, readyTip);
            }
            catch (Exception exception)
            {
                // The exception is only logged, and the next poll starts again from the top.
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Maps the lamp state to display text. Only "on", "off" and "failure" are recognised, and
        /// any other value gives an empty string.
        /// </summary>
        private static string GetAPPIStatus(string state)
        {
            string str = "";
            // The match is exact and case-sensitive, so "On" gives an empty label.
            switch (state)
            {
                case "on":
                    str = Resources.GetString("MSDisplay_APPILampOn");
                    break;
                case "off":
                    str = Resources.GetString("MSDisplay_APPILampOff");
                    break;
                case "failure":
                    str = Resources.GetString("MSDisplay_APPILampFailure");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Runs on the realtime thread. The out value stays null when there is no remote or when
        /// the fetch throws, and the display treats null as no data.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // An out parameter must be assigned on every path. Assigning it before the try means
            // the exception path returns null.
            statusObject = null;
            try
            {
                if (this.iRemoteMS != null)
                {
                    // Reading this property is the remote fetch. The string is passed on unparsed,
                    // and parsing happens in DisplayStatusData.
                    string statusXml = this.iRemoteMS.MSStatusXml;
                    statusObject = statusXml;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Creates every panel, label, LED and the picture, and suspends initialisation and layout.
        /// It then styles each control and applies its text, position and size from the form's
        /// resources under the key string given. It wires the ion mode click and the activation
        /// events, and ends initialisation and resumes layout. Each ApplyResources key is a literal
        /// string that matches the resource entries, so changing one without the entries loses that
        /// control's layout.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MSDisplaySQD2Form));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.desolvationGasLabel = new ElveZa.ConsoleLabel();
            this.NanoflowGasReadback = new ElveZa.ConsoleLabel();
            this.NanoflowGasLabel = new ElveZa.ConsoleLabel();
            this.appiLampLabel = new ElveZa.ConsoleLabel();
            this.coronaReadbackLabel = new ElveZa.ConsoleLabel();
            this.capillaryReadbackLabel = new ElveZa.ConsoleLabel();
            this.coneLabel = new ElveZa.ConsoleLabel();
            this.ionModeLabel = new ElveZa.ConsoleLabel();
            this.dynodeLabel1 = new ElveZa.ConsoleLabel();
            this.coneReadbackLabel = new ElveZa.ConsoleLabel();
            this.cone2ReadbackLabel = new ElveZa.ConsoleLabel();
            this.coronaLabel = new ElveZa.ConsoleLabel();
            this.capillaryLabel = new ElveZa.ConsoleLabel();
            this.desolvationLabel = new ElveZa.ConsoleLabel();
            this.extractorLabel = new ElveZa.ConsoleLabel();
            this.desolvationGasFlowReadback = new ElveZa.ConsoleLabel();
            this.apciProbeLabel = new ElveZa.ConsoleLabel();
            this.apciTempReadback = new ElveZa.ConsoleLabel();
            this.desolvationReadbackLabel = new ElveZa.ConsoleLabel();
            this.phosphorLabel = new ElveZa.ConsoleLabel();
            this.coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
            this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
            this.analyserReadbackLabel = new ElveZa.ConsoleLabel();
            this.extractorReadbackLabel = new ElveZa.ConsoleLabel();
            this.sourceLabel = new ElveZa.ConsoleLabel();
            this.analyserLabel = new ElveZa.ConsoleLabel();
            this.detectorLabel = new ElveZa.ConsoleLabel();
            this.gasLabel = new ElveZa.ConsoleLabel();
            this.sourceHexapoleLabel = new ElveZa.ConsoleLabel();
            this.quadLabel = new ElveZa.ConsoleLabel();
            this.probeLabel = new ElveZa.ConsoleLabel();
            this.sqPicture = new System.Windows.Forms.PictureBox();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.power.BeginInit();
            this.ledPanel.BeginInit();
            this.ledPanel.SuspendLayout();
            this.powerLed.BeginInit();
            this.operateStandbyLed.BeginInit();
            this.operate.BeginInit();
            this.displayPanel.BeginInit();
            this.displayPanel.SuspendLayout();
            this.desolvationGasLabel.BeginInit();
            this.NanoflowGasReadback.BeginInit();
            this.NanoflowGasLabel.BeginInit();
            this.appiLampLabel.BeginInit();
            this.coronaReadbackLabel.BeginInit();
            this.capillaryReadbackLabel.BeginInit();
            this.coneLabel.BeginInit();
            this.ionModeLabel.BeginInit();
            this.dynodeLabel1.BeginInit();
            this.coneReadbackLabel.BeginInit();
            this.cone2ReadbackLabel.BeginInit();
            this.coronaLabel.BeginInit();
            this.capillaryLabel.BeginInit();
            this.desolvationLabel.BeginInit();
            this.extractorLabel.BeginInit();
            this.desolvationGasFlowReadback.BeginInit();
            this.apciProbeLabel.BeginInit();
            this.apciTempReadback.BeginInit();
            this.desolvationReadbackLabel.BeginInit();
            this.phosphorLabel.BeginInit();
            this.coneGasFlowReadbackLabel.BeginInit();
            this.sourceTempReadbackLabel.BeginInit();
            this.analyserReadbackLabel.BeginInit();
            this.extractorReadbackLabel.BeginInit();
            this.sourceLabel.BeginInit();
            this.analyserLabel.BeginInit();
            this.detectorLabel.BeginInit();
            this.gasLabel.BeginInit();
            this.sourceHexapoleLabel.BeginInit();
            this.quadLabel.BeginInit();
            this.probeLabel.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).BeginInit();
            this.alarmText.BeginInit();
            this.stateText.BeginInit();
            this.BeginInit();
            base.SuspendLayout();
            this.power.BackColor = Color.FromArgb(213, 223, 238);
            this.power.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.power.ConsoleFontStyle = FontStyleType.MSMbLabelBold;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            manager.ApplyResources(this.power, "power");
            this.power.ForeColor = Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.power.Offline = false;
            this.power.WordWrap = false;
            manager.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = Color.FromArgb(213, 223, 238);
            this.ledPanel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.ledPanel.ConsoleFontStyle = FontStyleType.MSMbLabel;
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.operateStandbyLed);
            this.ledPanel.Controls.Add(this.operate);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            manager.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            manager.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
            this.operateStandbyLed.Mode = LED.Mode.Off;
            this.operateStandbyLed.Name = "operateStandbyLed";
            this.operate.BackColor = Color.FromArgb(213, 223, 238);
            this.operate.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.operate.ConsoleFontStyle = FontStyleType.MSMbLabelBold;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            manager.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            manager.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = Color.FromArgb(213, 223, 238);
            this.displayPanel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.displayPanel.ConsoleFontStyle = FontStyleType.MSMbLabel;
            this.displayPanel.Controls.Add(this.desolvationGasLabel);
            this.displayPanel.Controls.Add(this.NanoflowGasReadback);
            this.displayPanel.Controls.Add(this.NanoflowGasLabel);
            this.displayPanel.Controls.Add(this.appiLampLabel);
            this.displayPanel.Controls.Add(this.coronaReadbackLabel);
            this.displayPanel.Controls.Add(this.capillaryReadbackLabel);
            this.displayPanel.Controls.Add(this.coneLabel);
            this.displayPanel.Controls.Add(this.ionModeLabel);
            this.displayPanel.Controls.Add(this.dynodeLabel1);
            this.displayPanel.Controls.Add(this.coneReadbackLabel);
            this.displayPanel.Controls.Add(this.cone2ReadbackLabel);
            this.displayPanel.Controls.Add(this.coronaLabel);
            this.displayPanel.Controls.Add(this.capillaryLabel);
            this.displayPanel.Controls.Add(this.desolvationLabel);
            this.displayPanel.Controls.Add(this.extractorLabel);
            this.displayPanel.Controls.Add(this.desolvationGasFlowReadback);
            this.displayPanel.Controls.Add(this.apciProbeLabel);
            this.displayPanel.Controls.Add(this.apciTempReadback);
            this.displayPanel.Controls.Add(this.desolvationReadbackLabel);
            this.displayPanel.Controls.Add(this.phosphorLabel);
            this.displayPanel.Controls.Add(this.coneGasFlowReadbackLabel);
            this.displayPanel.Controls.Add(this.sourceTempReadbackLabel);
            this.displayPanel.Controls.Add(this.analyserReadbackLabel);
            this.displayPanel.Controls.Add(this.extractorReadbackLabel);
            this.displayPanel.Controls.Add(this.sourceLabel);
            this.displayPanel.Controls.Add(this.analyserLabel);
            this.displayPanel.Controls.Add(this.detectorLabel);
            this.displayPanel.Controls.Add(this.gasLabel);
            this.displayPanel.Controls.Add(this.sourceHexapoleLabel);
            this.displayPanel.Controls.Add(this.quadLabel);
            this.displayPanel.Controls.Add(this.probeLabel);
            this.displayPanel.Controls.Add(this.sqPicture);
            this.displayPanel.Exclusive = false;
            this.displayPanel.ForeColor = Color.Red;
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Offline = false;
            this.displayPanel.RoundedCorners = true;
            this.desolvationGasLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.desolvationGasLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.desolvationGasLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.desolvationGasLabel.DecimalPlaces = -1;
            this.desolvationGasLabel.Exclusive = false;
            manager.ApplyResources(this.desolvationGasLabel, "desolvationGasLabel");
            this.desolvationGasLabel.ForeColor = Color.Navy;
            this.desolvationGasLabel.Name = "desolvationGasLabel";
            this.desolvationGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.desolvationGasLabel.Offline = false;
            this.desolvationGasLabel.WordWrap = false;
            this.NanoflowGasReadback.BackColor = Color.Honeydew;
            this.NanoflowGasReadback.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.NanoflowGasReadback.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.NanoflowGasReadback.DecimalPlaces = 0;
            this.NanoflowGasReadback.Exclusive = false;
            manager.ApplyResources(this.NanoflowGasReadback, "NanoflowGasReadback");
            this.NanoflowGasReadback.ForeColor = Color.Navy;
            this.NanoflowGasReadback.Name = "NanoflowGasReadback";
            this.NanoflowGasReadback.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.NanoflowGasReadback.Offline = false;
            this.NanoflowGasReadback.WordWrap = false;
            this.NanoflowGasLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.NanoflowGasLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.NanoflowGasLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.NanoflowGasLabel.DecimalPlaces = -1;
            this.NanoflowGasLabel.Exclusive = false;
            manager.ApplyResources(this.NanoflowGasLabel, "NanoflowGasLabel");
            this.NanoflowGasLabel.ForeColor = Color.Navy;
            this.NanoflowGasLabel.Name = "NanoflowGasLabel";
            this.NanoflowGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.NanoflowGasLabel.Offline = false;
            this.NanoflowGasLabel.WordWrap = false;
            this.appiLampLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.appiLampLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.appiLampLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.appiLampLabel.DecimalPlaces = -1;
            this.appiLampLabel.Exclusive = false;
            manager.ApplyResources(this.appiLampLabel, "appiLampLabel");
            this.appiLampLabel.ForeColor = Color.Navy;
            this.appiLampLabel.Name = "appiLampLabel";
            this.appiLampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.appiLampLabel.Offline = false;
            this.appiLampLabel.WordWrap = false;
            this.coronaReadbackLabel.BackColor = Color.Honeydew;
            this.coronaReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.coronaReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.coronaReadbackLabel.DecimalPlaces = -1;
            this.coronaReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.coronaReadbackLabel, "coronaReadbackLabel");
            this.coronaReadbackLabel.ForeColor = Color.Navy;
            this.coronaReadbackLabel.Name = "coronaReadbackLabel";
            this.coronaReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.coronaReadbackLabel.Offline = false;
            this.coronaReadbackLabel.WordWrap = false;
            this.capillaryReadbackLabel.BackColor = Color.Honeydew;
            this.capillaryReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.capillaryReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.capillaryReadbackLabel.DecimalPlaces = -1;
            this.capillaryReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.capillaryReadbackLabel, "capillaryReadbackLabel");
            this.capillaryReadbackLabel.ForeColor = Color.Navy;
            this.capillaryReadbackLabel.Name = "capillaryReadbackLabel";
            this.capillaryReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.capillaryReadbackLabel.Offline = false;
            this.capillaryReadbackLabel.WordWrap = false;
            this.coneLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.coneLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.coneLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.coneLabel.DecimalPlaces = -1;
            this.coneLabel.Exclusive = false;
            manager.ApplyResources(this.coneLabel, "coneLabel");
            this.coneLabel.ForeColor = Color.Navy;
            this.coneLabel.Name = "coneLabel";
            this.coneLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.coneLabel.Offline = false;
            this.coneLabel.WordWrap = false;
            this.ionModeLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.ionModeLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.ionModeLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.ionModeLabel.Cursor = Cursors.Hand;
            this.ionModeLabel.Click += new EventHandler(this.ionModeLabel_Click);
            this.ionModeLabel.DecimalPlaces = 0;
            this.ionModeLabel.Exclusive = false;
            manager.ApplyResources(this.ionModeLabel, "ionModeLabel");
            this.ionModeLabel.ForeColor = Color.Navy;
            this.ionModeLabel.Name = "ionModeLabel";
            this.ionModeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.ionModeLabel.Offline = false;
            this.ionModeLabel.WordWrap = false;
            this.dynodeLabel1.BackColor = Color.FromArgb(186, 202, 222);
            this.dynodeLabel1.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.dynodeLabel1.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.dynodeLabel1.DecimalPlaces = -1;
            this.dynodeLabel1.Exclusive = false;
            manager.ApplyResources(this.dynodeLabel1, "dynodeLabel1");
            this.dynodeLabel1.ForeColor = Color.Navy;
            this.dynodeLabel1.Name = "dynodeLabel1";
            this.dynodeLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.dynodeLabel1.Offline = false;
            this.dynodeLabel1.WordWrap = false;
            this.coneReadbackLabel.BackColor = Color.Honeydew;
            this.coneReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.coneReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.coneReadbackLabel.DecimalPlaces = 0;
            this.coneReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.coneReadbackLabel, "coneReadbackLabel");
            this.coneReadbackLabel.ForeColor = Color.Navy;
            this.coneReadbackLabel.Name = "coneReadbackLabel";
            this.coneReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.coneReadbackLabel.Offline = false;
            this.coneReadbackLabel.WordWrap = false;
            this.cone2ReadbackLabel.BackColor = Color.Honeydew;
            this.cone2ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.cone2ReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.cone2ReadbackLabel.DecimalPlaces = 0;
            this.cone2ReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.cone2ReadbackLabel, "cone2ReadbackLabel");
            this.cone2ReadbackLabel.ForeColor = Color.Navy;
            this.cone2ReadbackLabel.Name = "cone2ReadbackLabel";
            this.cone2ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.cone2ReadbackLabel.Offline = false;
            this.cone2ReadbackLabel.WordWrap = false;
            this.coronaLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.coronaLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.coronaLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.coronaLabel.DecimalPlaces = -1;
            this.coronaLabel.Exclusive = false;
            manager.ApplyResources(this.coronaLabel, "coronaLabel");
            this.coronaLabel.ForeColor = Color.Navy;
            this.coronaLabel.Name = "coronaLabel";
            this.coronaLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.coronaLabel.Offline = false;
            this.coronaLabel.WordWrap = false;
            this.capillaryLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.capillaryLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.capillaryLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.capillaryLabel.DecimalPlaces = -1;
            this.capillaryLabel.Exclusive = false;
            manager.ApplyResources(this.capillaryLabel, "capillaryLabel");
            this.capillaryLabel.ForeColor = Color.Navy;
            this.capillaryLabel.Name = "capillaryLabel";
            this.capillaryLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.capillaryLabel.Offline = false;
            this.capillaryLabel.WordWrap = false;
            this.desolvationLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.desolvationLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.desolvationLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.desolvationLabel.DecimalPlaces = -1;
            this.desolvationLabel.Exclusive = false;
            manager.ApplyResources(this.desolvationLabel, "desolvationLabel");
            this.desolvationLabel.ForeColor = Color.Navy;
            this.desolvationLabel.Name = "desolvationLabel";
            this.desolvationLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.desolvationLabel.Offline = false;
            this.desolvationLabel.WordWrap = false;
            this.extractorLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.extractorLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.extractorLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.extractorLabel.DecimalPlaces = -1;
            this.extractorLabel.Exclusive = false;
            manager.ApplyResources(this.extractorLabel, "extractorLabel");
            this.extractorLabel.ForeColor = Color.Navy;
            this.extractorLabel.Name = "extractorLabel";
            this.extractorLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.extractorLabel.Offline = false;
            this.extractorLabel.WordWrap = false;
            this.desolvationGasFlowReadback.BackColor = Color.Honeydew;
            this.desolvationGasFlowReadback.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.desolvationGasFlowReadback.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.desolvationGasFlowReadback.DecimalPlaces = 0;
            this.desolvationGasFlowReadback.Exclusive = false;
            manager.ApplyResources(this.desolvationGasFlowReadback, "desolvationGasFlowReadback");
            this.desolvationGasFlowReadback.ForeColor = Color.Navy;
            this.desolvationGasFlowReadback.Name = "desolvationGasFlowReadback";
            this.desolvationGasFlowReadback.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.desolvationGasFlowReadback.Offline = false;
            this.desolvationGasFlowReadback.WordWrap = false;
            this.apciProbeLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.apciProbeLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.apciProbeLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.apciProbeLabel.DecimalPlaces = -1;
            this.apciProbeLabel.Exclusive = false;
            manager.ApplyResources(this.apciProbeLabel, "apciProbeLabel");
            this.apciProbeLabel.ForeColor = Color.Navy;
            this.apciProbeLabel.Name = "apciProbeLabel";
            this.apciProbeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.apciProbeLabel.Offline = false;
            this.apciProbeLabel.WordWrap = false;
            this.apciTempReadback.BackColor = Color.Honeydew;
            this.apciTempReadback.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.apciTempReadback.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.apciTempReadback.DecimalPlaces = 0;
            this.apciTempReadback.Exclusive = false;
            manager.ApplyResources(this.apciTempReadback, "apciTempReadback");
            this.apciTempReadback.ForeColor = Color.Navy;
            this.apciTempReadback.Name = "apciTempReadback";
            this.apciTempReadback.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.apciTempReadback.Offline = false;
            this.apciTempReadback.WordWrap = false;
            this.desolvationReadbackLabel.BackColor = Color.Honeydew;
            this.desolvationReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.desolvationReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.desolvationReadbackLabel.DecimalPlaces = 0;
            this.desolvationReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.desolvationReadbackLabel, "desolvationReadbackLabel");
            this.desolvationReadbackLabel.ForeColor = Color.Navy;
            this.desolvationReadbackLabel.Name = "desolvationReadbackLabel";
            this.desolvationReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.desolvationReadbackLabel.Offline = false;
            this.desolvationReadbackLabel.WordWrap = false;
            this.phosphorLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.phosphorLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.phosphorLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.phosphorLabel.DecimalPlaces = -1;
            this.phosphorLabel.Exclusive = false;
            manager.ApplyResources(this.phosphorLabel, "phosphorLabel");
            this.phosphorLabel.ForeColor = Color.Navy;
            this.phosphorLabel.Name = "phosphorLabel";
            this.phosphorLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.phosphorLabel.Offline = false;
            this.phosphorLabel.WordWrap = false;
            this.coneGasFlowReadbackLabel.BackColor = Color.Honeydew;
            this.coneGasFlowReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.coneGasFlowReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
            this.coneGasFlowReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.coneGasFlowReadbackLabel, "coneGasFlowReadbackLabel");
            this.coneGasFlowReadbackLabel.ForeColor = Color.Navy;
            this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
            this.coneGasFlowReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.coneGasFlowReadbackLabel.Offline = false;
            this.coneGasFlowReadbackLabel.WordWrap = false;
            this.sourceTempReadbackLabel.BackColor = Color.Honeydew;
            this.sourceTempReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.sourceTempReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.sourceTempReadbackLabel.DecimalPlaces = 0;
            this.sourceTempReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
            this.sourceTempReadbackLabel.ForeColor = Color.Navy;
            this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
            this.sourceTempReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.sourceTempReadbackLabel.Offline = false;
            this.sourceTempReadbackLabel.WordWrap = false;
            this.analyserReadbackLabel.BackColor = Color.Honeydew;
            this.analyserReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.analyserReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.analyserReadbackLabel.DecimalPlaces = -1;
            this.analyserReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.analyserReadbackLabel, "analyserReadbackLabel");
            this.analyserReadbackLabel.ForeColor = Color.Navy;
            this.analyserReadbackLabel.Name = "analyserReadbackLabel";
            this.analyserReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.analyserReadbackLabel.Offline = false;
            this.analyserReadbackLabel.WordWrap = false;
            this.extractorReadbackLabel.BackColor = Color.Honeydew;
            this.extractorReadbackLabel.ConsoleBackStyle = BackgroundStyleType.ReadbackBox;
            this.extractorReadbackLabel.ConsoleFontStyle = FontStyleType.ReadbackLarge;
            this.extractorReadbackLabel.DecimalPlaces = -1;
            this.extractorReadbackLabel.Exclusive = false;
            manager.ApplyResources(this.extractorReadbackLabel, "extractorReadbackLabel");
            this.extractorReadbackLabel.ForeColor = Color.Navy;
            this.extractorReadbackLabel.Name = "extractorReadbackLabel";
            this.extractorReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.extractorReadbackLabel.Offline = false;
            this.extractorReadbackLabel.WordWrap = false;
            this.sourceLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.sourceLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.sourceLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.sourceLabel.DecimalPlaces = -1;
            this.sourceLabel.Exclusive = false;
            manager.ApplyResources(this.sourceLabel, "sourceLabel");
            this.sourceLabel.ForeColor = Color.Navy;
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.sourceLabel.Offline = false;
            this.sourceLabel.WordWrap = false;
            this.analyserLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.analyserLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.analyserLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.analyserLabel.DecimalPlaces = -1;
            this.analyserLabel.Exclusive = false;
            manager.ApplyResources(this.analyserLabel, "analyserLabel");
            this.analyserLabel.ForeColor = Color.Navy;
            this.analyserLabel.Name = "analyserLabel";
            this.analyserLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.analyserLabel.Offline = false;
            this.analyserLabel.WordWrap = false;
            this.detectorLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.detectorLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.detectorLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.detectorLabel.DecimalPlaces = -1;
            this.detectorLabel.Exclusive = false;
            manager.ApplyResources(this.detectorLabel, "detectorLabel");
            this.detectorLabel.ForeColor = Color.Navy;
            this.detectorLabel.Name = "detectorLabel";
            this.detectorLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.detectorLabel.Offline = false;
            this.detectorLabel.WordWrap = false;
            this.gasLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.gasLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.gasLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.gasLabel.DecimalPlaces = -1;
            this.gasLabel.Exclusive = false;
            manager.ApplyResources(this.gasLabel, "gasLabel");
            this.gasLabel.ForeColor = Color.Navy;
            this.gasLabel.Name = "gasLabel";
            this.gasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.gasLabel.Offline = false;
            this.gasLabel.WordWrap = false;
            this.sourceHexapoleLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.sourceHexapoleLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.sourceHexapoleLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.sourceHexapoleLabel.DecimalPlaces = -1;
            this.sourceHexapoleLabel.Exclusive = false;
            manager.ApplyResources(this.sourceHexapoleLabel, "sourceHexapoleLabel");
            this.sourceHexapoleLabel.ForeColor = Color.Navy;
            this.sourceHexapoleLabel.Name = "sourceHexapoleLabel";
            this.sourceHexapoleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.sourceHexapoleLabel.Offline = false;
            this.sourceHexapoleLabel.WordWrap = false;
            this.quadLabel.BackColor = Color.FromArgb(186, 202, 222);
            this.quadLabel.ConsoleBackStyle = BackgroundStyleType.FlatLabelColor;
            this.quadLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.quadLabel.DecimalPlaces = -1;
            this.quadLabel.Exclusive = false;
            manager.ApplyResources(this.quadLabel, "quadLabel");
            this.quadLabel.ForeColor = Color.Navy;
            this.quadLabel.Name = "quadLabel";
            this.quadLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.quadLabel.Offline = false;
            this.quadLabel.WordWrap = false;
            this.probeLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.probeLabel.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.probeLabel.ConsoleFontStyle = FontStyleType.MSMbLabelSmall;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            manager.ApplyResources(this.probeLabel, "probeLabel");
            this.probeLabel.ForeColor = Color.Navy;
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.probeLabel.Offline = false;
            this.probeLabel.WordWrap = false;
            manager.ApplyResources(this.sqPicture, "sqPicture");
            this.sqPicture.Name = "sqPicture";
            this.sqPicture.TabStop = false;
            this.alarmText.BackColor = Color.FromArgb(213, 223, 238);
            this.alarmText.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.alarmText.ConsoleFontStyle = FontStyleType.MSMbLabelInfo;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            manager.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            this.stateText.BackColor = Color.FromArgb(213, 223, 238);
            this.stateText.ConsoleBackStyle = BackgroundStyleType.ConsoleColor;
            this.stateText.ConsoleFontStyle = FontStyleType.MSMbLabelMinimized;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            manager.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            manager.ApplyResources(this, "$this");
            this.BackColor = Color.FromArgb(213, 223, 238);
            base.Controls.Add(this.alarmText);
            base.Controls.Add(this.stateText);
            base.Controls.Add(this.displayPanel);
            base.Controls.Add(this.ledPanel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MSDisplaySQD2Form";
            base.Tag = "";
            base.TopMost = true;
            this.Deactivate += new EventHandler(this.MSDisplaySQD2Form_Deactivate);
            this.Activated += new EventHandler(this.MSDisplaySQD2Form_Activated);
            this.power.EndInit();
            this.ledPanel.EndInit();
            this.ledPanel.ResumeLayout(false);
            this.powerLed.EndInit();
            this.operateStandbyLed.EndInit();
            this.operate.EndInit();
            this.displayPanel.EndInit();
            this.displayPanel.ResumeLayout(false);
            this.desolvationGasLabel.EndInit();
            this.NanoflowGasReadback.EndInit();
            this.NanoflowGasLabel.EndInit();
            this.appiLampLabel.EndInit();
            this.coronaReadbackLabel.EndInit();
            this.capillaryReadbackLabel.EndInit();
            this.coneLabel.EndInit();
            this.ionModeLabel.EndInit();
            this.dynodeLabel1.EndInit();
            this.coneReadbackLabel.EndInit();
            this.cone2ReadbackLabel.EndInit();
            this.coronaLabel.EndInit();
            this.capillaryLabel.EndInit();
            this.desolvationLabel.EndInit();
            this.extractorLabel.EndInit();
            this.desolvationGasFlowReadback.EndInit();
            this.apciProbeLabel.EndInit();
            this.apciTempReadback.EndInit();
            this.desolvationReadbackLabel.EndInit();
            this.phosphorLabel.EndInit();
            this.coneGasFlowReadbackLabel.EndInit();
            this.sourceTempReadbackLabel.EndInit();
            this.analyserReadbackLabel.EndInit();
            this.extractorReadbackLabel.EndInit();
            this.sourceLabel.EndInit();
            this.analyserLabel.EndInit();
            this.detectorLabel.EndInit();
            this.gasLabel.EndInit();
            this.sourceHexapoleLabel.EndInit();
            this.quadLabel.EndInit();
            this.probeLabel.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).EndInit();
            this.alarmText.EndInit();
            this.stateText.EndInit();
            this.EndInit();
            base.ResumeLayout(false);
        }

        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            // The dialog is preset with the name of MSGlobals.RemoteMS, not of the remote field
            // held by this form.
            AddLogEntry entry = new AddLogEntry
            {
                SelectedInstrument = MSGlobals.RemoteMS.Name
            };
            // Shown modally, and the result is not checked.
            entry.ShowDialog();
        }

        private void OnHelpAbout(object sender, EventArgs e)
        {
            // Shown modally, and the result is not checked.
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            // The dialog gets this form's remote. The menu item that opens it is enabled only as
            // MenuItemAvailable allows.
            MSSystemInfo info = new MSSystemInfo(this.iRemoteMS);
            info.ShowDialog();
        }

        /// <summary>
        /// Outside service mode the item is always disabled. In service mode it follows
        /// MenuItemAvailable.
        /// </summary>
        protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
        {
            if (ElveZa.Globals.isServiceMode)
            {
                this.MenuItemAvailable(sender, e);
            }
            else
            {
                // The as cast gives null for a sender that is not a MenuCommand, and the next line
                // would then throw, so this handler belongs only on a MenuCommand Update event.
                MenuCommand command = sender as MenuCommand;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the ion mode dialog. An empty result is not sent to the instrument. The local mode
        /// is overwritten until the next poll replaces it with the instrument's value.
        /// </summary>
        private void ionModeLabel_Click(object sender, EventArgs e)
        {
            SetMSIonModeForm form = new SetMSIonModeForm();
            // Seeded with the mode from the last poll, or empty before the first one.
            form.IonMode = this.ionMode;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.ionMode = form.IonMode;
                if (this.ionMode.Length > 0)
                {
                    // Sent through MSGlobals.RemoteMS rather than this form's remote field.
                    MSGlobals.RemoteMS.SetIonMode(this.ionMode);
                }
            }
        }

        /// <summary>
        /// In simulation the item is always enabled; otherwise it follows the remote's
        /// availability.
        /// </summary>
        private void MenuItemAvailable(object sender, EventArgs e)
        {
            // Attached to a MenuCommand's Update event, so availability is read from the remote
            // again each time the menu updates.
            MenuCommand command = sender as MenuCommand;
            if (Globals.Simulation)
            {
                command.Enabled = true;
            }
            else
            {
                command.Enabled = this.iRemoteMS.IsAvailable;
            }
        }

        /// <summary>
        /// Only the active form polls. Activation resumes updates and points F1 help at the
        /// detector schematic topic.
        /// </summary>
        private void MSDisplaySQD2Form_Activated(object sender, EventArgs e)
        {
            this.realtimeThread.EnableUpdates = true;
            // The current help ids are read into filename and keyword before this form sets its
            // own topic.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());
        }

        private void MSDisplaySQD2Form_Deactivate(object sender, EventArgs e)
        {
            // With updates off, a form in the background keeps the readbacks from its last poll
            // until it is activated again.
            this.realtimeThread.EnableUpdates = false;
        }

        /// <summary>
        /// Toggles power to the opposite of the current operate state.
        /// </summary>
        private void powerButton_Click(object sender, EventArgs e)
        {
            if (this.iRemoteMS != null)
            {
                // If IsOperate reads true, this sends SetPower(false), and if it reads false, it
                // sends SetPower(true).
                this.iRemoteMS.SetPower(!this.iRemoteMS.IsOperate);
            }
        }

        /// <summary>
        /// Shows the target-offline text whenever the remote reports offline, regardless of the
        /// health text passed in.
        /// </summary>
        private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
        {
            // This checks MSGlobals.RemoteMS, not this form's remote, so the text follows the
            // global remote's offline flag.
            if (MSGlobals.RemoteMS.IsOffline)
            {
                this.stateText.Text = this.targetOfflineText;
            }
            else
            {
                // An empty readyText, as passed when no status was parsed, clears the line.
                this.stateText.Text = readyText;
            }
        }

        /// <summary>
        /// Maps the LedState element text to the operate/standby light. An unrecognised text leaves
        /// the light unchanged. The power light is green whenever a remote is present.
        /// </summary>
        private void SetMSLeds(XmlNode MSRoot)
        {
            if (this.iRemoteMS != null)
            {
                // The match is exact, including spaces and case, so "green" or "Green flashing"
                // leaves the light as it was.
                string ledState = MSRoot["LedState"].InnerText;
                switch (ledState)
                {
                    case "Off":
                        this.operateStandbyLed.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        this.operateStandbyLed.Mode = LED.Mode.Green;
                        break;
                    case "Green Flashing":
                        this.operateStandbyLed.Mode = LED.Mode.GreenFlashing;
                        break;
                    case "Red":
                        this.operateStandbyLed.Mode = LED.Mode.Red;
                        break;
                    case "Red Flashing":
                        this.operateStandbyLed.Mode = LED.Mode.RedFlashing;
                        break;
                    case "Visual Identify":
                        this.operateStandbyLed.Mode = LED.Mode.VisualId;
                        break;
                    case "Yellow":
                        this.operateStandbyLed.Mode = LED.Mode.Yellow;
                        break;
                }
                this.powerLed.Mode = LED.Mode.Green;
            }
            else
            {
                this.operateStandbyLed.Mode = LED.Mode.Off;
                this.powerLed.Mode = LED.Mode.Off;
            }
        }

        private void tunePageButton_Click(object sender, EventArgs e)
        {
            if (this.iRemoteMS != null)
            {
                // Asks this form's remote to show its tune page directly, while the toolbar Tune
                // button goes through MSGlobals.OnShowTunePage.
                this.iRemoteMS.ShowTunePage();
            }
        }
    }
}
