/*
 * Builds and switches the navigator pages for one mass-spectrometer instrument inside an MDI
 * console, and drives that instrument's system toolbar and status image from its status XML.
 * Initialize must run first: it splits the instrument id into type and serial number, fetches the
 * remote MS interface, and creates the status observer and leak-detector control that later
 * members share. GetSubSystemNavigatorNode and RegisterCallbacks build the tree nodes and bind
 * their paths to the Show methods. Each Show method calls LoadForms, which creates the top and
 * IntelliStart forms at once and starts background workers whose completion handlers create the
 * display, interactive and optimisation forms afterwards. The instrument flags (IsKestrel,
 * IsSpitfire, IsTQ and the rest) decide which nodes, forms and toolbar buttons exist,
 * UpdateSystemGui refreshes buttons and LEDs from each status read, and Dispose releases the
 * workers, every created form and the image.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;
using MSInterop;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;

namespace ElveZa
{
    /// <summary>
    /// Manages the forms of the MS detector.
    /// </summary>
    public class MSFormManager : IFormManager, ILeakDetectors, IDisposable
    {
        /// <summary>
        /// Assembly name passed to ConsoleToolBar.LoadBitmap in SetSystemToolBar to locate the
        /// embedded toolbar images.
        /// </summary>
        private const	string			assemblyname		= "ElveZa.MSDetector";
        /// <summary>
        /// Pages shown in the MDI parent. Each stays null until LoadForms or a worker completion
        /// handler creates it, and Dispose releases whichever exist. LoadForms leads to at most one
        /// MSDisplay form being created, chosen by the instrument flags in InitializeMSDisplayForm.
        /// </summary>
        private MSDetectorTopForm		MSDetectorTopForm	= null;
        private IntelliStartMainForm	IntelliStartMainForm = null;
        private InteractiveDisplayForm  InteractiveDisplayForm = null;
        private ManualOptimisationForm  ManualOptimisationDisplayForm = null;
        private IdexFluidicsForm		IdexFluidicsForm = null;
        private MSDisplaySQForm			MSDisplaySQForm = null;
        private MSDisplayTQForm         MSDisplayTQForm = null;
        private MSDisplaySQD2Form		MSDisplaySQD2Form = null;
        private MSDisplayTQD2Form       MSDisplayTQD2Form = null;
        private MSDisplayKestrelForm    MSDisplayKestrelForm = null;
        private MSDisplayKestrelTandemForm MSDisplayKestrelTandemForm = null;
        private MSDisplaySpitfireForm   MSDisplaySpitfireForm = null;
        private MSDisplayVulcanForm     MSDisplayVulcanForm = null;

        // Monitors the interface and gets info which ms we have
        private ElveZa.Remote.IRemoteMS iRemoteMS			= null;
        /// <summary>
        /// Instrument id with its "#serial" suffix removed by Initialize. It keys the "MSName_"
        /// resource lookup in TopFormNodeName and is passed to the instrument image.
        /// </summary>
        private string					instrumentType		= string.Empty;
        /// <summary>
        /// Text after the first '#' of the instrument id. It stays empty when the id has no '#' or
        /// starts with one.
        /// </summary>
        private string					serialNumber		= string.Empty;
        /// <summary>
        /// Set only through UseLongName. When true, TopFormNodeName adds the serial number to the
        /// name.
        /// </summary>
        private bool					useLongName			= false;

        // Leak detector controls
        private LeakDetectorUserControl[] MSLeakDetectorControls = new LeakDetectorUserControl[1];
        /// <summary>
        /// MDI parent cast to IParentForm by LoadForms and null until then. This is why every Show
        /// method calls LoadForms before it touches iParentForm.
        /// </summary>
        private IParentForm			    iParentForm = null;
        private Form					parentForm	= null;
        /// <summary>
        /// Lock taken by LoadForms while it creates forms and starts the workers.
        /// </summary>
        private object					syncObject	= new object();
        /// <summary>
        /// Defaults to "MS". Initialize overwrites it with the id it is given.
        /// </summary>
        private string					instrumentId = "MS";
        /// <summary>
        /// Created together with the manager. Initialize gives it the remote interface and attaches
        /// it to the single leak-detector control.
        /// </summary>
        private MSLeakDetector			leakDetector = new MSLeakDetector();
        /// <summary>
        /// Toolbar click handler passed to Initialize. It is attached to the toolbar of every form
        /// this class creates.
        /// </summary>
        private EventHandler			showSystem	= null;
        /// <summary>
        /// Built lazily by the Image getter. UpdateSystemGui sets its LEDs, so Image must have been
        /// read first; otherwise the update throws and the exception is logged.
        /// </summary>
        private MsInstrumentImage		instrumentImage	= null;
        /// <summary>
        /// Filled by the CounterControls getter on its first read and reused afterwards.
        /// </summary>
        private ICounterControl[]			counterControls = null;
        /// <summary>
        /// Toolbar given to SetSystemToolBar. The Set*Control methods update its buttons on each
        /// UpdateSystemGui.
        /// </summary>
        private ConsoleToolBar			systemToolBar = null;
        
        /// <summary>
        /// Software loaded forms
        /// </summary>
        private bool					loaded	        = false;
        /// <summary>
        /// Tree stored by RegisterCallbacks so that ShowMOForm can select the manual optimisation
        /// node.
        /// </summary>
        private ConsoleTreeView			consoleNavigatorTree = null;
        /// <summary>
        /// Manual optimisation node saved by GetSubSystemNavigatorNode. It stays null for a
        /// Kestrel, whose tree has no such node.
        /// </summary>
        private TreeNode				moNode = null;
        /// <summary>
        /// A single observer built in Initialize and given to the top form, the Kestrel display
        /// form, the control panel and the status control, so all of them read the same instrument.
        /// </summary>
        private StatusObserver          statusObserver = null;
    
        /// <summary>
        /// Background worker
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwMSDF;
        /// <summary>
        /// No DoWork handler is attached to these workers, so each one finishes at once and its
        /// RunWorkerCompleted handler builds a form. When RunWorkerAsync is called from the UI
        /// thread, that handler runs later on the UI thread, after LoadForms has returned.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwIFF;
        private System.ComponentModel.BackgroundWorker bwMODF;

        /// <summary>
        /// To determine if it is a Kestrel
        /// </summary>
        private bool					isKestrel = false;

        #region IFormManager Members

        /// <summary>
        /// No additional forms are provided.
        /// </summary>
        public string[] AdditionalForms { get { return null; } }

        #region IFormManager Members

        /// <summary>
        /// Initialize this instance
        /// </summary>
        /// <param name="instrumentId">The instrument id to perform administration on.</param>
        public void Initialize(string instrumentId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            // Kept for LoadForms, which parents every form to this window and hooks showSystem to
            // each form's toolbar.
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            this.instrumentId = instrumentId;
            // The pattern matches '#' and the run of non-space characters after it, and "$1"
            // refers to the empty first group, so the whole match is deleted. For example,
            // "XYZTQ#123" becomes "XYZTQ", and an id without '#' is kept whole.
            instrumentType = Regex.Replace(instrumentId, "()#(\\S+)", "$1");
            // iRemoteMS stays null when no interface comes back or when the interface is not an
            // IRemoteMS.
            IInstrumentBase instrument = Globals.s_IRemote.GetRemoteInterface(instrumentId);
            if (instrument != null)
                iRemoteMS = (instrument as ElveZa.Remote.IRemoteMS);

            //StatusObserver
            statusObserver = new StatusObserver(iRemoteMS);

            // For "XYZTQ#123", loc is 5 and Remove(0, 6) leaves "123". A '#' at index 0 fails the
            // loc > 0 test, so serialNumber stays empty.
            int loc = instrumentId.IndexOf("#");
            if(loc > 0)
            {
                serialNumber = instrumentId.Remove(0, loc + 1);
            }

            // The status updater registers the instrument's plot and TIC buffers (the Manual
            // Optimisation plot's curves) under this id from its next tick on.
            MSStatusUpdater.Instance.MSID = instrumentId;

            // TopFormNodeName is read at this point, so ProductName gets the long name only if
            // UseLongName was set to true before Initialize.
            iRemoteMS.ProductName		= TopFormNodeName;
            // The single element of MSLeakDetectorControls is replaced on every Initialize call,
            // and it is forced to be created if it is not created yet.
            MSLeakDetectorControls[0]	= new LeakDetectorUserControl();
            if (!MSLeakDetectorControls[0].Created) 
                MSLeakDetectorControls[0].CreateControl();
            // The display name comes from the remote MS type, not from the instrumentType parsed
            // out of the id.
            MSLeakDetectorControls[0].Name			= Resources.GetString("MSName_" + iRemoteMS.MSType);
            MSLeakDetectorControls[0].InstrumentId	= instrumentId;
            if(leakDetector != null) // Can be null when running offline.
            {
                leakDetector.RemoteInterface				= iRemoteMS;
                MSLeakDetectorControls[0].LeakDetector		= leakDetector;
            }
            TraceLog.Write(TraceLevel.Info, "Initialize 2", "MSFormManager::Initialize");
        }


        /// <summary>
        /// Here, the forms are called when they are selected in the navigation tree
        /// </summary>
        /// <param name="navigatorTree">The TreeView that contains our nodes.</param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Each callback key is "<top node text>|<child text>", built from the same localized
            // strings that GetSubSystemNavigatorNode uses as node names, so the two sets of
            // strings must stay identical. In a Kestrel tree, three of these keys have no matching
            // node.
            TraceLog.Write(TraceLevel.Info, "callback register 1", "MSFormManager::RegisterCallbacks");
            navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowMSDetectorTopForm));
            navigatorTree.SetCallback(string.Format("{0}|{1}", TopFormNodeName, Resources.GetString("GetMSReadyName")), 
                                      new ConsoleTreeView.TreeViewDelegate(ShowIntelliStartMainForm));
            navigatorTree.SetCallback(string.Format("{0}|{1}", TopFormNodeName, Resources.GetString("MSDisplayName")),
                                       new ConsoleTreeView.TreeViewDelegate(ShowMSDisplayForm));
            navigatorTree.SetCallback(string.Format("{0}|{1}", TopFormNodeName, Resources.GetString("InteractiveDisplayName")),
                                      new ConsoleTreeView.TreeViewDelegate(ShowInteractiveDisplayForm));
            navigatorTree.SetCallback(string.Format("{0}|{1}", TopFormNodeName, Resources.GetString("ManualOptimisation")),
                                      new ConsoleTreeView.TreeViewDelegate(ShowManualOptimisationForm));
            // Kept for ShowMOForm, which therefore needs RegisterCallbacks to have run first.
            consoleNavigatorTree = navigatorTree;
            TraceLog.Write(TraceLevel.Info, "callback register 2", "MSFormManager::RegisterCallbacks");
        }

        /// <summary>
        /// Show Manual Optimization Form
        /// </summary>
        public void ShowMOForm(string strIPRFile)
        {
            // Precondition: LoadForms must have run and the manual optimisation worker must have
            // completed, because ManualOptimisationDisplayForm is null until then. The instrument
            // must also not be a Kestrel, since neither this form nor moNode exists for one.
            ManualOptimisationDisplayForm.InvokeFromIntellistart = true;
            ManualOptimisationDisplayForm.setCurrentIPRFile(strIPRFile);
            ManualOptimisationDisplayForm.InitialiseTuneMethodFile();
            // The node selected here is the one bound to ShowManualOptimisationForm in
            // RegisterCallbacks, so the form set up above is the one brought forward.
            consoleNavigatorTree.SelectNode(moNode);
        }

        /// <summary>
        /// Renders the nodes for the GUI
        /// </summary>
        /// <returns> A TreeView.node </returns>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // Each node's Name holds the localized text that the callback keys and ShowForm
            // compare against. Its Tag, set further down under the English context, holds the
            // English text.
            TreeNode msDisplayNode   = new TreeNode(Resources.GetString("MSDisplayName"));
            msDisplayNode.Name = Resources.GetString("MSDisplayName");

            TreeNode iStartNode = null;
            TreeNode idexFluidNode = null;
            // This local variable shadows the moNode field. The non-Kestrel branch copies it into
            // the field so that ShowMOForm can select it later.
            TreeNode moNode = null;
            TreeNode toplevelNode = null;

            // A non-Kestrel top node gets its children in this order: IntelliStart, manual
            // optimisation, MS display, interactive display. A Kestrel top node gets only the MS
            // display child.
            if (!iRemoteMS.IsKestrel)
            {
                // No IntelliStart in Kestrel
                iStartNode = new TreeNode(Resources.GetString("GetMSReadyName"));
                iStartNode.Name = Resources.GetString("GetMSReadyName");
                
                idexFluidNode   = new TreeNode(Resources.GetString("InteractiveDisplayName"));
                idexFluidNode.Name = Resources.GetString("InteractiveDisplayName");
                
                moNode = new TreeNode(Resources.GetString("ManualOptimisation"));
                moNode.Name = Resources.GetString("ManualOptimisation");
                this.moNode = moNode;

                toplevelNode  = new TreeNode(TopFormNodeName, new TreeNode[] { iStartNode
                                                                             ,moNode
                                                                             ,msDisplayNode
                                                                             ,idexFluidNode});
            }
            else
                toplevelNode  = new TreeNode(TopFormNodeName, new TreeNode[] { msDisplayNode});
            toplevelNode.Name = TopFormNodeName;

            // Update the diagnostic and mx labels (reset on language change)
            using(new EnglishResourceContext())
            {
                // Inside EnglishResourceContext the same keys are resolved again, this time in
                // English, for the Tags, so each node keeps a language-independent label next to
                // its localized Name. The Kestrel test is repeated because the three extra nodes
                // are null on that path.
                msDisplayNode.Tag = Resources.GetString("MSDisplayName");

                if (!iRemoteMS.IsKestrel)
                {
                    iStartNode.Tag    = Resources.GetString("GetMSReadyName");
                    idexFluidNode.Tag = Resources.GetString("InteractiveDisplayName");
                    moNode.Tag        = Resources.GetString("ManualOptimisation");
                }

                toplevelNode.Tag  = TopFormNodeName;
            }

            return toplevelNode;
        }

        /// <summary>
        /// Creates the top form and, for non-Kestrel instruments, the IntelliStart form at once,
        /// then starts the workers that build the other forms. It sets loaded at the end, so every
        /// later call returns immediately; each Show method calls it first.
        /// </summary>
        public void LoadForms()
        {
            if(loaded == true) // If the user has already been presented with the Leak Test form, don't need to draw again!
            {
                return;
            }
            // iParentForm is assigned here, before any form is created. The cast throws if the MDI
            // parent does not implement IParentForm.
            iParentForm = (IParentForm)parentForm;
            TraceLog.Write(TraceLevel.Info, "Loading Forms 1", "MSFormManager::LoadForms");
            lock(syncObject)
            {
                // MsDetectorTopForm is the main form
                if(MSDetectorTopForm == null)
                {
                    // The top form is created first because every other form constructor below
                    // takes it as an argument.
                    MSDetectorTopForm = new MSDetectorTopForm(iRemoteMS);
                    MSDetectorTopForm.StatusObserver = statusObserver;
                    MSDetectorTopForm.MdiParent = parentForm;
                    MSDetectorTopForm.Dock = DockStyle.Fill;
                    MSDetectorTopForm.toolbar.ToolButtonClick += showSystem;
                    MSDetectorTopForm.SetMSFormManager(this);
                    TraceLog.Write(TraceLevel.Info, "Loading Forms 2", "MSFormManager::LoadForms");
                }

                //Create a background worker thread for the MS display
                bwMSDF = new System.ComponentModel.BackgroundWorker();
                // The MS display form does not exist yet when LoadForms returns; it appears only
                // once this completion handler runs. A ShowMSDisplayForm call made straight after
                // the first LoadForms can therefore find it still null.
                bwMSDF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.InitializeMSDisplayForm);                
                bwMSDF.RunWorkerAsync();
                
                TraceLog.Write(TraceLevel.Info, "Loading Forms 3", "MSFormManager::LoadForms");

                if (!iRemoteMS.IsKestrel)
                {
                    // IntelliStart
                    if(IntelliStartMainForm == null)
                    {
                        // IntelliStart receives the top form and the parent interface, which is
                        // why iParentForm is assigned before the lock.
                        IntelliStartMainForm = new IntelliStartMainForm(MSDetectorTopForm, iParentForm);
                        IntelliStartMainForm.MdiParent = parentForm;
                        IntelliStartMainForm.Dock = DockStyle.Fill;
                        IntelliStartMainForm.Toolbar.ToolButtonClick += showSystem;
                        MSDetectorTopForm.SetMSFormManager(this);
                    }

                    //Create a background worker thread for the interactive display
                    bwIFF = new System.ComponentModel.BackgroundWorker();
                    // The interactive or fluidics form is created later by
                    // InitializeIdexFluidicsForm. This worker is started only for non-Kestrel
                    // instruments.
                    bwIFF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.InitializeIdexFluidicsForm);
                    bwIFF.RunWorkerAsync();
                    
                    // ManualOptimisationForm
                    if (ManualOptimisationDisplayForm == null)
                    {
                        //Create a background worker thread for manual optimisation
                        bwMODF = new System.ComponentModel.BackgroundWorker();
                        // Started only while ManualOptimisationDisplayForm is null. The completion
                        // handler then fills that field.
                        bwMODF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.InitializeManualOptimisationDisplayForm);
                        bwMODF.RunWorkerAsync();
                    }
                }
                else
                {
                    // Recorded for Dispose, which skips releasing the IntelliStart configuration
                    // on Kestrel instruments.
                    isKestrel = true;
                }
            }
            loaded = true;
            TraceLog.Write(TraceLevel.Info, "Loading Forms 4", "MSFormManager::LoadForms");
        }

        /// <summary>
        /// This method is invoked once the MS display background worker thread is completed. This method initializes the MS display form.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Exception arguments</param>
        private void InitializeMSDisplayForm(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The else-if order decides which form is built when several flags are true: Spitfire,
            // Vulcan, TQ, TQD2, SQD2, Kestrel, Kestrel tandem, and finally the SQ form for any
            // other type. ShowMSDisplayForm tests the flags in the same order, so it looks for the
            // form built here.
            Cursor.Current = Cursors.WaitCursor;

            if ((MSDisplaySpitfireForm == null) && (iRemoteMS.IsSpitfire))
            {
                MSDisplaySpitfireForm = new MSDisplaySpitfireForm(iRemoteMS, MSDetectorTopForm);
                MSDisplaySpitfireForm.MdiParent = parentForm;
                MSDisplaySpitfireForm.Dock = DockStyle.Fill;
                MSDisplaySpitfireForm.toolbar.ToolButtonClick += showSystem;
            }
            else if ((MSDisplayVulcanForm == null) && (iRemoteMS.IsVulcan))
            {
                MSDisplayVulcanForm = new MSDisplayVulcanForm(iRemoteMS, MSDetectorTopForm);
                MSDisplayVulcanForm.MdiParent = parentForm;
                MSDisplayVulcanForm.Dock = DockStyle.Fill;
                MSDisplayVulcanForm.toolbar.ToolButtonClick += showSystem;
            }
            else if ((MSDisplayTQForm == null) && (iRemoteMS.IsTQ))
            {
                MSDisplayTQForm = new MSDisplayTQForm(iRemoteMS, MSDetectorTopForm);
                MSDisplayTQForm.MdiParent = parentForm;
                MSDisplayTQForm.Dock = DockStyle.Fill;
                MSDisplayTQForm.toolbar.ToolButtonClick += showSystem;
            }
            else if ((MSDisplayTQD2Form == null) && (iRemoteMS.IsTQD2))
            {
                MSDisplayTQD2Form = new MSDisplayTQD2Form(iRemoteMS, MSDetectorTopForm);
                MSDisplayTQD2Form.MdiParent = parentForm;
                MSDisplayTQD2Form.Dock = DockStyle.Fill;
                MSDisplayTQD2Form.toolbar.ToolButtonClick += showSystem;
            }
            else if ((MSDisplaySQD2Form == null) && (iRemoteMS.IsSQD2))
            {
                MSDisplaySQD2Form = new MSDisplaySQD2Form(iRemoteMS, MSDetectorTopForm);
                MSDisplaySQD2Form.MdiParent = parentForm;
                MSDisplaySQD2Form.Dock = DockStyle.Fill;
                MSDisplaySQD2Form.toolbar.ToolButtonClick += showSystem;
            }
            else if ((MSDisplayKestrelForm == null) && (iRemoteMS.IsKestrel))
            {
                // The Kestrel form takes no constructor arguments. It gets the status observer
                // later, in ShowMSDisplayForm, and its menu is added to the top form just below.
                MSDisplayKestrelForm = new MSDisplayKestrelForm();
                MSDisplayKestrelForm.MdiParent = parentForm;
                MSDisplayKestrelForm.Dock = DockStyle.Fill;
                MSDisplayKestrelForm.toolbar.ToolButtonClick += showSystem;

                // Cannot put these statements in the constructor for MSDisplayKestrelForm!!!
                MenuControl menu = MSDetectorTopForm.AddMenu(MSDisplayKestrelForm);
                // AddMenu returns the menu control it added to the top form. That control is then
                // given the light-grey background and the group-label font.
                ConsoleStyles.ChangeBackground(menu, BackgroundStyleType.LightGrey);
                ConsoleStyles.ChangeFont(menu, FontStyleType.GroupLabel);
            }
            else if ((MSDisplayKestrelTandemForm == null) && (iRemoteMS.IsKestrelTandem))
            {
                MSDisplayKestrelTandemForm = new MSDisplayKestrelTandemForm(iRemoteMS, MSDetectorTopForm);
                MSDisplayKestrelTandemForm.MdiParent = parentForm;
                MSDisplayKestrelTandemForm.Dock = DockStyle.Fill;
                MSDisplayKestrelTandemForm.toolbar.ToolButtonClick += showSystem;
            }                                    
            // MSDisplaySQForm must be the last statement
            else if (MSDisplaySQForm == null)
            {
                MSDisplaySQForm = new MSDisplaySQForm(iRemoteMS, MSDetectorTopForm);
                MSDisplaySQForm.MdiParent = parentForm;
                MSDisplaySQForm.Dock = DockStyle.Fill;
                MSDisplaySQForm.toolbar.ToolButtonClick += showSystem;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This method is invoked once the interactive display background worker thread is completed. This method initializes the fluidics or interactive display form.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Exception arguments</param>
        private void InitializeIdexFluidicsForm(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // IdexFluidicsForm
            if ((IdexFluidicsForm == null) && (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan ||
                                                iRemoteMS.IsTQD2 || iRemoteMS.IsSQD2 ||
                                                iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem))
            {
                // TQD2, SQD2 and Kestrel get the HST 300 fluidics control, while Spitfire, Vulcan
                // and Kestrel tandem get the plain one. Instruments with none of these flags, such
                // as TQ or SQ, fall to the InteractiveDisplayForm branch instead.
                IDEXFluidicsControlType idexFluidics;
                if (iRemoteMS.IsTQD2 || iRemoteMS.IsSQD2 || iRemoteMS.IsKestrel)
                {
                    idexFluidics = IDEXFluidicsControlType.IDEX_FLUIDICS_HST_300_CONTROL;
                }
                else
                {
                    idexFluidics = IDEXFluidicsControlType.IDEX_FLUIDICS_CONTROL;
                }
                IdexFluidicsForm = new IdexFluidicsForm(iRemoteMS, MSDetectorTopForm, idexFluidics);
                IdexFluidicsForm.MdiParent = parentForm;
                IdexFluidicsForm.Dock = DockStyle.Fill;
                IdexFluidicsForm.toolbar.ToolButtonClick += showSystem;
            }
            else if (InteractiveDisplayForm == null)
            {
                InteractiveDisplayForm = new InteractiveDisplayForm(iRemoteMS, MSDetectorTopForm);
                InteractiveDisplayForm.MdiParent = parentForm;
                InteractiveDisplayForm.Dock = DockStyle.Fill;
                InteractiveDisplayForm.toolbar.ToolButtonClick += showSystem;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This method is invoked once the manual optimisation background worker thread is completed. This method initializes the manual optimisation form.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Exception arguments</param>
        private void InitializeManualOptimisationDisplayForm(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // LoadForms starts this worker only while the field is null, so this handler creates
            // the form a single time per LoadForms run.
            ManualOptimisationDisplayForm = new ManualOptimisationForm(iRemoteMS, MSDetectorTopForm);
            ManualOptimisationDisplayForm.MdiParent = parentForm;
            ManualOptimisationDisplayForm.Dock = DockStyle.Fill;
            ManualOptimisationDisplayForm.toolbar.ToolButtonClick += showSystem;
            Cursor.Current = Cursors.Default;
        }

        // Truncate to only the instrument name.  This is a Navigator construction requirement
        // Rules for naming:
        //	NODE NAME: name				XYZTQ
        //	NODE NAME: name#serialnum	XYZTQ#123
        //	PRODUCT NAME: name			XYZTQ 
        //  PRODUCT NAME: longname		XYZTQ SN 123

        /// <summary>
        /// Display name in the tree
        /// </summary>
        public string TopFormNodeName
        {
            // For instrumentType "XYZTQ" this returns the "MSName_XYZTQ" resource. With
            // useLongName set, the serial-number resource is appended and the joined text is used
            // as the format string, with serialNumber as its first argument.
            get
            {
                string msType = Resources.GetString("MSName_" + instrumentType);
                if (useLongName)
                    return string.Format(msType + Resources.GetString("MSSerialNumber"), serialNumber);
                return msType;
            }
        }

        /// <summary>
        /// This is called only when not used from LeakTest.
        /// </summary>
        public bool UseLongName
        {
            // Write-only. Node names, callback keys and captions that were built before a change
            // keep the old form of the name.
            set { useLongName = value; }
        }

        /// <summary>
        /// To show the forms that are selected through the navigator.
        /// </summary>
        /// <param name="formName">form name</param>
        public void ShowForm(string formName)
        {
            // To transition to the root node
            if (formName == TopFormNodeName)
            {
                // formName is compared with the top node text and with the localized child names,
                // not with "Top|Child" paths. A name that matches none of them does nothing.
                ShowMSDetectorTopForm();
                return;
            }

            // To transition to "IntelliStart" from root node
            if (formName == Resources.GetString("GetMSReadyName"))
            {
                ShowIntelliStartMainForm();
                return;
            }

            // To transition to "MS Display" from root node
            if (formName == Resources.GetString("MSDisplayName"))
            {
                ShowMSDisplayForm();
                return;
            }

            // To transition to "Interactive Display" from root node
            if (formName == Resources.GetString("InteractiveDisplayName"))
            {
                ShowInteractiveDisplayForm();
                return;
            }

            // To transition to "Manual Optimization" from root node
            if (formName == Resources.GetString("ManualOptimisation"))
            {
                ShowManualOptimisationForm();
            }
        }
        #endregion

        /// <summary>
        /// Adds the system toolbar
        /// </summary>
        /// <param name="toolBar">system toolbar</param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            // Each array holds the off image at index 0 and the on image at index 1. These match
            // the 0 or 1 index that the Set*Control methods pass to SetButtonImage.
            Bitmap[] operateButtonImages = new Bitmap[2];
            Bitmap[] gasButtonImages = new Bitmap[2];
            Bitmap[] collisionGasButtonImages = new Bitmap[2];

            operateButtonImages[0] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.OperateOffTool_large.gif");
            operateButtonImages[1] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.OperateOnTool_large.gif");

            gasButtonImages[0] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.GasOffTool_large.gif");
            gasButtonImages[1] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.GasOnTool_large.gif");

            // Collision gas reuses the same two images as gas.
            collisionGasButtonImages[0] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.GasOffTool_large.gif");
            collisionGasButtonImages[1] = ConsoleToolBar.LoadBitmap(assemblyname, "ElveZa.Images.GasOnTool_large.gif");

            //Add action buttons to the system tool bar
            toolBar.AddButton(operateButtonImages, 
                              Resources.GetString("ToolBarButton_Operate"),
                              Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            // The button keys "Operate", "Gas" and "CollisionGas" must match the keys used by
            // SetOperateControl, SetGasControl and SetCollisionGasControl.
            toolBar.SetButtonDelegate("Operate", new ConsoleToolBar.ToolButtonDelegate(MSGlobals.OnOperateStandby));

            // Kestrel instruments get no gas button, and UpdateSystemGui likewise skips
            // SetGasControl for them.
            if (!iRemoteMS.IsKestrel)
            {
                toolBar.AddButton(gasButtonImages, 
                              Resources.GetString("ToolBarButton_GasOn"),
                              Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
                toolBar.SetButtonDelegate("Gas", new ConsoleToolBar.ToolButtonDelegate(MSGlobals.OnGasOnOff));
            }

            // This list of five instrument types must stay in step with the list in
            // UpdateSystemGui, which updates the collision-gas button only for these same types.
            if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem || iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
            {
                toolBar.AddButton(collisionGasButtonImages, 
                              Resources.GetString("ToolBarButton_CollisionGasOn"),
                              Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
                toolBar.SetButtonDelegate("CollisionGas", new ConsoleToolBar.ToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
            }

            // Stored so that UpdateSystemGui can update the buttons. Until this runs the field is
            // null, and the Set*Control calls fail and are logged.
            systemToolBar = toolBar;
        }

        /// <summary>
        /// We are not using the system menu
        /// </summary>
        /// <param name="systemMenu"> system menu to be created</param>
        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        /// <summary>
        /// Update the GUI
        /// </summary>
        public void UpdateSystemGui()
        {
            // Any failure below, such as a missing status element (the XmlNode indexer returns
            // null) or an instrument image not yet built, is caught and written to the trace log,
            // and the update stops at that point.
            try
            {
                if(iRemoteMS != null)
                {
                    string xml = iRemoteMS.MSStatusXml;
                    if(string.Empty == xml)
                    {
                        TraceLog.Write(TraceLevel.Error, "iRemoteMS.MSStatusXml is empty string.  Returning.", "MSFormManager::UpdateSystemGui");
                        return;
                    }
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops LoadXml from fetching external DTDs or entities
                    // referenced in the status text.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    XmlNode status	    = doc.DocumentElement;
                    string  ledState	= status["LedState"].InnerText;
                    instrumentImage.UpdateMSInstrumentImageLeds(true, ledState);

                    // The comparison is exact and case-sensitive, so only the text "true" counts
                    // as acquiring. ShowIntelliStartMainForm also reads this flag.
                    MSGlobals.isAcquiring	= ("true" == status["ACQUIRING"].InnerText);
                    // The Empower batch flag is refreshed only under Empower; elsewhere it keeps
                    // its previous value, which SetOperateControl also checks.
                    if (DataSystemCheck.IsEmpower())
                    {
                        MSGlobals.isEmpowerBatchAcquiring = ("true" == status["EMPOWER_BATCH_ACQUIRING"].InnerText);
                    }

                    // The acquiring flag is passed as the isOffLine argument, so each button is
                    // disabled while acquisition runs.
                    SetOperateControl(systemToolBar, MSGlobals.isAcquiring);
                    if (!iRemoteMS.IsKestrel)
                    {
                        SetGasControl(systemToolBar, MSGlobals.isAcquiring);
                    }

                    if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || iRemoteMS.IsKestrelTandem)
                    {
                        SetCollisionGasControl(systemToolBar, MSGlobals.isAcquiring);
                    }
                }
                else
                {
                    // With no remote interface, the LEDs are switched off.
                    instrumentImage.UpdateMSInstrumentImageLeds(false, "");
                }
            }
            catch(Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Transforms the xml input to a string
        /// </summary>
        /// <param name="xmlIn">An XML structure</param>
        /// <param name="textOut">Output string</param>
        /// <returns>Boolean if conversion done properly</returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool rc = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlIn);
                textOut = "";
                rc = false;
            }
            catch
            {
                textOut = "";
                rc = false;
            }
            return rc;
        }

        /// <summary>
        /// Returns a control panel
        /// </summary>
        public UserControl ControlPanel
        {
            // Every read builds a new panel that shares the status observer. Outside Empower the
            // getter returns null.
            get
            {
                // Only Empower wants this.
                if (!DataSystemCheck.IsEmpower())
                {
                    return null;
                }
                MSControlPanel control = new MSControlPanel();
                control.StatusObserver = statusObserver;
                return control;
            }
        }
        /// <summary>
        /// Display Status control
        /// </summary>
        public UserControl StatusControl
        {
            // Every read creates a new status control, titled with the current top node name.
            get
            {
                MSStatusControl control = new MSStatusControl();
                control.StatusObserver = statusObserver;
                control.SetTitle(TopFormNodeName);
                return control;
            }
        }


        /// <summary>
        /// Display MSD status counters.
        /// </summary>
        public ICounterControl[] CounterControls
        {
            get
            {
                // The list is built once and cached, so service mode is checked only on the first
                // read: five counters in service mode, two otherwise.
                if (counterControls == null)
                {
                    // Build the appropriate set of counters for the current user level.
                    if (Globals.isServiceMode)
                    {
                        // Service mode
                        counterControls = new ICounterControl[]
                        {
                            new ServiceDaysCounterControl(),
                            new OperateTimeCounterControl(),
                            new VacuumTimeCounterControl(),
                            new OperateSwitchCounterControl(),
                            new PolaritySwitchCounterControl()
                        };
                    }
                    else
                    {
                        // User mode
                        counterControls = new ICounterControl[]
                        {
                            new ServiceDaysCounterControl(),
                            new OperateTimeCounterControl()
                        };
                    }
                }

                // Return the list of counters.
                return counterControls;
            }
        }

        /// <summary>
        /// Get the InstrumentImage for the form
        /// </summary>
        public InstrumentImage Image
        {
            get 
            {
                // Built on the first read from instrumentType and reused after that. Dispose
                // releases it.
                if (instrumentImage == null)
                    instrumentImage = new MsInstrumentImage(instrumentType);
                return instrumentImage; 
            }
        }

        /// <summary>
        /// Instrument ID
        /// </summary>
        public string InstrumentId
        {
            get { return instrumentId ;}  
        }

        /// <summary>
        /// Instrument instance
        /// </summary>
        public IInstrumentBase Instrument
        {
            // Null when Initialize did not get an MS interface.
            get { return iRemoteMS ;}
        }

        #endregion

        /// <summary>
        /// Show the top node 
        /// </summary>
        void ShowMSDetectorTopForm() 
        {
            // Runs when the top node is selected or when ShowForm receives the top name. LoadForms
            // is called first because it creates the top form and sets iParentForm.
            Cursor.Current = Cursors.WaitCursor;
            TraceLog.Write(TraceLevel.Info, "ShowMSDetectorTopForm  1", "MSFormManager::ShowMSDetectorTopForm");
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (MSDetectorTopForm != null)
            {
                // Painting is frozen around Show and BringToFront and released before the caption
                // is set.
                iParentForm.FreezePainting = true;
                TraceLog.Write(TraceLevel.Info, "ShowMSDetectorTopForm  2", "MSFormManager::ShowMSDetectorTopForm");
                MSDetectorTopForm.Show();
                TraceLog.Write(TraceLevel.Info, "ShowMSDetectorTopForm  3", "MSFormManager::ShowMSDetectorTopForm");
                MSDetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
                TraceLog.Write(TraceLevel.Info, "ShowMSDetectorTopForm  4", "MSFormManager::ShowMSDetectorTopForm");
            }
            TraceLog.Write(TraceLevel.Info, "ShowMSDetectorTopForm  5", "MSFormManager::ShowMSDetectorTopForm");
        }

        /// <summary>
        /// Show the GetMSReady Node
        /// </summary>
        void ShowIntelliStartMainForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            TraceLog.Write(TraceLevel.Info, "ShowIntelliStartMainForm  1", "MSFormManager::ShowIntelliStartMainForm");
            LoadForms();
            if (IntelliStartMainForm != null)
            {
                // This reduces to: show the form unless acquiring, and while acquiring show it
                // only when the "IntelliStartInProgress" setting is true. isAcquiring holds the
                // value from the last UpdateSystemGui.
                if(!MSGlobals.isAcquiring || (MSGlobals.isAcquiring && IntelliStartConfiguration.Instance.GetSetting<bool>("IntelliStartInProgress")))
                {
                    iParentForm.FreezePainting = true;
                    IntelliStartMainForm.Show();
                    IntelliStartMainForm.BringToFront();
                    iParentForm.FreezePainting = false;
                    iParentForm.SetFormCaption(string.Format("{0} {1}", this.TopFormNodeName, Resources.GetString("GetMSReadyName")));
                }
                else
                {
                    // Otherwise the form stays hidden and a message box reports that acquisition
                    // is running.
                    MessageBox.Show("Acquisition in Progress... Please wait...", "IntelliStart", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Show the MSDisplay node
        /// </summary>
        private void ShowMSDisplayForm()
        {
            // Right after the first LoadForms call the display form can still be null, because a
            // worker completion builds it. In that case nothing is shown, but the caption and
            // schematic size are still set.
            Cursor.Current = Cursors.WaitCursor;
            TraceLog.Write(TraceLevel.Info, "ShowMSDisplayForm  1", "MSFormManager::ShowIntelliStartMainForm");
            LoadForms();
            Cursor.Current = Cursors.Default;
            iParentForm.FreezePainting = true;
            // The flags are tested in the same order as in InitializeMSDisplayForm, so the branch
            // taken matches the form that was created.
            if (iRemoteMS.IsSpitfire)
            {
                if (MSDisplaySpitfireForm != null)
                {
                    MSDisplaySpitfireForm.Show();
                    MSDisplaySpitfireForm.BringToFront();
                }
            }
            else if (iRemoteMS.IsVulcan)
            {
                if (MSDisplayVulcanForm != null)
                {
                    MSDisplayVulcanForm.Show();
                    MSDisplayVulcanForm.BringToFront();
                }
            }
            else if (iRemoteMS.IsTQ)
            {
                if (MSDisplayTQForm != null)
                {
                    MSDisplayTQForm.Show();
                    MSDisplayTQForm.BringToFront();
                }
            }
            else if (iRemoteMS.IsTQD2)
            {
                if (MSDisplayTQD2Form != null)
                {
                    MSDisplayTQD2Form.Show();
                    MSDisplayTQD2Form.BringToFront();
                }
            }
            else if (iRemoteMS.IsSQD2)
            {
                if (MSDisplaySQD2Form != null)
                {
                    MSDisplaySQD2Form.Show();
                    MSDisplaySQD2Form.BringToFront();
                }
            }
            else if (iRemoteMS.IsKestrel)
            {
                if(MSDisplayKestrelForm != null)
                {
                    // The Kestrel form receives the shared status observer each time it is shown,
                    // because its constructor takes none.
                    MSDisplayKestrelForm.StatusObserver = statusObserver;
                    MSDisplayKestrelForm.Show();
                    MSDisplayKestrelForm.BringToFront();
                }
            }
            else if (iRemoteMS.IsKestrelTandem)
            {
                if (MSDisplayKestrelTandemForm != null)
                {
                    MSDisplayKestrelTandemForm.Show();
                    MSDisplayKestrelTandemForm.BringToFront();
                }
            }
            else
            {
                if (MSDisplaySQForm != null)
                {
                    MSDisplaySQForm.Show();
                    MSDisplaySQForm.BringToFront();
                }
            }
            iParentForm.FreezePainting = false;
            iParentForm.SetFormCaption(string.Format("{0} {1}", TopFormNodeName, Resources.GetString("MSDisplayName")));
            iParentForm.SetSchematicSize();
        }

        /// <summary>
        /// Shows the Interactive Display Node
        /// </summary>
        void ShowInteractiveDisplayForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            TraceLog.Write(TraceLevel.Info, "ShowInteractiveDisplayForm  1", "MSFormManager::ShowInteractiveDisplayForm");
            LoadForms();
            Cursor.Current = Cursors.Default;
            // This is the same flag set as in InitializeIdexFluidicsForm, so these instruments
            // look for the fluidics form and all others for the interactive display form. If the
            // chosen form is still null, nothing is shown or captioned.
            if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || 
                iRemoteMS.IsTQD2 || iRemoteMS.IsSQD2 ||
                iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
            {
                if (IdexFluidicsForm != null)
                {
                    iParentForm.FreezePainting = true;
                    IdexFluidicsForm.Show();
                    IdexFluidicsForm.BringToFront();
                    iParentForm.FreezePainting = false;
                    iParentForm.SetFormCaption(string.Format("{0} {1}", TopFormNodeName, Resources.GetString("InteractiveDisplayName")));
                    return;
                }
            }
            else if (InteractiveDisplayForm != null)
            {
                iParentForm.FreezePainting = true;
                InteractiveDisplayForm.Show();
                InteractiveDisplayForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(string.Format("{0} {1}", TopFormNodeName, Resources.GetString("InteractiveDisplayName")));
            }
        }

        /// <summary>
        /// Show the Manual Optimisation Node
        /// </summary>
        public void ShowManualOptimisationForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            TraceLog.Write(TraceLevel.Info, "ShowManualOptimisationForm  1", "MSFormManager::ShowManualOptimisationForm");
            LoadForms();
            Cursor.Current = Cursors.Default;
            // Spitfire and Vulcan show the form without any ion-mode check.
            if(iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
            {
                if (ManualOptimisationDisplayForm != null)
                {
                    iParentForm.FreezePainting = true;
                    ManualOptimisationDisplayForm.Show();
                    ManualOptimisationDisplayForm.BringToFront();
                    iParentForm.FreezePainting = false;
                    iParentForm.SetFormCaption(string.Format("{0} {1}", TopFormNodeName, Resources.GetString("ManualOptimisation")));
                }
            }
            else if (ManualOptimisationDisplayForm != null)
            {
                // Other types read ION_MODE from the status XML. An empty status returns early,
                // which also skips SetSchematicSize at the end.
                string xml  = iRemoteMS.MSStatusXml;
                if (string.Empty == xml)
                {
                    TraceLog.Write(TraceLevel.Error, "iRemoteMS.MSStatusXml is empty string.  Returning.", "MSFormManager::ShowManualOptimisationForm");
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode status   = doc.DocumentElement;
                string mode = status["ION_MODE"].InnerText;
                // For example, "APGC+" starts with "APGC", so the APGC warning is shown and the
                // form is disabled without being shown. Any mode outside these four shows the form
                // and re-enables it, undoing a disable from an earlier visit.
                if (mode == "ASAP+" || mode == "ASAP-" || mode == "APGC+" || mode == "APGC-")
                {
                    string message = "";
                    if (mode.StartsWith("APGC"))
                    {
                        message = Resources.GetString("IntelliStartWarning_APGCSource");
                    }
                    else if (mode.StartsWith("ASAP"))
                    {
                        message = Resources.GetString("IntelliStartWarning_ASAPSource");
                    }
                    MessageBox.Show(message, "Manual Optimization",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ManualOptimisationDisplayForm.Enabled = false;
                }
                else
                {
                    iParentForm.FreezePainting = true;
                    ManualOptimisationDisplayForm.Show();
                    ManualOptimisationDisplayForm.Enabled = true;
                    ManualOptimisationDisplayForm.BringToFront();
                    iParentForm.FreezePainting = false;
                    iParentForm.SetFormCaption(string.Format("{0} {1}", TopFormNodeName, Resources.GetString("ManualOptimisation")));
                }

            }
            iParentForm.SetSchematicSize();
        }

        /// <summary>
        /// Update controls based upon what the MSD is doing.
        /// </summary>
        private void SetOperateControl(ConsoleToolBar toolBar, bool isOffLine)
        {
            try
            {
                // The button is disabled with no instrument, while acquiring, or during an Empower
                // batch acquisition. Otherwise, in operate it shows image 1 and the standby
                // tooltip, and out of operate image 0 and the operate tooltip. Exceptions are
                // logged and leave the button as it was.
                if(iRemoteMS == null || isOffLine || MSGlobals.isEmpowerBatchAcquiring)
                {
                    toolBar.EnableButton("Operate", false);
                }
                else
                {
                    // Set control on.
                    toolBar.EnableButton("Operate", true);
                    toolBar.SetButtonImage("Operate", (iRemoteMS.IsOperate ? 1 : 0));
                    toolBar.SetButtonTooltip("Operate",
                        (iRemoteMS.IsOperate ? Resources.GetString("ToolBarButton_StandbyTooltip") : Resources.GetString("ToolBarButton_OperateTooltip")));
                }
            }
            catch(Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Update controls based upon what the MSD is doing.
        /// </summary>
        private void SetGasControl(ConsoleToolBar toolBar, bool isOffLine)
        {
            try
            {
                // Unlike the operate button, this one ignores the Empower batch flag. Image 1 with
                // the gas-off tooltip means gas is currently on.
                if(iRemoteMS == null || isOffLine)
                {
                    // Set control off.
                    toolBar.EnableButton("Gas", false);
                }
                else
                {
                    // Set control on.
                    toolBar.EnableButton("Gas", true);
                    toolBar.SetButtonImage("Gas", (iRemoteMS.IsGasOn ? 1 : 0));
                    toolBar.SetButtonTooltip("Gas",
                        (iRemoteMS.IsGasOn ? Resources.GetString("ToolBarButton_GasOffTooltip") : Resources.GetString("ToolBarButton_GasOnTooltip")));
                }
            }
            catch(Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Set the collision gas control based on what the MSD is doing.
        /// </summary>
        private void SetCollisionGasControl(ConsoleToolBar toolBar, bool isOffLine)
        {
            try
            {
                // Follows the same pattern as SetGasControl, driven by IsCollisionGasOn.
                if(iRemoteMS == null || isOffLine)
                {
                    // Set control off.
                    toolBar.EnableButton("CollisionGas", false);
                }
                else
                {
                    // Set control on.
                    toolBar.EnableButton("CollisionGas", true);
                    toolBar.SetButtonImage("CollisionGas", (iRemoteMS.IsCollisionGasOn ? 1 : 0));
                    toolBar.SetButtonTooltip("CollisionGas",
                        (iRemoteMS.IsCollisionGasOn ? Resources.GetString("ToolBarButton_CollisionGasOffTooltip") : Resources.GetString("ToolBarButton_CollisionGasOnTooltip")));
                }
            }
            catch(Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        // ILeakDetectors
        public LeakDetectorUserControl[] LeakDetControls
        {
            // One-element array whose element is null until Initialize fills it.
            get { return MSLeakDetectorControls ; }
        }
        #region IDisposable Members

        /// <summary>
        /// Dispose implementation
        /// </summary>
        /// <param name="disposing">Whether disposing or not</param>
        protected void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases anything. The finalizer passes false, so it
            // does no work.
            if (disposing)
            {
                // Disposable parent indicates disposal in progress
                if (parentForm.IsDisposed) { return ; }

                // Dispose background worker threads
                if (null != bwMSDF){ bwMSDF.Dispose();}
                // Each worker field is null when its worker was never started, for example bwIFF
                // and bwMODF on a Kestrel.
                if (null != bwIFF){ bwIFF.Dispose();}
                if (null != bwMODF){ bwMODF.Dispose();}

                // Dispose forms, if we're here they haven't been already
                if ((null != MSDetectorTopForm) && (!MSDetectorTopForm.IsDisposed)) MSDetectorTopForm.Dispose();
                // The IsDisposed checks stop a second Dispose call on forms that were already
                // disposed elsewhere.
                if ((null != IntelliStartMainForm) && (!IntelliStartMainForm.IsDisposed)) IntelliStartMainForm.Dispose();
                if ((null != IdexFluidicsForm) && (!IdexFluidicsForm.IsDisposed)) IdexFluidicsForm.Dispose();
                if ((null != InteractiveDisplayForm) && (!InteractiveDisplayForm.IsDisposed)) InteractiveDisplayForm.Dispose();
                if ((null != ManualOptimisationDisplayForm) && (!ManualOptimisationDisplayForm.IsDisposed)) ManualOptimisationDisplayForm.Dispose();
                if ((null != MSDisplaySQForm) && (!MSDisplaySQForm.IsDisposed)) MSDisplaySQForm.Dispose();
                if ((null != MSDisplayTQForm) && (!MSDisplayTQForm.IsDisposed)) MSDisplayTQForm.Dispose();
                if ((null != MSDisplaySQD2Form) && (!MSDisplaySQD2Form.IsDisposed)) MSDisplaySQD2Form.Dispose();
                if ((null != MSDisplayTQD2Form) && (!MSDisplayTQD2Form.IsDisposed)) MSDisplayTQD2Form.Dispose();
                if ((null != MSDisplayKestrelForm) && (!MSDisplayKestrelForm.IsDisposed)) MSDisplayKestrelForm.Dispose();
                if ((null != MSDisplayKestrelTandemForm) && (!MSDisplayKestrelTandemForm.IsDisposed)) MSDisplayKestrelTandemForm.Dispose();
                if ((null != MSDisplaySpitfireForm) && (!MSDisplaySpitfireForm.IsDisposed)) MSDisplaySpitfireForm.Dispose();
                if ((null != MSDisplayVulcanForm) && (!MSDisplayVulcanForm.IsDisposed)) MSDisplayVulcanForm.Dispose();
                if ((null != instrumentImage) && (!instrumentImage.IsDisposed)) instrumentImage.Dispose();

                // isKestrel is set only by LoadForms, so when LoadForms never ran, the
                // IntelliStart configuration is still released here.
                if (!isKestrel)
                {
                    // Free up the out-of-process intellistart configuration singleton.
                    IntelliStartConfiguration.Instance.Dispose();
                }
            }
        }

        /// <summary>
        /// IDisposable interface
        /// </summary>
        public void Dispose()
        {
            // Always dispose all owned disposables
            Dispose(true);
            // The finalizer is not needed once everything has been released explicitly.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~MSFormManager()
        {
            // Dispose(false) performs no work.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// To refresh UI when some values are restored by Xprocflow
        /// </summary>
        public void ReloadIntelliStartMainFormAnalysisDropDown()
        {
            // Requires IntelliStartMainForm, which exists only after LoadForms has run on a
            // non-Kestrel instrument.
            this.IntelliStartMainForm.UpdateAnalysisTypeDropDown();
        }
    }


}
