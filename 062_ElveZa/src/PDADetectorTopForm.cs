/*
 * Shows the live status of one PDA detector in a borderless, top-most panel and exposes its
 * commands through a menu and a toolbar. The public constructor takes the remote PDA interface,
 * builds the controls, menu and toolbar, and hooks a RealtimeThread to two callbacks:
 * GetStatusThread fetches the instrument's status XML, and DisplayStatusData parses it to update
 * the LEDs, the absorbance and wavelength readouts, the state and alarm text, and the toolbar's
 * offline state. Activating the form sets up the plot once and starts updates, and deactivating
 * stops them. Menu Update handlers recompute enabled and visible flags from the remote state,
 * service mode, and fields that DisplayStatusData sets on each poll. Most diagnostic commands run
 * inside RequestExWrap and then reset the compatibility layer's diagnostics.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;


namespace ElveZa
{
  /// <summary>
  /// Hidden from COM, so this form is used only from managed code.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class PDADetectorTopForm : ConsoleForm
  {
    private ElveZa.ConsoleLabel label1;
    private ElveZa.ConsoleLabel LeakDetectedLabel;
        private System.ComponentModel.IContainer components;
    /// <summary>
    /// Remote proxy for the detector. Nearly every handler dereferences it, and only the public
    /// constructor assigns it.
    /// </summary>
    private ElveZa.Remote.IRemotePDA iRemotePDA = null;
    /// <summary>
    /// Guards the one-time plot initialisation in the Activated handler. After the first
    /// activation, later activations only refresh pressure units.
    /// </summary>
    private bool initialized = false;
    public ElveZa.ConsoleToolBar toolbar;
    private ElveZa.RealtimeThread realtimeThread;
    private ElveZa.ConsolePanel ledPanel;
    private ElveZa.ConsolePanel panel3;
    private ElveZa.ConsolePanel consolePanel1;
    private MenuControl topMenu;
    /// <summary>
    /// Set by DisplayStatusData when the reported state is the initializing state. The Minimize
    /// Initialization menu item uses it to decide whether it is enabled.
    /// </summary>
    private bool isInitializing;
    private ElveZa.ConsoleLabel alarmText;
    private ElveZa.ConsoleLabel stateText;
    private ElveZa.StatusPlot PDAPlot;
    internal ElveZa.ConsoleStatusLED powerLed;
    private ElveZa.ConsoleLabel CurrentConditionsLabel;
    private ElveZa.ConsoleLabel PerformanceLabel;
    private ElveZa.ConsoleLabel LampLabel;
    private ElveZa.ConsoleLabel PowerLabel;
    private ElveZa.ConsoleLabel consoleLabel2;
    private ElveZa.ConsoleLabel nmLabel;
    private ElveZa.ConsoleLabel AULabel;
    private ElveZa.ConsoleLabel absorbance;
    private ElveZa.ConsoleLabel wavelength;
    private ElveZa.ConsoleLabel consoleLabel1;
    private ElveZa.ConsoleLabel shutterPosition;
    private ElveZa.PDALampCounterControl pdaDetectorLampCounterControl1;
    internal ElveZa.ConsoleStatusLED lampLed;
    private string filename;
    private string keyword;
    /// <summary>
    /// Used only to convert the LedState text from the status XML into an LED mode in SetPDALeds.
    /// </summary>
    private ConsoleStatusLED statusLEDResource;

        /// <summary>
        /// Refreshed on every status poll by comparing the lamp text with the localized LampOn
        /// value. OnSetLamp and SetWavelengthA read it.
        /// </summary>
        private bool isLampOn = false;
    /// <summary>
    /// True only when the compatibility layer reports flow-cell memory support and the last status
    /// reported HasFlowCellID as true. Drives whether the Configure Flow Cell menu item is visible.
    /// </summary>
    private bool flowCellMemDeviceCurrentlyAccessible = false;

    /// <summary>
    /// Raw lamp text from the last status XML. It is shown directly in the absorbance label while
    /// the lamp is warming up or lighting.
    /// </summary>
    private string lampState = String.Empty;
    /// <summary>
    /// Static, so all instances share it. Each constructor with a valid identity overwrites it,
    /// along with helpFile.
    /// </summary>
    private static string helpSubFile;
    private static string helpFile;
    private string helpKeyword;
    /// <summary>
    /// Read once when the form is created. It is checked for null and validity before its help
    /// names are used.
    /// </summary>
    private IdentityInfo identityInfo = Identity.Info();
    private bool validIdentity;
    private System.Windows.Forms.PictureBox alarmHelp;
    /// <summary>
    /// Topic number for the alarm help page. -1 means no page applies and keeps the help icon
    /// hidden.
    /// </summary>
    private int alarmID = -1;
    private ElveZa.ConsoleLabel maxSpectralAbsLabel;
    /// <summary>
    /// Cache for the InstrumentID property. It is filled lazily from the remote name the first time
    /// it is read while empty.
    /// </summary>
    string instrumentID = "";

    //----------------------
    //no visual designer support!
    //----------------------
    private PDADetectorTopForm()
    {
      //no visual designer support!
      try
      {
        // Any exception from building the controls is written to the trace log instead of being
        // thrown.
        InitializeComponent();
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Order of construction: create the LED helper, build the controls, resolve the help names,
    /// connect the lamp counter and the realtime thread, then build the menu and toolbar. Any
    /// exception is swallowed, so a partly built form can still appear.
    /// </summary>
    public PDADetectorTopForm(ElveZa.Remote.IRemotePDA iRemote)
    {
      try
      {
        iRemotePDA = iRemote;

        // Created before InitializeComponent, so it exists before any status callback can call
        // SetPDALeds.
        statusLEDResource = new ConsoleStatusLED();
                InitializeComponent();

        // Help names are resolved only when an identity exists and is valid. Otherwise the static
        // help strings keep whatever an earlier instance stored.
        validIdentity = (identityInfo != null) && identityInfo.IsValid;
        if (validIdentity)
        {
            // The ".chm::" suffix makes a prefix for addressing a page inside the compiled help
            // file. helpFile names the file itself.
            helpSubFile = identityInfo.HelpSubFile + ".chm::";
            helpFile = identityInfo.HelpFile + ".chm";
            helpKeyword = identityInfo.HelpKeyword("HelpID_ControlPanel");
        }

        // InitializeComponent left the lamp counter's remote reference null, so it is set here,
        // after the controls exist.
        pdaDetectorLampCounterControl1.RemotePDA = iRemotePDA;

        // The realtime thread calls GetStatusThread to fetch status, then passes the result to
        // DisplayStatusData.
        realtimeThread = new RealtimeThread(this);
        realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
        realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

        // The menu is built before the toolbar. AddMenu needs PDAPlot and the form's Name from
        // InitializeComponent, and AddToolbar sizes itself from the form's Height.
        topMenu = AddMenu(this);
        toolbar = AddToolbar(this);

        // Change the background styles.
        ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
        // The plot gets the Heading1 background, while the form and the menu use Panel.
        ConsoleStyles.ChangeBackground(this.PDAPlot, BackgroundStyleType.Heading1);
        ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Panel);
        ConsoleStyles.ChangeFont(topMenu, FontStyleType.MenuTopcategory);

        // Links the plot to the compatibility object registered for this instrument name. A null
        // remote throws here, and the catch below absorbs it.
        this.PDAPlot.SetCompatibility(this.iRemotePDA.Name, Globals.GetFormManager(this.iRemotePDA.Name) as ICompatibility);
      }
      catch (Exception e)
      {
        //eat it
      }
    }
      //----------------------
      protected override void Dispose(bool disposing)
      //----------------------
      {
          // Shut down the plot asynchronous calls before disposing
          try
          {
              // Updates are switched off on the plot and the thread before the handlers are
              // detached, so no status callback arrives while controls are being disposed.
              this.PDAPlot.EnableUpdates = false;
              this.realtimeThread.EnableUpdates = false;
              // Removing with a new delegate works because delegates compare equal when they have
              // the same target and method.
              this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
              this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

              // components is never assigned in this class, so normally only the base disposal
              // runs.
              if (disposing && (components != null)) components.Dispose();
              base.Dispose(disposing);
          }
          catch (Exception e)
          {
              //eat it
          }
      }
    //----------------------
    private void InitializeComponent()
    //----------------------
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDADetectorTopForm));
            this.label1 = new ElveZa.ConsoleLabel();
            this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.LampLabel = new ElveZa.ConsoleLabel();
            this.PowerLabel = new ElveZa.ConsoleLabel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.lampLed = new ElveZa.ConsoleStatusLED();
            this.panel3 = new ElveZa.ConsolePanel();
            this.maxSpectralAbsLabel = new ElveZa.ConsoleLabel();
            this.shutterPosition = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.CurrentConditionsLabel = new ElveZa.ConsoleLabel();
            this.nmLabel = new ElveZa.ConsoleLabel();
            this.AULabel = new ElveZa.ConsoleLabel();
            this.absorbance = new ElveZa.ConsoleLabel();
            this.wavelength = new ElveZa.ConsoleLabel();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.pdaDetectorLampCounterControl1 = new ElveZa.PDALampCounterControl();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.PerformanceLabel = new ElveZa.ConsoleLabel();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.PDAPlot = new ElveZa.StatusPlot();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpectralAbsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentConditionsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AULabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.absorbance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdaDetectorLampCounterControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // LeakDetectedLabel
            // 
            this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.LeakDetectedLabel.DecimalPlaces = -1;
            this.LeakDetectedLabel.Exclusive = false;
            resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
            this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
            this.LeakDetectedLabel.Name = "LeakDetectedLabel";
            this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.LeakDetectedLabel.Offline = false;
            this.LeakDetectedLabel.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.ledPanel.Controls.Add(this.LampLabel);
            this.ledPanel.Controls.Add(this.PowerLabel);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.lampLed);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // LampLabel
            // 
            this.LampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.LampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.LampLabel.ConsoleFontStyle = ElveZa.FontStyleType.Heading2;
            this.LampLabel.DecimalPlaces = -1;
            this.LampLabel.Exclusive = false;
            resources.ApplyResources(this.LampLabel, "LampLabel");
            this.LampLabel.ForeColor = System.Drawing.Color.Navy;
            this.LampLabel.Name = "LampLabel";
            this.LampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.LampLabel.Offline = false;
            this.LampLabel.WordWrap = false;
            // 
            // PowerLabel
            // 
            this.PowerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.PowerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.PowerLabel.ConsoleFontStyle = ElveZa.FontStyleType.Heading2;
            this.PowerLabel.DecimalPlaces = -1;
            this.PowerLabel.Exclusive = false;
            resources.ApplyResources(this.PowerLabel, "PowerLabel");
            this.PowerLabel.ForeColor = System.Drawing.Color.Navy;
            this.PowerLabel.Name = "PowerLabel";
            this.PowerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.PowerLabel.Offline = false;
            this.PowerLabel.WordWrap = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // lampLed
            // 
            resources.ApplyResources(this.lampLed, "lampLed");
            this.lampLed.Mode = ElveZa.LED.Mode.Off;
            this.lampLed.Name = "lampLed";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.panel3.Controls.Add(this.maxSpectralAbsLabel);
            this.panel3.Controls.Add(this.shutterPosition);
            this.panel3.Controls.Add(this.consoleLabel1);
            this.panel3.Controls.Add(this.CurrentConditionsLabel);
            this.panel3.Controls.Add(this.nmLabel);
            this.panel3.Controls.Add(this.AULabel);
            this.panel3.Controls.Add(this.absorbance);
            this.panel3.Controls.Add(this.wavelength);
            this.panel3.Exclusive = false;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = System.Drawing.Color.Red;
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            // 
            // maxSpectralAbsLabel
            // 
            this.maxSpectralAbsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxSpectralAbsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.maxSpectralAbsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Prompt;
            this.maxSpectralAbsLabel.DecimalPlaces = -1;
            this.maxSpectralAbsLabel.Exclusive = false;
            resources.ApplyResources(this.maxSpectralAbsLabel, "maxSpectralAbsLabel");
            this.maxSpectralAbsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.maxSpectralAbsLabel.Name = "maxSpectralAbsLabel";
            this.maxSpectralAbsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.maxSpectralAbsLabel.Offline = false;
            this.maxSpectralAbsLabel.WordWrap = false;
            // 
            // shutterPosition
            // 
            this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.Heading3;
            this.shutterPosition.DecimalPlaces = -1;
            this.shutterPosition.Exclusive = false;
            resources.ApplyResources(this.shutterPosition, "shutterPosition");
            this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
            this.shutterPosition.Name = "shutterPosition";
            this.shutterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.shutterPosition.Offline = false;
            this.shutterPosition.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Prompt;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // CurrentConditionsLabel
            // 
            this.CurrentConditionsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CurrentConditionsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.CurrentConditionsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Heading1;
            this.CurrentConditionsLabel.DecimalPlaces = -1;
            this.CurrentConditionsLabel.Exclusive = false;
            resources.ApplyResources(this.CurrentConditionsLabel, "CurrentConditionsLabel");
            this.CurrentConditionsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.CurrentConditionsLabel.Name = "CurrentConditionsLabel";
            this.CurrentConditionsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.CurrentConditionsLabel.Offline = false;
            this.CurrentConditionsLabel.WordWrap = false;
            // 
            // nmLabel
            // 
            this.nmLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nmLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.nmLabel.ConsoleFontStyle = ElveZa.FontStyleType.StatusMode;
            this.nmLabel.DecimalPlaces = -1;
            this.nmLabel.Exclusive = false;
            resources.ApplyResources(this.nmLabel, "nmLabel");
            this.nmLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nmLabel.Name = "nmLabel";
            this.nmLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.nmLabel.Offline = false;
            this.nmLabel.WordWrap = false;
            // 
            // AULabel
            // 
            this.AULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.AULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.AULabel.ConsoleFontStyle = ElveZa.FontStyleType.StatusMode;
            this.AULabel.DecimalPlaces = -1;
            this.AULabel.Exclusive = false;
            resources.ApplyResources(this.AULabel, "AULabel");
            this.AULabel.ForeColor = System.Drawing.Color.SlateGray;
            this.AULabel.Name = "AULabel";
            this.AULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.AULabel.Offline = false;
            this.AULabel.WordWrap = false;
            // 
            // absorbance
            // 
            this.absorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.absorbance.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.absorbance.ConsoleFontStyle = ElveZa.FontStyleType.Heading3Bold;
            this.absorbance.DecimalPlaces = 4;
            this.absorbance.Exclusive = false;
            resources.ApplyResources(this.absorbance, "absorbance");
            this.absorbance.ForeColor = System.Drawing.Color.Silver;
            this.absorbance.Name = "absorbance";
            this.absorbance.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.absorbance.Offline = true;
            this.absorbance.WordWrap = false;
            // 
            // wavelength
            // 
            this.wavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.wavelength.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.wavelength.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentFlow;
            this.wavelength.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.wavelength.DecimalPlaces = 2;
            this.wavelength.Exclusive = false;
            resources.ApplyResources(this.wavelength, "wavelength");
            this.wavelength.ForeColor = System.Drawing.Color.Silver;
            this.wavelength.Name = "wavelength";
            this.wavelength.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.wavelength.Offline = true;
            this.wavelength.WordWrap = false;
            this.wavelength.Click += new System.EventHandler(this.SetWavelengthA);
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.consolePanel1.Controls.Add(this.pdaDetectorLampCounterControl1);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            // 
            // pdaDetectorLampCounterControl1
            // 
            this.pdaDetectorLampCounterControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pdaDetectorLampCounterControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.pdaDetectorLampCounterControl1.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.pdaDetectorLampCounterControl1.CounterValue = 11;
            this.pdaDetectorLampCounterControl1.Exclusive = false;
            resources.ApplyResources(this.pdaDetectorLampCounterControl1, "pdaDetectorLampCounterControl1");
            this.pdaDetectorLampCounterControl1.Name = "pdaDetectorLampCounterControl1";
            this.pdaDetectorLampCounterControl1.Offline = false;
            this.pdaDetectorLampCounterControl1.RemotePDA = null;
            this.pdaDetectorLampCounterControl1.Threshold = 0;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Heading1;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Heading1;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // PerformanceLabel
            // 
            this.PerformanceLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.PerformanceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.PerformanceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.PerformanceLabel.DecimalPlaces = -1;
            this.PerformanceLabel.Exclusive = false;
            resources.ApplyResources(this.PerformanceLabel, "PerformanceLabel");
            this.PerformanceLabel.ForeColor = System.Drawing.Color.Red;
            this.PerformanceLabel.Name = "PerformanceLabel";
            this.PerformanceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.PerformanceLabel.Offline = false;
            this.PerformanceLabel.WordWrap = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.LightCondition;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Heading3;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // PDAPlot
            // 
            resources.ApplyResources(this.PDAPlot, "PDAPlot");
            this.PDAPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.PDAPlot.EnableUpdates = false;
            this.PDAPlot.FullMenu = true;
            this.PDAPlot.GridLinesPerMinorTick = false;
            this.PDAPlot.GridLineStyle = "NONE";
            this.PDAPlot.HoverTimePause = 5000;
            this.PDAPlot.HoverTimeStart = 1500;
            this.PDAPlot.InitialXml = null;
            this.PDAPlot.InWindowForm = true;
            this.PDAPlot.MaxPoints = 2000;
            this.PDAPlot.Name = "PDAPlot";
            this.PDAPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.PDAPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.PDAPlot.PlotId = null;
            this.PDAPlot.PlotImagePath = null;
            this.PDAPlot.PlotLabel = "";
            this.PDAPlot.PropPage = null;
            this.PDAPlot.SampleInterval = 0.001666667F;
            this.PDAPlot.SampleIntervalMs = 100;
            this.PDAPlot.SelectedGrobId = "";
            this.PDAPlot.SessionId = null;
            this.PDAPlot.StoreDrawDefInIso = true;
            this.PDAPlot.SystemName = null;
            this.PDAPlot.UseScrollBars = false;
            this.PDAPlot.VisibleChromatogramsXml = "";
            this.PDAPlot.WindowMinutes = 10;
            // 
            // alarmHelp
            // 
            this.alarmHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // PDADetectorTopForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.PDAPlot);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.consolePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDADetectorTopForm";
            this.Tag = "PDA";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.PDADetectorTopForm_Deactivate);
            this.Load += new System.EventHandler(this.PDADetectorTopForm_Load);
            this.Activated += new System.EventHandler(this.PDADetectorTopForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LampLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxSpectralAbsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentConditionsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AULabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.absorbance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdaDetectorLampCounterControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PerformanceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

    }

    private void SetLeakDetected(object sender, System.Windows.Forms.MouseEventArgs e)
    {

    }

    private void PDADetectorTopForm_Load(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Losing focus pauses both the plot and status polling, and restores the default F1 help
    /// topic.
    /// </summary>
    private void PDADetectorTopForm_Deactivate(object sender, System.EventArgs e)
    {
        realtimeThread.EnableUpdates = false;
        this.PDAPlot.EnableUpdates = false;
        F1HelpFilter.SetDefaultHelpID();

    }
    /// <summary>
    /// First activation: initialise the plot against the shared global remote and hook zoom
    /// tracking. Every activation after that only reapplies the pressure units. In both cases
    /// updates then resume and F1 help points at this panel.
    /// </summary>
    private void PDADetectorTopForm_Activated(object sender, System.EventArgs e)
    {
      if (!initialized)
      {
          initialized = true;

          // The fallback name is the instrument type. It is replaced by the compatibility layer's
          // PDA name only when both remotes exist.
          string pdaName = iRemotePDA.InstrumentType;
          if ((Globals.s_IRemote != null) && (iRemotePDA != null))
          {
              pdaName = PDAGlobals.Compat(iRemotePDA.Name).PDAName;
              // FullMenu is turned off before Initialize. InitializeComponent had set it to true.
              PDAPlot.FullMenu = false;
              PDAPlot.Initialize(Globals.s_IRemote, new string[] { pdaName }, Globals.PressureUnits, Globals.PressureConversionFactor);
              PDAPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(PDAPlot_ZoomChanged);
              // Called by hand once, so the zoom toolbar buttons match the plot's starting zoom
              // depth before any zoom event fires.
              PDAPlot_ZoomChanged(PDAPlot, System.EventArgs.Empty);

          }
      }
      else
      {
        // Pressure units may have changed globally while the form was inactive.
        PDAPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
      }

      PDAPlot.EnableUpdates = true;
      realtimeThread.EnableUpdates = true;

      // Re-registers this panel's help topic, which the Deactivate handler replaced with the
      // default.
      F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);
    }

    //----------------------
    private void GetStatusThread (out object statusObject)
    //----------------------
    {
      // The result stays null when the status call throws. DisplayStatusData treats null as "no
      // status" and turns both LEDs off.
      statusObject = null;
      try
      {
        // Fetches the status XML string for this instrument through the shared instrument globals.
        // The instrument is identified by the lazily cached InstrumentID.
        statusObject = InstrumentGlobals<Remote.IRemotePDA>.StatusXml (InstrumentID);
      }
      catch (Exception e)
      {
        TraceLog.WriteException (e);
      }
    }

    //----------------------
    private void DisplayStatusData (object oStatusXml)
    //----------------------
    {
      // Every exception, including a missing XML element or unparsable text, is logged, and the
      // display keeps whatever was already set when it happened.
      try
      {
        // Status values arrive as localized enumeration texts. These lookups give the exact
        // strings that the state, lamp and function fields are compared against with plain string
        // equality.
        string STATE_INITIALIZING = Resources.GetICSEnumeration ("tSystemState", "SystemStateInitializing_0");
        string STATE_IDLE = Resources.GetICSEnumeration ("tSystemState", "SystemStateIdle_1");
        string STATE_GETTING_READY = Resources.GetICSEnumeration ("tSystemState", "SystemStateGettingReady_2");
        string STATE_RUNNING = Resources.GetICSEnumeration ("tSystemState", "SystemStateRunning_4");
        string STATE_ERROR = Resources.GetICSEnumeration ("tSystemState", "SystemStateError_5");
        string ALARM_LIST = Resources.GetString ("Error_PDAError");
        string LAMP_ON = Resources.GetICSEnumeration ("tLampState", "LampOn_3");
        string LAMP_OFF = Resources.GetICSEnumeration ("tLampState", "LampOff_0");
        string LAMP_LIGHTING = Resources.GetICSEnumeration ("tLampState", "LampLighting_1");
        string LAMP_WARMUP = Resources.GetICSEnumeration ("tLampState", "LampWarmup_2");
        string notConnected = Resources.GetString ("PDAControlPanel_NotConnected");
        string delimiter = Resources.GetString ("State_Delimiter");
        // IsExclusive is compared to this lowercase literal exactly, so "True" would count as not
        // exclusive.
        string TRUE = "true";
        string FUNC_ACQUIRING_DATA = Resources.GetICSEnumeration ("tFunction", "Fid_Function_1001");
        string FUNC_DIAGNOSTIC = Resources.GetICSEnumeration ("tFunction", "Fid_Diagnostic_1");

        // The online check runs on every poll, even when no status XML arrived, so the offline
        // flag and the toolbar are kept up to date.
        Boolean offline = !InstrumentGlobals<Remote.IRemotePDA>.IsOnline (InstrumentID);
        base.Offline = offline;
        toolbar.SetOffline ("PDA", offline);
        // Image index 1 marks live plot updates as on and 0 as paused. This reflects toggles from
        // realtimeUpdate_Click on the next poll.
        toolbar.SetButtonImage (ConsoleToolBar.ToolButton.PlotRealtimeUpdate, this.PDAPlot.EnableUpdates ? 1 : 0);
        toolbar.EnableButton (ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !offline);

        if (oStatusXml != null)
        {
          // The status object must be an XML string. A cast or parse failure goes to the outer
          // catch.
          string statusXml = (string)oStatusXml;
          XmlDocument doc = new XmlDocument ();
          doc.LoadXml (statusXml);
          XmlNode root = doc.DocumentElement;

          bool supportsFlowCellMemDevice = false;
          // A failure while querying the compatibility layer is treated as no flow-cell memory
          // support.
          try
          {
            supportsFlowCellMemDevice = PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice;
          }
          catch
          {
          }
          if (supportsFlowCellMemDevice)
          {
            // Convert.ToBoolean accepts "true" or "false" in any letter case. Any other text
            // throws and ends this update early.
            flowCellMemDeviceCurrentlyAccessible = Convert.ToBoolean(root["HasFlowCellID"].InnerText);
          }
          else
          {
            flowCellMemDeviceCurrentlyAccessible = false;
          }

          // Each of these elements must be present. A missing one returns null from the indexer,
          // and the NullReferenceException skips the rest of the update.
          string isExclusive = root["IsExclusive"].InnerText;
          string state = root["State"].InnerText;
          string function = root["Function"].InnerText;
          string functionTextID = root["FunctionTextID"].InnerText;

          lampState = root["Lamp"].InnerText;
          string ledState = root["LedState"].InnerText;
          string absorbanceState = root["Absorbance"].InnerText;
          string wavelengthState = root["Wavelength"].InnerText;
          string filterPosition = root["FilterPosition"].InnerText;
          string lampHours = root["LampHours"].InnerText;
          string lampHoursThreshold = root["LampHoursThreshold"].InnerText;

          isLampOn = lampState == LAMP_ON;
          bool isDeviceExclusive = isExclusive == TRUE;
          // Note: Only update the exclusive property if the instrument is online
          // because of the FormManager problem of trying to set the property
          // after Dispose.
          if (!offline)
          {
            // Exclusive is left unchanged while offline.
            base.Exclusive = isDeviceExclusive;
          }

          // Update LED graphics (for this part instance)
          SetPDALeds (this, doc, powerLed, lampLed);

          // Set Console-wide instrument state indicators (across all part instances)
          PDAGlobals.SetLampControl (toolbar, offline, root, InstrumentID);

          // The live readout is shown only when the lamp is on and the state is Running. For
          // example, with the lamp warming up, the absorbance label shows the lamp text in the
          // inactive font under the lamp-state caption. With the lamp off, all readouts are hidden
          // and the caption is cleared.
          if (!isLampOn || state != STATE_RUNNING)
          {
            absorbance.ConsoleFontStyle = FontStyleType.HeadingInactive;
            absorbance.TruncatedText = lampState;
            maxSpectralAbsLabel.Visible = false;
            AULabel.Visible = false;
            nmLabel.Visible = false;
            wavelength.Visible = false;
            // Only the warm-up and lighting lamp states keep the absorbance label visible, to show
            // that lamp text.
            absorbance.Visible = (lampState == LAMP_WARMUP) || (lampState == LAMP_LIGHTING);
            if (absorbance.Visible)
            {
              maxSpectralAbsLabel.Visible = true;
              maxSpectralAbsLabel.Text = Resources.GetString("PDADetectorTopForm_LampState");
            }
            else
            {
              maxSpectralAbsLabel.Text = "";
            }
          }
          else
          {
            maxSpectralAbsLabel.Visible = true;
            maxSpectralAbsLabel.Text = Resources.GetString("PDADetectorTopForm_MaxSpectralAbs");
            AULabel.Visible = true;
            nmLabel.Visible = true;
            wavelength.Visible = true;
            absorbance.Visible = true;
            absorbance.ConsoleFontStyle = FontStyleType.Heading3Bold;
            // Absorbance and wavelength texts are shown as received. The labels' DecimalPlaces
            // settings (4 and 2) apply to their own formatting.
            absorbance.Text = absorbanceState;
            wavelength.Text = wavelengthState;
          }

          // The filter position is shown whether or not the lamp is on.
          shutterPosition.Text = filterPosition;

          pdaDetectorLampCounterControl1.UpdateControl();

          // Update state panel (for this part instance)
          isInitializing = false;
          // Both texts are cleared first, so every state branch below starts from empty.
          stateText.TruncatedText = "";
          alarmText.TruncatedText = "";

          if (state == STATE_ERROR)
          {
            // Check for multiple errors
            XmlNode alarmNode = root["LedAlarm"];
            // A non-empty alarm text means one specific alarm is shown. An empty one shows the
            // generic PDA error string instead.
            if (alarmNode["Text"].InnerText != "")
            {
              alarmText.TruncatedText = alarmNode["Text"].InnerText;
              // A help topic number is taken from TypeValue only when the server passes the
              // IsServer150 check. Otherwise it is -1 and the help icon stays hidden.
              // Convert.ToInt16 throws on non-numeric text.
              alarmID = PDAGlobals.Compat(iRemotePDA.Name).IsServer150 (true) ? Convert.ToInt16 (alarmNode["TypeValue"].InnerText) : -1;
              alarmHelp.Visible = (alarmID != -1);
            }
            else
            {
              alarmText.TruncatedText = ALARM_LIST;
              alarmHelp.Visible = false;
            }
            stateText.TruncatedText = state;
          }
          else if (state == STATE_GETTING_READY)
          {
            // Getting Ready shows the state and the function text joined by the localized
            // delimiter.
            stateText.TruncatedText = state + delimiter + functionTextID;
            alarmText.TruncatedText = "";
            alarmHelp.Visible = false;
          }
          else if (state == STATE_RUNNING)
          {
            if (function == FUNC_ACQUIRING_DATA)
            {
              double value;
              // The countdown is parsed with invariant culture. For example, "12.5" is above 0, so
              // state and function text are joined. "0" or text that cannot be parsed shows the
              // state alone.
              if (Double.TryParse(root["MbfCountdown"].InnerText, System.Globalization.NumberStyles.Float,
                  System.Globalization.NumberFormatInfo.InvariantInfo, out value) &&
                  (value > 0))
              {
                stateText.TruncatedText = state + delimiter + functionTextID;
              }
              else
              {
                stateText.TruncatedText = state;
              }
            }
            else if (function == FUNC_DIAGNOSTIC)
            {
              // Diagnostics show only the function text. Any other function shows the function and
              // its text joined by the delimiter.
              stateText.TruncatedText = functionTextID;
            }
            else
            {
              stateText.TruncatedText = function + delimiter + functionTextID;
            }
            alarmText.TruncatedText = "";
            alarmHelp.Visible = false;
          }
          else if (state == STATE_INITIALIZING)
          {
            stateText.TruncatedText = functionTextID;
            alarmText.TruncatedText = "";
            alarmHelp.Visible = false;
            // Read by troubleshootMinimizeInit_Update. Every other state leaves it false because
            // of the reset above.
            isInitializing = true;
          }
          else if (state == STATE_IDLE)
          {
            stateText.TruncatedText = functionTextID;
            alarmText.TruncatedText = "";
            alarmHelp.Visible = false;
          }
          else
          {
            stateText.TruncatedText = state;
            alarmText.TruncatedText = "";
            alarmHelp.Visible = false;
          }
        }
        else
        {
          // Online but no status is available
          SetPDALeds (this, null, powerLed, lampLed);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException (e);
      }
    }

    // This method is specific to spectral PDAs
    private void SetWavelengthA (object sender, EventArgs e)
    {
      // The wavelength dialog is prepared only while the last poll reported the lamp as on.
      if (isLampOn)
      {
        IPDAFormManagerCompatibility compat = PDAGlobals.Compat(iRemotePDA.Name);
        // The integer bounds 190 and 700 are passed to the dialog's SetRange, and the dialog uses
        // zero decimal places.
        int minWavelength = 190;
        int maxWavelength = 700;

        ParameterForm wavelengthForm = new ParameterForm(helpSubFile, "Preparing_the_PDA_Detector/setting_wavelengths.htm");
        wavelengthForm.Text = compat.ProductName;
        wavelengthForm.Instrument = Resources.GetString("SetWavelengthA_Instrument");
        wavelengthForm.Prompt = Resources.GetString("SetWavelengthA_Prompt");
        wavelengthForm.Units = Resources.GetString("Wavelength_Units");
        wavelengthForm.DecimalPlaces = 0;
        wavelengthForm.SetRange(minWavelength, maxWavelength);
      }
    }
      
    private void statusLed_Click(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// Enabled only when the detector is online and not held exclusively.
    /// </summary>
    private void MenuItemConfig (object sender, System.EventArgs e)
    {
      ((MenuCommand)sender).Enabled = iRemotePDA.IsOnLine && !iRemotePDA.IsExclusive;
    }

    private void MenuItemNotExclusive (object sender, System.EventArgs e)
    {
      ((MenuCommand)sender).Enabled = iRemotePDA.IsExclusive ? false : true;
    }

    private void MenuItemOnlineOffline (object sender, System.EventArgs e)
    {
      ((MenuCommand)sender).Enabled = iRemotePDA.IsOnLine;
    }

    private void MenuItemAvailable (object sender, System.EventArgs e)
    {
      ((MenuCommand)sender).Enabled = iRemotePDA.IsAvailable;
    }

    /// <summary>
    /// Enabled while the last status reported the initializing state. MenuItemAvailable also runs
    /// on the same item, and whichever handler runs last sets the final value.
    /// </summary>
    private void troubleshootMinimizeInit_Update(object sender, System.EventArgs e)
    {
        ((MenuCommand)sender).Enabled = isInitializing;
    }

    /// <summary>
    /// Builds the toolbar with the form's Size, adds it to f, and wires each button. G1 systems get
    /// no Return Home button or its separator. The realtime-update button starts on image 0, which
    /// DisplayStatusData later updates.
    /// </summary>
    public ConsoleToolBar AddToolbar (Form f)
    //----------------------
    {
      ConsoleToolBar toolB;

      if (Globals.systemStyle.Type == AcquitySettings.SystemTypes.G1)
      {
        toolB = new ConsoleToolBar (Size, new ConsoleToolBar.ToolButton[]  
        {                
          ConsoleToolBar.ToolButton.StopFlow, // LED on stop BN
          ConsoleToolBar.ToolButton.Separator,       
          ConsoleToolBar.ToolButton.SetLamp,
          ConsoleToolBar.ToolButton.Separator,
          ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
          ConsoleToolBar.ToolButton.PlotFullView,
          ConsoleToolBar.ToolButton.PlotZoomOut
        });
      }
      else
      {
        toolB = new ConsoleToolBar (Size, new ConsoleToolBar.ToolButton[]
        {
          ConsoleToolBar.ToolButton.StopFlow, // LED on stop BN
          ConsoleToolBar.ToolButton.Separator,
          ConsoleToolBar.ToolButton.SetLamp,
          ConsoleToolBar.ToolButton.Separator,
          ConsoleToolBar.ToolButton.ReturnHome,
          ConsoleToolBar.ToolButton.Separator,
          ConsoleToolBar.ToolButton.PlotRealtimeUpdate,         
          ConsoleToolBar.ToolButton.PlotFullView,
          ConsoleToolBar.ToolButton.PlotZoomOut
        });
      }

      // The toolbar keeps its own width but is stretched to the form's full height.
      toolB.Size = new Size(toolB.Width, Height);
      f.Controls.Add (toolB);

      // The tag gives the lamp button an identifier, which PDAGlobals.SetLamp control can use to
      // find it across panels.
      toolB.SetButtonTag (ConsoleToolBar.ToolButton.SetLamp, "PDA_SetLamp");
      toolB.SetButtonTooltip (ConsoleToolBar.ToolButton.SetLamp, Resources.GetString ("PDASystemLampButton"));

      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.StopFlow, Globals.StopFlow_click);
      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.ReturnHome, Globals.ReturnHome_Click);
      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.PlotRealtimeUpdate, this.realtimeUpdate_Click);
      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.PlotFullView, this.fullView_Click);
      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.PlotZoomOut, this.zoomOut_Click);
      toolB.SetButtonDelegate (ConsoleToolBar.ToolButton.SetLamp, this.OnSetLamp);

      toolB.SetButtonImage (ConsoleToolBar.ToolButton.PlotRealtimeUpdate, 0);

      return toolB;
    }

    /// <summary>
    /// Builds the Control, Configure, Maintain and Troubleshoot menus, then the shared service and
    /// help menus. Enabled and visible states are not fixed here. Each item gets Update handlers
    /// that recompute them from remote and global state.
    /// </summary>
    public override MenuControl AddMenu(Form f)
    {
      MenuControl mc = Globals.CreateMenu();
      mc.BackColor = f.BackColor;

      MenuCommand mc1 = new MenuCommand(Resources.GetString("Menu_Control"));
      mc.MenuCommands.Add(mc1);
      MenuCommand mi1, mi2;
      mc1.MenuCommands.AddRange(new MenuCommand[] {
          mi1 = new MenuCommand(Resources.GetString("Menu_SetLamp"), new EventHandler(this.OnSetLamp)),
          new MenuCommand ("-"),
          mi2 = new MenuCommand("Reset &PDA...", new EventHandler(this.OnMenuResetPDA)),
        });
      mi1.Update += new EventHandler(this.MenuItemAvailable);
      mi2.Update += new EventHandler(this.MenuItemNotExclusive);

      MenuCommand mc2 = new MenuCommand(Resources.GetString("Menu_Configure"));
      mc.MenuCommands.Add(mc2);
      MenuCommand mi3, mf1, mca1;
      // The Plot Properties entry, and later the plot save and print entries, are added only when
      // f is named like this form. Only then is PDAPlot the plot being shown.
      if (f.Name == "PDADetectorTopForm")
      {
          mc2.MenuCommands.AddRange(new MenuCommand[] {
              mi3 = new MenuCommand(Resources.GetString("Menu_Preferences"), new EventHandler(this.preferences_Click)),
              mca1 = new MenuCommand(Resources.GetString("Menu_ConfigFlowCell"), new EventHandler(this.configFlowCell_Click)),
              new MenuCommand("-"),
              mf1 = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo)),
              new MenuCommand(Resources.GetString("Menu_PlotProperties"), this.PDAPlot.MenuClickPlotProperties),
            });
      }
      else
      {
          mc2.MenuCommands.AddRange(new MenuCommand[] {
              mi3 = new MenuCommand(Resources.GetString("Menu_Preferences"), new EventHandler(this.preferences_Click)),
              mca1 = new MenuCommand(Resources.GetString("Menu_ConfigFlowCell"), new EventHandler(this.configFlowCell_Click)),
              new MenuCommand("-"),
              mf1 = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo))
            });
      }
      // Preferences appears only when the detector supports at least one preference. Configure
      // Flow Cell appears only in service mode with an accessible flow-cell memory device.
      mi3.Update += new EventHandler(this.preferences_Visible);
      mca1.Update += new EventHandler(this.flowCellMemAccessibility_Visible);

      mf1.Update += new EventHandler(this.MenuItemOnlineOffline);

      MenuCommand mc3 = new MenuCommand(Resources.GetString("Menu_Maintain"));
      mc.MenuCommands.Add(mc3);
      MenuCommand mcc1, mm1, mm2, mm3, mm5, mm6;
      mc3.MenuCommands.AddRange(new MenuCommand[] {
        mcc1 = new MenuCommand(Resources.GetString("Menu_ChangeLamp"), new EventHandler(this.OnMaintainLamp)),
        mm1 = new MenuCommand(Resources.GetString("Menu_ReadEnergy"), new EventHandler(this.OnReadEnergy)),
        mm3 = new MenuCommand(Resources.GetString("Menu_VerifyCalibration"), new EventHandler(this.OnVerifyCalibration)),
        new MenuCommand("-"),
        mm6 = new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(this.OnAddLogEntry))
      });
      mcc1.Update += new EventHandler(this.MenuItemAvailable);
      mm1.Update += new EventHandler(this.MenuItemAvailable);
      mm3.Update += new EventHandler(this.MenuItemAvailable);

      MenuCommand mc4 = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
      mc.MenuCommands.Add(mc4);
      MenuCommand mm11, mm12, mm13, mm14, mm18, mm19, mm20, mm21;
      // Rear Panel and Minimize Initialization are created without handlers. Their Click events
      // are attached after the optional plot entries.
      mc4.MenuCommands.AddRange(new MenuCommand[] {
          mm11 = new MenuCommand(Resources.GetString("Menu_RearPanel")),
          mm12 = new MenuCommand(Resources.GetString("Menu_MercuryCalibration"), new EventHandler(this.OnMercuryCalibration)),
          mm13 = new MenuCommand(Resources.GetString("Menu_ErbiumCalibration"), new EventHandler(this.OnErbiumCalibration)),
          mm14 = new MenuCommand(Resources.GetString("Menu_RecallSetCalConst"), new EventHandler(this.OnRecallSetCalibrationConst)),
          mm21 = new MenuCommand(Resources.GetString("Menu_NoiseAndDrift"), new EventHandler(this.troubleshootNoiseAndDrift_Click)),
          mm18 = new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new EventHandler(this.troubleshootResetNVRam_Click)),
          mm19 = new MenuCommand(Resources.GetString("Menu_MinimizeInitialization")),
          new MenuCommand ("-"),
        });
      // Items with two Update handlers get visibility from service mode and their enabled state
      // from availability.
      mm12.Update += new EventHandler(this.serviceModeOnly_Visible);
      mm12.Update += new EventHandler(this.MenuItemAvailable);
      mm13.Update += new EventHandler(this.MenuItemAvailable);
      mm14.Update += new EventHandler(this.MenuItemAvailable);
      mm18.Update += new EventHandler(this.serviceModeOnly_Visible);
      mm18.Update += new EventHandler(this.MenuItemAvailable);
      mm21.Update += new EventHandler(this.serviceModeOnly_Visible);
      mm21.Update += new EventHandler(this.MenuItemAvailable);

      if (f.Name == "PDADetectorTopForm")
      {
          MenuCommand miPlotFile;
          MenuCommand miPlotFilePrint;

          mc4.MenuCommands.AddRange(new MenuCommand[] {
          miPlotFile = new MenuCommand(Resources.GetString("Menu_SavePlotFile"), this.PDAPlot.MenuClickSaveAs),
          miPlotFilePrint = new MenuCommand(Resources.GetString("Menu_PrintPlot"), new EventHandler(this.print_Click)),
          new MenuCommand("-"),
        });
      }
      mm11.Click += new EventHandler(this.OnRearPanel);
      mm11.Update += new EventHandler(this.MenuItemAvailable);
      mm19.Update += new EventHandler(this.MenuItemAvailable);
      mm19.Update += new EventHandler(this.troubleshootMinimizeInit_Update);
      mm19.Click += new EventHandler(troubleshootMinimizeInit_Click);

      // Service items are appended at the end of Troubleshoot, and Help becomes the last top-level
      // menu.
      Globals.AddServiceMenuItems (mc4);
      Globals.AddHelpMenu(mc);

      f.Controls.Add(mc);
      return mc;

    }

        /// <summary>
        /// Gives the base class access to the toolbar this form built.
        /// </summary>
        public override ConsoleToolBar ToolBar
        {
            get
            {
                return toolbar;
            }
        }

        /// <summary>
        /// Returns the name of this instrument.
        /// </summary>
        public string InstrumentID
        {
            // Fills the cache from the remote name only when the cache is empty and the remote
            // exists. Exceptions are swallowed and the current cached value, possibly empty, is
            // returned.
            get
            {
                try
                {
               
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        // Get the instrument ID from the Remote API
                        if(iRemotePDA != null)
                             instrumentID = iRemotePDA.Name;
                    }                        
                }
                    
                catch
                {
              }
                return instrumentID;
            }
        }

    protected void OnMenuResetPDA (object sender, System.EventArgs e)
    //----------------------
    {
      iRemotePDA.ResetPDA();
    }

    protected void OnMenuScan (object sender, System.EventArgs e)
    //----------------------
    {
      // RequestExWrap runs the scan request against this remote. Afterwards the compatibility
      // layer's diagnostics are reset, as most diagnostic handlers here do.
      RequestExWrap veri = new RequestExWrap(new PDANewScan (this.iRemotePDA), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    //----------------------
    protected void OnMenuShowInfo (object sender, System.EventArgs e)
    //----------------------
    {
      // The three fields stay empty when no configuration XML is available. With XML present, each
      // named element must exist or the indexer returns null and the handler throws.
      string serialNumber = "";
      string revision = "";
      string checksum = "";
      string config = PDAGlobals.Compat(iRemotePDA.Name).PDAConfig;
      if ((config != null) && (config != ""))
      {
        XmlDocument doc = new XmlDocument ();
        doc.LoadXml (config);
        XmlElement root = doc.DocumentElement;
        serialNumber = root["SerialNumber"].InnerText;
        revision = root["FirmwareVersion"].InnerText;
        checksum = root["Checksum"].InnerText;
        string icsVersion = root["IcsVersion"].InnerText;
      }

      string client = PDAGlobals.Compat(iRemotePDA.Name).ClientVersion;
      string server = PDAGlobals.Compat(iRemotePDA.Name).ServerVersion;
      ModuleInformation info = new ModuleInformation (serialNumber, revision, checksum, client, server);
      info.Text = Resources.GetString ("ModuleInfo_Caption");
      // Only an OK result writes the serial number entered in the dialog back to the instrument.
      if (info.ShowDialog () == DialogResult.OK)
        iRemotePDA.SetSerialNumber (info.NewSerialNumber);
    }

    //----------------------
    protected void OnMaintainLamp (object sender, System.EventArgs e)
    //----------------------
    {
      RequestExWrap veri = new RequestExWrap(new PDAChangeLamp (this.iRemotePDA), iRemotePDA);
      veri.Execute();
    }

    protected void OnCalibrate (object sender, System.EventArgs e)
    {
        RequestExWrap veri = new RequestExWrap(new PDACalibrateWavelength (this.iRemotePDA), iRemotePDA);
        veri.Execute();
        PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    protected void OnAddLogEntry (object sender, System.EventArgs e)
    {
      AddLogEntry instrumentLog = new AddLogEntry();
      instrumentLog.SelectedInstrument = iRemotePDA.Name;
      instrumentLog.ShowDialog();
    }

    protected void OnReadEnergy (object sender, System.EventArgs e)
    {
      // The service-mode flag is passed so the energy request can behave differently in service
      // mode.
      RequestExWrap veri = new RequestExWrap(new PDAReadEnergy (iRemotePDA, Globals.isServiceMode), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    protected void OnMercuryCalibration (object sender, System.EventArgs e)
    {
      RequestExWrap veri = new RequestExWrap(new PDAMercuryCalibration (this.iRemotePDA), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    protected void OnErbiumCalibration (object sender, System.EventArgs e)
    {
      RequestExWrap veri = new RequestExWrap(new PDAErbiumCalibration (iRemotePDA, Globals.isServiceMode), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    protected void OnRecallSetCalibrationConst (object sender, System.EventArgs e)
    {
      RequestExWrap veri = new RequestExWrap(new RecallSetCalConstants (iRemotePDA, Globals.isServiceMode), iRemotePDA);
      veri.Execute();
    }

    //----------------------
    protected void troubleshootResetNVRam_Click (object sender, System.EventArgs e)
    //----------------------
    {
      // Resetting NVRAM needs an explicit Yes in the confirmation box.
      if (iRemotePDA != null)
      {
        string warning = Resources.GetString ("ResetNVRam_Warning");

        DialogResult result = AcquityMessageBox.Show (2, warning, Resources.GetString ("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Confirmation);
        if (result == DialogResult.Yes)
          iRemotePDA.ResetNVRam ();
      }
    }

    protected void OnRearPanel (object sender, System.EventArgs e)
    {
        // Detectors that report reduced I/O support get the reduced rear-panel request. All others
        // get the full one.
        if (PDAGlobals.Compat(iRemotePDA.Name).SupportsReducedIO)
        {
          RequestExWrap veri = new RequestExWrap(new PDARearPanelReduced (this.iRemotePDA), iRemotePDA);
          veri.Execute();
        }
        else
        {
          RequestExWrap veri = new RequestExWrap(new PDARearPanel (this.iRemotePDA), iRemotePDA);
          veri.Execute();
        }
    }

    //----------------------
    public void OnSetLamp(object sender, EventArgs e)
    //----------------------
    {
      // Passes the lamp state from the last poll to PDAGlobals.SetLamp. The menu entry and the
      // toolbar button both use this handler.
      PDAGlobals.SetLamp(iRemotePDA, isLampOn);
    }

    private void configFlowCell_Click(object sender, System.EventArgs e)
    {
      FlowCellData fcd = new FlowCellData (iRemotePDA);
      fcd.ShowDialog ();
    }

    //----------------------
    private void preferences_Click (object sender, System.EventArgs e)
    //----------------------
    {
      // The dialog is preloaded only with features the detector supports, and only with values
      // whose getter returned true. After OK, only supported features are written back. Queries
      // that throw count as not supported.
      PDAPreferences pdaPreferences = new PDAPreferences(iRemotePDA);
      if (iRemotePDA != null)
      {
          bool supportsTempControl = false;
          try
          {
            supportsTempControl = PDAGlobals.Compat(iRemotePDA.Name).SupportsTempControl;
          }
          catch
          {
          }
          if (supportsTempControl)
          {
            int setting = -1;
            if (PDAGlobals.Compat(iRemotePDA.Name).GetTemperatureControllerSetting(out setting))
              pdaPreferences.TemperatureControllerSetting = setting;
          }

          bool supportsLampMemDevice = false;
          try
          {
            supportsLampMemDevice = PDAGlobals.Compat(iRemotePDA.Name).SupportsLampMemDevice;
          }
          catch
          {
          }
          if (supportsLampMemDevice)
          {
              bool requireLampMemDevice = false;
              if (PDAGlobals.Compat(iRemotePDA.Name).GetLampMemDevRequired(out requireLampMemDevice))
                  pdaPreferences.RequireLampMemDevice = requireLampMemDevice;
          }

          bool supportsFlowCellMemDevice = false;
          try
          {
            supportsFlowCellMemDevice = PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice;
          }
          catch
          {
          }
          if (supportsFlowCellMemDevice)
          {
              bool requireFlowCellMemDevice = false;
              if (PDAGlobals.Compat(iRemotePDA.Name).GetFlowCellMemDevRequired(out requireFlowCellMemDevice))
                  pdaPreferences.RequireFlowCellMemDevice = requireFlowCellMemDevice;
          }

          if (pdaPreferences.ShowDialog() == DialogResult.OK)
          {
              if (supportsTempControl)
              {
                  int setting = pdaPreferences.TemperatureControllerSetting;
                  PDAGlobals.Compat(iRemotePDA.Name).SetTemperatureControllerSetting(setting);
              }

              if (supportsLampMemDevice)
              {
                  bool requireLampMemDevice = pdaPreferences.RequireLampMemDevice;
                  PDAGlobals.Compat(iRemotePDA.Name).SetLampMemDevRequired(requireLampMemDevice);
              }

              if (supportsFlowCellMemDevice)
              {
                  bool requireFlowCellMemDevice = pdaPreferences.RequireFlowCellMemDevice;
                  PDAGlobals.Compat(iRemotePDA.Name).SetFlowCellMemDevRequired(requireFlowCellMemDevice);
              }
          }
      }
    }

    //----------------------
    private void troubleshootMinimizeInit_Click (object sender, System.EventArgs e)
    //----------------------
    {
      // Minimizing initialization needs a Yes in the confirmation box.
      if (iRemotePDA != null)
      {
        string warning = Resources.GetString ("MinimizeInit_Warning");
        DialogResult result = AcquityMessageBox.Show (3, warning, Resources.GetString ("MinimizeInit_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Confirmation);
        if (result == DialogResult.Yes)
          iRemotePDA.MinimizeInitialization ();
      }
    }

    //----------------------
    private void realtimeUpdate_Click (object sender, System.EventArgs e)
    //----------------------
    {
      // Toggles live plot updates only. The toolbar image catches up on the next status display.
      bool setting = PDAPlot.EnableUpdates;
      PDAPlot.EnableUpdates = !setting;
    }

    //----------------------
    private void fullView_Click (object sender, System.EventArgs e)
    //----------------------
    {
        PDAPlot.ResetFullView();
    }

    //----------------------
    private void zoomOut_Click (object sender, System.EventArgs e)
    //----------------------
    {
        // Pops one level off the plot's zoom stack. ZoomChanged then updates the zoom buttons.
        PDAPlot.PopZoom();
    }

    //----------------------
    private void troubleshootCalLeakDetector_Update (object sender, System.EventArgs e)
    //----------------------
    {
      // Outside service mode the item is always disabled. In service mode it follows the online
      // state.
      if (Globals.isServiceMode)
        MenuItemOnlineOffline(sender, e);
      else
        ((MenuCommand)sender).Enabled = false;
    }

    private void print_Click(object sender, System.EventArgs e)
    {
        this.PDAPlot.Print(Resources.GetString("PrintPlot_Title"));
    }

    private void PDAPlot_ZoomChanged(object sender, EventArgs e)
    {
        // Full View and Zoom Out are usable only when the zoom depth is above 0, meaning there is
        // a zoom to undo.
        toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, PDAPlot.ZoomDepth > 0);
        toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, PDAPlot.ZoomDepth > 0);
    }
      
      /// <summary>
      /// Set the color of the power and lamp LEDs based on status
      /// </summary>
      internal void SetPDALeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED lamp)
      {
          // With no document, both LEDs turn off. Otherwise power is green unless the form is
          // offline, and the lamp LED follows the LedState text.
          if (pumpDoc == null)
          {
              power.Mode = LED.Mode.Off;
              lamp.Mode = LED.Mode.Off;
          }
          else
          {
              XmlNode root = pumpDoc.DocumentElement;
              power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
              lamp.Mode = statusLEDResource.StringToMode(root["LedState"].InnerText);
          }
      }

    private void troubleshootNoiseAndDrift_Click (object sender, System.EventArgs e)
    {
      RequestExWrap veri = new RequestExWrap(new NoiseDriftDiagSimplified (this.iRemotePDA), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    private void OnVerifyCalibration(object sender, System.EventArgs e)
    {
      RequestExWrap veri = new RequestExWrap(new PDACalibrationVerification (this.iRemotePDA), iRemotePDA);
      veri.Execute();
      PDAGlobals.Compat(iRemotePDA.Name).ResetAllDiagnostics();
    }

    /// <summary>
    /// Hides the item completely outside service mode. Enabled state comes from other handlers.
    /// </summary>
    private void serviceModeOnly_Visible(object sender, System.EventArgs e)
    {
        ((MenuCommand)sender).Visible = Globals.isServiceMode;
    }

      private void serviceModeOnly_Enabled(object sender, System.EventArgs e)
      {
          if (Globals.isServiceMode)
              MenuItemOnlineOffline(sender, e);
          else
              ((MenuCommand)sender).Enabled = false;
    }

      private void flowCellMemAccessibility_Visible(object sender, System.EventArgs e)
      {
          ((MenuCommand)sender).Visible = Globals.isServiceMode && flowCellMemDeviceCurrentlyAccessible;
      }

      /// <summary>
      /// Visible if the detector supports temperature control, lamp memory, or flow-cell memory.
      /// </summary>
      private void preferences_Visible(object sender, System.EventArgs e)
      {
          ((MenuCommand)sender).Visible = PDAGlobals.Compat(iRemotePDA.Name).SupportsTempControl
              || PDAGlobals.Compat(iRemotePDA.Name).SupportsLampMemDevice
              || PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice;
      }

      /// <summary>
      /// With alarmID 42, the page becomes HelpSubFileAlarmPage + "/Alarm_Help_42.htm". That page
      /// is shown as context help, and then the panel's normal keyword is restored so F1 returns to
      /// this panel's topic.
      /// </summary>
      private void alarmHelp_Click(object sender, System.EventArgs e)
      {
          if (alarmID == -1)
              return;
          string alarmPage = identityInfo.HelpSubFileAlarmPage + @"/Alarm_Help_" + Convert.ToString(alarmID) + ".htm" ;
          F1HelpFilter.SetHelpID(this, helpSubFile, alarmPage, helpFile);
          F1HelpFilter.ShowContextHelp();
          F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);

      }


  }
}
