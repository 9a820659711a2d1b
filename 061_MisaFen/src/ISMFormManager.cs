/*
 * Manages one instrument's console presence inside an MDI host window. Initialize binds the
 * instrument id, gets the remote interface from a shared connection and takes the serial number
 * from the id. The navigator node, its callbacks and ShowForm all key on TopFormNodeName, and each
 * Show method builds the three forms through LoadForms before raising one of them with a
 * role-prefixed caption. The class also adds flow buttons and menu items to the host, refreshes
 * them in UpdateSystemGui, and hands out control panel, status, counter, leak detector and flow
 * controls. Version-gated members read the server version from the instrument's configuration XML
 * and call through only when that version is new enough. Initialize must run before any member
 * that uses iRemoteISM.
 */
#define TRACE

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Crownwood.DotNetMagic.Menus;

using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;

namespace MisaFen {
    public class ISMFormManager : ILeakDetectors, IConsoleArguments, IFormManagerEx {
        public enum Model {
            BRADEREL
        }

        private enum Stage {
            Null,
            Priming,
            SettingMethod,
        }

        /// <summary>
        /// Most of the fields below are filled lazily by the property or method that first needs
        /// them, and that object is then reused on later calls.
        /// </summary>
        private StState   startupState;
        private ICounterControl[]     counterControls;
        private LeakDetectorUserControl[]    leakDetControls = null;
        /// <summary>
        /// Number of leak detector controls that LeakDetControls builds, with indexes running from
        /// 0.
        /// </summary>
        private const int  leakDetCount = 1;
        private CoreISMTopForm topForm             = null;
        private CoreISMSchematicForm schematicForm = null;
        private CoreISMPerformanceForm
                              performanceForm      = null;

        protected IRemoteISM               iRemoteISM       = null;

        private string                        serialNumber  = String.Empty;
        private bool                          useLongName   = false;
        private IParentForm                   iParentForm   = null;
        /// <summary>
        /// Lock for LoadForms, so two overlapping calls cannot each create their own copy of a
        /// form.
        /// </summary>
        private object                        syncObject    = new Object();
        private Form                          parentForm    = null;
        private EventHandler                  showSystem    = null;
        private EventHandler                  showPage      = null;
        private Thread                        startupThread = null;
        private MessageLog                    log           = null;
        private Stage                         startupStage  = Stage.Null;
        private bool                          startupWashColumn = false;
        /// <summary>
        /// Every toolbar passed to SetSystemToolBar, kept so that UpdateSystemGui can refresh its
        /// pump buttons later. The capacity of 5 is only the starting size.
        /// </summary>
        private ArrayList                     systemToolBar = new ArrayList(5);


        /// <summary>
        /// Starting value taken from the identity info. Initialize overwrites it with the id it is
        /// given.
        /// </summary>
        private string instrumentId = Identity.Info().GetIdentityString("ChannelNamePrefix");
        /// <summary>
        /// Used when the shared remote connection is created and when a control panel connects to
        /// the server. It must therefore be set through ConsoleArguments before Initialize for the
        /// connection to use it.
        /// </summary>
        private string consoleArgs = String.Empty;

        private InstrumentImage instrumentImage = null;

        // records detailed identity information of the module
        protected IdentityInfo identityInfo = Identity.Info();

        public ISMFormManager() {
		}

        /// <summary>
        /// Initialize the Form Manager
        /// </summary>
        /// <param name="mdiParentForm">The System MDI Parent Form</param>
        /// <param name="showSystem">Delegate method to show the System form when an instrument form gets clicked</param>
        /// <param name="showPage">Delegate method to show the right control panel page for the clicked instrument form</param>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler) {
            this.instrumentId = instId;
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;

            // Globals.Remote is shared, so only the first Initialize call creates the connection.
            // Later calls reuse it, and their consoleArgs have no effect on it.
            if (Globals.Remote == null) {
                Globals.Remote = new Connection().CreateRemoteSystem(consoleArgs); // this function will connect to ics and create channels for all instrument
            }

            // forward to Instrument interface
            iRemoteISM = Globals.Remote.GetRemoteInterface(instId) as IRemoteISM;
            // The instrument is given the same name as the navigator node, so the node and the
            // instrument carry the same product name.
            iRemoteISM.ProductName = TopFormNodeName;

