using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    public class SFCFormManager : IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments
    {
        #region Instance Variables

        /// <summary>
        /// This sets how many leak-detector controls LeakDetControls creates.
        /// </summary>
        const int leakDetCount = 1;

        // Forms
        private SFCManagerTopForm sfcManagerTopForm = null;
        private SFCSchematicForm sfcSchematicForm = null;
        
        //The Remote reference to the CCM server:
        protected IRemoteSFC iRemoteSFC = null;

        private string tempFolderSystem;
        private bool useLongName = false;
        
        private IParentForm iParentForm;
        private System.Windows.Forms.Form   parentForm  = null;
        private System.EventHandler showSystem          = null;
        private System.EventHandler showPage            = null;
        private Object syncObject                       = new object();
        private ICounterControl[] counterControls = null;
        private string serialNumber = string.Empty;
        private InstrumentImage instrumentImage = null;
        private LeakDetectorUserControl[] leakDetControls = null;
        private string instrumentId = "CCM";

        /// <summary>
        /// store console call's arguments (i.e., whether we should be in simulation mode)
        /// </summary>
        private string consoleArgs = string.Empty;

        private SFCStartupSettings cmStartupSettings = null;
        
        private Thread startupThread = null;

        private enum Stage
        {
            Null = 0,
            SettingMethod = 1
        }

        private SFCControlPanel         controlPanel    = null;
        private System.Windows.Forms.UserControl statusControl = null;

        private Stage startupStage = Stage.Null;
        private StState startupState;


        // Message Log
        private MessageLog log = null;

        private IdentityInfo identityInfo = Identity.Info();

        #endregion

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public SFCFormManager()  // ctor
        {
            // The temp path gets the system style name as a subfolder when one is set, otherwise
            // the bare temp path is used.
            string localFolder = System.IO.Path.GetTempPath();
            tempFolderSystem = localFolder;
            if (Globals.systemStyle.Name != null)
            {
                tempFolderSystem = System.IO.Path.Combine(localFolder, Globals.systemStyle.Name);
            }
         }//ctor

        #endregion

        #region IFormManager Members

        /// <summary>
        /// handler for initializing form manager
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="mdiParentForm"></param>
        /// <param name="showSystemHandler"></param>
        /// <param name="showPageHandler"></param>
        public void Initialize(string      instId,
                               Form        mdiParentForm,
                               EventHandler showSystemHandler,
                               EventHandler showPageHandler)
        {
            // Initialize must run before any other member, because nearly all of them use the
            // handlers and the remote interface stored here.
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;

            // Get remote instrument interface
            iRemoteSFC = (IRemoteSFC)Globals.s_IRemote.GetRemoteInterface(instId);
            // ProductName takes the short or long node name depending on useLongName at this
            // moment, so UseLongName has to be set before Initialize for the remote side to see
            // the long form.
            iRemoteSFC.ProductName = TopFormNodeName;

            //Parse the serialNumber out of the instId
            int start = instId.IndexOf("#");
            if (start > 0)
            {
                serialNumber = instId.Remove(0, start + 1);
            }
            instrumentId = instId;
        }// Initialize Load

        /// <summary>
        /// Register call backs with the Navigator Tree.
        /// </summary>
        /// <param name="navigatorTree"></param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Callbacks are keyed by node Name. GetSubSystemNavigatorNode builds those Names under
            // the same English context, so the keys match whatever the UI language is.
            using (new EnglishResourceContext())
            {
                navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowSFCManagerTopForm));
                // The sub-node key is the parent name and the child name joined by '|'.
                navigatorTree.SetCallback(TopFormNodeName +"|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowSFCSchematicForm));
            }
        }

        /// <summary>
        /// sub-system navigation tree 
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public System.Windows.Forms.TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // The display text uses the current UI language. The Name is overwritten below with
            // the English string so callback lookups stay language-independent.
            string displayName = Resources.GetString("InteractiveDisplayName");
            TreeNode statusNode = new TreeNode(displayName);
            statusNode.Name = displayName;
            
            TreeNode[] subNodes = new TreeNode[] { statusNode };

            TreeNode root = new TreeNode(TopFormNodeName, subNodes);
            using(new EnglishResourceContext())
            {
                root.Name = TopFormNodeName;
                statusNode.Name = Resources.GetString("InteractiveDisplayName");
            }
           
            return root;
        }


        /// <summary>
        /// Handler for loading forms.
        /// </summary>
        public void LoadForms()
        {
            try
            {
                // iParentForm is assigned only here, so the Show methods call LoadForms before
                // they touch it.
                iParentForm = (IParentForm)(this.parentForm);

                // The lock stops two callers from each building a form. Every form is created once
                // and then reused.
                lock (syncObject)
                {
                    if (this.sfcManagerTopForm == null)
                    {
                        this.sfcManagerTopForm = new SFCManagerTopForm(this.iRemoteSFC);
                        this.sfcManagerTopForm.MdiParent = this.parentForm;
                        this.sfcManagerTopForm.Dock = DockStyle.Fill;
                        this.sfcManagerTopForm.toolbar.ToolButtonClick += this.showSystem;
                    }
                   // The schematic form takes the top form as an argument, so it has to be built
                   // after it.
                   if (this.sfcSchematicForm == null)
                    {
                        this.sfcSchematicForm = new SFCSchematicForm(this.sfcManagerTopForm, this.iRemoteSFC);
                        this.sfcSchematicForm.MdiParent = this.parentForm;
                        this.sfcSchematicForm.Dock = DockStyle.Fill;
                        this.sfcSchematicForm.toolbar.ToolButtonClick += this.showSystem;
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "SFCFormManager.LoadForms");
            }
        }//LoadForms

        /// <summary>
        /// The name used for the top form node.
        /// </summary>
        public string TopFormNodeName
        {
            get
            {
                if (useLongName)
                {
                    // Both resource strings are joined first and then formatted as one, so the
                    // serial number fills a placeholder that can sit in either part.
                    return string.Format(Resources.GetString("SFCManagerName") + Resources.GetString("SFCSerialNumber"), serialNumber); 
                }
                else
                {
                    return Resources.GetString("SFCManagerName");
                }
            }
        }// TopFormNodeName

        /// <summary>
        /// Uses long name.
        /// </summary>
        public bool UseLongName
        {
            set
            {
                this.useLongName = value;
            }
        }//UseLongName

        /// <summary>
        /// Handler for dealing with a double click event.
        /// </summary>
        /// <param name="formName"></param>
        public void ShowForm(string formName)
        {
            // The formName is compared with the current top node name, which depends on
            // useLongName and the serial number.
            if (formName == this.TopFormNodeName)
            {
                ShowSFCManagerTopForm();
                return;
            }

            if (formName == Resources.GetString("InteractiveDisplayName"))
            {
                ShowSFCSchematicForm();
            }
        }//ShowForm


        /// <summary>
        /// Gets the Additional forms.
        /// </summary>
        public string[] AdditionalForms
        {
            get { return new string[0]; } // No additional form available.
        }//AdditionalForms

        /// <summary>
        /// Sets the tool bar.
        /// </summary>
        /// <param name="toolBar"></param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
            string name = iRemoteSFC.Name;
    
        }//SetSystemToolBar

        /// <summary>
        /// Sets the System Menu.
        /// </summary>
        /// <param name="systemMenu"></param>
        public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
        {
        }//SetSystemMenu

        /// <summary>
        /// Update System GUI.
        /// </summary>
        public void UpdateSystemGui()
        {
            // Both LED values keep their defaults when the status XML is missing, malformed or has
            // no LedState element, because the parse runs inside the try.
            string ledQuiet = "Green";
            string ledFault =  "Red Flashing";

            try
            {
                 string statusIn = iRemoteSFC.StatusXml;
                 XmlDocument doc = new XmlDocument();
                 doc.LoadXml(statusIn);
                 XmlNode node = doc.DocumentElement;

                 ledFault = node["LedState"].InnerText;
            }
            catch(Exception)
            {
                
            }

            // The image exists only after Image has been read once. Until then there is no LED to
            // update.
            if (this.instrumentImage != null)
            {
                this.instrumentImage.ToolTipText = this.iRemoteSFC.RoleID;
                this.instrumentImage.UpdateLedStates(new string[] { ledQuiet, ledFault });
            } 


         }

        /// <summary>
        /// convert XML into textual for a Method object
        /// </summary>
        /// <param name="xmlIn">input XML string to be converted</param>
        /// <param name="textOut">if success, return converted textual string</param>
        /// <returns>true if success; false if failure</returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            bool returnVal = false;
            textOut = string.Empty;

            try
            {
                #region get object class name
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                XmlNode node = doc.DocumentElement;

                // The root element name of the method XML selects the handling class through the
                // identity data. An empty result means the root is unknown and the method returns
                // false.
                string fullClassName = identityInfo.GetXmlTypeEntityBySibling("RootElement", node.Name, "Class");
                #endregion

                if(!String.IsNullOrEmpty(fullClassName))
                {
                    #region call class member method XmlToText()
                    const string nameSpace = "ElveZa.";
                    // Only types in this assembly under this namespace can be found. If the type
                    // or its static XmlToText(string) is not found, a null is dereferenced and the
                    // catch returns false with empty text.
                    fullClassName = nameSpace + fullClassName;
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    Type type = assembly.GetType(fullClassName);
                    System.Reflection.MethodInfo getMethodInfo = type.GetMethod("XmlToText",
                        new Type[] {typeof(string)});
                    object obj = getMethodInfo.Invoke(null,new object[]{xmlIn});
                    #endregion
                    #region process returning value
                    textOut = obj as string;
                    if(!string.IsNullOrEmpty(textOut))
                    {
                        // assume failure if xml is not returned
                        if (textOut[0] != '<')
                        {
                            returnVal = true;
                        }
                    }
                    #endregion
                }
            }
            catch
            {
                textOut = "";
                returnVal = false;
            }

            return returnVal;
        }


        #endregion

        #region IFormManager2 members

        public UserControl ControlPanel
        {
            get
            {
                // The panel is created once and connects using the console arguments as they stand
                // on first access. ConsoleArguments therefore has to be set before this getter is
                // first read.
                if (this.controlPanel == null)
                {
                    this.controlPanel = new SFCControlPanel(this.instrumentId);
                    this.controlPanel.UseLongName = this.useLongName;
                    this.controlPanel.RoundedCorners = true;
                    this.controlPanel.ConnectToServer(this.ConsoleArguments);
                }
                return this.controlPanel;
            }
        }
        public UserControl StatusControl
        {
            get
            {
                // The long-name choice is captured at creation. Later changes to UseLongName do
                // not reach an existing status control.
                if (this.statusControl == null)
                    this.statusControl = new SFCStatusControl(this.iRemoteSFC, this.useLongName);

                return this.statusControl;
            }
        }

        public ICounterControl[] CounterControls
        {
            get { return this.counterControls; }
        }

        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                try
                {
                    // The status XML is parsed before the controls are created. If reading or
                    // parsing fails on the first call, creation is skipped and null is returned; a
                    // later call tries again.
                    string statusIn = this.iRemoteSFC.StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusIn);
                    XmlNode node = doc.DocumentElement;

                    if (this.leakDetControls == null)
                    {
                        // One control per leak detector, numbered from 0 by Index.
                        this.leakDetControls = new LeakDetectorUserControl[SFCFormManager.leakDetCount];
                        for (int i = 0; i < SFCFormManager.leakDetCount; i++)
                        {
                            this.leakDetControls[i] = new LeakDetectorUserControl();
                            this.leakDetControls[i].Index = i;
                            this.leakDetControls[i].InstrumentId = this.InstrumentId;
                            this.leakDetControls[i].Name = Resources.GetString("SFCManagerName");
                            // The cast yields null when the remote object does not implement
                            // ILeakDetector.
                            this.leakDetControls[i].LeakDetector = this.iRemoteSFC as ILeakDetector;
                        }
                    }                
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "SFCFormManager");
                }

                return this.leakDetControls;
            }
        }
        public IInstrumentBase Instrument
        {
            get { return this.iRemoteSFC; }
        }

        /// <summary>
        /// gets the graphic image used to represent the instrument
        /// </summary>
        public InstrumentImage Image
        {
            get
            {
                // The image is created once from the remote name and then shared with
                // UpdateSystemGui for LED updates.
                if (this.instrumentImage == null)
                    this.instrumentImage = new CmInstrumentImage(this.iRemoteSFC.Name);

                return this.instrumentImage;
            }
        }

        public string InstrumentId
        {
            get { return this.instrumentId; }
        }

        /// <summary>
        /// Display the SFCManager Top Form.
        /// </summary>
        private void ShowSFCManagerTopForm()
        {
            // The wait cursor covers form creation. LoadForms catches its own exceptions, so the
            // default cursor is always restored.
            Cursor.Current = Cursors.WaitCursor;
            this.LoadForms();
            Cursor.Current = Cursors.Default;

            // Painting is frozen while the form is shown and raised, which avoids a visible redraw
            // of the MDI area between the two steps.
            this.iParentForm.FreezePainting = true; 
            if (this.sfcManagerTopForm != null)
            {
                this.sfcManagerTopForm.Show();
                this.sfcManagerTopForm.BringToFront();
            }
            this.iParentForm.FreezePainting = false;
            this.iParentForm.SetFormCaption(TopFormNodeName);
        }//ShowSFCManagerTopForm

        /// <summary>
        /// Display the SFCSchematic for this form.
        /// </summary>
        private void ShowSFCSchematicForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.LoadForms();
            Cursor.Current = Cursors.Default;

            // Nothing happens when the schematic form could not be created. In that case caption
            // and size stay unchanged.
            if (this.sfcSchematicForm != null)
            {
                this.iParentForm.FreezePainting = true; 
                this.sfcSchematicForm.Show();
                this.sfcSchematicForm.BringToFront();
                this.iParentForm.FreezePainting = false;
                this.iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                this.iParentForm.SetSchematicSize();
            }
        }//ShowSFCSchematicForm



        /// <summary>
        /// access to Console Arguments
        /// </summary>
        public string ConsoleArguments
        {
            get
            {
                return this.consoleArgs;
            }
            set
            {
                this.consoleArgs = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets a user control panel for viewing and controlling the
        /// device administration parameters.
        /// </summary>
        public System.Windows.Forms.UserControl CharacterizeControl
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a user control panel for equilibration; none is provided.
        /// </summary>
        public System.Windows.Forms.UserControl EquilControl
        {
            get { return null; }
        }


        /// <summary>
        /// Gets a parameter associated with one of the controls provided by
        /// this interface.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string Get(string parameter)
        {
            return null;
        }

        public void LoadSettings()
        {
        }

        /// <summary>
        /// gets and sets message log
        /// </summary> 
        public MessageLog Log
        {
            get
            {
                return this.log;
            }
            set
            {
                this.log = value;
            }
        }

        /// <summary>
        /// Gets a user control panel for viewing and controlling the
        /// purge parameters.
        /// </summary>
        public System.Windows.Forms.UserControl PrimeControl
        {
            get { return null; }
        }


        /// <summary>
        /// Sets the value of a parameter associated with one of the 
        /// controls provided by this interface.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="value"></param>
        public void Set(string parameter, string value)
        {
        }

        /// <summary>
        /// Updates the data with information received from the controls
        /// by this interface.
        /// </summary>
        /// <param name="readFromForms"></param>
        public void UpdateData(bool readFromForms)
        {
        }

        /// <summary>
        /// Validates all the settings in the contained controls.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Validate(out string msg)
        {
            msg = "";

            return true;
        }

        /// <summary>
        /// Gets an Xmldocument of instrument properties
        /// </summary>
        public System.Xml.XmlDocument doc
        {
            get { return new System.Xml.XmlDocument(); }
        }

        #region Startup Monitor

        /// <summary>
        /// Updates the startup state.
        /// </summary>
        /// <param name="newState"></param>
        private void SetState(ElveZa.Remote.StState newState)
        {
            // Only real changes are logged. Posting requires Log to be set first.
            if (this.startupState != newState)
            {
                log.Post(this, "In Stage " + this.startupStage.ToString() + ", changing state from " + this.startupState.ToString() + " to " + newState.ToString());
                this.startupState = newState;
            }
        }

        #endregion

        /// <summary>
        /// gets a panel that is half-projected out
        /// </summary>
        /// <param name="height"> height of panel </param>
        /// <param name="width"> width of panel </param>
        /// <returns> formatted panel </returns>
        public System.Windows.Forms.Panel ControlPanelViewPort(int height, int width)
        {
            Panel pan = new Panel();
            pan.Height = height;
            pan.Width = width;
            // This is the same cached control panel instance. Adding it here moves it out of any
            // earlier parent container.
            UserControl rpUcMain = this.ControlPanel;
            // The negative offsets push the control's left edge 3 pixels and top edge 2 pixels
            // outside the panel, so those strips are clipped.
            rpUcMain.Left = -3;
            rpUcMain.Top = -2;
            pan.Controls.Add(rpUcMain);
            return pan;
        }

        public IParameterControl FlowControl
        {
            get { return null; }
        }
    }//SFCFormManager
}
