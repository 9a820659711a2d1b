/*
 * Connects the console's column manager views to one remote instrument proxy and serves the
 * shell's form-manager, startup/shutdown, leak-detector and compatibility interfaces. Initialize
 * must run first: it takes the instrument id, obtains the IRemoteCM proxy with the console
 * arguments and records the parent window and toolbar handlers that later forms are wired to. The
 * navigator tree and its callbacks open MDI child forms, which LoadForms creates lazily and reuses
 * under a lock. Most configuration and capability properties first check the server's interface
 * version, parsed once from the instrument's configuration XML. They then either ask the proxy or
 * fall back to fixed defaults, and cache the answer in nullable fields that RereadConfigParameters
 * can clear.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;
using Microsoft.Win32;
using System.Reflection;
using System.Resources;

namespace ElveZa
{
    /// <summary>
    /// Form manager for the column manager console.
    /// </summary>
    public class CMFormManager : IStartupShutdownFormManager, IStartupFormManager2, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, ICMFormManagerCompatibility, IMaintenanceReport, ICompatibility
    {
        /// <summary>
        /// Startup and compatibility shim created in Initialize; Startup, Log, CheckValveVisibility
        /// and RedrawModule all read or write through it, so they need Initialize to have run.
        /// </summary>
        private CMFormManagerCompatibility compat = null;
        /// <summary>
        /// Only one of the two top-form fields is filled by LoadForms, chosen by isOriginalCM; the
        /// show methods test which one is non-null.
        /// </summary>
        private ColumnManagerTopForm columnManagerTopForm = null;
        private ColumnManagerTopFormOriginal columnManagerTopFormOriginal = null;
        private CMSchematicForm cmSchematicForm = null;
        /// <summary>
        /// One eCord form per eCord, indexed from 0 up to NumEcords - 1; the column QC and batch QC
        /// arrays use the same index.
        /// </summary>
        private CMEcordForm[] ecordForm = null;
        protected CMDocumentForm[] columnqcDocumentForm = null;
        protected CMDocumentForm[] batchqcDocumentForm = null;
        protected CMDocumentForm careAndUseForm = null;
        public static ColumnInjectionCountCounterControl[] cc = null;
        public static string selectedColumn = "";
        /// <summary>
        /// Remote proxy for the instrument, set in Initialize; nearly every member dereferences it,
        /// so they must not run before Initialize.
        /// </summary>
        protected IRemoteCM iRemoteCM = null;
        /// <summary>
        /// Text after the first '#' in the instrument id, used by TopFormNodeName when long names
        /// are on.
        /// </summary>
        string serialNumber = string.Empty;
        private bool useLongName = false;
        /// <summary>
        /// Base folder for the per-eCord QC HTML files read by the QC show methods.
        /// </summary>
        private string tempFolderSystem;
        private IParentForm iParentForm = null;
        private object syncObject = new object();
        /// <summary>
        /// MDI parent passed to Initialize; LoadForms casts it to IParentForm, so it must implement
        /// that interface.
        /// </summary>
        private Form parentForm = null;
        /// <summary>
        /// Toolbar click handler attached to the toolbar of every form that LoadForms creates.
        /// </summary>
        private EventHandler showSystem = null;
        private EventHandler showPage = null;
        /// <summary>
        /// Built on the first CounterControls call that finds valves, then returned as is on later
        /// calls.
        /// </summary>
        private ICounterControl[] counterControls = null;
        private InstrumentImage instrumentImage = null;
        /// <summary>
        /// Holds "CM" only until Initialize replaces it with the id it is given.
        /// </summary>
        private string instrumentId = "CM";
        CMEquilControl cmEquilControl = null;
        private CMControlPanel controlPanel = null;
        private UserControl statusControl = null;
        public const int NoValveColumn = 1;
        /// <summary>
        /// Copied from the proxy in Initialize; CounterControls builds its array only when this is
        /// true.
        /// </summary>
        private bool hasValves = false;
        /// <summary>
        /// Chooses between the original and the newer top form in LoadForms; set in Initialize from
        /// IsOriginalCM.
        /// </summary>
        private bool isOriginalCM = true;

        /// <summary>
        /// Set in Initialize from ColumnManagerType, which gives NoTrap unless the server is at
        /// interface 1.60 or later.
        /// </summary>
        private ColumnManagerTypes columnManagerType = ColumnManagerTypes.NoTrap;

        private LeakDetectorUserControl[] leakDetControls = null;
        /// <summary>
        /// Size of the leak-detector control array that LeakDetControls builds.
        /// </summary>
        private const int leakDetCount = 1;
        /// <summary>
        /// Must be set through ConsoleArguments before Initialize, which passes it to
        /// GetRemoteInstrument, and before the first ControlPanel read.
        /// </summary>
        string consoleArgs = string.Empty;

        /// <summary>
        /// Initializes a new instance of the CMFormManager class.
        /// </summary>
        public CMFormManager()
        {
            // The QC file folder is the user temp path, plus a subfolder named after the system
            // style when that style has a name.
            string tempFolder = Path.GetTempPath();
            tempFolderSystem = tempFolder;
            if (Globals.systemStyle.Name != null)
                tempFolderSystem = Path.Combine(tempFolder, Globals.systemStyle.Name);

        }

        /// <summary>
        /// Initialize the Form Managers.
        /// </summary>
        public void Initialize(string instId, Form mdiParentForm,
                               EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            // The parent form and both handlers are stored before any form exists; LoadForms and
            // the show methods use them later.
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            // compat is created before the proxy is fetched, so compat-backed members can be used
            // as soon as Initialize returns.
            compat = new CMFormManagerCompatibility(this, instId);
            iRemoteCM = Globals.GetRemoteInstrument<CachedRemoteCMAdapter>(consoleArgs, instId) as IRemoteCM;
            // TopFormNodeName depends on useLongName and serialNumber; serialNumber is filled a
            // few lines later, so the product name set here never includes it.
            iRemoteCM.ProductName = TopFormNodeName;
            hasValves = iRemoteCM.HasValves;

            // For an id such as "CM#A12" the '#' is at index 2 and serialNumber becomes "A12"; a
            // '#' at index 0, or none at all, leaves serialNumber empty.
            int index = instId.IndexOf("#");
            if (index > 0)
                serialNumber = instId.Remove(0, index + 1);


            instrumentId = instId;
            // Both properties query the proxy and the server version, so they are read here only
            // after iRemoteCM has been set; later code uses the cached fields.
            columnManagerType = this.ColumnManagerType;
            isOriginalCM = this.IsOriginalCM;
        }

        /// <summary>
        /// Register Event Call Backs for Treeview Events.
        /// </summary>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Keys are built inside the English resource context so they match the English Name
            // values that GetSubSystemNavigatorNode gives the nodes, not their localized text.
            using (new EnglishResourceContext())
            {
                // Keys are paths joined with '|': the bare top name opens the top form, and
                // "top|child" opens a child page.
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowColumnManagerTopForm));
                navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowCMSchematicForm));
                // One callback per eCord, all going to ShowECordForm, which works out from the
                // selected node's text which eCord to show.
                for (int i = 0; i < this.NumEcords; i++)
                {
                    string nodeName = TopFormNodeName + "|" + CMGlobals.ECordName(InstrumentId, i);
                    navigatorTree.SetCallback(nodeName, new ConsoleTreeView.TreeViewDelegate(ShowECordForm));
                }
                navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("CareAndUseName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnCareAndUse));
            }

        }

        /// <summary>
        /// Get the NavigatorNode for Sub System.
        /// </summary>
        public TreeNode GetSubSystemNavigatorNode(String configuration)
        {

            // Returns a root node whose children are one node per eCord followed by a Care and Use
            // node, each with localized Text and English Name.
            int nodes;
            int numEcords = NumEcords;

            // One slot per eCord plus one for Care and Use; for example, with NumEcords = 2 the
            // array holds eCord 0, eCord 1 and Care and Use.
            TreeNode[] treeNode = new TreeNode[numEcords + 1];
            
            //contains eCords
            for (nodes = 0; nodes < numEcords; nodes++)
            {
                string columnQCName = Resources.GetString("ColumnQCName");
                TreeNode columnQCNode = new TreeNode(columnQCName);
                columnQCNode.Name = columnQCName; //save English name for logging

                string batchQCName = Resources.GetString("BatchQCName");
                TreeNode batchQCNode = new TreeNode(batchQCName);
                batchQCNode.Name = batchQCName;   //save English name for logging

                TreeNode eCord = new TreeNode(CMGlobals.ECordName(InstrumentId, nodes));

                
                // Text keeps the localized strings read above, while Name is overwritten with the
                // English resource strings that logging and callback lookup use.
                using (new EnglishResourceContext())
                {
                    //save English name for logging
                    columnQCNode.Name = Resources.GetString("ColumnQCName");
                    batchQCNode.Name = Resources.GetString("BatchQCName");
                    eCord.Name = CMGlobals.ECordName(InstrumentId, nodes);
                }

                // eCord nodes fill slots 0 to numEcords - 1; the loop leaves nodes equal to
                // numEcords.
                treeNode[nodes] = eCord;
            }


            //the other nodes
            string carenUtext = Resources.GetString("CareAndUseName");
            TreeNode treeChild = new TreeNode(carenUtext);
            treeChild.Name = carenUtext;  //save English name for logging


            // nodes now indexes the last slot, which receives the Care and Use node.
            treeNode[nodes++] = treeChild;

            TreeNode treeRoot = new TreeNode(TopFormNodeName, treeNode);
            // The tag hands the navigator the instrument proxy as IInstrumentBase2; the cast
            // throws if the proxy does not implement that interface.
            treeRoot.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);


            // The root Name is the English top name, which is the same string RegisterCallbacks
            // used as the key prefix.
            using (new EnglishResourceContext())
            {
                treeChild.Name = Resources.GetString("CareAndUseName");
                treeRoot.Name = TopFormNodeName;
            }

            return treeRoot;

        }

        /// <summary>
        /// Load the forms.
        /// </summary>
        public void LoadForms()
        {
            // Creates each form once and reuses it after that; every show method calls this first,
            // so forms are built on the first navigation rather than at startup.
            try
            {
                // iParentForm is first set here; the show methods dereference it after LoadForms
                // returns.
                iParentForm = (IParentForm)parentForm;

                // The lock covers every null check and creation, so two callers cannot create a
                // second copy of any form.
                lock (this.syncObject)
                {
                    // 3700 column Manager Top Form.
                    #region COLUMN MANAGER TOP FORM
                    if (isOriginalCM)
                    {
                        // Use the original 3600 CM form.
                        if (columnManagerTopFormOriginal == null)
                        {
	                        columnManagerTopFormOriginal = new ColumnManagerTopFormOriginal(iRemoteCM);
	                        columnManagerTopFormOriginal.MdiParent = parentForm;
	                        columnManagerTopFormOriginal.Dock = DockStyle.Fill;
	                        columnManagerTopFormOriginal.toolbar.ToolButtonClick += showSystem;
                        }
                    }
                    else
                    {
	                    // Use the new 3700 CM form.
	                    if (columnManagerTopForm == null)
	                    {
		                    columnManagerTopForm = new ColumnManagerTopForm(iRemoteCM);
		                    columnManagerTopForm.MdiParent = parentForm;
		                    columnManagerTopForm.Dock = DockStyle.Fill;
		                    columnManagerTopForm.toolbar.ToolButtonClick += showSystem;
	                    }
                    }
                    #endregion

                    // Schematic Form
                    if (cmSchematicForm == null)
                    {
                        // The schematic form is given whichever top form was just created, so this
                        // block must follow the top form block.
                        if (columnManagerTopFormOriginal != null)
	                        cmSchematicForm = new CMSchematicForm(iRemoteCM, columnManagerTopFormOriginal);
                        else
	                        cmSchematicForm = new CMSchematicForm(iRemoteCM, columnManagerTopForm);

                        cmSchematicForm.MdiParent = parentForm;
                        cmSchematicForm.Dock = DockStyle.Fill;
                        cmSchematicForm.toolbar.ToolButtonClick += showSystem;
                    }

                    #region ECORD FORM
                    // eCord Form
                    if (ecordForm == null)
                    {
	                    // One eCord form per eCord, created before the QC forms below because
	                    // those forms and their links refer to ecordForm[i].
	                    ecordForm = new CMEcordForm[NumEcords];
	                    for (int i = 0; i < NumEcords; i++)
	                    {
		                    ecordForm[i] = new CMEcordForm(iRemoteCM, i);
		                    ecordForm[i].MdiParent = parentForm;
		                    ecordForm[i].Dock = DockStyle.Fill;
		                    ecordForm[i].toolbar.ToolButtonClick += showSystem;
	                    }
                    }
                    #endregion

                    // Column Care And Use Form
                    if (careAndUseForm == null)
                    {
                        // Care and Use has one shared form with no owning eCord form, so null is
                        // passed.
                        careAndUseForm = new CMDocumentForm(null);
                        careAndUseForm.MdiParent = parentForm;
                        careAndUseForm.Dock = DockStyle.Fill;
                        careAndUseForm.toolbar.ToolButtonClick += showSystem;
                    }

                    // Doc type Form - Column QC Form
                    if (columnqcDocumentForm == null)
                    {
                        columnqcDocumentForm = new CMDocumentForm[NumEcords];
                        for (int i = 0; i < NumEcords; i++)
                        {
                            // Not an MDI child: the eCord page's Troubleshoot menu shows it as a dialog.
                            columnqcDocumentForm[i] = new CMDocumentForm(ecordForm[i]);
                            columnqcDocumentForm[i].toolbar.ToolButtonClick += showSystem;
                            // Each eCord form is given its own column QC form, which it shows from
                            // its Troubleshoot menu.
                            ecordForm[i].columnqcDocumentForm = columnqcDocumentForm[i];
                        }
                    }

                    // Doc type Form - Column/Batch QC Form
                    if (batchqcDocumentForm == null)
                    {
                        batchqcDocumentForm = new CMDocumentForm[NumEcords];
                        for (int i = 0; i < NumEcords; i++)
                        {
                            // Batch QC forms follow the same pattern as the column QC forms and
                            // are linked to the same eCord index.
                            batchqcDocumentForm[i] = new CMDocumentForm(ecordForm[i]);
                            batchqcDocumentForm[i].toolbar.ToolButtonClick += showSystem;
                            ecordForm[i].batchqcDocumentForm = batchqcDocumentForm[i];
                        }
                    }

                }  // end of lock 
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so later fields can stay null; the show
                // methods test for null before use.
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "CMFormManager.LoadForms");
            }
        }

        /// <summary>
        /// the CM node name and form freindly name
        /// </summary>
        public string TopFormNodeName
        {
            // The long form formats the concatenated name and serial-number resource strings with
            // serialNumber as argument {0}; the short form is only the column manager name.
            get
            {
                if (useLongName)
                    return String.Format(Resources.GetString("ColumnManagerName") + Resources.GetString("CMSerialNumber"), (serialNumber));
                else
                    return Resources.GetString("ColumnManagerName");
            }
        }

        /// <summary>
        /// True if using long name, false if using short name
        /// </summary>
        public bool UseLongName { set { useLongName = value; } }

        /// <summary>
        /// Show Form and specify the form name
        /// </summary>
        public void ShowForm(string formName)
        {
            // Compares against localized names, so the caller must pass display text; names that
            // match neither are ignored.
            if (formName == TopFormNodeName)
					ShowColumnManagerTopForm();
			 else if (formName == Resources.GetString("InteractiveDisplayName"))
					ShowCMSchematicForm();
        }

        /// <summary>
        /// Additional form names.
        /// </summary>
        public string[] AdditionalForms
        {
            // A new empty array on every read: no extra forms are offered.
            get { return (new string[0]); }
        }

        /// <summary>
        /// Sets the SystemToolBar.
        /// </summary>
        /// <param name="toolBar">Toolbar.</param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            string label = iRemoteCM.Name;
        }

        /// <summary>
        /// SetSystemMenu.
        /// </summary>
        /// <param name="systemMenu">ystemMenu.</param>
        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }

        /// <summary>
        ///  Update the gui to reflect a state change. 
        /// </summary>
        public void UpdateSystemGui()
        {
            // Each LED shows as a pair: a green power light and a status light whose colour is
            // read from the LedState element of the status XML.
            string colorGreen = "Green";
            string colorOff = "Red Flashing";

            try
            {
                // overall system status
                string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);

                XmlDocument xmlDocReader = new XmlDocument();
                xmlDocReader.LoadXml(statusXml);
                XmlNode rootNode = xmlDocReader.DocumentElement;

                // If reading the status XML fails, the catch leaves colorOff at "Red Flashing", so
                // the status LEDs flash red.
                colorOff = rootNode["LedState"].InnerText;
            }

            catch (Exception)
            {

            }
            // LEDs are updated only after the Image property has created the picture; before that,
            // this method does nothing.
            if (instrumentImage != null)
            {
                CMGlobals.ModuleConfiguration configuration = CMGlobals.GetModuleConfiguration(InstrumentId);
                if (configuration == CMGlobals.ModuleConfiguration.MAIN_2COL ||
                    configuration == CMGlobals.ModuleConfiguration.MAIN_4COL)
                {
                    // A main module with 2 or 4 columns has one green/status pair, two entries in
                    // all.
                    instrumentImage.UpdateLedStates(new string[] { colorGreen, colorOff });
                }
                else if (configuration == CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX ||
                         configuration == CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX)
                {
                    // Top-aux layouts take six entries: main pair, top-aux pair, and two nulls for
                    // the missing bottom module.
                    instrumentImage.UpdateLedStates(new string[] { colorGreen, colorOff, colorGreen, colorOff, null, null });
                }
                else if (configuration == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                {
                    // With both aux modules present, all three pairs are set.
                    instrumentImage.UpdateLedStates(new string[] { colorGreen, colorOff, colorGreen, colorOff, colorGreen, colorOff });
                }
                else
                {
                    instrumentImage.UpdateLedStates(new string[] { colorGreen, colorOff });
                }
            }
        }

        /// <summary>
        ///  XmlToText.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool error = false;

            try
            {
                XmlDocument xmlDocReader = new XmlDocument();
                xmlDocReader.LoadXml(xmlIn);

                //get the root node
                XmlNode rootNode = xmlDocReader.DocumentElement;

                textOut = "";
                error = false;
            }
            catch
            {
                textOut = "";
                error = false;
            }
            return error;
        }

        /// <summary>
        /// Control Panel which will display in the overview panel.
        /// </summary>
        public UserControl ControlPanel
        {
            // Created on first read, connected to the server with the current console arguments,
            // and reused on every later read.
            get
            {
                if (controlPanel == null)
                {
                    controlPanel = new CMControlPanel(instrumentId);
                    controlPanel.UseLongName = useLongName;
                    controlPanel.RoundedCorners = true;
                    controlPanel.ConnectToServer(this.ConsoleArguments);
                    controlPanel.SetConfig(instrumentId);
                }

                return controlPanel;
            }
        }

        /// <summary>
        /// Status Control which will display in the overview panel".
        /// </summary>
        public UserControl StatusControl
        {
            get
            {
                if (statusControl == null)
                {
                    // Created once with the long-name setting in force at that moment; later
                    // changes to UseLongName do not reach it.
                    statusControl = new CMStatusControl(iRemoteCM, useLongName);
                }
                return statusControl;
            }
        }

        /// <summary>
        /// Counter Controls.
        /// </summary>
        public ICounterControl[] CounterControls
        {
            // Order matters to callers: in advanced mode the array is one injection counter per
            // eCord; otherwise a valve-cycle counter comes first and eCord i sits at index i + 1.
            get
            {
                // Fresh injection counters are built on every read, but they are used only when
                // counterControls has not been built yet.
                ColumnInjectionCountCounterControl[] cc = new ColumnInjectionCountCounterControl[NumEcords];

                for (int i = 0; i < NumEcords; i++)
                {
                    cc[i] = new ColumnInjectionCountCounterControl();
                    cc[i].RemoteCM = iRemoteCM;
                    cc[i].ECordNumber = i;
                }

                if (iRemoteCM.IsAdvancedModeEnabled)
                {
                    // Without valves nothing is built and the property returns null.
                    if (counterControls == null)
                        if (hasValves == true)
                        {
                            this.counterControls = new ICounterControl[NumEcords];

                            for (int i = 0; i < NumEcords; i++)
                                counterControls[i] = cc[i];
                        }
                }
                else
                {
                    ValveCyclesCounterControl vc = new ValveCyclesCounterControl();
                    vc.RemoteCM = iRemoteCM;

                    if (counterControls == null)
                        if (hasValves == true)
                        {
                            // For example, with NumEcords = 4 this array has 5 entries: the valve
                            // counter, then eCords 0 to 3.
                            this.counterControls = new ICounterControl[NumEcords + 1];
                            counterControls[0] = vc;

                            for (int i = 1; i <= NumEcords; i++)
                                counterControls[i] = cc[i - 1];
                        }

                }
                return counterControls;
            }
        }   // CounterControls

        /// <summary>
        /// Get the leak detection controls.
        /// </summary>
        /// <returns>Array of leak detection controls.</returns>
        public LeakDetectorUserControl[] LeakDetControls
        {
            // Builds one leak-detector control, wired to the proxy as ILeakDetector, and reuses it
            // on later reads.
            get
            {
                try
                {
                    // overall system status
                    string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);

                    // The status XML is loaded before the controls are built, so a bad or missing
                    // status stops creation; the exception is logged and the current, possibly
                    // null, array is returned.
                    XmlDocument xmlDocReader = new XmlDocument();
                    xmlDocReader.LoadXml(statusXml);
                    XmlNode rootNode = xmlDocReader.DocumentElement;

                    if (this.leakDetControls == null)
                    {
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];

                        for (int i = 0; i < leakDetCount; i++)
                        {
                            leakDetControls[i] = new LeakDetectorUserControl();

                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = this.InstrumentId;
                            leakDetControls[i].LeakDetector = iRemoteCM as ILeakDetector;

                            // The control is labelled with the instrument's role name, or the
                            // default column manager name when the role name is empty or null.
                            if (String.IsNullOrEmpty(iRemoteCM.RoleName))
		                        leakDetControls[i].Name = Resources.GetString("ColumnManagerName");
                            else							
		                        leakDetControls[i].Name = iRemoteCM.RoleName;
                        }
                    }
                }

                catch (Exception e)
                {
                    TraceLog.WriteException(e, "CMFormManager");
                }

                return leakDetControls;
            }
        }


        /// <summary>
        /// Get a reference to the remote instrument from the form manager.
        /// </summary>
        /// <returns>An object implementing IInstrument.</returns>
        public ElveZa.Remote.IInstrumentBase Instrument
        {
            // The proxy set in Initialize, returned as the base instrument interface.
            get { return iRemoteCM; }
        }

        /// <summary>
        /// Get the instrument image from the form manager.
        /// </summary>
        /// <returns>The instrument image.</returns>
        public InstrumentImage Image
        {
            get
            {
                // The image type follows the column manager type from CMGlobals.Compat and, for
                // NoTrap, the module configuration; a NoTrap configuration outside the listed ones
                // leaves the field null, so the next read tries again.
                if (instrumentImage == null)
                {

                    if (CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ColumnManagerTypes.NoTrap)
                    {

                        if (CMGlobals.GetModuleConfiguration(InstrumentId) == CMGlobals.ModuleConfiguration.MAIN_2COL ||
                            CMGlobals.GetModuleConfiguration(InstrumentId) == CMGlobals.ModuleConfiguration.MAIN_4COL)
                        {
                            instrumentImage = new CmAInstrumentImage(InstrumentId);
                        }

                        else if (CMGlobals.GetModuleConfiguration(InstrumentId) == CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX ||
                            CMGlobals.GetModuleConfiguration(InstrumentId) == CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX)
                        {
                            instrumentImage = new CmTopAuxInstrumentImage(InstrumentId);
                        }
                        else if (CMGlobals.GetModuleConfiguration(InstrumentId) == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                        {
                            instrumentImage = new CmBottomAuxInstrumentImage(InstrumentId);
                        }
                    }
                    else if (CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ColumnManagerTypes.Adapter)
                        instrumentImage = new CM30SInstrumentImage(InstrumentId);
                    else
                        instrumentImage = new CmInstrumentImage(InstrumentId);
                }

                return instrumentImage;
            }
        }

        /// <summary>
        /// Get the instrument ID from the form manager.
        /// </summary>
        /// <returns>The instrument ID.</returns>
        public string InstrumentId { get { return instrumentId; } }

        /// <summary>
        /// Show CM Top Form
        /// </summary>
        void ShowColumnManagerTopForm()
        {
            // The wait cursor covers only the lazy form creation; painting of the parent is frozen
            // while the child is shown and raised, then the caption is set.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            iParentForm.FreezePainting = true;
            // LoadForms fills exactly one top form field, so when the newer one is null the
            // original one is shown.
            if (columnManagerTopForm != null)
            {
                columnManagerTopForm.Show();
                columnManagerTopForm.BringToFront();
            }
            else
            {
                columnManagerTopFormOriginal.Show();
                columnManagerTopFormOriginal.BringToFront();
            }
            iParentForm.FreezePainting = false;
            iParentForm.SetFormCaption(TopFormNodeName);

        }

        /// <summary>
        /// Shows the interactive schematic page, also called through ShowForm, and then lets the
        /// parent resize for the schematic layout.
        /// </summary>
        void ShowCMSchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (cmSchematicForm != null)
            {

	            iParentForm.FreezePainting = true;
	            cmSchematicForm.Show();
	            cmSchematicForm.BringToFront();
	            iParentForm.FreezePainting = false;
	            iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
	            iParentForm.SetSchematicSize();
            }

        }

        /// <summary>
        /// Finds which eCord the selected navigator node stands for by matching its text against
        /// each eCord name, then shows that eCord's form.
        /// </summary>
        void ShowECordForm()
        {
            /** 
             * Look for the eCord that the user is interested in.
             **/

            if (iParentForm == null)
                return;

            // The selected node's text is stored in the static selectedColumn field as well, so
            // other classes can read the last eCord opened.
            TreeNode selectedNode = iParentForm.NavigatorTree.SelectedNode;
            string selectedColumn = selectedNode.Text;
            CMFormManager.selectedColumn = selectedNode.Text;

            // overall system status
            string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);

            XmlDocument xmlDocReader = new XmlDocument();
            xmlDocReader.LoadXml(statusXml);
            XmlNode rootNode = xmlDocReader.DocumentElement;

            // Get the index of this eCord
            int viewedEcord = 0;
            // If no name matches, viewedEcord stays 0, so the first eCord's form is shown and the
            // viewed column is not updated.
            for (int i = 0; i < NumEcords; i++)
            {
                if (selectedColumn == CMGlobals.ECordName(InstrumentId, i))
                {
                    viewedEcord = i;
                    CMGlobals.SetViewedColumn(InstrumentId, i);
                    break;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            // If LoadForms failed before the eCord array was built, nothing is shown.
            if (ecordForm != null)
            {

                iParentForm.FreezePainting = true;
                ecordForm[viewedEcord].Show();
                ecordForm[viewedEcord].BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName + " " + CMGlobals.ECordName(InstrumentId, viewedEcord));
            }


        }

        /// <summary>
        /// Display the Column QC Form.
        /// </summary>
        void ShowColumnQCForm()
        {
            //load status xml
            XmlDocument xmlDocReader = new XmlDocument();
            // The status XML is read before the forms are loaded; it supplies the eCord state and
            // column details for the header below.
            string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);
            xmlDocReader.LoadXml(statusXml);

            // The QC page node sits under its eCord node, so the parent's text names the eCord.
            TreeNode parentNode = iParentForm.NavigatorTree.SelectedNode.Parent;
            string parentColumnName = parentNode.Text;

            // Get the index of this eCord
            int viewedEcord = -1;
            for (int i = 0; i < NumEcords; i++)
            {
                if (parentColumnName == CMGlobals.ECordName(InstrumentId, i))
                {
                    CMGlobals.SetViewedColumn(InstrumentId, i);
                    viewedEcord = i;
                    break;
                }
            }

            // Unlike ShowECordForm, a parent that matches no eCord name ends the method without
            // showing anything.
            if (viewedEcord == -1)
                return;


            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (columnqcDocumentForm != null)
            {

                //check if the eCord is removed
                string colname, colpart, colserial;

                // The status XML numbers eCord elements from 1: viewedEcord 0 reads
                // eCord1/eCordState. A state of 0 is treated as a removed eCord.
                XmlNode state_node = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/eCordState", viewedEcord + 1));

                if (Convert.ToInt32(state_node.InnerText) != 0)
                {
                    colname = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/ColumnName", viewedEcord + 1)).InnerText;
                    colserial = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/SerialNumber", viewedEcord + 1)).InnerText;
                    colpart = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/PartNumber", viewedEcord + 1)).InnerText;

                    // The report is looked for at <tempFolderSystem>\<index>\columnQC.html, for
                    // example ...\0\columnQC.html for the first eCord; if the file is absent, the
                    // form's previous document stays.
                    string docfilepath = Path.Combine(tempFolderSystem, Convert.ToString(viewedEcord));
                    docfilepath = Path.Combine(docfilepath, "columnQC.html");

                    if (File.Exists(docfilepath))
                        columnqcDocumentForm[viewedEcord].Document = "file:///" + docfilepath;

                    ecordForm[viewedEcord].SerialNumber2 = colserial;
                }
                else
                {
                    // For a removed eCord the header shows the node name and a "removed" text for
                    // part and serial, and the document is cleared.
                    colname = parentColumnName;
                    colpart = Resources.GetString("Column_eCordRemoved");
                    colserial = Resources.GetString("Column_eCordRemoved");

                    columnqcDocumentForm[viewedEcord].Document = null;
                    ecordForm[viewedEcord].SerialNumber2 = "";
                }

                columnqcDocumentForm[viewedEcord].SetHeader(colname, colpart, colserial);

                columnqcDocumentForm[viewedEcord].Show();
                columnqcDocumentForm[viewedEcord].BringToFront();

                iParentForm.SetFormCaption(String.Format(Resources.GetString("ColumnQCCaption"), viewedEcord + 1));

                // After the page is shown, the eCord form's thread is enabled, its file
                // information refreshed, and this page recorded as the last QC page visited.
                ecordForm[viewedEcord].EnableThread(true);
                ecordForm[viewedEcord].RefreshFileInfo();
                ecordForm[viewedEcord].LastQCPageVisited = "ColumnQC";
            }


        }

        /// <summary>
        /// Display Column Batch Form.
        /// </summary>
        void ShowColumnBatchQCForm()
        {
            //load status xml
            XmlDocument xmlDocReader = new XmlDocument();
            // Mirrors ShowColumnQCForm but uses the batch QC form, batchQC.html and the batch
            // caption.
            string statusXml = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);
            xmlDocReader.LoadXml(statusXml);


            TreeNode parentNode = iParentForm.NavigatorTree.SelectedNode.Parent;
            string parentColumnName = parentNode.Text;

            // Get the index of this eCord
            int viewedEcord = -1;
            for (int i = 0; i < NumEcords; i++)
            {
                if (parentColumnName == CMGlobals.ECordName(InstrumentId, i))
                {
                    CMGlobals.SetViewedColumn(InstrumentId, i);
                    viewedEcord = i;
                    break;
                }
            }

            if (viewedEcord == -1)
                return;


            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (batchqcDocumentForm != null)
            {
                //check if the eCord is removed
                string colname, colpart, colserial;

                // Same 1-based element lookup as the column QC page: index i reads eCord{i + 1}.
                XmlNode state_node = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/eCordState", viewedEcord + 1));

                if (Convert.ToInt32(state_node.InnerText) != 0)
                {
                    colname = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/ColumnName", viewedEcord + 1)).InnerText;
                    colserial = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/SerialNumber", viewedEcord + 1)).InnerText;
                    colpart = xmlDocReader.DocumentElement.SelectSingleNode(string.Format("eCord{0}/PartNumber", viewedEcord + 1)).InnerText;

                    string docfilepath = Path.Combine(tempFolderSystem, Convert.ToString(viewedEcord));
                    docfilepath = Path.Combine(docfilepath, "batchQC.html");

                    if (File.Exists(docfilepath))
                        batchqcDocumentForm[viewedEcord].Document = "file:///" + docfilepath;

                    ecordForm[viewedEcord].SerialNumber2 = colserial;
                }
                else
                {
                    colname = parentColumnName;
                    colpart = Resources.GetString("Column_eCordRemoved");
                    colserial = Resources.GetString("Column_eCordRemoved");

                    batchqcDocumentForm[viewedEcord].Document = null;
                    ecordForm[viewedEcord].SerialNumber2 = "";
                }

                batchqcDocumentForm[viewedEcord].SetHeader(colname, colpart, colserial);

                batchqcDocumentForm[viewedEcord].Show();
                batchqcDocumentForm[viewedEcord].BringToFront();

                iParentForm.SetFormCaption(String.Format(Resources.GetString("BatchQCCaption"), viewedEcord + 1));


                ecordForm[viewedEcord].EnableThread(true);
                ecordForm[viewedEcord].RefreshFileInfo();
                // Records the batch page so the eCord form knows which QC page was shown last.
                ecordForm[viewedEcord].LastQCPageVisited = "BatchQC";
            }


        }

        /// <summary>
        /// Dsiplay Column Care and Use Form.
        /// </summary>
        void ShowColumnCareAndUse()
        {

            // The header and the choice of document come from the active column; GetActiveColumn
            // returns -1 when there is none, and every use below checks for that first.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;

            if (careAndUseForm != null)
            {
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1)
                    careAndUseForm.SetHeader(ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName, ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].PartNumber, ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].SerialNumber);

                careAndUseForm.Show();
                careAndUseForm.BringToFront();


                string keyPath = "Software\\Talrelor\\Instruments\\ACQ-CM";

                // determine to get the URL for HSS or BEH column
                string strURLKey = string.Empty;
                // The registry value name is picked from the active column's name: a name
                // containing "HSS" is tested before "BEH". With neither, or with no active column,
                // the name is empty, which reads the key's default value.
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1 && ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName.Contains("HSS"))
                    strURLKey = "CareAndUseHSSURL";
                else if (CMGlobals.GetActiveColumn(InstrumentId) > -1 && ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName.Contains("BEH"))
                    strURLKey = "CareAndUseBEHURL";

                // The key is opened read-only; if it does not exist, the document is left as it
                // was.
                using (RegistryKey hkeyCM = Registry.LocalMachine.OpenSubKey(keyPath, false))
                {
                    if (hkeyCM != null)
                        careAndUseForm.Document = (hkeyCM.GetValue(strURLKey, "http://www.instrument-vendor.example/chemcu")).ToString();
                }

                iParentForm.SetFormCaption(Resources.GetString("CareAndUseName"));

                // Opening Care and Use clears the active eCord's last-QC-page marker.
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1)
                    ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].LastQCPageVisited = String.Empty;
            }

        }

        /// <summary>
        /// Get/Set console arguments
        /// </summary>
        public string ConsoleArguments
        {
            get
            {
                // Read by Initialize and ControlPanel, so it has to be set before either of them.
                return consoleArgs;
            }
            set
            {
                consoleArgs = value;
            }
        }

        /// <summary>
        /// Compatibility shim; no characterize control.
        /// </summary>
        public UserControl CharacterizeControl
        {
            // Returns null on every read; this manager offers no characterize control.
            get { return null; }
        }

        /// <summary>
        /// Backing list for ShutdownOptions, built on first read or replaced by the setter.
        /// </summary>
        ArrayList list = null;
        /// <summary>
        /// Get/set the collection of shutdown options.
        /// This is the canonical source of shutdown options.
        /// Do not manipulate any other options pages or
        /// controls for Shutdown. This overrides
        /// ShutdownOptions and ShutdownControl.
        /// </summary>
        public ArrayList ShutdownOptions
        {
            get
            {
                // Builds two options in a fixed order, TemperatureOff at index 0 and ValveBypass
                // at index 1; PersistShutdownSettings reads them by those indexes.
                if (list == null)
                {
                    Assembly assembly = System.Reflection.Assembly.GetAssembly(iRemoteCM.GetType());
                    // Prompts are looked up in the resources of the assembly that defines the
                    // proxy's runtime type, not in this assembly's resources.
                    ResourceManager resMan = new ResourceManager(assembly.GetName().Name, assembly);

                    CMRemoteShutdownSettings shutdownSettings = new CMRemoteShutdownSettings(InstrumentId, true);
                    // Initial values come from the saved shutdown settings for this instrument,
                    // written as the strings "true" or "false".
                    shutdownSettings.Restore();

                    list = new ArrayList();

                    ShutdownOption opt;

                    opt = new ShutdownOption();
                    opt.configId = iRemoteCM.Name;
                    opt.name = "TemperatureOff";
                    opt.prompt = AcquityResources.GetString("Shutdown_TemperatureOff",
                                                            resMan);
                    opt.type = TypeCode.Boolean;
                    opt.value = shutdownSettings.Parameters.shutdownTemperatureOff ?
                                "true" : "false";
                    list.Add(opt);

                    opt = new ShutdownOption();
                    opt.configId = iRemoteCM.Name;
                    opt.name = "ValveBypass";
                    opt.prompt = AcquityResources.GetString("Shutdown_ValveBypass",
                                                            resMan);
                    opt.type = TypeCode.Boolean;
                    opt.value = shutdownSettings.Parameters.shutdownValveBypass ?
                                "true" : "false";
                    list.Add(opt);
                }

                return list;
            }

            set
            {
                // A list set here must keep ShutdownOption items at indexes 0 and 1 in the same
                // meaning, because PersistShutdownSettings casts them by position.
                list = value;
            }
            
        }

        /// <summary>
        /// Get the default values of the startup settings.
        /// </summary>
        public string DefaultStartupSettings()
        {
            // Apply loads fresh default parameters into the equilibration control, so this call
            // also resets that control to its defaults before returning them as text.
            CMStartupParameters startupParameters = new CMStartupParameters();
            ((CMEquilControl)EquilControl).Apply(startupParameters);
            return startupParameters.ToString();
        }

        /// <summary>
        /// Get the default values of the shutdown settings.
        /// </summary>
        public string DefaultShutdownSettings()
        {
            // Returns null: there is no default shutdown text.
            return null;
        }

        /// <summary>
        /// Store or retrieve shutdown settings from configuration manager.
        /// </summary>
        /// <param name="toXml">True to store to config manager, false to retrieve.</param>
        /// <param name="isAMT">True if this is matched to column, false if not.</param>
        public string PersistShutdownSettings(bool toXml, bool isAMT)
        {
            // When toXml is true, builds shutdown XML from the two options and stores it;
            // otherwise reads the stored XML back into the options. The second storage argument is
            // true for shutdown and false for startup.
            string parms = null;

            IRemoteStartup rs = iRemoteCM as IRemoteStartup;
            // If the proxy does not implement IRemoteStartup, nothing is stored or read and null
            // is returned.
            if (rs != null)
            {
                if (toXml)
                {
                    CMShutdownParameters shutdown = new CMShutdownParameters();
                    // Options hold string values, so only the exact text "true" turns a setting
                    // on.
                    shutdown.shutdownTemperatureOff = (((ShutdownOption)ShutdownOptions[0]).value == "true");
                    shutdown.shutdownValveBypass    = (((ShutdownOption)ShutdownOptions[1]).value == "true");
                    parms = shutdown.ToString();

                    // When either setting is on, the XML is reparsed so each enabled setting's
                    // Detail element can carry the option's prompt text.
                    if (shutdown.shutdownTemperatureOff || shutdown.shutdownValveBypass)
                    {
                        XmlDocument shutdownXml = new XmlDocument();
                        shutdownXml.LoadXml(parms);

                        if (shutdown.shutdownTemperatureOff == true)
                        {
                            // This relies on the XML from CMShutdownParameters having a Setting
                            // named ShutdownTemperatureOff with a Detail child. If it does not,
                            // temperatureOffDetail is null and the next line throws. The same holds for
                            // ShutdownValveBypass below.
                            XmlNode temperatureOffDetail = shutdownXml.DocumentElement.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']/Detail", "ShutdownTemperatureOff"));
                            temperatureOffDetail.InnerText = ((ShutdownOption)ShutdownOptions[0]).prompt;
                        }

                        if (shutdown.shutdownValveBypass == true)
                        {
                            XmlNode valveBypassDetail = shutdownXml.DocumentElement.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']/Detail", "ShutdownValveBypass"));
                            valveBypassDetail.InnerText = ((ShutdownOption)ShutdownOptions[1]).prompt;
                        }

                        // parms is replaced by the edited XML only when at least one setting was
                        // on; otherwise the plain parameter text is stored.
                        parms = shutdownXml.OuterXml;
                    }

                    rs.StoreSettings(isAMT, true, parms);
                }
                else
                {
                    // The restored text is parsed and written back into the two options as "true"
                    // or "false".
                    parms = rs.RestoreSettings(isAMT, true);
                    CMShutdownParameters shutdown = new CMShutdownParameters(parms);
                    ((ShutdownOption)ShutdownOptions[0]).value = shutdown.shutdownTemperatureOff ?
                                                "true" : "false";
                    ((ShutdownOption)ShutdownOptions[1]).value = shutdown.shutdownValveBypass ?
                                                "true" : "false";
                }
            }

            return parms;
        }

        /// <summary>
        /// Store or retrieve startup settings from configuration manager.
        /// </summary>
        /// <param name="toXml">True to store to config manager, false to retrieve.</param>
        /// <param name="isAMT">True if this is matched to column, false if not.</param>
        public string PersistStartupSettings(bool toXml, bool isAMT)
        {            
            // When toXml is true, copies the equilibration control's values into startup
            // parameters and stores them; otherwise the stored text is applied to that control.
            // Returns null when the proxy lacks IRemoteStartup.
            string parms = null;

            IRemoteStartup rs = iRemoteCM as IRemoteStartup;
            if (rs != null)
            {
                if (toXml)
                {
                    CMStartupParameters startup = new CMStartupParameters();
                    ((CMEquilControl)EquilControl).Retrieve(startup);
                    parms = startup.ToString();
                    rs.StoreSettings(isAMT, false, parms);
                }
                else
                {
                    // The parameters text is restored from storage and parsed into a new parameter
                    // object before it is applied.
                    parms = rs.RestoreSettings(isAMT, false);
                    ((CMEquilControl)EquilControl).Apply(new CMStartupParameters(parms));
                }
            }

            return parms;
        }

        /// <summary>
        /// Get control panel in viewport of the given size.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            // Wraps the cached control panel in a new panel of the given size; adding it moves the
            // same control instance out of any previous viewport.
            Panel vp = new Panel();
            vp.Height = height;
            vp.Width = width;

            UserControl control = ControlPanel;
            // Small negative offsets pull the panel up and left so its outer edge lies outside the
            // viewport.
            control.Left = -3;
            control.Top = -2;

            vp.Controls.Add(control);
            return vp;
        }

        /// <summary>
        /// Gets the EquilControl.
        /// </summary>
        /// <returns>Form Control.</returns>
        public UserControl EquilControl
        {
            get
            {
                // Created once with the proxy; startup defaults and persistence both read and
                // write through this single instance.
                if (cmEquilControl == null)
                    cmEquilControl = new CMEquilControl(iRemoteCM);

                return cmEquilControl;
            }
        }

        /// <summary>
        /// Get a compatibility shim for old instrument interface.
        /// </summary>
        public IParameterControl FlowControl
        {
            get { return null; }
        }

        /// <summary>
        /// Compatibility shim for IControlSettings
        /// </summary>
        public string Get(string parameter)
        {
            return null;
        }


        /// <summary>
        /// Compatibility shim for SetupLogonForms
        /// </summary>
        public void LoadSettings()
        {

        }

        /// <summary>
        /// Compatibility shim for IControlSettings
        /// </summary>
        /// <returns>The prime and equilibration controls.</returns>
        public UserControl PrimeControl
        {
            get { return null; }
        }

        /// <summary>
        /// Compatibility shim for IControlSettings
        /// </summary>
        public void Set(string parameter, string value)
        {

        }

        /// <summary>
        /// Compatibility shim for IControlSettings
        /// </summary>
        public void UpdateData(bool readFromForms)
        {
        }

        /// <summary>
        /// Compatibility shim for ILogon
        /// </summary>
        public bool Validate(out string msg)
        {
            msg = "";
            return true;
        }
        /// <summary>
        /// A new empty XmlDocument on every read.
        /// </summary>
        public XmlDocument doc { get { return new XmlDocument(); } }

        /// <summary>
        /// Return a startup shim for the instrument.
        /// </summary>
        public IStartupFormManager CompatStartupFormManager
        {
            // The same compat object is returned for both this property and Startup.
            get { return compat; }
        }

        /// <summary>
        /// Return ShutdownControl or null if ShutdownOptions is used instead.
        /// </summary>
        public UserControl ShutdownControl
        {
            get { return null; }
        }

        #region CM_Remote_Interface Members

        /// <summary>
        /// Empty or null means not yet known; the getter retries whenever it finds either value.
        /// </summary>
        string _ClientVersion = null;
        /// <summary>
        /// Get client version.
        /// </summary>
        /// <returns>Human-readable version string or null if not available.</returns>
        public string ClientVersion
        {
            // The version comes from the file version of "<BinDirectory>\<ProductRoot>Server.exe";
            // on any failure it is null, so the next read tries again.
            get
            {
                if (String.IsNullOrEmpty(_ClientVersion))
                {
                    _ClientVersion = "";

                    try
                    {
                        string path = String.Format("{0}\\{1}Server.exe", AcquitySettings.BinDirectory, Identity.Info().ProductRoot);
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
                        _ClientVersion = info.FileVersion;
                    }
                    catch (Exception)
                    {
                        _ClientVersion = null;
                    }
                }

                return _ClientVersion;
            }
        }

        string _ServerVersion = null;
        /// <summary>
        /// Get server (ICS) version.
        /// </summary>
        public string ServerVersion
        {
            // The version string is cached only when it is non-empty; an empty or missing value is
            // fetched again on the next read.
            get
            {
                if (String.IsNullOrEmpty(_ServerVersion))
                {
                    int major, minor;
                    _ServerVersion = IcsVersion(out major, out minor);
                }

                return _ServerVersion;
            }
        }

        /// <summary>
        /// Raw IcsVersion text from the instrument's configuration XML, read once and kept for
        /// every later version check.
        /// </summary>
        private string laceIcsVersion = null;
        /// <summary>
        /// Splits the version on dots and parses the first two parts: "1.45" gives major 1 and
        /// minor 45, and "2" gives major 2 and minor 0. A part that does not parse leaves that
        /// number at 0.
        /// </summary>
        private string IcsVersion(out int major, out int minor)
        {
            minor = major = 0;

            try
            {
                if (laceIcsVersion == null)
                {
                    // Only the IcsVersion child element of the configuration root is read; if it
                    // is absent the string stays null and the XML is read again on the next call.
                    string xml = iRemoteCM.ConfigurationXml;
                    if (!String.IsNullOrEmpty(xml))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(xml);
                        XmlNode node = doc.DocumentElement["IcsVersion"];
                        if (node != null)
                            laceIcsVersion = node.InnerText;
                    }
                }

                if (!String.IsNullOrEmpty(laceIcsVersion))
                {
                    string[] tokens = laceIcsVersion.Split(new char[] { '.' });
                    Int32.TryParse(tokens[0], out major);
                    if (tokens.Length > 1)
                        Int32.TryParse(tokens[1], out minor);
                }
            }
            catch (Exception)
            {
                // Any failure sets both numbers to 0, which makes every version test below false.
                minor = major = 0;
            }

            return this.laceIcsVersion;
        }

        /// <summary>
        /// Startup calls are served by the compat object.
        /// </summary>
        public IStartup Startup { get { return compat; } }

        /// <summary>
        /// The message log is held by the compat object; this property only passes reads and writes
        /// through to it.
        /// </summary>
        public MessageLog Log
        {
            get { return compat.Log; }
            set { compat.Log = value; }
        }

        private bool? _IsServer140 = null;
        /// <summary>
        /// Determine if connect server is at least at 140 ICS level.
        /// </summary>
        public bool IsServer140
        {
            // True only for exactly major 1, minor 40; for example "1.40" is true and "1.45" is
            // false. The result is computed once.
            get
            {
                if (_IsServer140 == null)
                {
                    int major, minor;
                    string version = IcsVersion(out major, out minor);
                    _IsServer140 = (major == 1 && minor == 40);
                }

                return _IsServer140 == true;
            }
        }

        private bool? _IsServer145 = null;
        /// <summary>
        /// Determine if server is 145.
        /// </summary>
        public bool IsServer145(bool orLater)
        {
            // With orLater, "1.45" and "2.0" are true and "1.44" is false. Without it, any 1.x
            // minor from 41 to 49 is true.
            if (_IsServer145 == null)
            {
                int major, minor;
                string version = IcsVersion(out major, out minor);


                if (orLater)
                    _IsServer145 = (major > 1) || (major == 1 && minor >= 45);
                else
                    _IsServer145 = (major == 1 && (minor > 40 && minor < 50));
            }

            return _IsServer145 == true;
        }

        private bool? _IsServer150 = null;
        /// <summary>
        /// Determine if server is 150.
        /// </summary>
        public bool IsServer150(bool orLater)
        {
            // With orLater, 1.50 and above, or any major above 1, is true. Without it, only 1.50
            // to 1.59 is true.
            if (_IsServer150 == null)
            {
                int major, minor;
                string version = IcsVersion(out major, out minor);


                if (orLater)
                    _IsServer150 = (major > 1) || (major == 1 && minor >= 50);
                else
                    _IsServer150 = (major == 1 && minor >= 50 && minor < 60);
            }

            return _IsServer150 == true;
        }

        private bool? _IsServer160 = null;
        /// <summary>
        /// Determine if server is 160
        /// </summary>
        public bool IsServer160(bool orLater)
        {
            // With orLater, "1.62" and "2.0" are true and "1.50" is false. Without it, only 1.60
            // to 1.69 is true.
            if (_IsServer160 == null)
            {
                int major, minor;
                string version = IcsVersion(out major, out minor);

                if (orLater)
                    _IsServer160 = (major > 1) || (major == 1 && minor >= 60);
                else
                    _IsServer160 = (major == 1 && (minor >= 60 && minor < 70));
            }

            return _IsServer160 == true;
        }

        bool? _IsAdvancedModeSupported = null;
        /// <summary>
        /// Determine if the server exhibits IsAdvancedModeSupported.
        /// </summary>
        public bool IsAdvancedModeSupported
        {
            // An interface 1.40 server reports false, a 1.60-or-later server gives the proxy's
            // answer, and anything else reports true; an exception also leaves true.
            get
            {
                bool isSupported = true;

                try
                {
                    if (_IsAdvancedModeSupported == null && iRemoteCM != null)
                    {
                        if (IsServer140)
                            isSupported = false;
                        else if (IsServer160(true))
                            isSupported = iRemoteCM.IsAdvancedModeSupported;
                    }
                }
                catch (Exception)
                {
                    _IsAdvancedModeSupported = null;
                }

                return isSupported;
            }
        }

        float? _MinColumnManagerTemp = null;
        /// <summary>
        /// Get the minimum column manager temperature.
        /// </summary>
        public float MinColumnManagerTemp
        {
            // A 1.60-or-later server supplies the minimum, an older one gives 4; the result is 0
            // if iRemoteCM is null or the call throws.
            get
            {
                float temp = 0f;

                try
                {
                    if (_MinColumnManagerTemp == null && iRemoteCM != null)
                    {
                        if (IsServer160(true))
                            temp = iRemoteCM.MinColumnManagerTemp;
                        else
                            temp = 4f;
                    }
                }
                catch (Exception)
                {
                    _MinColumnManagerTemp = null;
                }

                return temp;
            }
        }

        float? _MaxColumnManagerTemp = null;
        /// <summary>
        /// Get the maximum column manager temperature.
        /// </summary>
        public float MaxColumnManagerTemp
        {
            // A 1.60-or-later server supplies the maximum, an older one gives 90; the result is 0
            // if iRemoteCM is null or the call throws.
            get
            {
                float temp = 0f;

                try
                {
                    if (_MaxColumnManagerTemp == null && iRemoteCM != null)
                    {
                        if (IsServer160(true))
                            temp = iRemoteCM.MaxColumnManagerTemp;
                        else
                            temp = 90f;
                    }
                }
                catch (Exception)
                {
                    _MaxColumnManagerTemp = null;
                }

                return temp;
            }
        }

        bool? _IsPrimary = null;
        /// <summary>
        /// Determine if this column manager is the primary one.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                // False unless a 1.60-or-later server reports this manager as primary.
                bool isPrimary = false;

                try
                {
                    if (_IsPrimary == null && iRemoteCM != null)
                    {
                        if (IsServer160(true))
                            isPrimary = iRemoteCM.IsPrimary;
                    }
                }
                catch (Exception)
                {
                    _IsPrimary = null;
                }

                return isPrimary;
            }
        }

        bool? _IsBypassEnabled = null;
        /// <summary>
        /// While the value is unknown, as before 1.60 or after an error, the getter reports true; a
        /// known value is cached until the setter hits an error.
        /// </summary>
        public bool IsBypassEnabled
        {
            get
            {
                try
                {
                    if (_IsBypassEnabled == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsBypassEnabled = iRemoteCM.IsBypassEnabled;
                }
                catch (Exception)
                {
                    _IsBypassEnabled = null;
                }
                return _IsBypassEnabled == null || _IsBypassEnabled == true;
            }

            set
            {
                // The setter writes to the server only at 1.60 or later and does not update the
                // cached value, so the getter keeps returning its earlier answer.
                try
                {
                    if (IsServer160(true))
                        iRemoteCM.IsBypassEnabled = value;
                }
                catch (Exception)
                {
                    _IsBypassEnabled = null;
                }
            }
        }

        bool? _IsWasteEnabled = null;
        /// <summary>
        /// Same pattern as IsBypassEnabled: unknown reads as true, and the setter writes through
        /// only at 1.60 or later.
        /// </summary>
        public bool IsWasteEnabled
        {
            get
            {
                try
                {
                    if (_IsWasteEnabled == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsWasteEnabled = iRemoteCM.IsWasteEnabled;
                }
                catch (Exception)
                {
                    _IsWasteEnabled = null;
                }
                return _IsWasteEnabled == null || _IsWasteEnabled == true;
            }

            set
            {
                try
                {
                    if (IsServer160(true))
                        iRemoteCM.IsWasteEnabled = value;
                }
                catch (Exception)
                {
                    _IsWasteEnabled = null;
                }
            }

        }

        bool? _IsWasteSupported = null;
        /// <summary>
        /// Reported as supported unless a 1.60-or-later server says otherwise.
        /// </summary>
        public bool IsWasteSupported
        {
            get
            {
                try
                {
                    if (_IsWasteSupported == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsWasteSupported = iRemoteCM.IsWasteSupported;
                }
                catch (Exception)
                {
                    _IsWasteSupported = null;
                }
                return _IsWasteSupported == null || _IsWasteSupported == true;
            }
        }

        bool? _IsBypassSupported = null;
        /// <summary>
        /// Reported as supported unless a 1.60-or-later server says otherwise.
        /// </summary>
        public bool IsBypassSupported
        {
            get
            {
                try
                {
                    if (_IsBypassSupported == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsBypassSupported = iRemoteCM.IsBypassSupported;
                }
                catch (Exception)
                {
                    _IsBypassSupported = null;
                }
                return _IsBypassSupported == null || _IsBypassSupported == true;
            }
        }

        bool? _IsLinkedColumnsSupported = null;
        /// <summary>
        /// Unlike the bypass and waste flags, unknown reads as false here: only a 1.60-or-later
        /// server answering true gives true.
        /// </summary>
        public bool IsLinkedColumnsSupported
        {
            get
            {
                try
                {
                    if (_IsLinkedColumnsSupported == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsLinkedColumnsSupported = iRemoteCM.IsLinkedColumnsSupported;
                }
                catch (Exception)
                {
                    _IsLinkedColumnsSupported = null;
                }
                return _IsLinkedColumnsSupported == true;
            }
        }

        bool? _IsLinkedModeEnabled = null;
        /// <summary>
        /// Unknown reads as false; the setter writes to the server only at 1.60 or later.
        /// </summary>
        public bool IsLinkedModeEnabled
        {
            get
            {
                try
                {
                    if (_IsLinkedModeEnabled == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsLinkedModeEnabled = iRemoteCM.IsLinkedModeEnabled;
                }
                catch (Exception)
                {
                    _IsLinkedModeEnabled = null;
                }
                return _IsLinkedModeEnabled == true;
            }

            set
            {
                try
                {
                    if (IsServer160(true))
                        iRemoteCM.IsLinkedModeEnabled = value;
                }
                catch (Exception)
                {
                    _IsLinkedModeEnabled = null;
                }
            }
        }

        bool? _IsNoneSupported = null;
        /// <summary>
        /// Unknown reads as false, so servers older than 1.60 report no support.
        /// </summary>
        public bool IsNoneSupported
        {
            get
            {
                try
                {
                    if (_IsNoneSupported == null && iRemoteCM != null)
                        if (IsServer160(true))
                            _IsNoneSupported = iRemoteCM.IsNoneSupported;
                }
                catch (Exception)
                {
                    _IsNoneSupported = null;
                }
                return _IsNoneSupported == true;
            }
        }

        public ColumnManagerTypes ColumnManagerType
        {
            get
            {
                // NoTrap is the answer for servers older than 1.60 and for any failed call; the
                // result is not cached.
                ColumnManagerTypes isType = ColumnManagerTypes.NoTrap;

                try
                {
                    if (IsServer160(true))
                        isType = iRemoteCM.ColumnManagerType;
                }
                catch (Exception)
                {
                }

                return isType;
            }
        }

        int?  _NumEcords = null;
        /// <summary>
        /// Get number of eCords.   
        /// </summary>
        public int NumEcords
        {
            // Interface 1.40 gives 4, 1.60 and later ask for the eCord count, and other versions
            // use the column count; an unknown or failed value falls back to 4.
            get
            {
                try
                {
                    if (_NumEcords == null && iRemoteCM != null)
                    {
                        if (IsServer140)
                            _NumEcords = 4; // Interface 1.4 so just return 4
                        else if (IsServer160(true))
                            _NumEcords = iRemoteCM.NumEcords;
                        else
                            _NumEcords = iRemoteCM.NumColumns;
                    }
                }
                catch (Exception)
                {
                    _NumEcords = null;
                }
                return _NumEcords == null ? 4 : (int)_NumEcords;
            }
        }

        int? _NumColumns = null;
        /// <summary>
        /// Get number of columns.
        /// </summary>
        public int NumColumns
        {
            // Interface 1.40 gives 4, otherwise the server is asked; an unknown or failed value
            // falls back to 4.
            get
            {
                try
                {
                    if (_NumColumns == null && iRemoteCM != null)
                    {
                        if (IsServer140)
                            _NumColumns = 4;    // Interface 1.4 so just return 4
                        else
                            _NumColumns = iRemoteCM.NumColumns;
                    }
                }
                catch (Exception)
                {
                    _NumColumns = null;
                }
                return _NumColumns == null ? 4 : (int)_NumColumns;
            }
        }

        int? _NumTempZones = null;
        /// <summary>
        /// Get number of Temperature Zones.
        /// </summary>
        public int NumTempZones
        {
            // Interface 1.40 gives one zone, otherwise the server is asked; an unknown or failed
            // value falls back to 1.
            get
            {
                try
                {
                    if (_NumTempZones == null && iRemoteCM != null)
                    {
                        if (IsServer140)
                            _NumTempZones = 1;  // Interface 1.4 so just return 1
                        else
                            _NumTempZones = iRemoteCM.NumTempZones;
                    }
                }
                catch (Exception)
                {
                    _NumTempZones = null;
                }
                return _NumTempZones == null ? 1 : (int)_NumTempZones;
            }
        }

        bool? _HasPreheater = null;
        /// <summary>
        /// Only servers at 1.45 or later are asked; older ones report no preheater.
        /// </summary>
        public bool HasPreheater
        {
            get
            {
                try
                {
                    if (_HasPreheater == null && iRemoteCM != null)
                    {
                        if (IsServer145(true))
                            _HasPreheater = iRemoteCM.HasPreheater;
                        else
                            _HasPreheater = false;
                    }
                }
                catch (Exception)
                {
                    _HasPreheater = null;
                }
                return _HasPreheater == true;
            }
        }


        bool? _IsOriginalCM = null;
        /// <summary>
        /// Interface 1.40 counts as original, and an unknown or failed value also reads as true,
        /// which selects the original top form.
        /// </summary>
        public bool IsOriginalCM
        {
            get
            {
                try
                {
                    if (_IsOriginalCM == null && iRemoteCM != null)
                    {
                        if (IsServer140) // Interface 1.4 so just set to true
                            _IsOriginalCM = true;
                        else
                            _IsOriginalCM = iRemoteCM.IsOriginalCM;
                    }
                }
                catch (Exception)
                {
                    _IsOriginalCM = null;
                }
                return _IsOriginalCM == null || _IsOriginalCM == true;
            }
        }

        /// <summary>
        /// Determine if advanced mode is enabled.
        /// </summary>
        public bool IsAdvancedModeEnabled
        {
            // Interface 1.40 reports false; otherwise the server is asked on every read, and an
            // exception gives false.
            get
            {
                bool isEnabled = false;

                try
                {
                    if (!IsServer140) // Interface 1.4 so just return false
                        isEnabled = iRemoteCM.IsAdvancedModeEnabled;
                }
                catch (Exception)
                {
                }

                return isEnabled;
            }
        }

        int? _MainModuleNumColumns = null;
        /// <summary>
        /// Interface 1.40 gives 4; an unknown or failed value also falls back to 4.
        /// </summary>
        public int MainModuleNumColumns
        {
            get
            {
                try
                {
                    if (_MainModuleNumColumns == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just return 4
                            _MainModuleNumColumns = 4;
                        else
                            _MainModuleNumColumns = iRemoteCM.MainModuleNumColumns;
                }
                catch (Exception)
                {
                    _MainModuleNumColumns = null;
                }
                return _MainModuleNumColumns == null ? 4 : (int)_MainModuleNumColumns;
            }
        }

        bool? _HasTopAux = null;
        /// <summary>
        /// The aux module flags below share one pattern: interface 1.40 gives false, and otherwise
        /// the server's answer is cached, with unknown reading as false.
        /// </summary>
        public bool HasTopAux
        {
            get
            {
                try
                {
                    if (_HasTopAux == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just set to false
                            _HasTopAux = false;
                        else
                            _HasTopAux = iRemoteCM.HasTopAux;
                }
                catch (Exception)
                {
                    _HasTopAux = null;
                }
                return _HasTopAux == true;
            }
        }

        bool? _HasBottomAux = null;
        public bool HasBottomAux
        {
            get
            {
                try
                {
                    if (_HasBottomAux == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just set to false
                            _HasBottomAux = false;
                        else
                            _HasBottomAux = iRemoteCM.HasBottomAux;
                }
                catch (Exception)
                {
                    _HasBottomAux = null;
                }
                return _HasBottomAux == true;
            }
        }

        bool? _TopAuxEnabled = null;
        public bool TopAuxEnabled
        {
            get
            {
                try
                {
                    if (_TopAuxEnabled == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just set to false
                            _TopAuxEnabled = false;
                        else
                            _TopAuxEnabled = iRemoteCM.TopAuxEnabled;
                }
                catch (Exception)
                {
                    _TopAuxEnabled = null;
                }
                return _TopAuxEnabled == true;
            }
        }

        bool? _BottomAuxEnabled = null;
        public bool BottomAuxEnabled
        {
            get
            {
                try
                {
                    if (_BottomAuxEnabled == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just set to false
                            _BottomAuxEnabled = false;
                        else
                            _BottomAuxEnabled = iRemoteCM.BottomAuxEnabled;
                }
                catch (Exception)
                {
                    _BottomAuxEnabled = null;
                }
                return _BottomAuxEnabled == true;
            }
        }

        /// <summary>
        /// Public backing field: code outside this class can replace the map, and GetMapValue then
        /// uses it.
        /// </summary>
        public int[] _ColumnsMap = null;
        public int[] ColumnsMap
        {
            get
            {
                try
                {
                    // Interface 1.40 has no map, so the field stays null and the server is asked
                    // again only on non-1.40 servers.
                    if (_ColumnsMap == null && iRemoteCM != null)
                        if (IsServer140) // Interface 1.4 so just set to null
                            _ColumnsMap = null;
                        else
                            _ColumnsMap = iRemoteCM.ColumnsMap;
                }
                catch (Exception)
                {
                    _ColumnsMap = null;
                }
                return _ColumnsMap;
            }
        }

        /// <summary>
        /// Maps a column index through the columns map. For example, with the map {2, 0, 1, 3},
        /// index 1 gives 0. Interface 1.40 returns the index unchanged, and with no map the server
        /// is asked; any exception also returns the index.
        /// </summary>
        public int GetMapValue(int index)
        {
            int value = index;
            try
            {
                if (IsServer140) // Interface 1.4 so just set to index
                    value = index;
                else if (ColumnsMap != null)
                    value = ColumnsMap[index];
                else
                    value = iRemoteCM.GetMapValue(index);
            }
            catch (Exception)
            {
            }
            return value;
        }

        public int[]  LogicalToPhysicalMap
        {
            get
            {
                // Null unless the server is at 1.50 or later and answers.
                int[] mapping = null;
                try
                {
                    if (IsServer150(true))
                        mapping = iRemoteCM.LogicalToPhysicalMap;
                }
                catch (Exception)
                {
                }

                return mapping;
            }
        }

        public bool CheckValveVisibility 
        {
            get
            {
                // At 1.50 or later the server value replaces the local copy in compat; older
                // servers only see the local copy.
                if (IsServer150(true))
                    compat.checkValveVisibility = iRemoteCM.CheckValveVisibility;

                return compat.checkValveVisibility;
            }
            set
            {
                // The local copy is always updated, so older servers still return what was set
                // last.
                if (IsServer150(true))
                    iRemoteCM.CheckValveVisibility = value;

                compat.checkValveVisibility = value;
            }
        }
        public void RereadConfigParameters(bool value)
        {
            // Clears the cached configuration values so the next reads query the server again; the
            // version answers and the bypass, waste and linked-mode flags stay cached.
            if (value == true)
            {
                _NumEcords = null;
                _ColumnsMap = null;
                _HasBottomAux = null;
                _HasPreheater = null;
                _HasTopAux = null;
                _IsOriginalCM = null;
                _MainModuleNumColumns = null;
                _NumColumns = null;
                _NumTempZones = null;
                _TopAuxEnabled = null;
                _BottomAuxEnabled = null;

                // Reload the config xml file.
                string xml = iRemoteCM.ColumnManagerConfig;
            }
        }

        public bool RedrawModule
        {
            get
            {
                // Same split as CheckValveVisibility, except that only interface 1.40 skips the
                // server.
                if (!IsServer140) // Interface 1.4 
                    compat.redrawModule = iRemoteCM.RedrawModule;
                return compat.redrawModule;
            }
            set
            {
                if (!IsServer140)  // Interface 1.4 
                    iRemoteCM.RedrawModule = value;
                compat.redrawModule = value;
            }
        }

        /// <summary>
        /// The setters below share one rule: nothing is sent to interface 1.40 servers, and
        /// exceptions are swallowed, so callers get no sign that a call failed.
        /// </summary>
        public void SetAdvancedMode(bool isAdvanced)
        {
            try
            {
                if (!IsServer140) // Interface 1.4 so just don't do nothin
                    iRemoteCM.SetAdvancedMode(isAdvanced);
            }
            catch (Exception)
            {
            }
        }

        public void SetMethodTempToAllColumns(bool enable)
        {
            try
            {
                if (!IsServer140) // Interface 1.4  so don't do nothin
                    iRemoteCM.SetMethodTempToAllColumns(enable);
            }
            catch (Exception)
            {
            }
        }

        public void SetTempZone(int zone, float temp)
        {
            try
            {
                if (!IsServer140) // Interface 1.4  so don't do nothin
                    iRemoteCM.SetTempZone(zone, temp);
            }
            catch (Exception)
            {
            }
        }

        public void SetTempInactiveZone(int zone, float temp)
        {
            try
            {
                if (!IsServer140) // Interface 1.4  so don't do nothin
                    iRemoteCM.SetTempInactiveZone(zone, temp);
            }
            catch (Exception)
            {
            }
        }

        public void SetCM_ANumColumns(int numColumns)
        {
            try
            {
                if (!IsServer140)  // Interface 1.4  so don't do nothin
                    iRemoteCM.SetCM_ANumColumns(numColumns);
            }
            catch (Exception)
            {
            }
        }

        public void SetUpperModuleEnabled(bool enabled)
        {
            try
            {
                if (!IsServer140)  // Interface 1.4  so don't do nothin
                    iRemoteCM.SetUpperModuleEnabled(enabled);
            }
            catch (Exception)
            {
            }
        }

        public void SetLowerModuleEnabled(bool enabled)
        {
            try
            {
                if (!IsServer140)  // Interface 1.4  so don't do nothin
                    iRemoteCM.SetLowerModuleEnabled(enabled);
            }
            catch (Exception)
            {
            }
        }

        public void SetPreheaterConfig(int config, int index)
        {
            try
            {
                if (!IsServer140)  // Interface 1.4  so don't do nothin
                    iRemoteCM.SetPreheaterConfig(config, index);
            }
            catch (Exception)
            {
            }
        }

        public void SetValveType(ValveID valve, ValveType type)
        {
            try
            {
                // This overload needs 1.45 or later and uses the server's second valve-type call;
                // on older servers it does nothing.
                if (IsServer145(true))
                    iRemoteCM.SetValveType2(valve, type);
            }
            catch (Exception)
            {
            }
        }

        public void SetValveType(ValveEnum valve, int numPositions, int numPorts)
        {
            try
            {
                // This overload describes a valve by positions and ports and needs 1.50 or later.
                if (IsServer150(true))
                    iRemoteCM.SetValveType3(valve, numPositions, numPorts);
            }
            catch (Exception)
            {
            }
        }

        public void SetColumnsMap(int[] columnsMap)
        {
            try
            {
                if (!IsServer140) //Interface 1.4.0 so don't do nothin
                    iRemoteCM.SetColumnsMap(columnsMap);
            }
            catch (Exception)
            {
            }
        }

        #endregion



        /// <summary>
        /// Get diagnostic data if supported the the connect server.
        /// </summary>
        public object DiagnosticData
        {
            get
            {
                // A new diagnostic object is built on every read; null when the server reports no
                // data or returns empty XML.
                CoreCMDiagnosticData data = null;

                string detailXml = string.Empty;
                if (iRemoteCM.GetDiagnosticData(out detailXml) &&
                    !string.IsNullOrEmpty(detailXml))
                {
                    data = new CoreCMDiagnosticData(iRemoteCM.Name);
                    data.Parse(detailXml);
                }
                else
                    data = null;

                return data;
            }
        }

        /// <summary>
        /// Get complete diagnostic data set as an XML string.
        /// </summary>
        public string DetailXml
        {
            get
            {
                string detailXml = null;

                // Serializes the freshly parsed diagnostic data, or returns null when there is
                // none.
                CoreCMDiagnosticData data = DiagnosticData as CoreCMDiagnosticData;
                if (data != null)
                    return detailXml = data.GetXml();
                else
                    return detailXml;
            }
        }

        /// <summary>
        /// Every channel id other than "AmbientTemp" is returned unchanged.
        /// </summary>
        public string TransformChannelId(string laceChannelId)
        {
            // Lace CM Legacy driver used "AmbientTemp" instead of ""
            string channelId = laceChannelId;
            if (laceChannelId.CompareTo("AmbientTemp") == 0)
                channelId = "";

            return channelId;
        }
    }
}
