/*
 * Builds and runs a system-shutdown dialog that collects per-instrument shutdown options and
 * starts the shutdown. ApplyDefaults walks the remote instruments in their saved console order. It
 * gathers each startup/shutdown form manager's options as checkboxes, and adds lamp-off checkboxes
 * for some detector types. startButton_Click copies the checkbox states back into the options and
 * persists them. If the form was opened to run, it then calls StartShutdown, which sends an XML
 * shutdown request to the startup engine and issues lamp commands. ApplyDefaults must run before
 * StartShutdown or showing the form, because it fills the option tables both of them read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
  public partial class SysShutdownForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// True when opened in AMT mode; the store-column radio buttons are then shown, loaded in the
    /// constructor and saved in FormClosing.
    /// </summary>
    private bool isAMTMode = false;
    private ElveZa.Remote.IRemoteAutomation iAutomation = null;
    /// <summary>
    /// Startup/shutdown form managers keyed by instrument RoleID, refilled on each ApplyDefaults
    /// call.
    /// </summary>
    private Hashtable iShutdowns = new Hashtable();
    /// <summary>
    /// Lists of ShutdownOption keyed by instrument name (configId); lamp-off entries live here too,
    /// with type TypeCode.Empty.
    /// </summary>
    private Hashtable shutdownOptions = new Hashtable();
    /// <summary>
    /// True only for the configuration path (not AMT, not run), and passed to every
    /// PersistShutdownSettings call.
    /// </summary>
    private bool amtSettings = false;

    /// <summary>
    /// Only builds the designer controls; iAutomation stays null here, so StartShutdown relies on
    /// the two-argument constructor.
    /// </summary>
    public SysShutdownForm()
    {
      InitializeComponent();
    }

    public SysShutdownForm(bool amtMode, bool allowRun)
    {
      InitializeComponent();

      iAutomation = Globals.Remote as ElveZa.Remote.IRemoteAutomation;
      isAMTMode = amtMode;

      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Soft);

      if (isAMTMode)
      {
        setDefaultsButton.Visible = false;

        // An empty setting counts as "None"; any other unknown value leaves all three radio
        // buttons unchecked.
        string mode = AutomationSettings.LoadSystemSetting("Shutdown", "StoreColumn");
        if (string.IsNullOrEmpty(mode))
          mode = "None";
        shutdownStoreAll.Checked = mode == "All";
        shutdownStoreCurrent.Checked = mode == "Current";
        shutdownStoreNone.Checked = mode == "None";
      }
      else
      {
        // Shrinks the form by the hidden panel's height so no blank band is left.
        this.Height -= amtPanel.Height;
        amtPanel.Visible = false;
      }

      if (!allowRun)
      {
        // The OK caption is what startButton_Click checks to decide whether to run the shutdown or
        // only save the settings.
        startButton.Text = Resources.GetString("AcquityMessageBox_OK");
        cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
      }
      // For example, ConfigShutdown passes (false, false), giving true; RunShutdown passes
      // allowRun true, giving false.
      amtSettings = !amtMode && !allowRun;
    }

    private void SysShutdownForm_Load(object sender, EventArgs e)
    {

    }

    public static void RunShutdown(bool showDialog)
    {
      // Under the "HPLC" brand, nothing is shown or started.
      if (Brand.Get() != "HPLC")
      {
        ElveZa.Remote.IRemoteAutomation iAutomation = Globals.Remote as ElveZa.Remote.IRemoteAutomation;
        SysShutdownForm form = new SysShutdownForm(iAutomation.AutomationServer.Licensed, true);
        form.ApplyDefaults();
        // With showDialog false, the shutdown starts with the defaults.
        if (showDialog)
          form.ShowDialog();
        else
          form.StartShutdown();
      }
    }

    public static void ConfigShutdown()
    {
      if (Brand.Get() != "HPLC")
      {
        SysShutdownForm form = new SysShutdownForm(false,false);
        form.ApplyDefaults();
        form.ShowDialog();
      }
    }

    public void ApplyDefaults()
    {
      iShutdowns.Clear();        	  // clear from any previous runs
      // Instruments whose form manager has ShowInConsole false, or that lack IInstrumentBase2, are
      // left out.
      IInstrumentBase[] instruments = Globals.Remote.RemoteInterfaces;   // list of instruments

      Hashtable shutdownForms = new System.Collections.Hashtable();        // list of forms by shutdown order
      // Instruments without a saved position get 999, 1000, and so on in enumeration order, so
      // they sort after any user-positioned ones (e.g. position 3).
      int order = 999;
      foreach (IInstrumentBase iInst in instruments)
      {
        if (iInst is IInstrumentBase2)
        {
          IInstrumentBase2 inst = (IInstrumentBase2)iInst;

          // get the instrument's form manager
          IFormManager iForm = null;
          // If no FormKey matches, iForm stays null, and a null entry is stored that later casts
          // skip.
          foreach (FormKey fk in Globals.InstrumentFormList.Keys)  // find the instrument form
          {
            if (fk.Key == iInst.Name) // key is the instrument name, not the instrument type
            {
              iForm = (IFormManager)Globals.InstrumentFormList[fk]; // Common forms form manager
              break;
            }
          }
          IFormManagerEx formEx = iForm as IFormManagerEx;                // extended form manager interface
          if (formEx == null || formEx.ShowInConsole == true)
          {
            StatusControlPanelSettings settings = new StatusControlPanelSettings(iInst.Name); // get saved position (& other) properties
            int position = settings.Position;
            if (position >= 999)		// no user-defined position, assign a high one to keep all instruments with no position at end
              position = order++;

              // Two instruments with the same saved position share one key, and the later one
              // replaces the earlier.
              shutdownForms[position] = iForm; // store in list indexed by order
          }
        }
      }

      // sort form manager list by sequence order
      ArrayList formList = new ArrayList(shutdownForms.Keys);
      formList.Sort();

      // extract instruments we need to ask for shutdowns for
      foreach (int f in formList)
      {
        IStartupShutdownFormManager shutForm = shutdownForms[f] as IStartupShutdownFormManager;
        if (shutForm != null)
        {
          IInstrumentBase2 inst = shutForm.Instrument as IInstrumentBase2;
          // Hashtable.Add throws if two managers report the same RoleID.
          iShutdowns.Add(inst.RoleID, shutForm);
        }
      }

      // fetch shutdown options
      shutdownOptions.Clear();

      foreach (IStartupShutdownFormManager shutForm in iShutdowns.Values)
      {
        shutForm.PersistShutdownSettings(false, amtSettings);               // save option settings from last run
        ArrayList options = shutForm.ShutdownOptions;                        // get instrument's options
        if (options != null)
        {
          shutdownOptions.Add(shutForm.Instrument.Name, options);     // keep options by config Id
          foreach (ShutdownOption option in options)
          {
            switch (option.type)
            {
              case TypeCode.Boolean:
                // Only Boolean options get a checkbox; options of other types stay in
                // shutdownOptions but are not shown.
                AddCheckbox(option.name, option.configId, option.prompt, option.value == "true");
                break;
            }
          }
        }
      }

      // Instruments without a startup/shutdown manager get an extra lamp-off checkbox if they are
      // one of the four listed detector types.
      foreach (int f in formList)
      {
        IFormManager formMgr = shutdownForms[f] as IFormManager;
        IStartupShutdownFormManager shutForm = shutdownForms[f] as IStartupShutdownFormManager;
        if (shutForm == null && formMgr != null)
        {
          string type = formMgr.Instrument.InstrumentType;
          if (type == "ACQ-PDA" || type == "ACQ-TUV" || type == "ACQ-FLR" || type == "ACQ-ELSD")
            AddCheckbox("LampOff", formMgr.Instrument.Name, Resources.GetString("Shutdown_LampOff"), true);
        }
      }
    }

    /// <summary>
    /// The Tag holds the option object itself, so later code can find it from the control and write
    /// the checkbox state into it.
    /// </summary>
    private void AddCheckbox(ShutdownOption option)
    {
      ConsoleCheckBox OptionBox = new ConsoleCheckBox();
      OptionBox.Tag = option;
      OptionBox.Text = string.Format("{0} ({1})", option.prompt, option.configId);
      OptionBox.Checked = option.value == "true";
      OptionBox.Width = generalOptions.Width - generalOptions.Margin.Horizontal;
      OptionBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      OptionBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Soft;
      OptionBox.ConsoleFontStyle = ElveZa.FontStyleType.Button;
      OptionBox.Exclusive = false;
      OptionBox.ForeColor = System.Drawing.Color.Navy;
      OptionBox.HasError = false;
      OptionBox.Name = "cb_" + option.name;
      OptionBox.Offline = false;
      OptionBox.ToolTip = "";
      OptionBox.UseVisualStyleBackColor = false;
      generalOptions.Controls.Add(OptionBox);
    }

    /// <summary>
    /// The option goes into shutdownOptions only when no list exists yet for configId; otherwise it
    /// is only shown as a checkbox.
    /// </summary>
    private void AddCheckbox(string name, string configId, string prompt, bool initialValue)
    {
      ShutdownOption option = new ShutdownOption();
      option.name = name;
      option.configId = configId;
      option.prompt = prompt;
      option.type = TypeCode.Empty;
      option.value = initialValue ? "true" : "false";

      if (shutdownOptions[configId] == null)
      {
        ArrayList list = new ArrayList();
        list.Add(option);
        shutdownOptions.Add(configId, list);
      }
      AddCheckbox(option);
    }

    /// <summary>
    /// Copies the state of each checkbox whose tagged option matches this instrument's name and
    /// option name into the stored options, and returns that same list (null if none).
    /// </summary>
    private ArrayList CurrentOptions(IStartupShutdownFormManager iShutdown)
    {
      string label = iShutdown.Instrument.Name;
      ArrayList options = shutdownOptions[label] as ArrayList;
      if (options != null)
      {
        foreach (ShutdownOption option in options)
        {
          foreach (System.Windows.Forms.Control control in generalOptions.Controls)
          {
            if (control.Tag is ShutdownOption)
            {
              ShutdownOption match = (ShutdownOption)control.Tag;
              if (match.configId == label && match.name == option.name)
              {
                if (control is ConsoleCheckBox)
                  option.value = ((ConsoleCheckBox)control).Checked ? "true" : "false";
              }
            }
          }
        }
      }
      return options;
    }

    /// <summary>
    /// Persists settings and collects their XML, sends one Shutdown request to the startup engine
    /// if there is one, then sends lamp commands for lamp-off options.
    /// </summary>
    public void StartShutdown()
    {
      Hashtable xmlByLabel = new Hashtable();

      // Save for next time and capture current persisted settings
      foreach (IStartupShutdownFormManager iShutdown in iShutdowns.Values)
      {
        string xml = iShutdown.PersistShutdownSettings(true, amtSettings);   // This will save shutdown option settings for next time
        // Instruments returning empty XML are left out of the Instruments element.
        if (!string.IsNullOrEmpty(xml))
          xmlByLabel[iShutdown.InstrumentId] = xml;                         // capture persistent settings
      }

      IStartupEngine iEngine = ((IAutomationServer2)iAutomation.AutomationServer).StartupEngine;
      if (iEngine != null)
      {
        StringBuilder sb = new StringBuilder();
        XmlWriterSettings settings = new XmlWriterSettings();
        // Fragment conformance with no declaration lets the XML be passed on as a plain string.
        settings.ConformanceLevel = ConformanceLevel.Fragment;
        settings.OmitXmlDeclaration = true;
        settings.Indent = true;
        XmlWriter writer = XmlWriter.Create(sb, settings);

        writer.WriteStartElement("Shutdown");
        writer.WriteAttributeString("mode", "manual");                  // manual shutdown (administrator uses button)

        writer.WriteElementString("ShutdownStoreCurrent", shutdownStoreCurrent.Checked ? "true" : "false");   // AMT store column option
        writer.WriteElementString("ShutdownStoreAll", shutdownStoreAll.Checked ? "true" : "false");

        writer.WriteStartElement("Instruments");                   // start list of instruments
        foreach (string label in xmlByLabel.Keys)
        {
          writer.WriteStartElement(AcquitySettings.ElementName(label));
          // WriteRaw inserts the persisted XML unescaped inside each instrument's element.
          writer.WriteRaw((string)xmlByLabel[label]);
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
        writer.WriteEndElement();

        writer.Flush();
        // Closing before sb.ToString() makes sure all buffered output is in the builder.
        writer.Close();

        // Lamp commands below still run when the engine is null.
        iEngine.Shutdown(sb.ToString(), false);
      }

      IInstrumentBase[] instruments = Globals.Remote.RemoteInterfaces;	// any special lamp off operations
      foreach (ArrayList options in shutdownOptions.Values)
      {
        foreach (ShutdownOption option in options)
        {
          // TypeCode.Empty marks the lamp-off entries made by AddCheckbox(string, ...);
          // instrument-supplied options are skipped.
          if (option.type == TypeCode.Empty)
          {
            IInstrumentBase iInst = null;
            foreach (IInstrumentBase inst in instruments)
            {
              if (inst.Name == option.configId)
              {
                iInst = inst;
                break;
              }
            }
            if (iInst != null)
            {
              // A checked box ("true") sends <Lamp>false</Lamp>, which turns the lamp off; an
              // unchecked box sends <Lamp>true</Lamp>.
              string lampOff = option.value == "true" ? "false" : "true"; // invert
              // Any configId without one of these four prefixes gets no command.
              if (option.configId.StartsWith("ACQ-PDA#"))
                iInst.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOff));
              else if (option.configId.StartsWith("ACQ-TUV#"))
                iInst.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOff));
              else if (option.configId.StartsWith("ACQ-FLR#"))
                iInst.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOff));
              else if (option.configId.StartsWith("ACQ-ELSD#"))
                iInst.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampOff));
            }
          }
        }
      }
    }

    private void startButton_Click(object sender, EventArgs e)
    {
      // persist the selected instrument options for next time
      foreach (IStartupShutdownFormManager iShutdown in iShutdowns.Values)
      {
        // Reads the checkbox states into the options before persisting, so the saved settings
        // match what the user chose.
        iShutdown.ShutdownOptions = CurrentOptions(iShutdown);
        iShutdown.PersistShutdownSettings(true, amtSettings);                   // This will save shutdown option settings for next time
      }

      // copy checkbox states into their options
      foreach (System.Windows.Forms.Control control in generalOptions.Controls)
        if (control is ConsoleCheckBox && control.Tag is ShutdownOption)
          ((ShutdownOption)control.Tag).value = ((ConsoleCheckBox)control).Checked ? "true" : "false";

      // With the OK caption set by the constructor, the choices are only saved and no shutdown
      // starts.
      if (startButton.Text != Resources.GetString("AcquityMessageBox_OK"))      // if it says "Shutdown", start
        StartShutdown();
      Close();
    }

    private void SysShutdownForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // This runs on every close, including Cancel, so the store-column choice is saved even
      // without a shutdown.
      if (isAMTMode)   // save admin settings
      {
        string storeChoice;
        if (shutdownStoreAll.Checked)
          storeChoice = "All";
        else if (shutdownStoreCurrent.Checked)
          storeChoice = "Current";
        else
          storeChoice = "None";

        AutomationSettings.StoreSystemSetting("Shutdown", "StoreColumn", storeChoice);
      }
    }

    /// <summary>
    /// The button starts hidden (set in InitializeComponent), so this handler runs only if the
    /// button is made visible.
    /// </summary>
    private void helpButton_Click(object sender, EventArgs e)
    {
      F1HelpFilter.ShowContextHelp();
    }
  }

}
