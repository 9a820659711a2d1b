/*
 * Connects a column manager instrument to the console. Initialize binds the manager to one remote
 * instrument interface and builds per-column counters. RegisterCallbacks and
 * GetSubSystemNavigatorNode describe the navigator tree nodes and the handlers that open forms for
 * them, and LoadForms creates all MDI child forms under a lock on first use. The Show handlers map
 * the selected tree node to a zero-based eCord index, read the instrument status XML and display
 * the matching form. Other members build status, control panel, counter, leak detector and image
 * controls on demand, and a startup sequence runs on its own thread, steered through the shared
 * startup stage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using ElveZa.Remote;


namespace ElveZa
{
   /// <summary>
   /// This class will manage the interaction between the ColumnManager and
   /// the navigator tree
   /// </summary>
   public class CMFormManager : IStartupFormManager, ElveZa.Remote.IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments
   {
       /// <summary>
       /// Static, so every CMFormManager shares one array and each Initialize call replaces it for
       /// all of them. CounterControls reads this manager's own copy, so Initialize must run first.
       /// </summary>
       public static ColumnInjectionCountCounterControl[] cc = null;
       /// <summary>
       /// Set from cc at the end of Initialize, so it keeps pointing at this manager's own array
       /// even after another manager's Initialize replaces cc; CounterControls indexes it.
       /// </summary>
       private ColumnInjectionCountCounterControl[] counters = null;
       /// <summary>
       /// Holds the text of the navigator node last chosen in ShowECordForm; being static, it is
       /// shared by every manager.
       /// </summary>
       public static string selectedColumn = "";
       /// <summary>
       /// Folder beneath which the QC handlers look for per-eCord report files; set once in the
       /// constructor.
       /// </summary>
       string tempFolderSystem;

       public CMFormManager()
       {
           // Reports are looked for beneath the user temp folder, in a subfolder named after the
           // system style when that name is not null; for example a style named S gives <temp>\S,
           // and the QC handlers then append the zero-based eCord index and the report file name.
           string tempFolder = System.IO.Path.GetTempPath();
           tempFolderSystem = tempFolder;
           if (Globals.systemStyle.Name != null)
               tempFolderSystem = System.IO.Path.Combine(tempFolder, Globals.systemStyle.Name);

       }

       private ColumnManagerTopForm columnManagerTopForm = null;
       private ColumnManagerTopFormOriginal columnManagerTopFormOriginal = null;
       private CMSchematicForm cmSchematicForm = null;
       /// <summary>
       /// Array of CMEcordForm corresponding to the Column QC node
       /// in the tree (one for each column connected the CM).
       /// </summary>
       private CMEcordForm[] ecordForm = null;

       /// <summary>
       /// Array of CMDocumentForms corresponding to the Column Batch QC node
       /// in the tree (one for each column connected the CM).
       /// </summary>
       protected CMDocumentForm[] columnDocumentForm = null;

       /// <summary>
       /// CMDocumentForm for the Care and Use node in the tree.
       /// </summary>
       protected CMDocumentForm careAndUseForm = null;
        

       /// <summary>
       /// COM interface to the real (or simulated) instrument (aka Level 1 object)
       /// </summary>
       protected IRemoteCM iRemoteCM = null;
       /// <summary>
       /// Stays empty unless Initialize finds a '#' after the first character of the instrument id;
       /// only the long form of TopFormNodeName uses it.
       /// </summary>
       private string serialNumber = string.Empty;
       /// <summary>
       /// Copied from the instrument in Initialize; it decides the layout of the CounterControls
       /// array.
       /// </summary>
       private bool hasValves;
       /// <summary>
       /// Number of column counters refreshed and exposed by CounterControls when the instrument
       /// has no valves.
       /// </summary>
       public const int NoValveColumn = 1;
       private System.IO.Stream nfdoc = null;
       private bool useLongName = false;
       private IParentForm iParentForm = null;
       /// <summary>
       /// Lock object that serializes form creation in LoadForms.
       /// </summary>
       private object syncObject = new object();
       private Form parentForm = null;
       private EventHandler showSystem = null;
       private EventHandler showPage = null;

       /// <summary>
       /// Must run before the other members. It stores the parent form and the toolbar handler that
       /// LoadForms wires into every child form, fetches the instrument interface for instId from
       /// the global remote object, and caches the valve and original-model flags from it.
       /// </summary>
       public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler,
            EventHandler showPageHandler)
       {
           parentForm = mdiParentForm;
           showSystem = showSystemHandler;
           showPage = showPageHandler;
           // Get IRemoteCM interface associated with specified instrument
           iRemoteCM = (IRemoteCM)Globals.s_IRemote.GetRemoteInterface(instId);
           
           // Set name of product in the singleton IRemote interface for use by instrument heartbeat
           ((IInstrumentBase)iRemoteCM).ProductName = TopFormNodeName;
           hasValves = iRemoteCM.HasValves;
           // Builds one counter per column, each tied to the instrument and to its zero-based
           // column number, and publishes the array both in the static cc and in this manager's
           // counters field.
           cc = new ColumnInjectionCountCounterControl[iRemoteCM.NumColumns];
           for (int i = 0; i < iRemoteCM.NumColumns; i++)
           {
               cc[i] = new ColumnInjectionCountCounterControl();
               cc[i].RemoteCM = iRemoteCM;
               cc[i].ECordNumber = i;
           }
           counters = cc;
           // The serial number is the part after the first '#', and only when '#' is not the first
           // character; for example "CM#A12" gives n = 2 and serial "A12", while "#A12" or an id
           // without '#' leaves the serial empty.
           int n = instId.IndexOf("#");
           if (n > 0)
               serialNumber = instId.Remove(0, n + 1);
           instrumentId = instId;
            // Chooses which of the two top-form classes LoadForms creates.
            isOriginalCM = iRemoteCM.IsOriginalCM;
       }

       /// <summary>
       /// Registers navigator handlers keyed by '|'-joined node paths. The keys are built inside an
       /// EnglishResourceContext, so they use the same English strings that
       /// GetSubSystemNavigatorNode puts into node Name properties, whatever the display language.
       /// </summary>
       public void RegisterCallbacks(ConsoleTreeView navigatorTree)
       {
           using (new EnglishResourceContext())
               {
                    navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowColumnManagerTopForm));
                    navigatorTree.SetCallback(TopFormNodeName + "|"
                        + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowCMSchematicForm));
                    // The eCord node itself is keyed under the top node name, while its two QC
                    // children are keyed by the eCord name alone followed by the QC node name;
                    // with two eCords the loop adds six callbacks.
                    for (int i = 0; i < iRemoteCM.NumEcords; i++)
                    {
                        string s = TopFormNodeName + "|" + ECordName(i);
                        navigatorTree.SetCallback(s, new ConsoleTreeView.TreeViewDelegate(ShowECordForm));
                        s = ECordName(i);
                        navigatorTree.SetCallback(s + "|" + Resources.GetString("ColumnQCName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnQCForm));
                        navigatorTree.SetCallback(s + "|" + Resources.GetString("BatchQCName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnBatchQCForm));
                    }

                    navigatorTree.SetCallback(TopFormNodeName + "|"
                         + Resources.GetString("CareAndUseName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnCareAndUse));
                }
        }

       /// <summary>
       /// Builds the subtree for this instrument: one node per eCord, each with Column QC and Batch
       /// QC children, then a Care and Use node last, all under a top node tagged with the
       /// instrument. Node Text uses the current UI language, while Name is reset to the English
       /// strings inside EnglishResourceContext, matching the callback keys.
       /// </summary>
       public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
             // One slot per eCord plus one for Care and Use; for example NumEcords = 2 gives three
             // slots, eCord nodes at 0 and 1 and Care and Use at 2.
             int numNodes = iRemoteCM.NumEcords + 1;
             TreeNode[] ecordNodes = new TreeNode[numNodes];
             int n;
             
             for (n = 0; n < numNodes - 1; n++)
             {
                String nodeName1 = Resources.GetString("ColumnQCName");
                TreeNode subNode1 = new TreeNode(nodeName1);
                 
                 subNode1.Name = nodeName1;
                 String nodeName2 = Resources.GetString("BatchQCName");
                 TreeNode subNode2 = new TreeNode(nodeName2);
                 
                 subNode2.Name = nodeName2;
                 TreeNode[] eCordSubNodes = new TreeNode[] { subNode1, subNode2 };
                 TreeNode eCordNode = new TreeNode(ECordName(n), eCordSubNodes);
                 using (new EnglishResourceContext())
                 {
                     subNode1.Name = Resources.GetString("ColumnQCName");
                     subNode2.Name = Resources.GetString("BatchQCName");
                     eCordNode.Name = ECordName(n);
                 }
                 ecordNodes[n] = eCordNode;
             }
             String nodeName3 = Resources.GetString("CareAndUseName");
             TreeNode node3 = new TreeNode(nodeName3);
             
             node3.Name = nodeName3;
             // After the loop n equals NumEcords, which is the last slot.
             ecordNodes[n++] = node3;

             TreeNode topNode = new TreeNode(TopFormNodeName, ecordNodes);
             // Instrument returns the IRemoteCM interface, cast here to IInstrumentBase2 for the
             // tag.
             topNode.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);
             using (new EnglishResourceContext())
             {
                 node3.Name = Resources.GetString("CareAndUseName");
                 topNode.Name = TopFormNodeName;
             }
            return topNode;
        }

        /// <summary>
        /// Load the IChildForms that are to be managed by this separate tool.
        /// Display of the form(s) is not handled here--{Show, Hide}Form()
        /// must handle display.
        /// </summary>
        public void LoadForms()
        {
            // Each form is created only while its field is still null, so repeated calls from the
            // Show handlers reuse the existing forms, and creation happens under syncObject so two
            // callers cannot build two sets. Any exception is logged and swallowed, leaving the
            // remaining fields null, which is why the Show handlers test for null after calling
            // this.
            try
            {
                // iParentForm is assigned here from the MDI parent passed to Initialize, which
                // must implement IParentForm; the Show handlers use it afterwards.
                iParentForm = (IParentForm)parentForm;

                lock (syncObject)
                {
                    // Only one of the two top-form classes is created, chosen by the flag read in
                    // Initialize.
                    if (isOriginalCM)
                    {
                        if (columnManagerTopFormOriginal == null)
                        {
                            columnManagerTopFormOriginal = new ColumnManagerTopFormOriginal(iRemoteCM);
                        ((Form)columnManagerTopFormOriginal).MdiParent = parentForm;
                        ((Control)columnManagerTopFormOriginal).Dock = DockStyle.Fill;
                        columnManagerTopFormOriginal.toolbar.ToolButtonClick += showSystem;
                    }
                    }
                    else
                            {

                    if (columnManagerTopForm == null)
                    {
                        columnManagerTopForm = new ColumnManagerTopForm(iRemoteCM);
                        ((Form)columnManagerTopForm).MdiParent = parentForm;
                        ((Control)columnManagerTopForm).Dock = DockStyle.Fill;
                        columnManagerTopForm.toolbar.ToolButtonClick += showSystem;
                        }
                    }

                    // The schematic form is given whichever top form exists.
                    if (cmSchematicForm == null)
                    {
                        if (columnManagerTopFormOriginal != null)
                            cmSchematicForm = new CMSchematicForm(iRemoteCM, columnManagerTopFormOriginal);
                        else
                            cmSchematicForm = new CMSchematicForm(iRemoteCM, columnManagerTopForm);
                        ((Form)cmSchematicForm).MdiParent = parentForm;
                        ((Control)cmSchematicForm).Dock = DockStyle.Fill;
                        cmSchematicForm.toolbar.ToolButtonClick += showSystem;
                    }                    

                    // eCord forms must exist before the column document forms below, which are
                    // constructed with them and linked back through columnqcDocumentForm.
                    if (ecordForm == null)
                    {
                        ecordForm = new CMEcordForm[iRemoteCM.NumEcords];
                        for (int i = 0; i < iRemoteCM.NumEcords; i++)
                        {
                            ecordForm[i] = new CMEcordForm(iRemoteCM, i);

                            ecordForm[i].MdiParent = parentForm;
                            ecordForm[i].Dock = DockStyle.Fill;
                            ecordForm[i].toolbar.ToolButtonClick += showSystem;
                        }
                    }

                    if (careAndUseForm == null)
                    {
                        // The Care and Use form is not tied to any eCord form.
                        careAndUseForm = new CMDocumentForm(null);
                        ((Form)careAndUseForm).MdiParent = parentForm;
                        ((Control)careAndUseForm).Dock = DockStyle.Fill;
                        careAndUseForm.toolbar.ToolButtonClick += showSystem;
                    }
                    if (columnDocumentForm == null)
                    {
                        columnDocumentForm = new CMDocumentForm[iRemoteCM.NumEcords];
                        for (int i = 0; i < iRemoteCM.NumEcords; i++)
                        {
                            // Each eCord form and its document form share index i, and the two-way
                            // link lets either one reach the other.
                            columnDocumentForm[i] = new CMDocumentForm(ecordForm[i]);
                            ((Form)columnDocumentForm[i]).MdiParent = parentForm;
                            ((Control)columnDocumentForm[i]).Dock = DockStyle.Fill;
                            columnDocumentForm[i].toolbar.ToolButtonClick += showSystem;
                            ecordForm[i].columnqcDocumentForm = columnDocumentForm[i];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "CMFormManager.LoadForms");
            }
        }

       /// <summary>
        /// Used by navigator fly-out to identify form that can be shown or hidden.
        /// </summary>
       public string TopFormNodeName 
       { 
       // With the long name, the product name and serial number resources are concatenated into
       // one format string and serialNumber fills its placeholder; otherwise only the product name
       // is returned. The value follows the current resource language unless read inside an
       // EnglishResourceContext.
       get 
            {
                if (useLongName)
                    return String.Format(Resources.GetString("ColumnManagerName") + Resources.GetString("CMSerialNumber"), serialNumber);
                else 
                return Resources.GetString("ColumnManagerName");
            }
        }
       /// <summary>
       /// Read whenever TopFormNodeName is computed, but copied into the control panel and status
       /// control only when those are first created.
       /// </summary>
       public bool UseLongName { set { useLongName = value; } }
       /// <summary>
       /// Matches the name against the top node name and the localized interactive display name;
       /// any other name is ignored.
       /// </summary>
       public void ShowForm(string formName)
        {
            if (formName == TopFormNodeName)
                ShowColumnManagerTopForm();
            else
                if (formName == Resources.GetString("InteractiveDisplayName"))
                    ShowCMSchematicForm();
        }

       /// <summary>
       /// Used by navigator fly-out to identify forms that can be shown or hidden. 
       /// Not Implemented
       /// </summary>
       public string[] AdditionalForms
        {
            get
            {
                return new string[] { };
            }
        }


       /// <summary>
       /// Add any subsystem-specific toolbar controls 
       /// This could be a good place to add a toolbar button in order to show a particular form.
       /// </summary>
       public void SetSystemToolBar(ConsoleToolBar toolBar)
       {
           string name = ((IInstrumentBase)iRemoteCM).Name;
        }

        /// <summary>
        /// Add any subsystem-specific menu items to the specified menu.
        /// </summary>
       public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
       { }

        /// <summary>
        /// Update subsystem GUI (tables, plots, etc.) based on cyclical calls from the ConsoleForm's
        /// heartbeat function.
        /// </summary>
       public void UpdateSystemGui()
       {


           // The first LED is fixed to Green, and the eCord LED defaults to Red Flashing unless
           // the instrument status XML supplies a LedState element.
           string ledState = "Green";
           string ecordState = "Red Flashing";
           try
           {
               // Any failure here, whether the XML does not parse or has no LedState element, is
               // swallowed and keeps the default eCord state.
               string xmlStr = ((IInstrumentBase)iRemoteCM).StatusXml;
               XmlDocument doc = new XmlDocument();
               doc.LoadXml(xmlStr);
               XmlNode root = doc.DocumentElement;
               ecordState = root["LedState"].InnerText;
           }
           catch (Exception)
           {
           }

           // Nothing is drawn until the Image property has created the image. The number of LED
           // states follows the same module configuration Image used: two for the main layouts,
           // six for the top-aux layouts with the last pair null, and six with every pair filled
           // for the both-aux layout.
           if (instrumentImage != null)
           {
                CMGlobals.ModuleConfiguration config = CMGlobals.GetModuleConfiguration(InstrumentId);
               if (config == CMGlobals.ModuleConfiguration.MAIN_2COL || config == CMGlobals.ModuleConfiguration.MAIN_4COL)
               {
                   instrumentImage.UpdateLedStates(new String[] { ledState, ecordState });
               }
               else if (config == CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX || config == CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX)
               {
                   instrumentImage.UpdateLedStates(new String[] {  ledState, ecordState, ledState, ecordState, null, null });
               }
               else if (config == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
               {
                   instrumentImage.UpdateLedStates(new String[] { ledState, ecordState, ledState, ecordState, ledState, ecordState });
               }
               else
               {
                   instrumentImage.UpdateLedStates(new String[] { "Green", ecordState });

               }

           }
       }

       /// <summary>
       /// Extract data from the XML return document and put the administrative 
       /// parameters in a text string to be displayed to the user in Instrument Folder view.
       /// </summary>
       /// <param name="xmlIn"></param>
       /// <param name="textOut"></param>
       /// <returns></returns>
       public bool XmlToText(string xmlIn, out string textOut)
       {
           bool retval = false;
           try
           {
               XmlDocument doc = new XmlDocument();
               doc.LoadXml(xmlIn);
               XmlNode root = doc.DocumentElement;
               textOut = "";
               retval = false;
           }
           catch
           {
               textOut = "";
               retval = false;
           }
           return retval;
       }

       /// <summary>
       /// Return a UserControl that provides instrument-specific controls that normally appear in 
       /// their own window in VSEP.
       /// </summary>
       public UserControl ControlPanel
       {
           // Created once, so the long-name flag and ConsoleArguments in effect at first access
           // are the ones it keeps; ConsoleArguments has to be set before this getter is first
           // read.
           get
           {
               if (controlPanel == null)
               {
                   controlPanel = new CMControlPanel(instrumentId);
                    ((CMControlPanel)controlPanel).UseLongName = useLongName;
                   ((CMControlPanel)controlPanel).RoundedCorners = true;
                   ((CMControlPanel)controlPanel).ConnectToServer(ConsoleArguments);
               }
               return controlPanel;
           }
       }
       UserControl statusControl = null;

       public UserControl StatusControl
        {
            get
            {
                // Created on first access with the current long-name flag; later UseLongName
                // changes do not reach it.
                if (statusControl == null)
                    statusControl = new CMStatusControl(iRemoteCM, useLongName);
                return statusControl;
            }
        }

        ICounterControl[] counterControls = null;

       /// <summary>
       /// Returns an array cached on first read, which needs Initialize to have filled counters.
       /// With valves it holds the valve-cycle counter first and then every column counter, so four
       /// columns give five entries; without valves it holds the first column counter followed by
       /// the valve-cycle counter.
       /// </summary>
       public ICounterControl[] CounterControls
        {
            get
            {
                // A valve-cycle counter is built on every read, but only the one from the read
                // that fills the cache is kept.
                ValveCyclesCounterControl cn = new ValveCyclesCounterControl();
                cn.RemoteCM = iRemoteCM;
                int i;
                // Reassigns the instrument on the column counters that will be exposed:
                // NoValveColumn of them without valves, all columns with valves.
                if (!hasValves)
                    i = NoValveColumn;
                else
                    i = iRemoteCM.NumColumns;
                for (int n = 0; n < i; n++)
                {
                    counters[n].RemoteCM = iRemoteCM;
                }
                if (counterControls == null && hasValves)
                {
                    counterControls = new ICounterControl[iRemoteCM.NumColumns + 1];
                    counterControls[0] = cn;
                    for (int n = 1; n <= iRemoteCM.NumColumns; n++)
                        counterControls[n] = counters[n - 1];
                }
                else
                if (counterControls == null && !hasValves)
                {
                    counterControls = new ICounterControl[] { counters[0], cn };
                }
                return counterControls;
            }
        }
        /// <summary>
        /// Cached array, built on the first read of LeakDetControls whose status XML loads.
        /// </summary>
        private LeakDetectorUserControl[] leakDetControls;
        private const int leakDetCount = 1;
        private bool isOriginalCM;

        /// <summary>
        /// Return the set of LeakDetectControls supported by this form manager.
        /// All ledControls tied to the same LeakDetect interface are updated
        /// regardless of whether they are visible or not.
        /// </summary>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                // The status XML is loaded first; if it cannot be read or parsed, the exception is
                // logged and no controls are built on this call, so the getter can return null
                // until a later read succeeds.
                try
                {
                    String statusXml = ((IInstrumentBase)iRemoteCM).StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode root = doc.DocumentElement;

                    // create one ledControl for each ILeakDetector that can be monitored
                    if (leakDetControls == null)
                    {
                        // leakDetCount is one, so a single control at index 0 is made; the as-cast
                        // leaves LeakDetector null if the instrument object does not implement
                        // ILeakDetector.
                        leakDetControls = new LeakDetectorUserControl[leakDetCount];
                        for (int i = 0; i < leakDetCount; i++)
                        {
                            leakDetControls[i] = new LeakDetectorUserControl();
                            leakDetControls[i].Index = i;
                            leakDetControls[i].InstrumentId = InstrumentId;
                            leakDetControls[i].Name = Resources.GetString("ColumnManagerName");
                            leakDetControls[i].LeakDetector = iRemoteCM as ILeakDetector;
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
        /// Return the COM interface to the instrument object
        /// </summary>
       public IInstrumentBase Instrument
       {
           get
           {
                return iRemoteCM;
           }
       }

        private InstrumentImage instrumentImage = null;

        /// <summary>
        /// Return the corresponding InstrumentImage (or null if none supported).
        /// </summary>
       public InstrumentImage Image
        {
            get
            {
                // Built once from the module configuration of this instrument id, so later
                // configuration changes do not replace it; any configuration not listed gets the
                // base image class.
                if (instrumentImage == null)
                {
                    CMGlobals.ModuleConfiguration mconfig = CMGlobals.GetModuleConfiguration(InstrumentId);
                    if (mconfig == CMGlobals.ModuleConfiguration.MAIN_2COL || mconfig == CMGlobals.ModuleConfiguration.MAIN_4COL)
                        instrumentImage = new CmAInstrumentImage(((IInstrumentBase)iRemoteCM).Name);
                    else if (mconfig == CMGlobals.ModuleConfiguration.MAIN_2COL_TOP_AUX || mconfig == CMGlobals.ModuleConfiguration.MAIN_4COL_TOP_AUX)
                        instrumentImage = new CmTopAuxInstrumentImage(((IInstrumentBase)iRemoteCM).Name);
                    else if (mconfig == CMGlobals.ModuleConfiguration.MAIN_2COL_BOTH_AUX)
                        instrumentImage = new CmBottomAuxInstrumentImage(((IInstrumentBase)iRemoteCM).Name);
                   else
                      instrumentImage = new CmInstrumentImage(((IInstrumentBase)iRemoteCM).Name);
                }
                return instrumentImage;
            }
        }

        /// <summary>
        /// Holds "CM" until Initialize stores the real id; it is the key for the global status,
        /// column and configuration lookups.
        /// </summary>
        private string instrumentId = "CM";

        /// <summary>
        /// Return the serial number of this instrument.
        /// </summary>
       public string InstrumentId
       {
           get
            {
                return instrumentId;
            }
       }
               
       private void ShowColumnManagerTopForm()
       {
            // Forms are created on demand under a wait cursor, then painting of the parent is
            // frozen while the form is shown and raised, and released before the caption is set.
            // When columnManagerTopForm is null the original top form is the one shown.
            Cursor.Current = Cursors.WaitCursor;
           LoadForms();
           Cursor.Current = Cursors.Default;

           iParentForm.FreezePainting = true;
           if (columnManagerTopForm != null)
           {
               ((Control)columnManagerTopForm).Show();
               ((Control)columnManagerTopForm).BringToFront();
           }
           else
           {
               ((Control)columnManagerTopFormOriginal).Show();
               ((Control)columnManagerTopFormOriginal).BringToFront();
           }
           iParentForm.FreezePainting = false;
           iParentForm.SetFormCaption(TopFormNodeName);
       }

       private void ShowCMSchematicForm()
       {
            Cursor.Current = Cursors.WaitCursor;
           LoadForms();
            Cursor.Current = Cursors.Default;
            if (cmSchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                ((Control)cmSchematicForm).Show();
                ((Control)cmSchematicForm).BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName
                    + " " + Resources.GetString("InteractiveDisplayName"));
                // Unlike the other handlers, the schematic view also asks the parent to adjust its
                // size after the caption is set.
                iParentForm.SetSchematicSize();
            }
       }

       /// <summary>
       /// Converts a zero-based index to the localized one-based eCord label, so 0 gives the label
       /// numbered 1; the handlers compare node text against these labels to recover the index.
       /// </summary>
       private string ECordName(int i)
       {
           return String.Format(Resources.GetString("ECordName"), (i + 1));
       }

       private void ShowECordForm()
       {
           // Returns quietly if forms have never been loaded, since iParentForm is set only by
           // LoadForms.
           if (iParentForm == null)
               return;

           TreeNode node = iParentForm.NavigatorTree.SelectedNode;
           String nodeName = node.Text;
           // Publishes the selected node's displayed text in the static selectedColumn.
           selectedColumn = node.Text;
           String x = I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId);
           XmlDocument doc = new XmlDocument();
           doc.LoadXml(x);
           XmlNode root = doc.DocumentElement;

           int idx = 0;
           // The node's displayed text is compared with each localized eCord label; a match
           // records the column as viewed in CMGlobals and fixes idx.
           for (int i = 0; i < iRemoteCM.NumEcords; i++)
           {
               if (nodeName == ECordName(i))
               {

                   idx = i;
                   CMGlobals.SetViewedColumn(InstrumentId, i);
                   break;
               }
           }
           Cursor.Current = Cursors.WaitCursor;
           LoadForms();
           Cursor.Current = Cursors.Default;
           if (ecordForm != null)
           {
               iParentForm.FreezePainting = true;
               // Shows the eCord form at idx with the parent's painting frozen around the change.
               ecordForm[idx].Show();
               ecordForm[idx].BringToFront();
               iParentForm.FreezePainting = false;
               iParentForm.SetFormCaption(TopFormNodeName
                   + " " + String.Format(Resources.GetString("ECordName"), (idx + 1)));
           }
       }

       /// <summary>
       /// Handles a Column QC node: its parent node's text identifies the eCord, and the handler
       /// returns without showing anything if that text matches no eCord label.
       /// </summary>
       private void ShowColumnQCForm()
       {
           //  Populate the Column QC form with the appropriate data
           XmlDocument doc = new XmlDocument();
           // The status XML is read once up front, so one snapshot feeds every field of the
           // header.
           doc.LoadXml(I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId));
           TreeNode parentNode = iParentForm.NavigatorTree.SelectedNode.Parent;
           string nodeName = parentNode.Text;

           int idx = -1;
           for (int i = 0; i < iRemoteCM.NumEcords; i++)
           {
               if (nodeName == ECordName(i))
               {

                   CMGlobals.SetViewedColumn(InstrumentId, i);
                   idx = i;
                   break;
               }
           }
           if (idx == -1)
               return;

           Cursor.Current = Cursors.WaitCursor;
           LoadForms();
           Cursor.Current = Cursors.Default;
           if (columnDocumentForm != null)
           {
               string columnName, serialNumber, partNumber;
               XmlNode node;
               // Status elements are numbered from one, so idx 0 reads eCord1/eCordState; a
               // nonzero state means a column is attached.
               node = doc.DocumentElement.SelectSingleNode(
                   String.Format("eCord{0}/eCordState", idx + 1));
               if (Convert.ToInt32(node.InnerText) != 0)
               {
                   columnName = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/ColumnName", idx + 1)).InnerText;
                   partNumber = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/PartNumber", idx + 1)).InnerText;
                   serialNumber = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/SerialNumber", idx + 1)).InnerText;
                    // The report is looked for at tempFolderSystem\<zero-based idx>\columnQC.html,
                    // so eCord 1 uses folder 0; if the file is missing, the form's previous
                    // Document is kept.
                    string NFReportPath = System.IO.Path.Combine(tempFolderSystem, Convert.ToString(idx));
                    NFReportPath = System.IO.Path.Combine(NFReportPath, "columnQC.html");
                   if (System.IO.File.Exists(NFReportPath))
                       columnDocumentForm[idx].Document = "file:///"+ NFReportPath;
                   // The local serialNumber hides the field of the same name, so the manager's own
                   // serial number is unaffected.
                   ecordForm[idx].SerialNumber2 = serialNumber;
               }
               else
               {
                   // There is no column, so populate the header with appropriate information
                   columnName = nodeName;
                   // With no column attached, the header shows the eCord label plus the
                   // removed-eCord text, and the eCord form's second serial number is cleared.
                   partNumber = Resources.GetString("Column_eCordRemoved");
                   serialNumber = Resources.GetString("Column_eCordRemoved");
                   //  Display the page with the balloon help
                   columnDocumentForm[idx].Document = null;
                   ecordForm[idx].SerialNumber2 = "";
               }
               //  Populate the header with appropriate information
               columnDocumentForm[idx].SetHeader(columnName, partNumber, serialNumber);
               ((Control)columnDocumentForm[idx]).Show();
               ((Control)columnDocumentForm[idx]).BringToFront();
               // After showing, the eCord form's thread is enabled, its file info refreshed and
               // this page recorded as the last QC page it visited; ShowColumnCareAndUse clears
               // that record.
               iParentForm.SetFormCaption(String.Format(Resources.GetString("ColumnQCCaption"), idx + 1));
               ecordForm[idx].EnableThread(true);
                ecordForm[idx].RefreshFileInfo();
                ecordForm[idx].LastQCPageVisited = "ColumnQC";
           }

       }

       /// <summary>
       /// Same flow as ShowColumnQCForm, differing only in the report file name, the caption
       /// resource and the page name recorded on the eCord form.
       /// </summary>
       private void ShowColumnBatchQCForm()
       {
           //  Populate the Column QC form with the appropriate data
           XmlDocument doc = new XmlDocument();
           doc.LoadXml(I150_InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentId));
           TreeNode parentNode = iParentForm.NavigatorTree.SelectedNode.Parent;
           string nodeName = parentNode.Text;

           int idx = -1;
           for (int i = 0; i < iRemoteCM.NumEcords; i++)
           {
               if (nodeName == ECordName(i))
               {

                   CMGlobals.SetViewedColumn(InstrumentId, i);
                   idx = i;
                   break;
               }
           }
           if (idx == -1)
               return;

           Cursor.Current = Cursors.WaitCursor;
           LoadForms();
           Cursor.Current = Cursors.Default;
           if (columnDocumentForm != null)
           {
               string columnName, serialNumber, partNumber;
               XmlNode node;
               node = doc.DocumentElement.SelectSingleNode(
                   String.Format("eCord{0}/eCordState", idx + 1));
               if (Convert.ToInt32(node.InnerText) != 0)
               {
                   columnName = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/ColumnName", idx + 1)).InnerText;
                   partNumber = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/PartNumber", idx + 1)).InnerText;
                   serialNumber = doc.DocumentElement.SelectSingleNode(
                       String.Format("eCord{0}/SerialNumber", idx + 1)).InnerText;
                    string NFReportPath = System.IO.Path.Combine(tempFolderSystem, Convert.ToString(idx));
                    // For eCord 2 this looks for tempFolderSystem\1\batchQC.html.
                    NFReportPath = System.IO.Path.Combine(NFReportPath, "batchQC.html");
                   if (System.IO.File.Exists(NFReportPath))
                       columnDocumentForm[idx].Document = "file:///" + NFReportPath;
                   ecordForm[idx].SerialNumber2 = serialNumber;
               }
               else
               {
                   // There is no column, so populate the header with appropriate information
                   columnName = nodeName;
                   partNumber = Resources.GetString("Column_eCordRemoved");
                   serialNumber = Resources.GetString("Column_eCordRemoved");
                   //  Display the page with the balloon help
                   columnDocumentForm[idx].Document = null;
                   ecordForm[idx].SerialNumber2 = "";
               }
               //  Populate the header with appropriate information
               columnDocumentForm[idx].SetHeader(columnName, partNumber, serialNumber);
               ((Control)columnDocumentForm[idx]).Show();
               ((Control)columnDocumentForm[idx]).BringToFront();
               iParentForm.SetFormCaption(String.Format(Resources.GetString("BatchQCCaption"), idx + 1));
               ecordForm[idx].EnableThread(true);
                ecordForm[idx].RefreshFileInfo();
                ecordForm[idx].LastQCPageVisited = "BatchQC";
           }
       }

       private void ShowColumnCareAndUse()
        {
            // The null test is on the column document array, which LoadForms creates after the
            // Care and Use form, so both exist when it passes.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (columnDocumentForm != null)
           {
                // A negative active column means none, in which case the header is left as it was.
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1)
                   careAndUseForm.SetHeader(ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName,
                        ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].PartNumber,
                        ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].SerialNumber);

                ((Control)careAndUseForm).Show();
               ((Control)careAndUseForm).BringToFront();
                // The document location is read from a read-only key under HKEY_LOCAL_MACHINE. The
                // value name depends on which of two substrings the active column's name contains,
                // the first test winning; with no active column or no match, the empty name reads
                // the key's default value, and a missing value falls back to a fixed address. If
                // the key itself is absent, Document keeps its previous value.
                string key = @"Software\Talrelor\Instruments\ACQ-CM";
                string alternatePath = string.Empty;
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1 && (ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName.Contains("HSS")))
                    alternatePath = "CareAndUseHSSURL";
                else if (CMGlobals.GetActiveColumn(InstrumentId) > -1 && (ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].ColumnName.Contains("BEH")))
                    alternatePath = "CareAndUseBEHURL";
                
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(key, false))
                {
                    if (registryKey != null)
                        careAndUseForm.Document = registryKey.GetValue(alternatePath, "http://www.instrument-vendor.example/chemcu").ToString();
                }

                iParentForm.SetFormCaption(Resources.GetString("CareAndUseName"));
                // Clears the last QC page recorded by the QC handlers on the active column's eCord
                // form.
                if (CMGlobals.GetActiveColumn(InstrumentId) > -1)
                    ecordForm[CMGlobals.GetActiveColumn(InstrumentId)].LastQCPageVisited = string.Empty;
            }
       }

       private string consoleArgs = string.Empty;

       /// <summary>
       /// Passed to ConnectToServer when ControlPanel is first created; changes after that do not
       /// reach the panel.
       /// </summary>
       public string ConsoleArguments
       {
           get
           {
               return consoleArgs;
           }
           set
           {
               consoleArgs = value;
           }
       }


       #region IStartupFormManager

       /// <summary>
       /// Characterize form is not supported by the CM.
       /// </summary>
       public UserControl CharacterizeControl
       {
          get { return null; }
       }

       /// <summary>
       /// EquilControl is a form with all controls necessary for setting column
       /// temperature and valve position.
       /// </summary>
       public UserControl EquilControl
       {
           // Created once; the settings methods cast it back to CMEquilControl to push parameters
           // into it or read them out.
           get
           {
                if (cmEquilControl == null)
                    cmEquilControl = new CMEquilControl(iRemoteCM);
               return cmEquilControl;
           }
       }
       /// <summary>
       /// Get some parameter
       /// </summary>
       /// <param name="parameter"></param>
       /// <returns></returns>
       public string Get(string parameter)
       {
           return null;
       }

       public void LoadSettings() { }

       private MessageLog log = null;

       /// <summary>
       /// Must be set before SetState, a changing StartupStage, RunStartup or the default-settings
       /// methods, which all post to it.
       /// </summary>
       public MessageLog Log
       {
           set
           {
               log = value;
           }
           get
           {
               return log;
           }
       }

       /// <summary>
       /// PrimeControl isn't supported by the Column Manager.
       /// </summary>
       public UserControl PrimeControl
       {
          get { return null; }
       }

       /// <summary>
       /// Set a parameter.
       /// </summary>
       /// <param name="parameter"></param>
       /// <param name="value"></param>
       public void Set(string parameter, string value) { }

       /// <summary>
       /// Called prior to slamming data UI into data or grabbing its state.
       /// </summary>
       /// <param name="readFromForms"></param>
       public void UpdateData(bool readFromForms) { }

       /// <summary>
       /// Not presently supported.
       /// </summary>
       /// <param name="msg"></param>
       /// <returns></returns>
       public bool Validate(out string msg)
       {
           msg = "";
           return true;
       }

       /// <summary>
       /// Not presently supported
       /// </summary>
       public XmlDocument doc { get { return new XmlDocument(); } }

       /// <summary>
       /// Startup state reported through StartupState and changed only by SetState.
       /// </summary>
       private ElveZa.Remote.StState startupState = ElveZa.Remote.StState.Null;

       /// <summary>
       /// Logs and stores a new state only when it differs from the current one, so repeated calls
       /// with the same state are silent.
       /// </summary>
       private void SetState(ElveZa.Remote.StState newState)
       {
           if (startupState != newState)
           {
               log.Post(this, String.Format("In Stage {0}, changing state from {1} to {2}", startupStage.ToString(), startupState.ToString(), newState.ToString()));
               startupState = newState;
           }
       }

       /// <summary>
       /// When appropriate, call both the host and the local AdvanceStartup method
       /// </summary>
       /// <returns>true if the stage should advance</returns>
       public bool AdvanceStartup()
       {
           // Returns true only when the startup is waiting for this call and the stage is
           // SettingMethod, and then resets the stage to Null; in any other state or stage nothing
           // changes and false is returned.
           if (StartupState == ElveZa.Remote.StState.WaitingForAdvanceStartup)
           {
               switch (startupStage)
               {
                   case Stage.SettingMethod:
                       StartupStage = (int)Stage.Null;
                       return true;
                   default:
                       break;
               }
           }
           return false;
       }

       public void DefaultNanoSettings()
       {
           // Resets the settings to their nano defaults and pushes the resulting parameters into
           // the equilibration control; cmStartupSettings must already exist, which
           // RestoreSettings ensures.
           log.Post(this, "Setting nano defaults");
           cmStartupSettings.SetNanoDefaults();
           ((CMEquilControl)EquilControl).Apply((CMStartupParameters)cmStartupSettings.parameters);
       }
       public void DefaultSettings()
       {
           // Same as DefaultNanoSettings but with the standard defaults.
           log.Post(this, "Setting defaults");
           cmStartupSettings.SetDefaults();
           ((CMEquilControl)EquilControl).Apply((CMStartupParameters)cmStartupSettings.parameters);
       }

       /// <summary>
       /// Resetting the stage to Null lets a running StartupProc leave its wait for the instrument
       /// to become idle, and the state returns to Null.
       /// </summary>
       public void InterruptStartup()
       {
           SetState(ElveZa.Remote.StState.Null);
           StartupStage = (int)Stage.Null;
       }

       public bool LogResult(string functionName, string instrumentName, string context)
       {
           return true;

       }


       public void RestoreSettings()
       {
            // Creates the settings object on the first call, keyed by the instrument id, so this
            // call is what makes Settings, StoreSettings and the default-settings methods usable.
            if (cmStartupSettings == null)
                cmStartupSettings = new ElveZa.V140.CMStartupSettings(instrumentId);
           cmStartupSettings.Restore();
           ((CMEquilControl)EquilControl).Apply((CMStartupParameters)cmStartupSettings.parameters);
       }

       public bool RunStartup()
       {
           log.Post(this, "RunStartup() begins");
           // Only one startup thread runs at a time: if one is alive, the stage is reset to Null,
           // which lets that thread leave its wait loop, and false is returned without starting
           // another.
           if (startupThread != null && startupThread.IsAlive)
           {
               StartupStage = (int)Stage.Null;
               return false;
           }
           else
           {
               try
               {
                   // StartupProc runs on a new thread named after the instrument; a failure to
                   // create or start it is logged and reported as false.
                   startupThread = new Thread(new ThreadStart(StartupProc));
                   startupThread.Name = String.Format("Startup Thread - {0}", instrumentId);
                   startupThread.Start();

                   return true;
               }
               catch (Exception e)
               {
                   TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "RemotenBSM.RunStartup");
                   return false;
               }
           }
       }

       /// <summary>
       /// Reads and writes through cmStartupSettings, so RestoreSettings must have created it
       /// first.
       /// </summary>
       public string Settings
       {
           get
           {
               return cmStartupSettings.ToString();
           }
           set
           {
               cmStartupSettings.Set(value);
           }
       }

       enum Stage
       {
           Null = 0, // before startup starts, and after matching conditions are reached
           SettingMethod = 1,
       }

       /// <summary>
       /// Exposed as int; the setter casts the value to Stage and logs only when it differs from
       /// the current stage. This is also how other threads steer StartupProc.
       /// </summary>
       public int StartupStage
       {
           get
           {
               return (int)startupStage;
           }
           set
           {
               if ((int)startupStage != value)
                   log.Post(this, String.Format("Changing stage {0} --> {1}", startupStage.ToString(), ((Stage)value).ToString()));
               startupStage = (Stage)value;
           }
       }

       CMEquilControl cmEquilControl = null;
        CMControlPanel controlPanel = null;
        ElveZa.V140.CMStartupSettings cmStartupSettings = null;
       /// <summary>
       /// Read by StartupProc's loops on the startup thread and written from other threads through
       /// StartupStage.
       /// </summary>
       CMFormManager.Stage startupStage = Stage.Null;
       Thread startupThread = null;

       public ElveZa.Remote.StState StartupState
       {
           get { return startupState; }
       }

       /// <summary>
       /// Reads the control's current values into the parameters before storing, so the stored
       /// settings match what the control shows.
       /// </summary>
       public void StoreSettings()
       {
           ((CMEquilControl)EquilControl).Retrieve((CMStartupParameters)cmStartupSettings.parameters);
           cmStartupSettings.Store();
       }

       /// <summary>
       /// Runs on the startup thread. It marks the stage SettingMethod and the state
       /// CommandingInstrument, sets the valve position from the parameters, waits three seconds,
       /// then sets the column temperature, passing whether it is above zero. It then polls every
       /// two seconds until the instrument is idle or another thread has reset the stage to Null.
       /// Exceptions are logged, and the stage ends at Null in every case.
       /// </summary>
       void StartupProc()
       {
           StartupStage = (int)Stage.SettingMethod;

           SetState(ElveZa.Remote.StState.CommandingInstrument);
           try
           {
               CMStartupParameters parameters = (CMStartupParameters)cmStartupSettings.parameters;
               iRemoteCM.SetValvePosition(3, parameters.valvePosition);
               Thread.Sleep(3000);
               iRemoteCM.SetColumnTemp(parameters.temperature > 0.0f, parameters.temperature);

               // wait for the device to return to an idle or error state
               while (!((IInstrumentBase)iRemoteCM).IsIdle && startupStage != Stage.Null)
                   Thread.Sleep(2000);

               // Wait for AdvanceStartup to be called
               while (startupStage != CMFormManager.Stage.SettingMethod && startupStage != CMFormManager.Stage.Null)
                   Thread.Sleep(1000);
               if (startupStage == CMFormManager.Stage.SettingMethod)
               {
                   SetState(ElveZa.Remote.StState.WaitingForAdvanceStartup);
                   while (startupStage != CMFormManager.Stage.SettingMethod && startupStage != CMFormManager.Stage.Null)
                       Thread.Sleep(2000);
                   if (startupStage == CMFormManager.Stage.SettingMethod)
                       SetState(ElveZa.Remote.StState.Null);
               }
           }
           catch (Exception e)
           {
               TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "RemoteSM.RunStartup");
           }
           StartupStage = (int)Stage.Null;
       }
       /// <summary>
       /// Wraps the cached control panel in a new panel of the given size, shifted 3 pixels left
       /// and 2 up so that much of its left and top edges is clipped. Because the control is
       /// shared, adding it to this panel removes it from any panel returned earlier.
       /// </summary>
       public Panel ControlPanelViewPort(int height, int width)
       {
           Panel picturePanel = new Panel();
           picturePanel.Height = height;
           picturePanel.Width = width;

           UserControl ctrl = ControlPanel;
           ctrl.Left = -3;
           ctrl.Top = -2;
           picturePanel.Controls.Add(ctrl);

           return picturePanel;
       }

       /// <summary>
       /// Return the parameter control allowing editing of the flow rate
       /// </summary>
       public IParameterControl FlowControl { get { return null; } }

       #endregion // IStartupFormManager
   }

}
