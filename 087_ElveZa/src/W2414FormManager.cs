using System;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
  /// <summary>
  /// Implements IStartupFormManager interface allowing ConsolePane to control startup
  /// as well as IConsoleArguments interface to allow ConsolePane to pass args
  /// to form manager constructors.
  /// </summary>
  public class W2414FormManager : ILeakDetectors, IConsoleArguments, IStartupFormManager, IStartup, IFormManager2, IFormManager
  {
    private const int leakDetCount = 1;
    private LeakDetectorUserControl[] leakDetControls;

    #region Members
    private W2414DetectorTopForm RIDetectorTopForm = null;
    private W2414SchematicForm riSchematicForm = null;

    private IRemoteW2414 iRemoteW2414 = null;
    private string serialNumber = string.Empty;
    private bool useLongName = false;
    private IParentForm iParentForm = null;

    private object syncObject = new object();

    // Values passed in the initialization
    private System.Windows.Forms.Form parentForm = null;
    private System.EventHandler showSystem = null;
    private System.EventHandler showPage = null;
    private InstrumentImage instrumentImage = null;
    private string instrumentId = string.Empty;
    private ConsoleToolBar systemToolBar;

    private string consoleArgs = string.Empty;

    private IdentityInfo identityInfo = Identity.Info();

    protected W2414StartupSettings w2414StartupSettings = null;
    protected W2414EquilControl w2414EquilControl = null;

    protected MessageLog log = null;

    // Startup functions
    protected Thread startupThread = null;
    protected Stage startupStage = Stage.Null;
    protected StState startupState;

    public enum Stage
    {
      Null = 0x00,
      Priming = 0x01,
      Characterizing = 0x02
    }

    #endregion

    public W2414FormManager()
    {
    }

    protected void SetState(StState newState)
    {
      if (startupState != newState)
      {
        log.Post(this, string.Format("In Stage {0}, changing state from {1} to {2}",
          startupStage.ToString(), startupState.ToString(), newState.ToString()));
        startupState = newState;
      }
    }

    protected virtual void StartupProc()
    {
      // Marks startup active; the wait loops below exit early once InterruptStartup or RunStartup
      // sets the stage to Null.
      StartupStage = (int)Stage.Priming;
      SetState(StState.Busy);

      try
      {
        String cmd = "";
        cmd += String.Format("<FlowCellTemperature>{0:F2}</FlowCellTemperature>", w2414StartupSettings.Parameters.GetFloat(W2414StartupParameters.flowCellTemperatureName));
        // The external column target is sent only when the instrument reports the heater, so
        // absent hardware gets a one-element command.
        if (iRemoteW2414.HasExternalColumnHeater) cmd += String.Format("<ExtColumnTemperature>{0:F2}</ExtColumnTemperature>", w2414StartupSettings.Parameters.GetFloat(W2414StartupParameters.extColumnTemperatureName));

        if (cmd.Length > 0)
        {
          iRemoteW2414.DoCommand("<Startup>" + cmd + "</Startup>");
          // Initial pause before polling, likely to let the instrument leave idle; polling at once
          // could see idle and finish immediately.
          Thread.Sleep(3000);

          // Poll instrument state until the startup cmd has completed
          while (!iRemoteW2414.IsIdle && !iRemoteW2414.IsError && startupStage != Stage.Null)
          {
            Thread.Sleep(2000);
          }

          if (iRemoteW2414.IsError) InterruptStartup();
        }

        // Stage stays Priming on this path, so this loop only waits if another caller changes the
        // stage to something other than Priming or Null.
        while (startupStage != Stage.Priming && startupStage != Stage.Null)
        {
          Thread.Sleep(1000);
        }

        if (iRemoteW2414.IsError) InterruptStartup();

        SetState(StState.Idle);
      }
      catch (Exception error)
      {
        TraceLog.Write(
          TraceLevel.Error,
          "Exception :" + error.Message,
          "RemoteW2414.RunStartup");
      }
      
      // Always reset to Null, even after an exception, so RunStartup can start a new thread.
      StartupStage = (int)Stage.Null;

      return;
    }

    public void Initialize(string instId, System.Windows.Forms.Form mdiParentForm,
      System.EventHandler showSystemHandler, System.EventHandler showPageHandler)
    {
      // Store params if needed by this class
      parentForm = mdiParentForm;
      showSystem = showSystemHandler;
      showPage = showPageHandler;
      instrumentId = instId;

      iRemoteW2414 = (IRemoteW2414)(Globals.s_IRemote.GetRemoteInterface(instrumentId));
      // Forces the short node name onto the instrument so the leak sensor label and tree match.
      iRemoteW2414.ProductName = this.TopFormNodeName; // This removes extended product names - eg. "Controller"

      // Text after the first '#' is the serial number; an id with no '#', or starting with it,
      // leaves the serial empty.
      int serialIndex = instrumentId.IndexOf("#");
      if (serialIndex > 0)
        serialNumber = instrumentId.Remove(0, serialIndex + 1);
    }

    public void RegisterCallbacks(ConsoleTreeView navigatorTree)
    {
      // Callback keys are registered under English names, matching the English Name set on the
      // tree nodes.
      using (new EnglishResourceContext())
      {
        // Add these delegates for the forms this class handles
        navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowRIDetectorTopForm));
        // The key is the tree path, top node and schematic joined by '|'.
        navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
          new ConsoleTreeView.TreeViewDelegate(ShowRISchematicForm));
      }
    }

    /// <summary>
    /// Get a navigator tree for this class with all its forms.
    /// </summary>
    /// <returns></returns>
    public TreeNode GetSubSystemNavigatorNode(string configuration)
    {
      string schematic = Resources.GetString("InteractiveDisplayName");
      TreeNode schematicNode = new TreeNode(schematic);
      schematicNode.Name = schematic;

      TreeNode[] nodes = { schematicNode};

      TreeNode ichorSubSystemNode = new TreeNode(TopFormNodeName, nodes);

      // Display text stays localized while node Names are switched to English so they match the
      // callback keys.
      using (new EnglishResourceContext())
      {
        schematicNode.Name = Resources.GetString("InteractiveDisplayName");
        ichorSubSystemNode.Name = TopFormNodeName;
      }

      return ichorSubSystemNode;
    }

    /// <summary>
    /// Loads all forms this class handles - if not already loaded
    /// </summary>
    public void LoadForms()
    {
      // Can be called multiple times - insure only called once
      // Trouble could occur if form loading were interupted
      iParentForm = (IParentForm)parentForm;

      // Guards against two callers creating duplicate forms; each form is created only once.
      lock (syncObject)
      {
        // If the top form is not created create it
        if (RIDetectorTopForm == null)
        {
          RIDetectorTopForm = new W2414DetectorTopForm(iRemoteW2414);
          RIDetectorTopForm.MdiParent = parentForm;
          RIDetectorTopForm.Dock = DockStyle.Fill;
          RIDetectorTopForm.toolbar.ToolButtonClick += showSystem;
        }

        if (riSchematicForm == null)
        {
          // The schematic form takes the top form, so the top form must be created first.
          riSchematicForm = new W2414SchematicForm(iRemoteW2414, RIDetectorTopForm);
          riSchematicForm.MdiParent = parentForm;
          riSchematicForm.Dock = DockStyle.Fill;
          riSchematicForm.toolbar.ToolButtonClick += showSystem;
        }
      }
    }

    /// <summary>
    /// Gets the sub systems name for the navigator tree
    /// - It is required that this name matches the enclosing
    /// tree node.
    /// </summary>
    public string TopFormNodeName
    {
      get
      {
        string topFormNodeName = Resources.GetString("RIName");
        // Long name appends the serial number through the RISerialNumber format string.
        if (useLongName)
          topFormNodeName += string.Format(Resources.GetString("RISerialNumber"), serialNumber);

        return topFormNodeName;
      }
    }

    /// <summary>
    /// setter for this class to control whether to use the product specific long
    /// name or the generic product name for the instrument when generating labels.
    /// </summary>
    public bool UseLongName
    {
      set { useLongName = value; }
    }

    /// <summary>
    /// Used to load a specific form from the navigator tree by
    /// forms manager class.  This happens if one of the main forms
    /// is currently visible.
    /// </summary>
    public void ShowForm(string formName)
    {
      if (formName == TopFormNodeName) ShowRIDetectorTopForm();

      else if (formName == Resources.GetString("InteractiveDisplayName")) ShowRISchematicForm();
    }

    ///<summary>
    ///Get's a list of additional form names whose content might
    ///need to be kept in sync with the instrument.  For example,
    ///a diagnostics method form might need instrument connection.
    ///Not currently used by the console.
    ///</summary>
    public string[] AdditionalForms
    {
      get { return null; }
    }

    /// <summary>
    /// Adds this systems autozero button into the main tool bar.
    /// </summary>
    /// <param name="toolBar"></param>
    public void SetSystemToolBar(ConsoleToolBar toolBar)
    {
      string instrumentName = iRemoteW2414.Name;
      string name = instrumentName + Resources.GetString("COLUMN") +
        Resources.GetString("RISystemAutozeroButton");
      // The button is keyed by the instrument name given to the delegate below.
      toolBar.AddButton(ConsoleToolBar.ToolButton.AutoZero, name, "RI_AutoZero");

      toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero,
        new ConsoleToolBar.ToolButtonDelegate(OnAutoZero), instrumentName);

      systemToolBar = toolBar;
    }

    /// <summary>
    /// Inserts this systems menu operating items into the
    /// main menu.
    /// </summary>
    /// <param name="systemMenu"></param>
    public void SetSystemMenu(MenuControl systemMenu)
    {}

    /// <summary>
    /// Updates all forms this class controls.
    /// </summary>
    public void UpdateSystemGui()
    {
      // Update this systems autozero button and status item
      try
      {
        string statusXml = iRemoteW2414.RIStatusXml;
        if (statusXml != null)
        {
          string instrumentName = iRemoteW2414.Name;

          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(statusXml);

          XmlNode root = xmlDoc.DocumentElement;

          // Update toolbar autozero button
          bool offLine = !iRemoteW2414.IsOnLine;
          // Toolbar is null until SetSystemToolBar runs; only the image update happens before
          // then.
          if (systemToolBar != null)
          {
            RIGlobals.SetAutozeroButton(systemToolBar, offLine, root, instrumentName);
          }

          // Update instrument image
          if (instrumentImage != null)
          {
            string status = "Off";
            if (!offLine)
            {
              status = "Green";
            }
            // A status without a LedState element throws here; the catch below logs it.
            string[] states = { status, root["LedState"].InnerText };
            instrumentImage.UpdateLedStates(states);
          }
        }
      }
      catch (Exception error)
      {
        TraceLog.WriteException(error);
      }
    }

    /// <summary>
    /// Converts Xml documents having a specific document root name
    /// to text documents.
    /// </summary>
    /// <param name="xmlIn">Xml document to convert</param>
    /// <param name="textOut">Text document output</param>
    /// <returns>True if the conversion is successful</returns>
    public bool XmlToText(string xmlIn, out string textOut)
    {
      bool success = false;

      textOut = string.Empty;
      success = false;

      // Exceptions occur if invalid Xml is received - eg. a status packet
      try
      {
        // Determine document type - create new documents depending
        // upon type received
        XmlDocument xmlDoc;

        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlIn);

        XmlNode root = xmlDoc.DocumentElement;
        if (identityInfo != null && identityInfo.IsValid)
        {
          // Contains, not equality, so root names holding the identity root element also match.
          if (root.Name.Contains(identityInfo.RootElement("NoiseDriftTest")))
          {
            textOut = RIAnalogNoiseAndDrift.XmlToText(xmlIn);
            success = true;
          }

          else if (root.Name.Contains(identityInfo.RootElement("OptimizeLampResult")))
          {
            textOut = OptimizeLamp.XmlToText(xmlIn);
            success = true;
          }

          else if (root.Name.Contains(identityInfo.RootElement("LampOpticsAdjustResult")))
          {
            textOut = LampOpticsAdjustForm.XmlToText(xmlIn);
            success = true;
          }

          else if (root.Name.Contains(identityInfo.RootElement("AutoZeroOffsetResult")))
          {
            textOut = RIAutoZeroOffset.XmlToText(xmlIn);
            success = true;
          }
        }

      }
      catch { } // ignore - method data failure and status packets fail

      return success;
    }

    public UserControl ControlPanel
    {
      get
      {
        // A new pane is built and connected on each access; callers should keep the returned
        // instance.
        W2414ControlPanel pane = new W2414ControlPanel();
        pane.UseLongName = useLongName;
        pane.RoundedCorners = true;
        pane.ConnectToServer(ConsoleArguments);

        return pane;
      }
    }

    /// <summary>
    /// Creates the status control for this instrument
    /// </summary>
    public UserControl StatusControl
    {
      get { return new RIStatusControl(iRemoteW2414, useLongName); }
    }

    /// <summary>
    /// Returns null - RI does not have a counter.
    /// </summary>
    public ICounterControl[] CounterControls
    {
      get { return null; }
    }

    public LeakDetectorUserControl[] LeakDetControls
    {
      get {
        // No sensor controls without a valid identity that reports a leak detector.
        if ((identityInfo == null) || !identityInfo.IsValid || !identityInfo.HasLeakDetector)
          return null;

        try
        {
          string statusXml = iRemoteW2414.StatusXml;

          XmlDocument xmlDoc = new XmlDocument();
          // A parse failure before the array exists leaves it null; once created, later failures
          // still return the cached array.
          xmlDoc.LoadXml(statusXml);
          XmlNode root = xmlDoc.DocumentElement;

          // Create the controls and delegates if this is the first access
          if (leakDetControls == null)
          {
            leakDetControls = new LeakDetectorUserControl[leakDetCount];

            for (int leakDetIndex = 0; leakDetIndex < leakDetCount; leakDetIndex++)
            {
              leakDetControls[leakDetIndex] = new LeakDetectorUserControl();
              leakDetControls[leakDetIndex].Index = leakDetIndex;
              leakDetControls[leakDetIndex].InstrumentId = this.InstrumentId;
              leakDetControls[leakDetIndex].Name = iRemoteW2414.ProductName;
              // The as-cast gives null if the remote does not implement ILeakDetector.
              leakDetControls[leakDetIndex].LeakDetector = (iRemoteW2414 as ILeakDetector);
            }
          }
        }
        catch (Exception error)
        {
          TraceLog.WriteException(error, "RIFormManager");
        }

        // Return array of created leak sensors
        return leakDetControls;
      }
    }

    public IInstrumentBase Instrument
    {
      get { return iRemoteW2414; }
    }

    public InstrumentImage Image
    {
      get
      {
        if (instrumentImage == null)
        {
          instrumentImage = new RiInstrumentImage(iRemoteW2414.Name);
        }
        return instrumentImage;
      }
    }

    public string InstrumentId
    {
      get { return instrumentId; }
    }

    /// <summary>
    /// Display the RI Detector Top form.
    /// </summary>
    private void ShowRIDetectorTopForm()
    {
      // Handle where this is the first form called
      Cursor.Current = Cursors.WaitCursor;
      LoadForms();
      Cursor.Current = Cursors.Default;

      // Handle forward and backward navigation for already visible forms
      if (RIDetectorTopForm != null)
      {
        iParentForm.FreezePainting = true;
        RIDetectorTopForm.Show();
        RIDetectorTopForm.BringToFront();
        iParentForm.FreezePainting = false;

        iParentForm.SetFormCaption(TopFormNodeName);
      }
    }

    /// <summary>
    /// Display the RI schematic form.
    /// </summary>
    private void ShowRISchematicForm()
    {
      Cursor.Current = Cursors.WaitCursor;
      LoadForms();
      Cursor.Current = Cursors.Default;

      if (riSchematicForm != null)
      {
        iParentForm.FreezePainting = true;
        riSchematicForm.Show();
        riSchematicForm.BringToFront();
        iParentForm.FreezePainting = false;
        iParentForm.SetFormCaption(TopFormNodeName + " " +
          Resources.GetString("InteractiveDisplayName"));

        iParentForm.SetSchematicSize(); // little hack to resize form
      }
    }

    /// <summary>
    /// Peforms the autozero action for a pre-selected RI system
    /// when this button is pushed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnAutoZero(object sender, EventArgs e)
    {
      RIGlobals.AutoZero(iRemoteW2414);
    }

    /// <summary>
    /// Returns a panel that displays the RI's control panel 
    /// for use in displaying on another form.
    /// </summary>
    /// <param name="height">Height of panel</param>
    /// <param name="width">with of panel</param>
    /// <returns>A panel that displays the control panel</returns>
    public Panel ControlPanelViewPort(int height, int width)
    {
      Panel panel = new Panel();
      panel.Height = height;
      panel.Width = width;

      UserControl controlPanel = ControlPanel;
      // Negative offsets push the control's border outside the panel's clipped area.
      controlPanel.Left = -3;   // remove the border
      controlPanel.Top = -2;

      panel.Controls.Add(controlPanel);

      return panel;
    }

    #region ILInstalledFormManager Members

    /// <summary>
    /// Hide this unimplemented property
    /// </summary>
    public IParameterControl FlowControl
    {
      get { return null; }
    }

    #endregion

    #region IConsoleArguments Members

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

    #endregion

    #region IStartupFormManager Members

    public virtual System.Windows.Forms.UserControl CharacterizeControl
    {
      get
      {
        return null;
      }
    }

    public virtual System.Windows.Forms.UserControl EquilControl
    {
      get
      {
        // Created once and reused, so Apply and Retrieve always act on the same control.
        if (w2414EquilControl == null)
          w2414EquilControl = new W2414EquilControl(iRemoteW2414);
        return w2414EquilControl;
      }
    }

    public System.Xml.XmlDocument doc { get { return new System.Xml.XmlDocument(); } }

    /// <summary>
	///  Get the startup configuration parameter named "parameter".
    /// </summary>
    /// <param name="parameter">Name of parameter to retrieve.</param>
    /// <returns>The value of the retrived parameter.</returns>
    public string Get(string parameter)
    {
      // Null for every name; the values shown come from the UI instead.
      return null;  // we always print default values because we show values in the UI.
    }


    /// <summary>
    /// Read Startup parameters from local file and assign to member variables
    /// </summary>
    public void LoadSettings()
    {
    }

    /// <summary>
    /// Logging interface
    /// </summary>
    public MessageLog Log
    {
      set { log = value; }
      get { return log; }
    }

    public virtual System.Windows.Forms.UserControl PrimeControl
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Set - set the named parameter to the value.
    /// </summary>
    /// <param name="parameter">The name of a parameter.</param>
    /// <param name="value"></param>
    public void Set(string parameter, string value)
    {}

    /// <summary>
    /// Update data from data structure or UI
    /// </summary>
    /// <param name="readFromForms"></param>
    public void UpdateData(bool readFromForms)
    {}

    /// <summary>
    /// Validate the configuration data
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public bool Validate(out string msg)
    {
      msg = "";
      return true;
    }

    public void DefaultSettings()
    {
      log.Post(this, "Setting defaults");

      // Defaults go into the settings first, then are pushed to the control; the reverse order
      // would show stale values.
      w2414StartupSettings.SetDefaults();
      ((W2414EquilControl)EquilControl).Apply(w2414StartupSettings.Parameters);
    }

    /// <summary>
    /// The RI startup has no stage that waits for the host to advance it.
    /// </summary>
    public bool AdvanceStartup()
    {
      return false;
    }

    /// <summary>
    /// The RI detector has no nano settings: its defaults are the nano defaults.
    /// </summary>
    public void DefaultNanoSettings()
    {
      DefaultSettings();
    }

    public void InterruptStartup()
    {
      // Resets the instrument, then marks startup idle and the stage Null, which ends
      // StartupProc's wait loops.
      iRemoteW2414.ResetRI();
      SetState(StState.Idle);
      StartupStage = (int)Stage.Null;
    }

    /// <summary>
    /// Logging interface - unsupported
    /// </summary>
    /// <returns></returns>
    public bool LogResult(string functionName, string instrumentName, string context)
    {
        return true;
    }

    /// <summary>
    /// Retrieve previously stored settings and apply to user interface
    /// </summary>
    public void RestoreSettings()
    {
      // Created lazily with AMT false; RestoreSettings must run before Settings, DefaultSettings
      // or StoreSettings, which dereference it.
      if (w2414StartupSettings == null) w2414StartupSettings = new W2414StartupSettings(instrumentId, false);

      w2414StartupSettings.Restore();

      if (EquilControl != null)
      {
        ((W2414EquilControl)EquilControl).Apply(w2414StartupSettings.Parameters);
      }

    }

    public bool RunStartup()
    {
      log.Post(this, "RunStartup() begins");

      // A second call while running sets the stage to Null, which stops the active run, and
      // returns false.
      if (startupThread != null && startupThread.IsAlive)
      {
        StartupStage = (int)Stage.Null;
        return false;
      }

      // No lock - startup not active
      try
      {
        // Runs on a worker thread so the console stays responsive during the multi-second polling.
        startupThread = new Thread(new ThreadStart(StartupProc));
        startupThread.Name = string.Format("Startup Thread - {0}", Instrument.Name);
        startupThread.Start();

        return true;
      }
      catch (Exception error)
      {
        TraceLog.Write(
          TraceLevel.Error,
          "Exception :" + error.Message,
          "RemoteW2414.RunStartup");

        return false;
      }
    }

    public string Settings
    {
      get
      {
        return w2414StartupSettings.ToString();
      }
      set
      {
        w2414StartupSettings.Set(value);
      }
    }

    /// <summary>
    /// Current stage of startup
    /// </summary>
    public int StartupStage
    {
      get { return (int)startupStage; }
      set
      {
        // The cast is unchecked, so an int outside the enum is stored and logged as a number.
        if (startupStage != (Stage)value)
          log.Post(this, string.Format("Changing stage {0} --> {1}",
            startupStage.ToString(), ((Stage)value).ToString()));

        startupStage = (Stage)value;
      }
    }

    /// <summary>
    /// Current state of startup
    /// </summary>
    public StState StartupState
    {
      get { return startupState; }
    }

    public void StoreSettings()
    {
      ((W2414EquilControl)EquilControl).Retrieve(w2414StartupSettings.Parameters);
      w2414StartupSettings.Store();
    }

    #endregion

  }
}// End namespace