            // The serial number is the text after the first '#'. For "ISM#1234", start is 3 and
            // Remove(0, 4) leaves "1234". With no '#' (start is -1) or a '#' at position 0,
            // serialNumber stays empty.
            int start = instId.IndexOf("#");
            if (start > 0)
                serialNumber = instId.Remove(0, start + 1);
        }

        /// <summary>
        /// Register Callback Methods in the Navigator
        /// </summary>
        /// <param name="navigatorTree">A treeview control for the navigator</param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree) {
			// Callback keys are navigator paths with parts joined by "|". The top node key is the
			// bare node name, and the child keys are the node name plus "|" plus the child's
			// display name.
			navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowTopForm));
			navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowSchematicForm));
            navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("PerformanceName"),       new ConsoleTreeView.TreeViewDelegate(ShowPerformanceForm));
        }

        /// <summary>
        /// Return A Subsystem Navigator Node to Add to the Configuration Node in the System's Navigator
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public TreeNode GetSubSystemNavigatorNode(string configuration) {
            TreeNode Schematic         = new TreeNode(Resources.GetString("InteractiveDisplayName"));
            TreeNode Performance       = new TreeNode(Resources.GetString("PerformanceName"));
            TreeNode[] subnodes        = { Schematic, Performance };
			TreeNode mainNode = new TreeNode(TopFormNodeName, subnodes);
			// The tag ties the node to this instrument through the IInstrumentBase2 view of the
			// remote interface.
			mainNode.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);

			// names at fixed language
			using (new EnglishResourceContext())
			{
				// The node Text above was built in the current language. Only Name is set inside
				// the English context, so a lookup by Name gives the same result whatever language
				// is in use.
				Schematic.Name = Resources.GetString("InteractiveDisplayName");
				Performance.Name = Resources.GetString("PerformanceName");
                mainNode.Name = TopFormNodeName;
			}
			return mainNode;
        }

        /// <summary>
        /// load all forms, show the wnd if the instrument is system
        /// </summary>
        public void LoadForms() {
            // The host form must implement IParentForm, or this cast throws. The Show methods use
            // iParentForm right after calling LoadForms.
            iParentForm = (IParentForm)parentForm;
            lock (syncObject) {
                // Each form is created only once, and later calls keep the existing one. The top
                // form is built first because the schematic and performance forms are given it in
                // their constructors.
                if (topForm == null) {
                    topForm = new CoreISMTopForm(iRemoteISM);
                    topForm.MdiParent = parentForm;
                    topForm.Dock = DockStyle.Fill;
                    // A click on any button of this form's toolbar raises the host's showSystem
                    // handler.
                    topForm.toolbar.ToolButtonClick += showSystem;
                }

                if (schematicForm == null) {
                    schematicForm = new CoreISMSchematicForm(iRemoteISM, topForm);
                    schematicForm.MdiParent = parentForm;
                    schematicForm.Dock = DockStyle.Fill;
                    schematicForm.toolbar.ToolButtonClick += showSystem;
                }

                if (performanceForm == null) {
                    performanceForm = new CoreISMPerformanceForm(iRemoteISM, topForm);
                    performanceForm.MdiParent = parentForm;
                    performanceForm.Dock = DockStyle.Fill;
                    performanceForm.toolbar.ToolButtonClick += showSystem;
               }
            }
        }
        /// <summary>
        /// Returns a string representation of the Top Form Node Name
        /// </summary>
        public string TopFormNodeName {
            get {
                // The long name is BRADERELName followed by SerialNumberFormat filled with the serial
                // number. The callbacks in RegisterCallbacks use this name as their key, so
                // changing useLongName after they are registered can break the match.
                if (useLongName) {
                    // For example, with SerialNumberFormat " SN {0}" and serial "1234", the name
                    // becomes BRADERELName followed by " SN 1234". With no serial the format gets
                    // an empty string.
                    string format = Resources.GetString("SerialNumberFormat");
					string sn = string.Format(format, serialNumber);
                    return Resources.GetString("BRADERELName") + sn;
                }

                return Resources.GetString("BRADERELName");
            }
        }

        /// <summary>
        /// Determines if the long name should be used instead of the short name
        /// </summary>
        public bool UseLongName {
            // Write-only. It changes TopFormNodeName from then on, so it should be set before
            // nodes and callbacks are created.
            set { useLongName = value; }
        }
        /// <summary>
        /// Show a specified form window
        /// </summary>
        /// <param name="formName"></param>
        public void ShowForm(String formName) {
            // The top form is matched by its full node name, and the other two only by their bare
            // display names. A name that matches none of these does nothing.
            if (formName == this.TopFormNodeName)
                ShowTopForm();
            else if (formName == Resources.GetString("InteractiveDisplayName"))
                ShowSchematicForm();
            else if (formName == Resources.GetString("PerformanceName"))
                ShowPerformanceForm();
        }
        /// <summary>
        /// Names of additional forms, not in the main navigator tree
        /// These must support the same show wnd interface as the others...
        /// </summary>
        public String[] AdditionalForms {
            // A new array is returned on each read.
            get { return new String[] { "ACQ-ISM_BOTTLES" }; }
        }
        public void SetSystemToolBar(ConsoleToolBar toolBar) {
            // A shared SystemToolBar gets each flow button only if it is not already there, so
            // several managers can use it without adding duplicates. Both buttons get role
            // delegates bound to this instrument. CloseFlow sets flow through a new
            // CoreISMFlowControl, while OpenFlow stops flow and has no control.
            if (toolBar is SystemToolBar) {
                SystemToolBar stb = (SystemToolBar)toolBar;
                if (!stb.Contains(ConsoleToolBar.ToolButton.CloseFlow))
                    toolBar.AddButton(ConsoleToolBar.ToolButton.CloseFlow);

                if (!stb.Contains(ConsoleToolBar.ToolButton.OpenFlow))
                    toolBar.AddButton(ConsoleToolBar.ToolButton.OpenFlow);

                stb.SetButtonRoleDelegate(ConsoleToolBar.ToolButton.CloseFlow,
					new RoleDelegate(new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.SetFlow_Click),
					new CoreISMFlowControl(), (IInstrumentBase2)Instrument), InstrumentId);

                stb.SetButtonRoleDelegate(ConsoleToolBar.ToolButton.OpenFlow,
					new RoleDelegate(new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.StopFlow_Click),
					null, (IInstrumentBase2)Instrument), InstrumentId);
            } else {
                // Any other toolbar gets both buttons added without a check, plus plain delegates
                // keyed by the instrument id.
                toolBar.AddButton(ConsoleToolBar.ToolButton.CloseFlow);
                toolBar.AddButton(ConsoleToolBar.ToolButton.OpenFlow);

                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.CloseFlow, new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.SetFlow_Click), this.InstrumentId);
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.OpenFlow, new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.StopFlow_Click), this.InstrumentId);
            }

            // A toolbar passed in twice is stored twice, and is then refreshed twice by
            // UpdateSystemGui.
            systemToolBar.Add(toolBar);
        }
        /// <summary>
        /// 设置System Menu
        /// </summary>
        /// <param name="systemMenu"></param>
        public void SetSystemMenu(MenuControl systemMenu) {
            // IsSystem always returns true, so the menu items are always added.
            if (this.IsSystem) {
                //Set Flow
                MenuCommand setFlowMenu = new MenuCommand(Resources.GetString("TopForm_MenuSetFlow"));
                //Stop Flow
                MenuCommand stopFlowMenu = new MenuCommand(Resources.GetString("TopForm_MenuStopFlow"));
                //-
                MenuCommand menuSeperator = new MenuCommand("-");
                //Wet Prime
                MenuCommand wetPrimeMenu = new MenuCommand(Resources.GetString("TopForm_MenuWetPrime"));
                //Prime Seal Wash
                MenuCommand primeSealWashMenu = new MenuCommand(Resources.GetString("TopForm_MenuPrimeSealWash"));

				MenuCommand menuSeperator2 = new MenuCommand("-");
                // The items are appended to the submenu of the first top-level command, so
                // systemMenu needs at least one command.
                systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] {setFlowMenu, stopFlowMenu, menuSeperator, wetPrimeMenu, primeSealWashMenu, menuSeperator2});

                //Assign Event Handlers
                setFlowMenu.Click      += new EventHandler(BRADERELGlobals.SetFlow_Click);
                stopFlowMenu.Click     += new EventHandler(BRADERELGlobals.StopFlow_Click);
                wetPrimeMenu.Click     += new EventHandler(OnWetPrimeClick);
                primeSealWashMenu.Click+= new EventHandler(OnSealWashPrimeClick);
                //Enable/Disable
                setFlowMenu.Update     += new EventHandler(MenuItemOnlineOffline);
                stopFlowMenu.Update    += new EventHandler(MenuItemOnlineOffline);
                stopFlowMenu.Update    += new EventHandler(stopFlowMenu_Update);
                wetPrimeMenu.Update    += new EventHandler(MenuItemOnlineOffline);
                primeSealWashMenu.Update += new EventHandler(MenuItemOnlineOffline);
                primeSealWashMenu.Update += new EventHandler(sealWashPrimeMenu_Update);
            }
        }

        public void UpdateSystemGui()
        {
            // IsSystem is always true, so the refresh below always runs.
            if (IsSystem)
            {
                if (systemToolBar != null)
                {
                    // Every registered toolbar has its pump buttons set from the current remote
                    // state.
                    foreach (ConsoleToolBar tb in systemToolBar)
                        BRADERELGlobals.SetPumpButtons(iRemoteISM, tb);
                }

                if (instrumentImage != null)
                {
                    instrumentImage.ToolTipText = iRemoteISM.RoleName;

                    // The image gets two LED states. The first is "Green" when the instrument is
                    // online and "Off" otherwise, and the second is the LedState text from the
                    // status XML.
                    string state = "Off";
                    if (iRemoteISM.IsOnLine)
                        state = "Green";

                    string statusXml = ((IInstrumentBase)iRemoteISM).StatusXml;
                    if (statusXml != null)
                    {
                        XmlDocument status = new XmlDocument();
                        // A null resolver stops the parser from loading any external resources the
                        // XML refers to.
                        status.XmlResolver = null;
                        status.LoadXml(statusXml);
                        XmlNode root = status.DocumentElement;

                        instrumentImage.UpdateLedStates(new string[] { state, root["LedState"].InnerText });
                    }
                }
            }
        }

        /// <summary>
        /// Converts an XML document to text through a class found by name. The root element name is
        /// looked up in the identity info to get a class name, which is then prefixed with
        /// "MisaFen.". That class's static XmlToText(string) is called by reflection. It returns
        /// true only for a non-empty result that does not start with '&lt;'. An empty lookup, a
        /// missing type or method, or any exception all return false. Even when false is returned,
        /// textOut may still hold whatever the call produced.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool result = false;
            textOut = String.Empty;
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(xmlIn);

                XmlNode root = xml.DocumentElement;
                // The root element name selects a class name from the identity info. For example,
                // a root "Report" mapped to class "ReportText" leads to a call to
                // MisaFen.ReportText.XmlToText.
                string xmlDocName = identityInfo.GetXmlTypeEntityBySibling("RootElement", root.Name, "Class");
                if (!string.IsNullOrEmpty(xmlDocName))
                {
                    string baseName = "MisaFen.";
                    xmlDocName = baseName + xmlDocName;
                    Assembly asm = Assembly.GetExecutingAssembly();
                    Type t = asm.GetType(xmlDocName);
                    MethodInfo mi = t.GetMethod("XmlToText", new Type[] { typeof(string) });
                    Object docText = mi.Invoke(null, new object[] { xmlIn });

                    textOut = docText as string;
                    if (!string.IsNullOrEmpty(textOut) && textOut[0] != '<')
                        result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        private bool IsSystem
        {
            // Always true, so every member that checks it behaves as the system instrument.
            get { return true; }
        }

        public UserControl ControlPanel {
            get {
                // Each read builds and connects a new control panel using ConsoleArguments.
                // ControlPanelViewPort relies on this too.
                CoreISMControlPanel cp = new CoreISMControlPanel(this.InstrumentId);
                cp.RoundedCorners = true;
                cp.ConnectToServer(this.ConsoleArguments);
                return cp;
            }
        }
        public UserControl StatusControl {
            get {
                UserControl ctrl = null;
                ctrl = new CoreISMStatusControl(iRemoteISM);
                return ctrl;
            }
        }
        public ICounterControl[] CounterControls {
            get {
                // A new counter control is built on every read, but only the first one is stored.
                // Later reads return the cached one-element array.
                CoreISMLitersPumpedCounterControl ic = new CoreISMLitersPumpedCounterControl();
                ic.RemoteISM = iRemoteISM;
                if (counterControls == null) {
                    counterControls = new ICounterControl[1];
                    counterControls[0] = (ICounterControl) ic;
                }
                return counterControls;
            }
        }
        public ElveZa.LeakDetectorUserControl[] LeakDetControls {
            get {
                try {
                    // The status XML is parsed before the controls are built. If anything in this
                    // block throws, the error is traced and the cached array is returned, which is
                    // null on the first call.
                    string statusXml = ((IInstrumentBase)iRemoteISM).StatusXml;
                    XmlDocument status = new XmlDocument();
                    status.XmlResolver = null;
                    status.LoadXml(statusXml);
                    XmlNode root = status.DocumentElement;

                    if (leakDetControls == null) {
                        // The controls are built only once. Each one is named from the resources
                        // and watches the remote interface, cast with as to ILeakDetector.
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];
                        for (int i = 0; i < leakDetCount; ++i) {
                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = this.InstrumentId;
                            leakDetControls[i].Name = Resources.GetString("BRADERELName");
                            leakDetControls[i].LeakDetector = iRemoteISM as ILeakDetector;

                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "ISMFormManager");
                }
                return leakDetControls;
            }
        }

        public ElveZa.Remote.IInstrumentBase Instrument {
            get { return iRemoteISM; }
        }

        public InstrumentImage Image {
            get {
                if (instrumentImage == null)
                {
                    // Created on first read from the remote instrument's name, so Initialize must
                    // have run by then. UpdateSystemGui updates this image only after this
                    // property has created it.
                    instrumentImage = new ISMInstrumentImage(iRemoteISM.Name);
                }

                return instrumentImage;
            }
        }

        /// <summary>
        /// instrument id
        /// </summary>
        public String InstrumentId {
            get { return instrumentId; }
        }

        internal void MenuItemOnlineOffline(object sender, EventArgs e) {
            // In simulation the item is always enabled. Otherwise it follows the remote's
            // IsAvailable, and it is disabled when there is no remote.
            if (Globals.Simulation) {
                ((MenuCommand)sender).Enabled = true;
            } else if (iRemoteISM != null)
                ((MenuCommand)sender).Enabled = iRemoteISM.IsAvailable;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// ControlWetPrimeClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnWetPrimeClick(object sender, EventArgs e) {
            CoreISMTopForm.WetPrimeRequested(iRemoteISM, topForm);
        }

        /// <summary>
        /// Requested Prime Seal Wash
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSealWashPrimeClick(object sender, EventArgs e) {
            // Seal wash priming needs only the remote interface, unlike wet prime, which is also
            // given topForm.
            CoreISMTopForm.SealWashPrimeRequested(iRemoteISM);
        }

        /// <summary>
        /// 关闭泵流速菜单更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopFlowMenu_Update(object sender, EventArgs e) {
            topForm.controlStopFlow_Update(sender, e); ;
        }

        /// <summary>
        /// 泵密封刷洗更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sealWashPrimeMenu_Update(object sender, EventArgs e) {
            MenuCommand menuCommand = sender as MenuCommand;
            // The item shows a check mark while the seal wash pump is priming.
            menuCommand.Checked = iRemoteISM.IsSealWashPumpPriming;
        }

        /// <summary>
        /// 增加role name的前缀
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private string PrefixRoleName(string caption) {
            // For example, role "Left" with caption "ISM" gives "Left - ISM". An empty role, or a
            // role equal to the caption, leaves the caption unchanged.
            string rolestr = ((IInstrumentBase2)Instrument).RoleName;
            if (!String.IsNullOrEmpty(rolestr) &&
                rolestr != caption)
                caption = rolestr + " - " + caption;

            return caption;
        }

        /// <summary>
        /// ShowTopForm
        /// </summary>
        private void ShowTopForm() {
            // The wait cursor covers LoadForms, which may construct all three forms on the first
            // call.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (topForm != null) {
                // Painting of the host is frozen while the form is shown and brought to the front,
                // then released.
                iParentForm.FreezePainting = true;
                topForm.Show();
                topForm.BringToFront();
                iParentForm.FreezePainting = false;

                // The top form's caption is the role-prefixed node name with no suffix.
                iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName));
            }
        }

        private void ShowSchematicForm() {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (schematicForm != null) {
                iParentForm.FreezePainting = true;
                schematicForm.Show();
                schematicForm.BringToFront();
                iParentForm.FreezePainting = false;

                iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName) + " " + Resources.GetString("InteractiveDisplayName"));
                // Unlike the top form, the schematic and performance forms ask the host to apply
                // its schematic size after their caption is set.
                iParentForm.SetSchematicSize();
            }

        }

        private void ShowPerformanceForm() {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (performanceForm != null) {
                iParentForm.FreezePainting = true;
                performanceForm.Show();
                performanceForm.BringToFront();
                iParentForm.FreezePainting = false;

                iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName) + " " +Resources.GetString("PerformanceName"));
                iParentForm.SetSchematicSize();
            }
        }

        private void OnControlSpargeClick(object sender, EventArgs e) {
            CoreISMTopForm.ControlSprageRequested(iRemoteISM);
        }

        /// <summary>
        /// Populate the Control Panel View Port
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public Panel ControlPanelViewPort(int height, int width) {
            Panel controlViewPort = new Panel();
            controlViewPort.Height = height;
            controlViewPort.Width = width;

            UserControl cp = this.ControlPanel;

            // The panel is placed 3 pixels to the left and 2 pixels up, so its top and left edges
            // fall just outside the viewport.
            cp.Left = -3;
            cp.Top = -2;

            controlViewPort.Controls.Add(cp);

            return controlViewPort;
        }
        public IParameterControl FlowControl {
            get {
                // A new flow control, bound to the remote instrument, is returned on each read.
                CoreISMFlowControl fc = new CoreISMFlowControl();
                fc.Remote = Instrument as IInstrumentBase2;
                return fc;
            }
        }

        #region IConsoleArguments 成员
        public bool ShowInConsole {
            get { return true; }
            // Always reports true, and any value assigned is ignored.
            set {}
        }

        public string ConsoleArguments {
            get { return this.consoleArgs; }
            set { this.consoleArgs = value; }
        }

        /// <summary>
        /// Returns the raw IcsVersion text and splits it on '.' into major and minor. "1.62.3"
        /// gives major 1 and minor 62, "2" gives 2 and 0, and a part that will not parse stays 0.
        /// Missing configuration or a missing element returns null with 0.0, and so does any
        /// exception.
        /// </summary>
        private string IcsVersion(out int major, out int minor) {
            string result = null;
            minor = major = 0;

            try {
                string xml = iRemoteISM.ConfigurationXml;
                if (!string.IsNullOrEmpty(xml)) {
                    XmlDocument root = new XmlDocument();
                    root.XmlResolver = null;
                    root.LoadXml(xml);

                    XmlNode node = root.DocumentElement["IcsVersion"];
                    if (node != null) {
                        result = node.InnerText;

                        if (!string.IsNullOrEmpty(result)) {
                            string[] version = result.Split('.');
                            int.TryParse(version[0], out major);
                            if (version.Length > 1)
                                int.TryParse(version[1], out minor);
                        }
                    }
                }
            }
            catch (Exception) {
                result = null;
                minor = major = 0;
            }

            return result;
        }

        /// <summary>
        /// With orLater, 1.50, 1.62 and 2.0 all pass. Without it, only minor versions 50 to 59 of
        /// major 1 pass. An unknown version reads as 0.0 and fails both tests.
        /// </summary>
        public bool IsServer150(bool orLater) {
            int minor, major;
            string version = IcsVersion(out major, out minor);

            if (orLater)
                return (major > 1) || (major == 1 && minor >= 50);
            else
                return (major == 1 && (minor >= 50 && minor < 60));
        }

        /// <summary>
        /// The same test with a threshold of 1.60. Without orLater, only minor versions 60 to 69 of
        /// major 1 pass.
        /// </summary>
        public bool IsServer160(bool orLater) {
            int minor, major;
            string version = IcsVersion(out major, out minor);

            if (orLater)
                return (major > 1) || (major == 1 && minor >= 60);
            else
                return (major == 1 && (minor >= 60 && minor < 70));
        }

        public string ClientVersion {
            get {
                string result = "";

                try {
                    // First get the revision info from the server executable.
                    string fileName = String.Format(@"{0}\{1}Server.exe", AcquitySettings.BinDirectory, Identity.Info().ProductRoot);
                    // If the server executable is not in the bin directory, the version is read
                    // from a fixed release directory instead. Any failure leaves the result as an
                    // empty string.
                    if (!File.Exists(fileName)) {
                        fileName = String.Format(@"{0}\{1}Server.exe", "Q:\\ICS\\Instruments\\Release", Identity.Info().ProductRoot);
                    }
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(fileName);
                    result = info.FileVersion;
                } catch (Exception) {
                }
                return result;
            }
        }

        public string ServerVersion {
            get {
                int major, minor;
                // The raw version text, or null when it cannot be read.
                return IcsVersion(out major, out minor);
            }
        }

        // 160
        /// <summary>
        /// Gets whether the ISM is initializing internal data or not.
        /// </summary>
        public bool IsInitializing {
            get { 
                // Below 1.50, or when the version is unknown, this reports false without asking
                // the instrument.
                if (IsServer150(true)) 
                    return iRemoteISM.IsInitializing; 
                else 
                    return false;
            }
        }

        // Set the role of the instrument (mostly for display purposes, but could
        // effect certain valve behavior in the future).
        public bool SetRole(ElveZa.Remote.ServerLibEnum.ISM_ROLES role) {
            // On older or unknown servers nothing is sent, and false is returned.
            if (IsServer150(true))
                return iRemoteISM.SetRole(role);
            else
                return false;
        }
        // 160
        public bool SetFlowRampRate(float flowRampRate) {
            // On older or unknown servers nothing is sent, and false is returned.
            if (IsServer150(true))
                return iRemoteISM.SetFlowRampRate(flowRampRate);
            else
                return false;
        }
        // 160
        public bool SetHighPressureLimit(float highPressureLimit) {
            // On older or unknown servers nothing is sent, and false is returned.
            if (IsServer150(true))
                return iRemoteISM.SetHighPressureLimit(highPressureLimit);
            else
                return false;
        }
        // 160
        // This is the massively overloaded version of SetFlow for those applications that
        // require setting all the flow conditions in one shot.
        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure) {
            // Servers from 1.60 on get all seven values. Older ones get the five-value call, so
            // flowRamp and maxPressure are dropped.
            if (IsServer160(true))
                iRemoteISM.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
            else
                iRemoteISM.SetFlow(flow, percentA, percentB, percentC, percentD);
        }
        // 160
        public float HighPressureLimit {
            get {
                // Below 1.60 a fixed 15000 is reported, and the setter leaves the instrument
                // unchanged.
                if (IsServer160(true))
                    return iRemoteISM.HighPressureLimit;
                else
                    return 15000f;
            }
            set {
                if (IsServer160(true))
                    iRemoteISM.HighPressureLimit = value;
                // else read only (could set the constraint like the set-flow, but there's no
                // need at this time.
            }
        }
        // 160
        public float FlowRampRate {
            get {
                // Below 1.60 a fixed ramp rate of 1 is reported, and the setter leaves the
                // instrument unchanged.
                if (IsServer160(true))
                    return iRemoteISM.FlowRampRate;
                else
                    return 1f;
            }
            set {
                if (IsServer160(true))
                    iRemoteISM.FlowRampRate = value;
                // else read only (could set the constraint like the set-flow, but there's no
                // need at this time.
            }
        }
        #endregion
    }
}
