/*
 * Gathers per-instrument shutdown options in a dialog, then either starts a shutdown or only saves
 * the settings. ApplyDefaults must run before the form is shown or StartShutdown is called. It
 * orders instruments by status panel position, fills iShutdowns and shutdownOptions, and builds
 * one checkbox per Boolean option plus lamp-off checkboxes. StartShutdown sends the managers'
 * persisted XML to the startup engine as one fragment, then sends lamp commands for the lamp-off
 * options. The start button writes checkbox states back into the options first, and closing the
 * form saves the AMT radio choice when in AMT mode.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Talrelor.Console.Utilities;
using ElveZa.Administration;
using System.Xml;

namespace ElveZa
{
  public class SysShutdownForm : System.Windows.Forms.Form
  {
    private ConsoleTabControl consoleTabControl1;
      private Crownwood.DotNetMagic.Controls.TabPage generalTab;
      private ConsolePanel amtPanel;
      private ConsoleRadioButton shutdownStoreNone;
      private ConsoleRadioButton shutdownStoreAll;
      private ConsoleRadioButton shutdownStoreCurrent;
      /// <summary>
      /// Set from amtMode; decides whether the store radio buttons are loaded in the constructor
      /// and saved on closing.
      /// </summary>
      private bool isAMTMode = false;
      ElveZa.Remote.IRemoteAutomation iAutomation = null;
      /// <summary>
      /// Startup/shutdown managers keyed by their instrument's RoleID, rebuilt by each
      /// ApplyDefaults call.
      /// </summary>
      Hashtable iShutdowns = new Hashtable();
      /// <summary>
      /// Lists of ShutdownOption keyed by instrument name, or by configId for options added through
      /// the four-argument AddCheckbox.
      /// </summary>
      Hashtable shutdownOptions = new Hashtable();
      /// <summary>
      /// Passed as the second argument to every PersistShutdownSettings call; true only when the
      /// form is built with amtMode and allowRun both false, as ConfigShutdown does.
      /// </summary>
      bool amtSettings = false;
      private ConsoleButton setDefaultsButton;
      private ConsoleButton cancelButton;
      private ConsoleButton startButton;
      private ConsoleLabel message;
    private ConsoleFlowLayoutPanel generalOptions;
      private IContainer components = null;

    /// <summary>
    /// Leaves iAutomation null, amtSettings false and the AMT panel visible.
    /// </summary>
    public SysShutdownForm()
    {
      InitializeComponent();
    }

    public SysShutdownForm(bool amtMode, bool allowRun)
    {
      InitializeComponent();

      // set up for AMT usage
      iAutomation = Globals.Remote as ElveZa.Remote.IRemoteAutomation;
      isAMTMode = amtMode;          // regular console tab will be replaced by AMT panel
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Default);
      if (isAMTMode)                // AMT shutdown form
      {
        setDefaultsButton.Visible = false;

        // A missing or empty setting counts as "None"; any other unrecognized value leaves all
        // three radio buttons unchecked.
        String setting = AutomationSettings.LoadSystemSetting("Shutdown", "StoreColumn");
        if (String.IsNullOrEmpty(setting))
          setting = "None";

        shutdownStoreAll.Checked = (setting == "All");

        shutdownStoreCurrent.Checked = (setting == "Current");

        shutdownStoreNone.Checked = (setting == "None");
      }
      else                          // AMT tab not required
      {
        // Shrinking the form by the panel's height removes the space the hidden panel would leave.
        this.Height -= amtPanel.Height;
        amtPanel.Visible = false;
      }

      // allow control values to be changed
      if (!allowRun)                // Configure Shutdown setup - this also allows AMT parameters to be set
      {
        // startButton_Click compares the button text with this same resource string to decide not
        // to start a shutdown.
        startButton.Text = Resources.GetString("AcquityMessageBox_OK");
        cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
      }

      // allow AMT panel to be displayed
      if (amtMode || allowRun)
        amtSettings = false;
      else                          // Configure Shutdown will show AMT values
        amtSettings = true;
    }

    private void SysShutdownForm_Load(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Does nothing for the "HPLC" brand. AMT mode follows the automation server's license, and
    /// with showDialog false the form is never shown and shutdown starts at once with the default
    /// options.
    /// </summary>
    public static void RunShutdown(bool showDialog)
    {
      if ( Brand.Get() != "HPLC" )
      {
        ElveZa.Remote.IRemoteAutomation iAutomation = Globals.Remote as ElveZa.Remote.IRemoteAutomation;

        SysShutdownForm shutdownForm = new SysShutdownForm(iAutomation.AutomationServer.Licensed, true);
        shutdownForm.ApplyDefaults();
        if (showDialog)
          shutdownForm.ShowDialog();
        else
          shutdownForm.StartShutdown();
      }
    }

    /// <summary>
    /// Builds the form with both flags false, so the OK button only saves the settings and
    /// amtSettings is true.
    /// </summary>
    public static void ConfigShutdown()
    {
      if (Brand.Get() != "HPLC")
      {
        SysShutdownForm shutdownForm = new SysShutdownForm(false, false);
        shutdownForm.ApplyDefaults();
        shutdownForm.ShowDialog();
      }
    }

    public void ApplyDefaults()
    {
      iShutdowns.Clear();

      // make a list of managers with status panels in startup order
      ElveZa.Remote.IInstrumentBase[] instrumentList = Globals.s_IRemote.RemoteInterfaces;

      Hashtable hash = new Hashtable();
      // Positions of 999 or more get a running number from 999 upward, so two panels both stored
      // at 999 get keys 999 and 1000 and sort after every lower position; two instruments sharing
      // a lower position share a key, and the later one replaces the earlier.
      int nextSeq = 999;
      foreach (ElveZa.Remote.IInstrumentBase instrument in instrumentList)
      {
        if (instrument is ElveZa.Remote.IInstrumentBase2)
        {
          ElveZa.Remote.IInstrumentBase2 instrument2 = (ElveZa.Remote.IInstrumentBase2)instrument;

          IFormManager formManager = null;
          // formManager stays null when no form key matches the instrument name; the null is still
          // stored in hash but fails both casts in the later loops.
          foreach (FormKey key in Globals.InstrumentFormList.Keys)
            if (key.Key == instrument.Name)
            {
              formManager = (IFormManager)Globals.InstrumentFormList[key];
              break;
            }

          // ignore if form manager exists and set to hide on console tabs
          IFormManagerEx formX = formManager as IFormManagerEx;
          if (formX != null && !formX.ShowInConsole)
            continue;

          StatusControlPanelSettings statSettings = new StatusControlPanelSettings(instrument.Name);
          int sequence = statSettings.Position;
          if (sequence >= 999)        // 999 may exist from first attempt at ordering
            sequence = nextSeq++;     // generate a new one

          hash[sequence] = formManager;
        }
      }

      // create an ordered list of startup/shutdown managers
      ArrayList iStatus = new ArrayList(hash.Keys);
      // Sorting the keys gives panel order, since the Hashtable's own key order is unspecified.
      iStatus.Sort();

      foreach (object key in iStatus)
      {
        int sequence = (int)key;
        IStartupShutdownFormManager iShutdown = hash[sequence] as IStartupShutdownFormManager;
        if (iShutdown != null)
        {
          ElveZa.Remote.IInstrumentBase2 iBase = iShutdown.Instrument as ElveZa.Remote.IInstrumentBase2;
          // Hashtable.Add throws if two managers report the same RoleID; iterating iShutdowns
          // later does not keep this sorted order.
          iShutdowns.Add(iBase.RoleID, iShutdown);
        }
      }

      // get shutdown options
      shutdownOptions.Clear();
      foreach (object key in iShutdowns.Values)
      {
        IStartupShutdownFormManager iShutdown = (IStartupShutdownFormManager)key;

        iShutdown.PersistShutdownSettings(false, amtSettings);

        ArrayList options = iShutdown.ShutdownOptions;
        if (options != null)
        {
          // Keyed by instrument name so that CurrentOptions can find the list with the same name;
          // a second instrument with that name would make Add throw.
          shutdownOptions.Add(iShutdown.Instrument.Name, options);
          foreach (ShutdownOption option in options)
            switch (option.type)
            {
              // Only Boolean options get a checkbox, and it starts checked when the value is
              // "true"; options of other types stay in the list without a control.
              case TypeCode.Boolean:
                AddCheckbox(option.name, option.configId, option.prompt, (option.value == "true"));
                break;
            }
        }
      }

      // create an ordered list of checkboxes
      foreach (object key in iStatus)
      {
        int sequence = (int)key;
        IFormManager iManager = hash[sequence] as IFormManager;

        IStartupShutdownFormManager iShutdown = hash[sequence] as IStartupShutdownFormManager;
        // A lamp-off checkbox, checked by default, is added only for instruments that have a form
        // manager that is not a startup/shutdown manager and whose type is PDA, UV, FLR or ELS.
        if (iShutdown == null && iManager != null)
        {
          String type = iManager.Instrument.InstrumentType;
          if (type == CompanyBrand.PDA || type == CompanyBrand.UV || type == CompanyBrand.FLR || type == CompanyBrand.ELS)
            AddCheckbox("LampOff", iManager.Instrument.Name, Resources.GetString("Shutdown_LampOff"), true);
        }
      }
    }

    /// <summary>
    /// The option object is kept in Tag so the checkbox state can later be written back into it;
    /// for prompt "P" and configId "C" the text reads "P (C)".
    /// </summary>
    void AddCheckbox(ShutdownOption option)
    {
      // apply current settings to new checkbox
      ConsoleCheckBox checkBox = new ConsoleCheckBox();
      checkBox.Tag = option;
      checkBox.Text = String.Format("{0} ({1})",option.prompt,option.configId);
      checkBox.Checked = (option.value == "true");

      checkBox.Width = generalOptions.Width - generalOptions.Margin.Horizontal;
      checkBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
      checkBox.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Default;
      checkBox.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Default;
      checkBox.Exclusive = false;
      checkBox.ForeColor = System.Drawing.Color.Navy;
      checkBox.HasError = false;
      checkBox.Name = "cb_" + option.name;
      checkBox.Offline = false;
      checkBox.ToolTip = "";
      checkBox.UseVisualStyleBackColor = false;

      generalOptions.Controls.Add(checkBox);
    }

    /// <summary>
    /// TypeCode.Empty marks options created here; StartShutdown sends lamp commands only for
    /// options with that type.
    /// </summary>
    void AddCheckbox(string name, string configId, string prompt, bool initialValue)
    {
      // add to the persisted checkbox option list
      ShutdownOption option = new ShutdownOption();
      option.name = name;
      option.configId = configId;
      option.prompt = prompt;
      option.type = TypeCode.Empty;       // serves as marker for special case
      option.value = (initialValue ? "true" : "false");
      
      // A new list is made only when configId has none yet; otherwise the option lives only in the
      // checkbox's Tag and not in shutdownOptions.
      if (shutdownOptions[configId] == null)
      {
        ArrayList options = new ArrayList();   // add instrument section to the list
        options.Add(option);
        shutdownOptions.Add(configId, options);
      }

      AddCheckbox(option);      // add this item
    }

    /// <summary>
    /// Copies each checkbox's checked state into the matching option of this instrument, matching
    /// on configId equal to the instrument name and on option name, and returns the same list, or
    /// null if the instrument has none.
    /// </summary>
    ArrayList CurrentOptions(IStartupShutdownFormManager iShutdown)
    {
      // ignore if no options
      String instrumentName = iShutdown.Instrument.Name;
      ArrayList options = shutdownOptions[instrumentName] as ArrayList;
      if (options != null)
      {
        foreach (ShutdownOption option in options)
          foreach (Control item in generalOptions.Controls)
          {
            if (item.Tag is ShutdownOption)
            {
              ShutdownOption tag = (ShutdownOption)item.Tag;
              if ((tag.configId == instrumentName) && (tag.name == option.name))
                if (item is ConsoleCheckBox)
                  option.value = (((ConsoleCheckBox)item).Checked ? "true" : "false");
            }
          }
      }

      return options;
    }

    public void StartShutdown()
    {
      // send shutdown request for remote systems only
      Hashtable remoteOptions = new Hashtable();

      foreach (IStartupShutdownFormManager iShutdown in iShutdowns.Values)
      {
        // Only managers that return non-empty XML are included, keyed by InstrumentId.
        String remoteXml = iShutdown.PersistShutdownSettings(true,amtSettings);
        if (!String.IsNullOrEmpty(remoteXml))
          remoteOptions[iShutdown.InstrumentId] = remoteXml;
      }

      // iAutomation is assigned only by the two-argument constructor, so this needs a form built
      // that way.
      ElveZa.Remote.IStartupEngine startupEngine = ((ElveZa.Remote.IAutomationServer2)iAutomation.AutomationServer).StartupEngine;
      if (startupEngine != null)
      {
        // load the shutdown options
        StringBuilder shutdownXml = new StringBuilder();
        XmlWriterSettings settings = new XmlWriterSettings();
	      settings.ConformanceLevel = ConformanceLevel.Fragment;
	      settings.OmitXmlDeclaration = true;
	      settings.Indent = true;
        XmlWriter writer = XmlWriter.Create(shutdownXml,settings);
        // With only Current checked and no remote XML, the fragment is a Shutdown element with
        // mode manual, ShutdownStoreCurrent true, ShutdownStoreAll false and an empty Instruments
        // element; each remote string is written raw inside an element named by
        // AcquitySettings.ElementName.
        writer.WriteStartElement("Shutdown");
        writer.WriteAttributeString("mode", "manual");
          writer.WriteElementString("ShutdownStoreCurrent", shutdownStoreCurrent.Checked ? "true" : "false");
        writer.WriteElementString("ShutdownStoreAll", shutdownStoreAll.Checked ? "true" : "false");
          writer.WriteStartElement("Instruments");
          foreach (String instrumentName in remoteOptions.Keys)
          {
            writer.WriteStartElement(AcquitySettings.ElementName(instrumentName));
            writer.WriteRaw((String)remoteOptions[instrumentName]);
            writer.WriteEndElement();
          }
          writer.WriteEndElement();

          writer.WriteEndElement();
        writer.Flush();
        writer.Close();
        startupEngine.Shutdown(shutdownXml.ToString(),false);
      }

      // process checkbox options
      ElveZa.Remote.IInstrumentBase[] instrumentList = Globals.s_IRemote.RemoteInterfaces;
      // The lamp pass runs even when there is no startup engine.
      foreach (ArrayList optionList in shutdownOptions.Values)
        foreach (ShutdownOption option in optionList)
          if (option.type == TypeCode.Empty)
          {
            ElveZa.Remote.IInstrumentBase iBase = null;
            foreach (ElveZa.Remote.IInstrumentBase instrument in instrumentList)
              if (instrument.Name == option.configId)
              {
                iBase = instrument;
                break;
              }

            if (iBase != null)
            {
              // The command value is inverted from the option, so a checked lamp-off box sends
              // Lamp false; an option whose configId matches no instrument name, or starts with
              // none of the four types followed by "#", sends nothing.
              String activity = (option.value == "true") ? "false" : "true";

              if (option.configId.StartsWith(CompanyBrand.PDA + "#"))
                  iBase.DoCommand(string.Format("<Lamp>{0}</Lamp>", activity)); 
              else
                if (option.configId.StartsWith(CompanyBrand.UV + "#"))
                  iBase.DoCommand(string.Format("<Lamp>{0}</Lamp>", activity)); 
              else
                  if (option.configId.StartsWith(CompanyBrand.FLR + "#"))
                      iBase.DoCommand(string.Format("<Lamp>{0}</Lamp>", activity));
                  else
                if (option.configId.StartsWith(CompanyBrand.ELS + "#"))
                  iBase.DoCommand(string.Format("<Lamp>{0}</Lamp>", activity)); 
            }
          }
    }

    /// <summary>
    /// CurrentOptions must run before PersistShutdownSettings so the managers save the on-screen
    /// choices. The second loop then updates every tagged option, including lamp options with no
    /// manager.
    /// </summary>
    private void startButton_Click(object sender, System.EventArgs e)
    {
      // update shutdown options
      foreach (IStartupShutdownFormManager iShutdown in iShutdowns.Values)
      {
        iShutdown.ShutdownOptions = CurrentOptions(iShutdown);
        iShutdown.PersistShutdownSettings(true,amtSettings);
      }

      // copy checkbox states into their options
      foreach (Control item in generalOptions.Controls)
        if (item is ConsoleCheckBox && item.Tag is ShutdownOption)
          ((ShutdownOption)item.Tag).value = (((ConsoleCheckBox)item).Checked ? "true" : "false");

      if (startButton.Text != Resources.GetString("AcquityMessageBox_OK"))
      {
        StartShutdown();
      }

      // Closing raises FormClosing, which saves the radio choice in AMT mode. cancelButton closes
      // the dialog through its DialogResult without running this handler, but FormClosing still
      // runs.
      Close();
    }

    /// <summary>
    /// Saves on every close in AMT mode; "None" is stored when neither All nor Current is checked.
    /// </summary>
    private void SysShutdownForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // save states
      if (isAMTMode)
      {
        String setting;

        if (shutdownStoreAll.Checked)
          setting = "All";
        else if (shutdownStoreCurrent.Checked)
          setting = "Current";
        else
          setting = "None";

        AutomationSettings.StoreSystemSetting("Shutdown", "StoreColumn", setting);
      }
    }


    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Only startButton has a Click handler wired here; cancelButton closes a modal dialog through
    /// its DialogResult of Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysShutdownForm));
      this.consoleTabControl1 = new Talrelor.Console.Utilities.ConsoleTabControl();
      this.generalTab = new Crownwood.DotNetMagic.Controls.TabPage();
      this.generalOptions = new Talrelor.Console.Utilities.ConsoleFlowLayoutPanel();
      this.amtPanel = new Talrelor.Console.Utilities.ConsolePanel();
      this.shutdownStoreNone = new Talrelor.Console.Utilities.ConsoleRadioButton();
      this.shutdownStoreAll = new Talrelor.Console.Utilities.ConsoleRadioButton();
      this.shutdownStoreCurrent = new Talrelor.Console.Utilities.ConsoleRadioButton();
      this.setDefaultsButton = new Talrelor.Console.Utilities.ConsoleButton();
      this.cancelButton = new Talrelor.Console.Utilities.ConsoleButton();
      this.startButton = new Talrelor.Console.Utilities.ConsoleButton();
      this.message = new Talrelor.Console.Utilities.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).BeginInit();
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).SuspendLayout();
      this.generalTab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.generalOptions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.amtPanel)).BeginInit();
      this.amtPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreNone).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreAll).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreCurrent).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.message)).BeginInit();
      this.SuspendLayout();
      // 
      // consoleTabControl1
      // 
      resources.ApplyResources(this.consoleTabControl1, "consoleTabControl1");
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
      this.consoleTabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.consoleTabControl1.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Default;
      this.consoleTabControl1.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Default;
      this.consoleTabControl1.Exclusive = false;
      this.consoleTabControl1.ForeColor = System.Drawing.Color.Navy;
      this.consoleTabControl1.Name = "consoleTabControl1";
      this.consoleTabControl1.Offline = false;
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).SelectedIndex = 0;
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).ShowArrows = false;
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).ShowClose = false;
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.generalTab});
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).TextColor = System.Drawing.Color.Navy;
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).TextTips = true;
      this.consoleTabControl1.ToolTip = "";
      // 
      // generalTab
      // 
      this.generalTab.Controls.Add(this.generalOptions);
      this.generalTab.InactiveBackColor = System.Drawing.Color.Empty;
      this.generalTab.InactiveTextBackColor = System.Drawing.Color.Empty;
      this.generalTab.InactiveTextColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.generalTab, "generalTab");
      this.generalTab.Name = "generalTab";
      this.generalTab.SelectBackColor = System.Drawing.Color.Empty;
      this.generalTab.SelectTextBackColor = System.Drawing.Color.Empty;
      this.generalTab.SelectTextColor = System.Drawing.Color.Empty;
      // 
      // generalOptions
      // 
      this.generalOptions.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.generalOptions.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Default;
      this.generalOptions.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Default;
      resources.ApplyResources(this.generalOptions, "generalOptions");
      this.generalOptions.Exclusive = false;
      this.generalOptions.ForeColor = System.Drawing.Color.Navy;
      this.generalOptions.Name = "generalOptions";
      this.generalOptions.Offline = false;
      this.generalOptions.RoundedCorners = false;
      // 
      // amtPanel
      // 
      resources.ApplyResources(this.amtPanel, "amtPanel");
      this.amtPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.amtPanel.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Group;
      this.amtPanel.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Regular;
      this.amtPanel.Controls.Add(this.shutdownStoreNone);
      this.amtPanel.Controls.Add(this.shutdownStoreAll);
      this.amtPanel.Controls.Add(this.shutdownStoreCurrent);
      this.amtPanel.Exclusive = false;
      this.amtPanel.ForeColor = System.Drawing.Color.Red;
      this.amtPanel.Name = "amtPanel";
      this.amtPanel.Offline = false;
      this.amtPanel.RoundedCorners = false;
      // 
      // shutdownStoreNone
      // 
      resources.ApplyResources(this.shutdownStoreNone, "shutdownStoreNone");
      this.shutdownStoreNone.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.shutdownStoreNone.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Group;
      this.shutdownStoreNone.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.StretchToFitX;
      this.shutdownStoreNone.Exclusive = false;
      this.shutdownStoreNone.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreNone.HasError = false;
      this.shutdownStoreNone.Name = "shutdownStoreNone";
      this.shutdownStoreNone.Offline = false;
      this.shutdownStoreNone.TabStop = true;
      this.shutdownStoreNone.ToolTip = "";
      this.shutdownStoreNone.UseVisualStyleBackColor = false;
      // 
      // shutdownStoreAll
      // 
      resources.ApplyResources(this.shutdownStoreAll, "shutdownStoreAll");
      this.shutdownStoreAll.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.shutdownStoreAll.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Group;
      this.shutdownStoreAll.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.StretchToFitX;
      this.shutdownStoreAll.Exclusive = false;
      this.shutdownStoreAll.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreAll.HasError = false;
      this.shutdownStoreAll.Name = "shutdownStoreAll";
      this.shutdownStoreAll.Offline = false;
      this.shutdownStoreAll.TabStop = true;
      this.shutdownStoreAll.ToolTip = "";
      this.shutdownStoreAll.UseVisualStyleBackColor = false;
      // 
      // shutdownStoreCurrent
      // 
      resources.ApplyResources(this.shutdownStoreCurrent, "shutdownStoreCurrent");
      this.shutdownStoreCurrent.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
      this.shutdownStoreCurrent.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Group;
      this.shutdownStoreCurrent.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.StretchToFitX;
      this.shutdownStoreCurrent.Exclusive = false;
      this.shutdownStoreCurrent.ForeColor = System.Drawing.Color.Navy;
      this.shutdownStoreCurrent.HasError = false;
      this.shutdownStoreCurrent.Name = "shutdownStoreCurrent";
      this.shutdownStoreCurrent.Offline = false;
      this.shutdownStoreCurrent.TabStop = true;
      this.shutdownStoreCurrent.ToolTip = "";
      this.shutdownStoreCurrent.UseVisualStyleBackColor = false;
      // 
      // setDefaultsButton
      // 
      resources.ApplyResources(this.setDefaultsButton, "setDefaultsButton");
      this.setDefaultsButton.BackColor = System.Drawing.Color.White;
      this.setDefaultsButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Other;
      this.setDefaultsButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Small;
      this.setDefaultsButton.Exclusive = false;
      this.setDefaultsButton.ForeColor = System.Drawing.Color.Black;
      this.setDefaultsButton.HasError = false;
      this.setDefaultsButton.Name = "setDefaultsButton";
      this.setDefaultsButton.Offline = false;
      this.setDefaultsButton.ToolTip = "";
      this.setDefaultsButton.UseVisualStyleBackColor = false;
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.BackColor = System.Drawing.Color.White;
      this.cancelButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Other;
      this.cancelButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Small;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Exclusive = false;
      this.cancelButton.ForeColor = System.Drawing.Color.Black;
      this.cancelButton.HasError = false;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Offline = false;
      this.cancelButton.ToolTip = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      // 
      // startButton
      // 
      resources.ApplyResources(this.startButton, "startButton");
      this.startButton.BackColor = System.Drawing.Color.White;
      this.startButton.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Other;
      this.startButton.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.Small;
      this.startButton.Exclusive = false;
      this.startButton.ForeColor = System.Drawing.Color.Black;
      this.startButton.HasError = false;
      this.startButton.Name = "startButton";
      this.startButton.Offline = false;
      this.startButton.ToolTip = "";
      this.startButton.UseVisualStyleBackColor = false;
      this.startButton.Click += new System.EventHandler(this.startButton_Click);
      // 
      // message
      // 
      resources.ApplyResources(this.message, "message");
      this.message.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.message.ConsoleBackStyle = Talrelor.Console.Utilities.BackgroundStyleType.Default;
      this.message.ConsoleFontStyle = Talrelor.Console.Utilities.FontStyleType.BoldItalics;
      this.message.DecimalPlaces = -1;
      this.message.Exclusive = false;
      this.message.ForeColor = System.Drawing.Color.Navy;
      this.message.Name = "message";
      this.message.NumericFormat = Talrelor.Console.Utilities.ConsoleLabel.NumericFormatEnum.lfNone;
      this.message.Offline = false;
      this.message.WordWrap = false;
      // 
      // SysShutdownForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.ControlBox = false;
      this.Controls.Add(this.message);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.startButton);
      this.Controls.Add(this.setDefaultsButton);
      this.Controls.Add(this.amtPanel);
      this.Controls.Add(this.consoleTabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "SysShutdownForm";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.SysShutdownForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysShutdownForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.consoleTabControl1)).EndInit();
      ((Crownwood.DotNetMagic.Controls.TabControl)(this.consoleTabControl1)).ResumeLayout(false);
      this.generalTab.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.generalOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.amtPanel)).EndInit();
      this.amtPanel.ResumeLayout(false);
      this.amtPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreNone).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreAll).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.shutdownStoreCurrent).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.message)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
