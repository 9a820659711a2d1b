using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Menus;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Shared implementation of the ELSD Form Manager
    /// </summary>
    public class ELSDFormManager : ILeakDetectors, IConsoleArguments, IStartupFormManager, ElveZa.Remote.IStartup, IFormManager2, IFormManager
    {
        /// <summary>
        /// Sizes the array built in LeakDetControls; indices run from 0 to leakDetCount - 1.
        /// </summary>
        const int leakDetCount = 1;

        #region members
        // forms
        private ELSDDetectorTopForm ELSDDetectorTopForm = null;
        private ELSDSchematicForm ELSDSchematicForm = null;
        // the remote ELSD interface
        private IRemoteELSD iRemoteELSD = null;
        // the machine serial number
        private string serialNumber = string.Empty;
        // view properties
        private bool useLongName = false;
        // the main form
        private IParentForm iParentForm = null;

        /// <summary>
        /// Guards the one-time creation of the two forms in LoadForms.
        /// </summary>
        private object syncObject = new object();


        private Form parentForm = null;
        private EventHandler showSystem = null;
        private EventHandler showPage = null;

        private ICounterControl[] counterControls;
        private LeakDetectorUserControl[] leakDetControls;

        private ConsoleToolBar systemToolBar;

        private ElsdStartupSettings startupSettings = null;
        private CoreElsdEquilControl equilControl = null;
        private MessageLog log = null;


        #endregion members
        /// <summary>
        /// class constructor
        /// </summary>
        public ELSDFormManager()
        {
        }


        #region IFormManager members

        private InstrumentImage instrumentImage = null;
        // the machine instrument Id (product type + serial number) e.g. ELSD #Y27
        private string instrumentId = "ELSD";

        /// <summary>
        /// Initialize forms, get the remote ELSD instrument
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="mdiParentForm"></param>
        /// <param name="showSystemHandler"></param>
        /// <param name="showPageHandler"></param>
        public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
        {
            parentForm = mdiParentForm;
            showSystem = showSystemHandler;
            showPage = showPageHandler;
            instrumentId = instId;

            // With `as`, a remote interface that is not IRemoteELSD gives null, and the next line
            // then throws.
            iRemoteELSD = Globals.s_IRemote.GetRemoteInterface(instrumentId) as IRemoteELSD;

            iRemoteELSD.ProductName = TopFormNodeName;

            // Example: "ELSD #Y27" gives i = 5, and Remove(0, 6) leaves "Y27". With no "#", or "#"
            // at index 0, serialNumber stays empty.
            int i = instrumentId.IndexOf("#");

            if (i > 0)
                serialNumber = instrumentId.Remove(0, i + 1); //Remove everything up to "#" from the instId to get just the serial number
        }

        /// <summary>
        /// register with the navigator tree callback functions
        /// </summary>
        /// <param name="navigatorTree"></param>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            // Use English names in the method main tree view, for now.
            using (new EnglishResourceContext())
            {
                // the main form
                navigatorTree.SetCallback(this.TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(this.ShowELSDDetectorTopForm));
                // Callback keys are "top|child" paths. They are built under the English context so
                // they match the node Names set in GetSubSystemNavigatorNode.
                navigatorTree.SetCallback(this.TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
                    new ConsoleTreeView.TreeViewDelegate(this.ShowELSDSchematicForm));
            }
        }

        /// <summary>
        /// create the navigation tree with the form objects 
        /// </summary>
        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            // Node text uses the current-language string. Its Name is overwritten with the English
            // string below, so it matches the callback keys.
            string interactiveDisplay = Resources.GetString("InteractiveDisplayName");
            TreeNode schematicNode = new TreeNode(interactiveDisplay);
            schematicNode.Name = interactiveDisplay;
            TreeNode[] nodes = new TreeNode[] { schematicNode };
            TreeNode topNode = new TreeNode(this.TopFormNodeName, nodes);

            // Use English names in the method main tree view, for now.
            using (new EnglishResourceContext())
            {
                schematicNode.Name = Resources.GetString("InteractiveDisplayName");
                topNode.Name = this.TopFormNodeName;
            }
            return topNode;
        }

        /// <summary>
        /// Loads each of the forms
        /// </summary>
        public void LoadForms()
        {
            // Runs on every call. This throws InvalidCastException if the parent form does not
            // implement IParentForm.
            iParentForm = (IParentForm)parentForm;

            lock (syncObject)
            {
                // Each form is created only once; later calls reuse it. Because the toolbar
                // handler is attached only at creation, it is never added twice.
                if (this.ELSDDetectorTopForm == null)
                {
                    this.ELSDDetectorTopForm = new ELSDDetectorTopForm(iRemoteELSD);
                    this.ELSDDetectorTopForm.MdiParent = parentForm;
                    this.ELSDDetectorTopForm.Dock = DockStyle.Fill;
                    this.ELSDDetectorTopForm.toolbar.ToolButtonClick += showSystem;
                }

                if (this.ELSDSchematicForm == null)
                {
                    // The schematic form takes the top form, so the top form must be created
                    // first.
                    this.ELSDSchematicForm = new ELSDSchematicForm(iRemoteELSD, this.ELSDDetectorTopForm);
                    this.ELSDSchematicForm.MdiParent = parentForm;
                    this.ELSDSchematicForm.Dock = DockStyle.Fill;
                    this.ELSDSchematicForm.toolbar.ToolButtonClick += showSystem;
                }
            }
        }

        /// <summary>
        /// gets the top node name
        /// </summary>
        public string TopFormNodeName
        {
            get
            {
                // serialNumber appears only if the concatenated resource strings contain a {0}
                // placeholder.
                if (useLongName == true)
                    return string.Format(Resources.GetString("ELSDName") + Resources.GetString("ELSDSerialNumber"), serialNumber);

                return Resources.GetString("ELSDName");
                
            }
        }

        /// <summary>
        /// Console argument information
        /// </summary>
        public bool UseLongName
        {
            set { useLongName = value; }
        }


        /// <summary>
        /// Shows the forms according to the form name
        /// </summary>
        /// <param name="formName"></param>
        public void ShowForm(string formName)
        {
            // Compares against current-language names. With long names, formName must include the
            // serial text exactly.
            if (formName == TopFormNodeName)
                ShowELSDDetectorTopForm();
            else if (formName == Resources.GetString("InteractiveDisplayName"))
                ShowELSDSchematicForm();
        }

        /// <summary>
        /// The array of strings of additional forms to add to the top node.
        /// None for this implementation.
        /// </summary>
        public string[] AdditionalForms
        {
            // Returns null, not an empty array.
            get { return null; }
        }

        /// <summary>
        /// Sets up the console tool bar with instrument specific implementation
        /// </summary>
        /// <param name="toolBar"></param>
        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
			string instName = this.iRemoteELSD.Name;
			string name = instName + Resources.GetString("COLON") + Resources.GetString("ELSDSystemLampButton");
			// Both buttons are registered under instName, the same key UpdateSystemGui uses to
			// enable them.
			toolBar.AddButton(ConsoleToolBar.ToolButton.SetLamp, name, "ELSD_SetLamp");
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp, OnSetLamp, instName);

			name = instName + Resources.GetString("COLON") + Resources.GetString("ELSDControlPanel_AutoZero");
			string tag = "ELSD_AutoZero";
			toolBar.AddButton(ConsoleToolBar.ToolButton.AutoZero, name, tag);
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, OnAutoZero, instName);
            toolBar.SetButtonText(tag, Resources.GetString("ToolBar_AutoZeroButtonText"));
            // systemToolBar stays null until this runs. UpdateSystemGui then fails, and its catch
            // logs the error.
            systemToolBar = toolBar;
        }

        // currently unused
        public void SetSystemMenu(MenuControl systemMenu)
        {
        }

        /// <summary>
        /// update the GUI system controls
        /// </summary>

        public void UpdateSystemGui()
        {
            try
            {
                // Any failure here, such as unparsable status or a missing LedState element, is
                // logged, and the buttons and LEDs keep their previous state.
                string statusXml = iRemoteELSD.ELSDStatusXml;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(statusXml);
                XmlNode node = doc.DocumentElement;

				//enable/disable lamp buttons based on LampState (off/pending/on)
				ELSDGlobals.SetLampControl(this.systemToolBar, iRemoteELSD.IsOnLine == false, node, iRemoteELSD.Name);
				
				// enable/disable auto zero button based on connection and exclusive status
				bool state = iRemoteELSD.IsOnLine && !iRemoteELSD.IsExclusive;
                systemToolBar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, state, iRemoteELSD.Name);
                
				// update the LED states of the instrument image
                if (this.instrumentImage != null)
                {
                    // ss[0] is "Off" unless online, in which case it is "Green". ss[1] is the
                    // detector's LedState text.
                    string[] ss = new string[2]{ "Off", 
                        node["LedState"].InnerText };
                    if (iRemoteELSD.IsOnLine)
                        ss[0] = "Green"; 
                    this.instrumentImage.UpdateLedStates(ss);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }


		/// <summary>
		/// summarizes the results of a method, if the results are from a ELSD module
		/// </summary>
		/// <param name="xmlIn"></param>
		/// <param name="textOut"></param>
		/// <returns></returns>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            // Returns false with empty text if the XML fails to parse, identity is unavailable, or
            // the root matches none of the three tests.
            textOut = string.Empty;
            bool found = false;
            try
            {
                XmlDocument doc = new XmlDocument();

                doc.LoadXml(xmlIn);
                XmlNode node = doc.DocumentElement;

                if (identityInfo != null && identityInfo.IsValid)
                {
                    // Root names are matched with Contains and checked in order, so the first test
                    // name found wins.
                    if (node.Name.Contains(identityInfo.RootElement("NoiseDriftTest")))
                    {
                        textOut = ELSDAnalogNoiseAndDrift.XmlToText(xmlIn);
                        found = true;
                    }
                    else
                        if (node.Name.Contains(identityInfo.RootElement("PmtCalibration")))
                        {
                            textOut = ELSDCalibratePmtForm.XmlToText(xmlIn);
                            found = true;
                        }
                        else
                        if (node.Name.Contains(identityInfo.RootElement("LampNormalize")))
                        {
                            textOut = ELSDNormalizeLampForm.XmlToText(xmlIn);
                            found = true;
                        }
                }
            }
            catch
            {
                textOut = string.Empty;
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Gets the ToolBox control panel
        /// </summary>
        public UserControl ControlPanel
        {
            get
            {
                // Each read builds and connects a new panel; the caller owns it.
                ELSDControlPanel cp = new ELSDControlPanel(this.instrumentId);
                cp.UseLongName = this.useLongName;
                cp.RoundedCorners = true;
                cp.ConnectToServer(this.ConsoleArguments);
                return cp;
            }
        }

        /// <summary>
        /// Gets the toolbox status control panel
        /// </summary>
        public UserControl StatusControl
        {
            get
            {
                // Each read returns a new status control.
                return new ELSDStatusControl(this.iRemoteELSD, useLongName);
            }
        }

        /// <summary>
        /// gets the counter controls for this instrument
        /// </summary>
        /// <returns></returns>
        public ICounterControl[] CounterControls
        {
            get
            {
                ELSDLampCounterControl elsdLampCounterControl = new ELSDLampCounterControl();
                elsdLampCounterControl.RemoteELSD = this.iRemoteELSD;
                // Only the array from the first read is kept; later reads return that same array.
                if (counterControls == null)
                    counterControls = new ICounterControl[] { elsdLampCounterControl };

                return counterControls;
            }
        }

        /// <summary>
        /// gets the remote instrument
        /// </summary>
        public IInstrumentBase Instrument
        {
            get { return this.iRemoteELSD; }
        }

        /// <summary>
        /// gets the instrument (whole system) image of the machine
        /// </summary>
        public InstrumentImage Image
        {
            get
            {
                // Created on first read. UpdateSystemGui updates LEDs only after this has been
                // read.
                if (this.instrumentImage == null)
                    this.instrumentImage = new ElsdInstrumentImage("ELS Detector");
                return this.instrumentImage;
            }
        }

        /// <summary>
        /// gets the instrument Id
        /// </summary>
        public string InstrumentId
        {
            get
            {
                return instrumentId;
            }
        }

        /// <summary>
        /// gets the leaks panel controls for this instrument
        /// we know this has 1 leak detector
        /// </summary>
        /// <returns>an array of leak panel controls</returns>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                try
                {
                    // If fetching or parsing the status throws before the array exists, the array
                    // is not built and null is returned.
                    string statusXml = iRemoteELSD.StatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(statusXml);
                    XmlNode node = doc.DocumentElement;

                    if (leakDetControls == null)
                    {
                        this.leakDetControls = new LeakDetectorUserControl[leakDetCount];
                        for (int i = 0; i < leakDetCount; ++i)
                        {
                            this.leakDetControls[i] = new LeakDetectorUserControl();
                            this.leakDetControls[i].Index = i;
                            this.leakDetControls[i].InstrumentId = this.InstrumentId;
                            this.leakDetControls[i].Name = Resources.GetString("ELSDName");
                            // Null if the remote instrument does not implement ILeakDetector.
                            this.leakDetControls[i].LeakDetector = iRemoteELSD as ILeakDetector;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex, "ELSDFormManager");
                }

                return this.leakDetControls;
            }
        }

        #endregion IFormManager members

        #region private methods

        /// <summary>
        /// call back function to show the ELSD main form
        /// </summary>
        private void ShowELSDDetectorTopForm()
        {
            // Cursor is shown as hour glass only if it is over the console application's area of the display
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // LoadForms also sets iParentForm, which the lines below use.
            this.LoadForms();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (this.ELSDDetectorTopForm != null)
            {
                iParentForm.FreezePainting = true;
                this.ELSDDetectorTopForm.Show();
                this.ELSDDetectorTopForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName);
            }
        }

        /// <summary>
        /// call back function to show the ELSD schematic form
        /// </summary>
        private void ShowELSDSchematicForm()
        {
            // Cursor is shown as hour glass only if it is over the console application's
            // area of the display
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.LoadForms();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (this.ELSDSchematicForm != null)
            {
                iParentForm.FreezePainting = true;
                this.ELSDSchematicForm.Show();
                this.ELSDSchematicForm.BringToFront();
                iParentForm.FreezePainting = false;
                iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
                // Only the schematic view resizes the parent to the schematic size.
                iParentForm.SetSchematicSize();
            }
        }

        /// <summary>
        /// call back to switch lamp.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void OnSetLamp(object sender, EventArgs e)
		{
			ELSDGlobals.SetLamp(iRemoteELSD);
		}

		public void OnAutoZero(object sender, EventArgs e)
		{
			ELSDGlobals.AutoZero(iRemoteELSD);
		}

        private string consoleArgs = string.Empty;
        /// <summary>
        /// Property to hold console arguments in.
        /// </summary>
        public string ConsoleArguments
        {
            set
            {
                consoleArgs = value;
            }
            get
            {
                return consoleArgs;
            }
        }

        /// <summary>
        /// Evaluated once per manager, when it is constructed; XmlToText depends on it.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Property to return control panel custom characterize control.
        /// </summary>
        public UserControl CharacterizeControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Property to return control panel custom equilibration control.
        /// </summary>
        public UserControl EquilControl
        {
            get
            {
                // Created on first read. Until then, DefaultSettings, RestoreSettings and
                // StoreSettings do not touch any panel.
                if (equilControl == null)
                    equilControl = new CoreElsdEquilControl(this.iRemoteELSD);
                return equilControl;
            }
        }

        /// <summary>
        /// Get a parameter from a start up control panel.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string Get(string parameter)
        {
            return null;
        }

        /// <summary>
        /// Loads default settings if any, to startup controls.
        /// </summary>
        public void LoadSettings()
        {
            
        }

        /// <summary>
        /// Gets the message log.
        /// </summary>
        public MessageLog Log
        {
            get
            {
                return log;
            }

            set
            {
                log = value;
            }
        }

        /// <summary>
        /// Returns a custom prime control.
        /// </summary>
        public UserControl PrimeControl
        {
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// Set a parameter into a start up control panel.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="value"></param>

        public void Set(string parameter, string value)
        {
        }

        /// <summary>
        /// Updates all controls on a config with information from the instrument.
        /// </summary>
        /// <param name="readFromForms">True if data is to be read from the forms.
        /// False if data is to be written to the contrls.</param>
        public void UpdateData(bool readFromForms)
        {
        }

        /// <summary>
        /// Returns true if all required fields are consistent.
        /// </summary>
        /// <param name="msg">Message about an enmpty field.</param>
        /// <returns>true if required fields are consistent/full.</returns>
        public bool Validate(out string msg)
        {
            msg = string.Empty;
            return true;
        }

        /// <summary>
        /// No config file at the instrument level.
        /// </summary>
        public XmlDocument doc
        {
            get 
            {
                return new XmlDocument();
            }
        }

        /// <summary>
        /// Force "Advance Startup".
        /// </summary>
        /// <returns></returns>
        public bool AdvanceStartup()
        {
            return false;
        }

        /// <summary>
        /// Apply nanoAcquity defaults.
        /// </summary>
        public void DefaultNanoSettings()
        {
        }

        /// <summary>
        /// Apply instrument defaults
        /// </summary>
        public void DefaultSettings()
        {
            // Fresh defaults go only to the panel; startupSettings and the settings file are
            // unchanged.
            ElsdStartupParameters p = new ElsdStartupParameters();
            if (equilControl != null)
                equilControl.Apply(p);
        }

        /// <summary>
        /// an opportunity for the network software to issue 
        /// an interrupt to the OQ/PQ, e.g. LogIn
        /// </summary>
        public void InterruptStartup()
        {
        }

        /// <summary>
        /// write the Function Message to the log
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="instrumentName"></param>
        /// <param name="context"></param>
        public bool LogResult(string functionName, string instrumentName, string context)
        {
            return true;
        }

        /// <summary>
        /// Restores instrument settings.
        /// </summary>
        public void RestoreSettings()
        {
            if (this.startupSettings == null)
                this.startupSettings = new ElsdStartupSettings(instrumentId);
            // Reads the settings file even when no panel exists. Keys missing from the file fall
            // back to defaults.
            this.startupSettings.Restore();
            if (equilControl != null)
                equilControl.Apply(this.startupSettings.parameters);
        }

        /// <summary>
        /// Stores instrument settings.
        /// </summary>
        public void StoreSettings()
        {
            // Nothing is stored unless the equilibration panel exists, because its values are what
            // gets saved.
            if (equilControl != null)
            {
                if (this.startupSettings == null)
                    this.startupSettings = new ElsdStartupSettings(instrumentId);
                // The out argument replaces the parameters object.
                equilControl.Retrieve(out startupSettings.parameters);
                this.startupSettings.Store();
            }
        }

        #region IStartup

        /// <summary>
        /// perform the startup from inital state
        /// </summary>
        public bool RunStartup()
        {
            bool success = true;

            // Nothing is sent until RestoreSettings or StoreSettings has created startupSettings.
            // True is returned either way.
            if (this.startupSettings != null)
            {
                // turn on lamp                                
                this.iRemoteELSD.SetLamp(this.startupSettings.parameters.lampOn);
                // set gas pressure                
                if (this.startupSettings.parameters.gasPressureOn)
                    this.iRemoteELSD.GasPressure = this.startupSettings.parameters.gasPressure;
                else
                    this.iRemoteELSD.GasPressure = 0.0f;
				// set heaters (nebulizer, drift tube and column compartment):
				// 1: nebulizer
				switch (startupSettings.parameters.nebulizerMode)
				{
					// A mode outside these three cases sends nothing to the nebulizer.
					case ElsdStartupParameters.NEBULIZER_MODE.COOLING:
						// turn on the cooling pad and set time to zero (locked)
						iRemoteELSD.SetNebulizerTemperature(-2, 0);
						break;
					case ElsdStartupParameters.NEBULIZER_MODE.HEATING:
						// turn on the heating pad; set time to zero (locked)
						iRemoteELSD.SetNebulizerTemperature(startupSettings.parameters.nebulizerPowerLevel, 0);
						break;
					case ElsdStartupParameters.NEBULIZER_MODE.OFF:
						// turn off the nebulizer; power step duration set to zero
						iRemoteELSD.SetNebulizerTemperature(-1, 0);
						break;
				}

				// 2: drift tube
                if (this.startupSettings.parameters.driftTubeOn)
					iRemoteELSD.SetDriftTubeTemperature(startupSettings.parameters.driftTubeTemperature, 
						startupSettings.parameters.driftTubeTemperatureLimit);
				else
					iRemoteELSD.SetDriftTubeTemperature(0F, startupSettings.parameters.driftTubeTemperatureLimit);
				
				// 3: column compartment
				if (iRemoteELSD.ColumnHeaterPresent)
				{
					// When the heater is off, the temperature sent is 0, with the saved limit
					// still passed.
					if (this.startupSettings.parameters.columnHeaterOn)
						iRemoteELSD.SetColumnHeaterTemperature(this.startupSettings.parameters.columnHeaterTemperature, this.startupSettings.parameters.columnHeaterTemperatureLimit);
					else
						iRemoteELSD.SetColumnHeaterTemperature(0, this.startupSettings.parameters.columnHeaterTemperatureLimit);
				}
            }
            return success;
        }

        /// <summary>
        /// Memento of current instrument settings
        /// </summary>
        public string Settings { get { return string.Empty; } set { } }

        /// <summary>
        /// See StartupStep
        /// </summary>
        public int StartupStage { get { return 0; } set { } }

        /// <summary>
        /// Current start up state
        /// </summary>
        public StState StartupState { get { return StState.Offline; } } 

        #endregion
        /// <summary>
        /// Returns a control panel for the HTML pages.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel port = new Panel();
            port.Height = height;
            port.Width = width;
            // ControlPanel builds and connects a new panel on each call.
            UserControl uc = this.ControlPanel;
            // The negative offsets shift the panel 3 px left and 2 px up, so that much of its edge
            // is clipped by the port.
            uc.Left = -3;
            uc.Top = -2;
            port.Controls.Add(uc);
            return port;
        }

        /// <summary>
        /// The detector has no flow to control.
        /// </summary>
        public IParameterControl FlowControl { get { return null; } }
        #endregion private methods
    }
}
