using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Form manager for column console.
	/// </summary>
	public class ColumnFormManager : IFormManager
	{
        #region Class Variables

        private ColumnTopForm columnTopForm;               // The top form
		private ColumnDocumentForm columnDocumentForm;   // The document form
        private IRemoteSM iRemoterFTN;
        private bool useLongName = false;                   // flag to decide to prepare a system name for the navigator by serialNumber or instrumentName
        private IParentForm iParentForm = null;
        private String tempFolderSystem;

         // Streams that the forms are read from
		private Stream nfdoc = null;

		private Form parentForm;
		private EventHandler showSystem;
		private EventHandler showPage;
		private ICounterControl[] counterControls = null;
		private InstrumentImage instrumentImage = null;
        String serialNumber = string.Empty;
        String smShortName = string.Empty;
        private object syncObject = new object();
        #endregion

        #region Constructor

        /// <summary>
        /// Form manager for column console.
        /// </summary>
        public ColumnFormManager()
        {            
            // By default documents are looked up in the user's temp folder. When the system style
            // has a name, a subfolder of that name is used instead, and the QC pages look for
            // columnQC.html and batchQC.html there.
            string tempPath = System.IO.Path.GetTempPath();
            tempFolderSystem = tempPath;
            if (Globals.systemStyle.Name != null)
            tempFolderSystem = System.IO.Path.Combine(tempPath, Globals.systemStyle.Name);

        }
        #endregion
        #region IFormManager Members

        /// <summary>
		/// Initializes the form manager.  This must be called before using the manager.
		/// </summary>
		/// <param name="instId">Instrument id</param>
		/// <param name="mdiParentForm">The Form that is the Parent of the System Forms Interface</param>
		/// <param name="showSystemHandler">Callback for showing the system display</param>
		/// <param name="showPageHandler">Callback for showing the Main page</param>
		public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;
            // For example, "Col@SM#42" gives remote "SM#42", serialNumber "42" and smShortName
            // "SM". With no "@", remote is the whole id. serialNumber stays empty when "#" is
            // missing or at index 0.
            int atIndex = instrumentId.IndexOf("@");
            string remote = instrumentId.Remove(0, atIndex + 1);
            // The remote interface is fetched only here, and most members use it. Initialize must
            // therefore run before callbacks, navigator nodes, names, counters or the image are
            // requested.
            iRemoterFTN = (IRemoteSM)Globals.s_IRemote.GetRemoteInterface(remote);
            int pndIndex = instrumentId.IndexOf("#");
            if (pndIndex > 0)
                serialNumber = instrumentId.Remove(0, pndIndex + 1);
            int remotePndIndex = remote.IndexOf("#");
            if (remotePndIndex > 0)
                smShortName = remote.Remove(remotePndIndex,remote.Length - remotePndIndex);
            else
                smShortName = remote;

        }
     
        /// <summary>
		/// Registers the callback methods with the navigator for handling events from the System Navigator Display
        /// called by the Instrument Manager.
        /// </summary>
		/// <param name="navigatorTree">Instance of the TreeView Control used in the Navigator</param>
		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
            // Navigator pages are registered only for the CH30A_3 module type; other types get no
            // callbacks.
            if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CH30A_3)
            {
                // Callback keys are built from English resource names as "parent|child". They must
                // match the English node Names set in GetSubSystemNavigatorNode, whatever the UI
                // language.
                using (new EnglishResourceContext())
                {
                    String columnName = Resources.GetString("ColumnName");
                    navigatorTree.SetCallback(columnName, new ConsoleTreeView.TreeViewDelegate(ShowColumnTopForm));
                    navigatorTree.SetCallback(columnName + "|" + Resources.GetString("ColumnQCName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnQCForm));
                    navigatorTree.SetCallback(columnName + "|" + Resources.GetString("BatchQCName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnBatchQCForm));
                    navigatorTree.SetCallback(columnName + "|" + Resources.GetString("CareAndUseName"), new ConsoleTreeView.TreeViewDelegate(ShowColumnCareAndUse));
                }
            }
		}

		/// <summary>
		/// Provide top-level TreeNode for System portion of the Navigator Display. Including any child nodes
		/// is optional.  Note: Omit this method from IFormManager inherited classes for instruments that
		/// do not have System Tabs.
		/// </summary>
		/// <param name="configuration">instrument's configuration</param>
		/// <returns>Instance of a top level TreeNode for System Modules</returns>
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
            TreeNode configNode = null;
            if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CH30A_3)
            {
                String colQCName = Resources.GetString("ColumnQCName");
                TreeNode colQCNode = new TreeNode(colQCName);
                colQCNode.Name = colQCName;
                String batchQCName = Resources.GetString("BatchQCName");
                TreeNode batchQCNode = new TreeNode(batchQCName);
                batchQCNode.Name = batchQCName;
                String careAndUseName = Resources.GetString("CareAndUseName");
                TreeNode careAndUseNode = new TreeNode(careAndUseName);
                careAndUseNode.Name = careAndUseName;

                TreeNode[] configChildren = { colQCNode, batchQCNode, careAndUseNode };
                // Node Text stays in the current UI language. The Names are then reset to English
                // below, so they match the callback keys from RegisterCallbacks.
                configNode = new TreeNode(TopFormNodeName, configChildren);
                using (new EnglishResourceContext())
                {
                    colQCNode.Name = Resources.GetString("ColumnQCName");
                    batchQCNode.Name = Resources.GetString("BatchQCName");
                    careAndUseNode.Name = Resources.GetString("CareAndUseName");
                    configNode.Name = TopFormNodeName;
                }//EnglishResourceContext
            }
            // Null is returned for every module type other than CH30A_3, so no System node is
            // added for them.
            return configNode;
		}

		/// <summary>
		/// Loads all Forms for Instrument. Note: Load any forms that will be returned by any other method.
		/// Any exceptions should be propagated.  Note: Omit this method for instruments that do not implement
        /// System Forms
        /// called by the Instrument Manager and caches the forms.
        /// </summary>
		public void LoadForms()
		{
            // Cache the parent interface
			iParentForm = (IParentForm)parentForm;
            // Each form is created at most once and then reused. The lock stops two callers from
            // each creating their own instance.
            lock (syncObject)
            {
                // Load top-level form.
                if (columnTopForm == null)
                {
                    columnTopForm = new ColumnTopForm(iRemoterFTN);
                    columnTopForm.MdiParent = parentForm;
                    columnTopForm.Dock = DockStyle.Fill;
                    // Toolbar clicks on both forms go to the showSystem callback passed to
                    // Initialize.
                    columnTopForm.toolbar.ToolButtonClick += showSystem;
                }
               

                // Load Document Form.
                if (columnDocumentForm == null)
                {
                    // The document form is created after the top form because its constructor asks
                    // the top form for its menu.
                    columnDocumentForm = new ColumnDocumentForm(columnTopForm);
                    columnDocumentForm.MdiParent = parentForm;
                    columnDocumentForm.Dock = DockStyle.Fill;
                    columnDocumentForm.toolbar.ToolButtonClick += showSystem;
                }
            }
		}

		/// <summary>
		/// Name for Instrument to used in Navigator - Optional, omit from IFormManager inherited classes
		/// that do not have System tabs
		/// </summary>
		public string TopFormNodeName
		{
            get
            {
                // The name is recomputed on every call, so it follows the current UI language and
                // the UseLongName setting. For module types other than CH30A_3 it is empty.
                if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CH30A_3)
                {
                    if (useLongName)
                        return string.Format(Resources.GetString("ColumnName") + " ( s/n ({0})",serialNumber);
                    else
                        return Resources.GetString("ColumnName");
                }
                else
                    return string.Empty;
            }
		}

		/// <summary>
		/// Provides opportunity for form manager to use alternate naming for the instrument (Full name with 
		/// serial number) - Optional, omit from IFormManager inherited classes that do not have System Tabs.
		/// </summary>
		public bool UseLongName
		{
			set	{ useLongName = value; }
		}

		/// <summary>
		/// Show the requested Form in the MDI forms area.
		/// </summary>
		/// <param name="formName">Name of form to show</param>
		public void ShowForm(string formName)
		{
            // Names are compared in the current UI language, unlike the English keys used for
            // navigator callbacks.
            if (formName == TopFormNodeName)
                ShowColumnTopForm();
            else if (formName == Resources.GetString("ColumnQCName"))
                ShowColumnQCForm();
            else if (formName == Resources.GetString("BatchQCName"))
                ShowColumnBatchQCForm();
            else if (formName == Resources.GetString("CareAndUseName"))
                ShowColumnCareAndUse();
		}

		/// <summary>
		/// Returns array of additional forms belonging to this instrument is displayed.
		/// </summary>
		public string[] AdditionalForms
		{
            // Null means this instrument has no additional forms.
            get { return null; }
		}

		/// <summary>
		/// Adds the System's tool bar to the master ToolBar List.
		/// This will only be called if the form manager returns an instance of the ConsoleToolBarManager
		/// through the GetOrAddProperty(ToolBarManagerPropertyName) method call.
		/// </summary>
		/// <param name="toolBar">The ToolBar object used by the System Manager for adding buttons</param>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
		}

		/// <summary>
		/// Adds the System's menu to the master menu.
		/// </summary>
		/// <param name="systemMenu">The Master Menu object, the System will add it's menu to this object</param>
		public void SetSystemMenu(MenuControl systemMenu)
		{
		}

		/// <summary>
		/// Update the Gui elements of the System.
		/// </summary>
		public void UpdateSystemGui()
		{
		}

		/// <summary>
		/// Converts a given XML string to a plain TEXT string.
		/// Check to see if this instrument supports XML export to string.
		/// </summary>
		/// <param name="xmlIn">String containing XML</param>
		/// <param name="textOut">Destination string of converted XML</param>
		/// <returns>True if the transformation is successful, else false.</returns>
		public bool XmlToText(string xmlIn, out string textOut)
		{
            // Default to empty.
            textOut = "";
            return false;
		}

		/// <summary>
		/// Returns an instance of a panel control that will be displayed on the master “Instrument Panel Control” in
		/// the Controls Tab.  Provide instrument-specific UI elements, if desired to this panel.
		/// Note: This method should return null if no control panel is necessary.
		/// </summary>
		public UserControl ControlPanel
		{
			get { return null; }
		}

		/// <summary>
		/// Returns an instance of a panel control that will be displayed on the master “Instrument Status Control” in
		/// the Status Tab.  Provide instrument-specific UI elements, if desired to this panel.
		/// Note: This method should return null if no control panel is necessary.
		/// </summary>
		public UserControl StatusControl
		{
			get { return null; }
		}

		/// <summary>
		/// Returns instances of PMI method parameter controls that will be displayed in the Counters Form.
		/// Note: This method should return an empty list if no counters are available.
		/// </summary>
		public ICounterControl[] CounterControls
		{
			get 
			{ 
				// Always create a new list if null (but only if there are counters in the list).
				if (counterControls == null)
				{
					// The counter list is built on first use and then cached. It holds a single
					// injection-count counter.
					counterControls = new ICounterControl[]  { new ColumnInjectionCountCounterControl(iRemoterFTN) };
				}
				return counterControls; 
			}
		}

		/// <summary>
		/// Returns the Instrument Manager used to accesss data and method
		/// calls made to the Instrument Server
		/// </summary>
		public IInstrumentBase Instrument
		{
            get { return null; }
		}

		/// <summary>
		/// Returns an instance of an image for displaying instrument state.
		/// </summary>
		public InstrumentImage Image
		{
			get
			{
				// moduleName is read on every call, even when an image is already cached.
				String moduleName = identityInfo.FilenameRoot;

                // The image is chosen once from the module type at first access. A later change in
                // module type does not replace it.
                if (instrumentImage == null)
                {
                    if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CH_1)
                    {
                        instrumentImage = new AllianceCHInstrumentImage(AcquityResources.GetICSEnumeration(moduleName, "tColumnModuleType", "CH_1"));
                    }
                    else if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CHC_2)
                    {
                        instrumentImage = new AllianceCHInstrumentImage(AcquityResources.GetICSEnumeration(moduleName, "tColumnModuleType", "CHC_2"));
                    }
                    else if (iRemoterFTN.ColumnModuleType == ServerLibEnum.ColumnModuleType.CH30A_3)
                    {
                        instrumentImage = new CH30AInstrumentImage(AcquityResources.GetICSEnumeration(moduleName, "tColumnModuleType", "CH30A_3"));
                    }
                    else
                        instrumentImage = new ColumnInstrumentImage(string.Format("{0}_{1}",iRemoterFTN.Name, TopFormNodeName));
                }
				return instrumentImage;
			}
		}

		/// <summary>
		/// Instrument id
		/// </summary>
		public string InstrumentId
		{
			get { return instrumentId; }
		}

        /// <summary>
        /// This holds "Column" until Initialize replaces it with the id passed in.
        /// </summary>
        private string instrumentId = "Column";
        private IdentityInfo identityInfo = Identity.Info();

        #region InstrumentController Event Handlers

        private void ShowColumnTopForm()
        {
            // The wait cursor covers only form loading and is reset before the form is shown.
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (columnTopForm != null)
            {
                // Parent repainting is frozen while the top form is shown and brought to the
                // front, then resumed.
                iParentForm.FreezePainting = true;
                columnTopForm.Show();
                columnTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        private void ShowColumnQCForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (columnDocumentForm != null)
            {
                // The header is copied from the top form each time the page opens, so it shows the
                // current column values.
                columnDocumentForm.SetHeader(columnTopForm.ColumnName, columnTopForm.PartNumber, columnTopForm.SerialNumber);
                columnDocumentForm.Show();
                columnDocumentForm.BringToFront();
                string fileName = Path.Combine(tempFolderSystem, "columnQC.html");
                if(File.Exists(fileName))
                    columnDocumentForm.Document = "file:///" + fileName;
                else
                {
                    // When neither the file nor the stream is present, Document is not set and the
                    // browser keeps showing its previous page.
                    if (nfdoc != null)
                    {
                        //Create a StreamReader object to read the files
                        StreamReader sr = new StreamReader(nfdoc);
                        //Read the document file. This file is the eml form
                        string strDoc = sr.ReadToEnd();
                        columnDocumentForm.Document = "about:" + strDoc;
                    }
                }
                
                iParentForm.SetFormCaption(Resources.GetString("ColumnQCName"));
            }
        }

        private void ShowColumnBatchQCForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (columnDocumentForm != null)
            {
                columnDocumentForm.SetHeader(columnTopForm.ColumnName, columnTopForm.PartNumber, columnTopForm.SerialNumber);
                columnDocumentForm.Show();
                columnDocumentForm.BringToFront();
                string fileName = Path.Combine(tempFolderSystem, "batchQC.html");
                if (File.Exists(fileName))
                    columnDocumentForm.Document = "file:///" + fileName;
                else
                {
                    if (nfdoc != null)
                    {
                        //Create a StreamReader object to read the files
                        StreamReader sr = new StreamReader(nfdoc);
                        //Read the document file. This file is the eml form
                        string strDoc = sr.ReadToEnd();
                        columnDocumentForm.Document = "about:" + strDoc;
                    }
                }
                iParentForm.SetFormCaption(Resources.GetString("BatchQCName"));
            }
        }

        private void ShowColumnCareAndUse()
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadForms();
            Cursor.Current = Cursors.Default;
            if (columnDocumentForm != null)
            {
                columnDocumentForm.SetHeader(columnTopForm.ColumnName, columnTopForm.PartNumber, columnTopForm.SerialNumber);
                columnDocumentForm.Show();
                columnDocumentForm.BringToFront();
                // The care-and-use URL is read from a read-only HKLM key named by the short name
                // taken from the instrument id. A missing key leaves the previous page showing.
                string key = @"Software\Talrelor\Instruments\" + smShortName;
                string vName = "CareAndUseURL";
                using (RegistryKey instrReg = Registry.LocalMachine.OpenSubKey(key, false))
                {
                    if (instrReg != null)
                        columnDocumentForm.Document = instrReg.GetValue(vName, string.Empty).ToString();
                }
                iParentForm.SetFormCaption(Resources.GetString("CareAndUseName"));
            }
        }
        #endregion
        #endregion
    }
}
