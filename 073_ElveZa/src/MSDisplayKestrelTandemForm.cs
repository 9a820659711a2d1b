/*
 * Shows the live status of a mass spectrometer, reached through an IRemoteMS proxy, as a console
 * page with LEDs, readback labels, a toolbar and a menu. The constructor builds the controls,
 * toolbar and menu, then wires a RealtimeThread to two events. GetStatusThread fetches the status
 * XML string, and DisplayStatusData parses it to update the LEDs, readbacks, toolbar state and
 * health text. Which readback labels are visible depends on the ion mode reported in that XML.
 * Polling runs only while the form is active: Activated turns updates on, and Deactivate and
 * Dispose turn them off. The last ion mode read is kept in a field that the ion-mode click handler
 * uses to seed its dialog.
 */
namespace ElveZa
{
  using System;
  using System.Xml;
  using System.Text;
  using System.Drawing;
  using System.Windows.Forms;
  using Microsoft.Win32;

  using Crownwood.DotNetMagic.Controls;
  using Crownwood.DotNetMagic.Common;
  using Crownwood.DotNetMagic.Docking;
  using Crownwood.DotNetMagic.Menus;
  using System.Runtime.InteropServices;

  using ElveZa.Remote;

  /// <summary>
  /// ComVisible(false) hides this form from COM clients even if the assembly as a whole is marked
  /// COM-visible.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class MSDisplayKestrelTandemForm : ElveZa.ConsoleForm
  {  
    //--------------------------------------------------------------------------
    #region Private Data Members
    private string ionMode = "";

    private System.ComponentModel.IContainer       components;

    /// <summary>
    /// Remote instrument proxy supplied by the constructor. GetStatusThread, SetMSLeds and the
    /// button handlers test it for null before using it.
    /// </summary>
    private ElveZa.Remote.IRemoteMS        iRemoteMS;
    /// <summary>
    /// Built by AddToolbar in the constructor. DisplayStatusData sets its offline flag and button
    /// states on every update.
    /// </summary>
    public MSToolBar                         toolbar;
    private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
    /// <summary>
    /// Drives the status polling. Its EnableUpdates flag is switched by Activated, Deactivate and
    /// Dispose.
    /// </summary>
    private RealtimeThread                   realtimeThread;
    /// <summary>
    /// filename and keyword are passed by reference to F1HelpFilter.GetHelpID when the form is
    /// activated.
    /// </summary>
    private string                           filename;
    private string                           keyword;
    /// <summary>
    /// Resolved once at construction. SetMSHealth shows it in place of the health text when
    /// MSGlobals.RemoteMS reports offline.
    /// </summary>
    private string targetOfflineText = Resources.GetString("targetOffline");

    #region Graphical Data Members
    private ConsoleLabel                 power;
    private ConsolePanel                  ledPanel;
    /// <summary>
    /// Driven by the LedState element of the status XML in SetMSLeds.
    /// </summary>
    internal ConsoleStatusLED             operateStandbyLed;
    /// <summary>
    /// Set green in SetMSLeds whenever iRemoteMS is present, and off otherwise.
    /// </summary>
    internal ConsoleStatusLED              powerLed;
    private ConsoleLabel                    operate;
    private ConsolePanel           displayPanel;
    private System.Windows.Forms.PictureBox sqPicture;
    private ConsoleLabel        probeLabel;
    private ConsoleLabel               quadLabel;
    private ConsoleLabel           analyserLabel;
    private ConsoleLabel           detectorLabel;
    private ConsoleLabel                 gasLabel;
    private ConsoleLabel     sourceHexapoleLabel;
    private ConsoleLabel          extractorLabel;
    private ConsoleLabel                 sourceLabel;
    private ConsoleLabel              capillaryLabel;
    private ConsoleLabel                     coneLabel;
    private ConsoleLabel    extractorReadbackLabel;
    private ConsoleLabel      sourceTempReadbackLabel;
    private ConsoleLabel      capillaryReadbackLabel;
    private ConsoleLabel       analyserReadbackLabel;
    private ConsoleLabel       coneGasFlowReadbackLabel;
    private ConsoleLabel            coneReadbackLabel;
    private ConsoleLabel              phosphorLabel;
    private ConsoleLabel   desolvationReadbackLabel;
    private ConsoleLabel         desolvationLabel;
    private ConsoleLabel          apciProbeLabel;
    private ConsoleLabel         apciTempReadback;
    private ConsoleLabel  desolvationGasFlowReadback;
    private ConsoleLabel                coronaLabel;
    private ConsoleLabel       coronaReadbackLabel;
    private ConsoleLabel            dynodeLabel1;
    private ConsoleLabel               ionModeLabel;
    private ConsoleLabel                   alarmText;
    private ConsoleLabel                   stateText;
    private ConsoleLabel               appiLampLabel;
    private ConsoleLabel      NanoflowGasLabel;
    private ConsoleLabel   NanoflowGasReadback;
    private ConsoleLabel      desolvationGasLabel;
    private ConsoleLabel       cone2ReadbackLabel;
    #endregion
    #endregion

    //--------------------------------------------------------------------------
    #region Constructors
    public MSDisplayKestrelTandemForm(ElveZa.Remote.IRemoteMS iRemote, MSDetectorTopForm parent)
    {
      // The proxy is stored before the realtime thread is created and wired, so the polling
      // handlers see it from the start.
      iRemoteMS = iRemote;

      InitializeComponent();
      // Starts exclusive. DisplayStatusData recomputes this flag on every status update that
      // parses.
      Exclusive = true;        

      // The parent form builds the menu for this form. The returned control is then given the
      // workspace background and combo font.
      topMenu = parent.AddMenu(this);

      // AddToolbar puts the toolbar into this form's Controls. It must exist before the handlers
      // below are wired, because DisplayStatusData writes to it.
      toolbar = AddToolbar(this);
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Workspace);
      ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Workspace);
      ConsoleStyles.ChangeFont(topMenu, FontStyleType.ComboForeground);

      // GetStatusThread returns the status XML string as an object. DisplayStatusData casts its
      // argument back to a string and parses it, so both handlers depend on that object being a
      // string.
      this.realtimeThread = new RealtimeThread(this);
      this.realtimeThread.RealTimeThreadEvent    += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
      this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
    }
    #endregion

    //--------------------------------------------------------------------------
    #region Destructor
    protected override void Dispose( bool disposing )
    {
      // Updates are switched off before any disposal, so the realtime handlers are not asked to
      // update controls that are being torn down.
      this.realtimeThread.EnableUpdates = false;

      if( disposing )
      {                              
        // InitializeComponent never assigns components, so it can be null here.
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    //--------------------------------------------------------------------------
    #region Designer generated code  

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplayKestrelTandemForm));
      this.power = new ElveZa.ConsoleLabel();
      this.ledPanel = new ElveZa.ConsolePanel();
      this.powerLed = new ElveZa.ConsoleStatusLED();
      this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
      this.operate = new ElveZa.ConsoleLabel();
      this.displayPanel = new ElveZa.ConsolePanel();
      this.desolvationGasLabel = new ElveZa.ConsoleLabel();
      this.NanoflowGasReadback = new ElveZa.ConsoleLabel();
      this.NanoflowGasLabel = new ElveZa.ConsoleLabel();
      this.appiLampLabel = new ElveZa.ConsoleLabel();
      this.coronaReadbackLabel = new ElveZa.ConsoleLabel();
      this.capillaryReadbackLabel = new ElveZa.ConsoleLabel();
      this.coneLabel = new ElveZa.ConsoleLabel();
      this.ionModeLabel = new ElveZa.ConsoleLabel();
      this.dynodeLabel1 = new ElveZa.ConsoleLabel();
      this.coneReadbackLabel = new ElveZa.ConsoleLabel();
      this.cone2ReadbackLabel = new ElveZa.ConsoleLabel();
      this.coronaLabel = new ElveZa.ConsoleLabel();
      this.capillaryLabel = new ElveZa.ConsoleLabel();
      this.desolvationLabel = new ElveZa.ConsoleLabel();
      this.extractorLabel = new ElveZa.ConsoleLabel();
      this.desolvationGasFlowReadback = new ElveZa.ConsoleLabel();
      this.apciProbeLabel = new ElveZa.ConsoleLabel();
      this.apciTempReadback = new ElveZa.ConsoleLabel();
      this.desolvationReadbackLabel = new ElveZa.ConsoleLabel();
      this.phosphorLabel = new ElveZa.ConsoleLabel();
      this.coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
      this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
      this.analyserReadbackLabel = new ElveZa.ConsoleLabel();
      this.extractorReadbackLabel = new ElveZa.ConsoleLabel();
      this.sourceLabel = new ElveZa.ConsoleLabel();
      this.analyserLabel = new ElveZa.ConsoleLabel();
      this.detectorLabel = new ElveZa.ConsoleLabel();
      this.gasLabel = new ElveZa.ConsoleLabel();
      this.sourceHexapoleLabel = new ElveZa.ConsoleLabel();
      this.quadLabel = new ElveZa.ConsoleLabel();
      this.probeLabel = new ElveZa.ConsoleLabel();
      this.sqPicture = new System.Windows.Forms.PictureBox();
      this.alarmText = new ElveZa.ConsoleLabel();
      this.stateText = new ElveZa.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
      this.ledPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
      this.displayPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NanoflowGasReadback)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NanoflowGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.quadLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // power
      // 
      this.power.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.power.ConsoleFontStyle = ElveZa.FontStyleType.PanelText;
      this.power.DecimalPlaces = -1;
      this.power.Exclusive = false;
      resources.ApplyResources(this.power, "power");
      this.power.ForeColor = System.Drawing.Color.Navy;
      this.power.Name = "power";
      this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.power.Offline = false;
      this.power.WordWrap = false;
      // 
      // ledPanel
      // 
      resources.ApplyResources(this.ledPanel, "ledPanel");
      this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.PanelHeading;
      this.ledPanel.Controls.Add(this.powerLed);
      this.ledPanel.Controls.Add(this.power);
      this.ledPanel.Controls.Add(this.operateStandbyLed);
      this.ledPanel.Controls.Add(this.operate);
      this.ledPanel.Exclusive = false;
      this.ledPanel.ForeColor = System.Drawing.Color.Red;
      this.ledPanel.Name = "ledPanel";
      this.ledPanel.Offline = false;
      this.ledPanel.RoundedCorners = true;
      // 
      // powerLed
      // 
      resources.ApplyResources(this.powerLed, "powerLed");
      this.powerLed.Mode = ElveZa.LED.Mode.Off;
      this.powerLed.Name = "powerLed";
      // 
      // operateStandbyLed
      // 
      resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
      this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
      this.operateStandbyLed.Name = "operateStandbyLed";
      // 
      // operate
      // 
      this.operate.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.operate.ConsoleFontStyle = ElveZa.FontStyleType.PanelText;
      this.operate.DecimalPlaces = -1;
      this.operate.Exclusive = false;
      resources.ApplyResources(this.operate, "operate");
      this.operate.ForeColor = System.Drawing.Color.Navy;
      this.operate.Name = "operate";
      this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.operate.Offline = false;
      this.operate.WordWrap = false;
      // 
      // displayPanel
      // 
      resources.ApplyResources(this.displayPanel, "displayPanel");
      this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.PanelHeading;
      this.displayPanel.Controls.Add(this.desolvationGasLabel);
      this.displayPanel.Controls.Add(this.NanoflowGasReadback);
      this.displayPanel.Controls.Add(this.NanoflowGasLabel);
      this.displayPanel.Controls.Add(this.appiLampLabel);
      this.displayPanel.Controls.Add(this.coronaReadbackLabel);
      this.displayPanel.Controls.Add(this.capillaryReadbackLabel);
      this.displayPanel.Controls.Add(this.coneLabel);
      this.displayPanel.Controls.Add(this.ionModeLabel);
      this.displayPanel.Controls.Add(this.dynodeLabel1);
      this.displayPanel.Controls.Add(this.coneReadbackLabel);
      this.displayPanel.Controls.Add(this.cone2ReadbackLabel);
      this.displayPanel.Controls.Add(this.coronaLabel);
      this.displayPanel.Controls.Add(this.capillaryLabel);
      this.displayPanel.Controls.Add(this.desolvationLabel);
      this.displayPanel.Controls.Add(this.extractorLabel);
      this.displayPanel.Controls.Add(this.desolvationGasFlowReadback);
      this.displayPanel.Controls.Add(this.apciProbeLabel);
      this.displayPanel.Controls.Add(this.apciTempReadback);
      this.displayPanel.Controls.Add(this.desolvationReadbackLabel);
      this.displayPanel.Controls.Add(this.phosphorLabel);
      this.displayPanel.Controls.Add(this.coneGasFlowReadbackLabel);
      this.displayPanel.Controls.Add(this.sourceTempReadbackLabel);
      this.displayPanel.Controls.Add(this.analyserReadbackLabel);
      this.displayPanel.Controls.Add(this.extractorReadbackLabel);
      this.displayPanel.Controls.Add(this.sourceLabel);
      this.displayPanel.Controls.Add(this.analyserLabel);
      this.displayPanel.Controls.Add(this.detectorLabel);
      this.displayPanel.Controls.Add(this.gasLabel);
      this.displayPanel.Controls.Add(this.sourceHexapoleLabel);
      this.displayPanel.Controls.Add(this.quadLabel);
      this.displayPanel.Controls.Add(this.probeLabel);
      this.displayPanel.Controls.Add(this.sqPicture);
      this.displayPanel.Exclusive = false;
      this.displayPanel.ForeColor = System.Drawing.Color.Red;
      this.displayPanel.Name = "displayPanel";
      this.displayPanel.Offline = false;
      this.displayPanel.RoundedCorners = true;
      // 
      // desolvationGasLabel
      // 
      this.desolvationGasLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.desolvationGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.desolvationGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.desolvationGasLabel.DecimalPlaces = -1;
      this.desolvationGasLabel.Exclusive = false;
      resources.ApplyResources(this.desolvationGasLabel, "desolvationGasLabel");
      this.desolvationGasLabel.ForeColor = System.Drawing.Color.Navy;
      this.desolvationGasLabel.Name = "desolvationGasLabel";
      this.desolvationGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.desolvationGasLabel.Offline = false;
      this.desolvationGasLabel.WordWrap = false;
      // 
      // NanoflowGasReadback
      // 
      this.NanoflowGasReadback.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.NanoflowGasReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.NanoflowGasReadback.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.NanoflowGasReadback.DecimalPlaces = 0;
      this.NanoflowGasReadback.Exclusive = false;
      resources.ApplyResources(this.NanoflowGasReadback, "NanoflowGasReadback");
      this.NanoflowGasReadback.ForeColor = System.Drawing.Color.Navy;
      this.NanoflowGasReadback.Name = "NanoflowGasReadback";
      this.NanoflowGasReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.NanoflowGasReadback.Offline = false;
      this.NanoflowGasReadback.WordWrap = false;
      // 
      // NanoflowGasLabel
      // 
      this.NanoflowGasLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.NanoflowGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.NanoflowGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.NanoflowGasLabel.DecimalPlaces = -1;
      this.NanoflowGasLabel.Exclusive = false;
      resources.ApplyResources(this.NanoflowGasLabel, "NanoflowGasLabel");
      this.NanoflowGasLabel.ForeColor = System.Drawing.Color.Navy;
      this.NanoflowGasLabel.Name = "NanoflowGasLabel";
      this.NanoflowGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.NanoflowGasLabel.Offline = false;
      this.NanoflowGasLabel.WordWrap = false;
      // 
      // appiLampLabel
      // 
      this.appiLampLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.appiLampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.appiLampLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.appiLampLabel.DecimalPlaces = -1;
      this.appiLampLabel.Exclusive = false;
      resources.ApplyResources(this.appiLampLabel, "appiLampLabel");
      this.appiLampLabel.ForeColor = System.Drawing.Color.Navy;
      this.appiLampLabel.Name = "appiLampLabel";
      this.appiLampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.appiLampLabel.Offline = false;
      this.appiLampLabel.WordWrap = false;
      // 
      // coronaReadbackLabel
      // 
      this.coronaReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.coronaReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.coronaReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.coronaReadbackLabel.DecimalPlaces = -1;
      this.coronaReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.coronaReadbackLabel, "coronaReadbackLabel");
      this.coronaReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.coronaReadbackLabel.Name = "coronaReadbackLabel";
      this.coronaReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.coronaReadbackLabel.Offline = false;
      this.coronaReadbackLabel.WordWrap = false;
      // 
      // capillaryReadbackLabel
      // 
      this.capillaryReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.capillaryReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.capillaryReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.capillaryReadbackLabel.DecimalPlaces = -1;
      this.capillaryReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.capillaryReadbackLabel, "capillaryReadbackLabel");
      this.capillaryReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.capillaryReadbackLabel.Name = "capillaryReadbackLabel";
      this.capillaryReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.capillaryReadbackLabel.Offline = false;
      this.capillaryReadbackLabel.WordWrap = false;
      // 
      // coneLabel
      // 
      this.coneLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.coneLabel.DecimalPlaces = -1;
      this.coneLabel.Exclusive = false;
      resources.ApplyResources(this.coneLabel, "coneLabel");
      this.coneLabel.ForeColor = System.Drawing.Color.Navy;
      this.coneLabel.Name = "coneLabel";
      this.coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.coneLabel.Offline = false;
      this.coneLabel.WordWrap = false;
      // 
      // ionModeLabel
      // 
      this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ionModeLabel.DecimalPlaces = 0;
      this.ionModeLabel.Exclusive = false;
      resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
      this.ionModeLabel.ForeColor = System.Drawing.Color.Navy;
      this.ionModeLabel.Name = "ionModeLabel";
      this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.ionModeLabel.Offline = false;
      this.ionModeLabel.WordWrap = false;
      this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
      // 
      // dynodeLabel1
      // 
      this.dynodeLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.dynodeLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.dynodeLabel1.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.dynodeLabel1.DecimalPlaces = -1;
      this.dynodeLabel1.Exclusive = false;
      resources.ApplyResources(this.dynodeLabel1, "dynodeLabel1");
      this.dynodeLabel1.ForeColor = System.Drawing.Color.Navy;
      this.dynodeLabel1.Name = "dynodeLabel1";
      this.dynodeLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.dynodeLabel1.Offline = false;
      this.dynodeLabel1.WordWrap = false;
      // 
      // coneReadbackLabel
      // 
      this.coneReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.coneReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.coneReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.coneReadbackLabel.DecimalPlaces = 0;
      this.coneReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.coneReadbackLabel, "coneReadbackLabel");
      this.coneReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.coneReadbackLabel.Name = "coneReadbackLabel";
      this.coneReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.coneReadbackLabel.Offline = false;
      this.coneReadbackLabel.WordWrap = false;
      // 
      // cone2ReadbackLabel
      // 
      this.cone2ReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.cone2ReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.cone2ReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.cone2ReadbackLabel.DecimalPlaces = 0;
      this.cone2ReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.cone2ReadbackLabel, "cone2ReadbackLabel");
      this.cone2ReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.cone2ReadbackLabel.Name = "cone2ReadbackLabel";
      this.cone2ReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.cone2ReadbackLabel.Offline = false;
      this.cone2ReadbackLabel.WordWrap = false;
      // 
      // coronaLabel
      // 
      this.coronaLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.coronaLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.coronaLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.coronaLabel.DecimalPlaces = -1;
      this.coronaLabel.Exclusive = false;
      resources.ApplyResources(this.coronaLabel, "coronaLabel");
      this.coronaLabel.ForeColor = System.Drawing.Color.Navy;
      this.coronaLabel.Name = "coronaLabel";
      this.coronaLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.coronaLabel.Offline = false;
      this.coronaLabel.WordWrap = false;
      // 
      // capillaryLabel
      // 
      this.capillaryLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.capillaryLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.capillaryLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.capillaryLabel.DecimalPlaces = -1;
      this.capillaryLabel.Exclusive = false;
      resources.ApplyResources(this.capillaryLabel, "capillaryLabel");
      this.capillaryLabel.ForeColor = System.Drawing.Color.Navy;
      this.capillaryLabel.Name = "capillaryLabel";
      this.capillaryLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.capillaryLabel.Offline = false;
      this.capillaryLabel.WordWrap = false;
      // 
      // desolvationLabel
      // 
      this.desolvationLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.desolvationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.desolvationLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.desolvationLabel.DecimalPlaces = -1;
      this.desolvationLabel.Exclusive = false;
      resources.ApplyResources(this.desolvationLabel, "desolvationLabel");
      this.desolvationLabel.ForeColor = System.Drawing.Color.Navy;
      this.desolvationLabel.Name = "desolvationLabel";
      this.desolvationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.desolvationLabel.Offline = false;
      this.desolvationLabel.WordWrap = false;
      // 
      // extractorLabel
      // 
      this.extractorLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.extractorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.extractorLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.extractorLabel.DecimalPlaces = -1;
      this.extractorLabel.Exclusive = false;
      resources.ApplyResources(this.extractorLabel, "extractorLabel");
      this.extractorLabel.ForeColor = System.Drawing.Color.Navy;
      this.extractorLabel.Name = "extractorLabel";
      this.extractorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.extractorLabel.Offline = false;
      this.extractorLabel.WordWrap = false;
      // 
      // desolvationGasFlowReadback
      // 
      this.desolvationGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.desolvationGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.desolvationGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.desolvationGasFlowReadback.DecimalPlaces = 0;
      this.desolvationGasFlowReadback.Exclusive = false;
      resources.ApplyResources(this.desolvationGasFlowReadback, "desolvationGasFlowReadback");
      this.desolvationGasFlowReadback.ForeColor = System.Drawing.Color.Navy;
      this.desolvationGasFlowReadback.Name = "desolvationGasFlowReadback";
      this.desolvationGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.desolvationGasFlowReadback.Offline = false;
      this.desolvationGasFlowReadback.WordWrap = false;
      // 
      // apciProbeLabel
      // 
      this.apciProbeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.apciProbeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.apciProbeLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.apciProbeLabel.DecimalPlaces = -1;
      this.apciProbeLabel.Exclusive = false;
      resources.ApplyResources(this.apciProbeLabel, "apciProbeLabel");
      this.apciProbeLabel.ForeColor = System.Drawing.Color.Navy;
      this.apciProbeLabel.Name = "apciProbeLabel";
      this.apciProbeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.apciProbeLabel.Offline = false;
      this.apciProbeLabel.WordWrap = false;
      // 
      // apciTempReadback
      // 
      this.apciTempReadback.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.apciTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.apciTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.apciTempReadback.DecimalPlaces = 0;
      this.apciTempReadback.Exclusive = false;
      resources.ApplyResources(this.apciTempReadback, "apciTempReadback");
      this.apciTempReadback.ForeColor = System.Drawing.Color.Navy;
      this.apciTempReadback.Name = "apciTempReadback";
      this.apciTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.apciTempReadback.Offline = false;
      this.apciTempReadback.WordWrap = false;
      // 
      // desolvationReadbackLabel
      // 
      this.desolvationReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.desolvationReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.desolvationReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.desolvationReadbackLabel.DecimalPlaces = 0;
      this.desolvationReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.desolvationReadbackLabel, "desolvationReadbackLabel");
      this.desolvationReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.desolvationReadbackLabel.Name = "desolvationReadbackLabel";
      this.desolvationReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.desolvationReadbackLabel.Offline = false;
      this.desolvationReadbackLabel.WordWrap = false;
      // 
      // phosphorLabel
      // 
      this.phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.phosphorLabel.DecimalPlaces = -1;
      this.phosphorLabel.Exclusive = false;
      resources.ApplyResources(this.phosphorLabel, "phosphorLabel");
      this.phosphorLabel.ForeColor = System.Drawing.Color.Navy;
      this.phosphorLabel.Name = "phosphorLabel";
      this.phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.phosphorLabel.Offline = false;
      this.phosphorLabel.WordWrap = false;
      // 
      // coneGasFlowReadbackLabel
      // 
      this.coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
      this.coneGasFlowReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.coneGasFlowReadbackLabel, "coneGasFlowReadbackLabel");
      this.coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
      this.coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.coneGasFlowReadbackLabel.Offline = false;
      this.coneGasFlowReadbackLabel.WordWrap = false;
      // 
      // sourceTempReadbackLabel
      // 
      this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.sourceTempReadbackLabel.DecimalPlaces = 0;
      this.sourceTempReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
      this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
      this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.sourceTempReadbackLabel.Offline = false;
      this.sourceTempReadbackLabel.WordWrap = false;
      // 
      // analyserReadbackLabel
      // 
      this.analyserReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.analyserReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.analyserReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.analyserReadbackLabel.DecimalPlaces = -1;
      this.analyserReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.analyserReadbackLabel, "analyserReadbackLabel");
      this.analyserReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.analyserReadbackLabel.Name = "analyserReadbackLabel";
      this.analyserReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.analyserReadbackLabel.Offline = false;
      this.analyserReadbackLabel.WordWrap = false;
      // 
      // extractorReadbackLabel
      // 
      this.extractorReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
      this.extractorReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InActiveControl;
      this.extractorReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
      this.extractorReadbackLabel.DecimalPlaces = -1;
      this.extractorReadbackLabel.Exclusive = false;
      resources.ApplyResources(this.extractorReadbackLabel, "extractorReadbackLabel");
      this.extractorReadbackLabel.ForeColor = System.Drawing.Color.Navy;
      this.extractorReadbackLabel.Name = "extractorReadbackLabel";
      this.extractorReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.extractorReadbackLabel.Offline = false;
      this.extractorReadbackLabel.WordWrap = false;
      // 
      // sourceLabel
      // 
      this.sourceLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.sourceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.sourceLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.sourceLabel.DecimalPlaces = -1;
      this.sourceLabel.Exclusive = false;
      resources.ApplyResources(this.sourceLabel, "sourceLabel");
      this.sourceLabel.ForeColor = System.Drawing.Color.Navy;
      this.sourceLabel.Name = "sourceLabel";
      this.sourceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.sourceLabel.Offline = false;
      this.sourceLabel.WordWrap = false;
      // 
      // analyserLabel
      // 
      this.analyserLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.analyserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.analyserLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.analyserLabel.DecimalPlaces = -1;
      this.analyserLabel.Exclusive = false;
      resources.ApplyResources(this.analyserLabel, "analyserLabel");
      this.analyserLabel.ForeColor = System.Drawing.Color.Navy;
      this.analyserLabel.Name = "analyserLabel";
      this.analyserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.analyserLabel.Offline = false;
      this.analyserLabel.WordWrap = false;
      // 
      // detectorLabel
      // 
      this.detectorLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.detectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.detectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.detectorLabel.DecimalPlaces = -1;
      this.detectorLabel.Exclusive = false;
      resources.ApplyResources(this.detectorLabel, "detectorLabel");
      this.detectorLabel.ForeColor = System.Drawing.Color.Navy;
      this.detectorLabel.Name = "detectorLabel";
      this.detectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.detectorLabel.Offline = false;
      this.detectorLabel.WordWrap = false;
      // 
      // gasLabel
      // 
      this.gasLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.gasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.gasLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.gasLabel.DecimalPlaces = -1;
      this.gasLabel.Exclusive = false;
      resources.ApplyResources(this.gasLabel, "gasLabel");
      this.gasLabel.ForeColor = System.Drawing.Color.Navy;
      this.gasLabel.Name = "gasLabel";
      this.gasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.gasLabel.Offline = false;
      this.gasLabel.WordWrap = false;
      // 
      // sourceHexapoleLabel
      // 
      this.sourceHexapoleLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.sourceHexapoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.sourceHexapoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.sourceHexapoleLabel.DecimalPlaces = -1;
      this.sourceHexapoleLabel.Exclusive = false;
      resources.ApplyResources(this.sourceHexapoleLabel, "sourceHexapoleLabel");
      this.sourceHexapoleLabel.ForeColor = System.Drawing.Color.Navy;
      this.sourceHexapoleLabel.Name = "sourceHexapoleLabel";
      this.sourceHexapoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.sourceHexapoleLabel.Offline = false;
      this.sourceHexapoleLabel.WordWrap = false;
      // 
      // quadLabel
      // 
      this.quadLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(186)), ((byte)(202)), ((byte)(222)));
      this.quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ErrorControl;
      this.quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.quadLabel.DecimalPlaces = -1;
      this.quadLabel.Exclusive = false;
      resources.ApplyResources(this.quadLabel, "quadLabel");
      this.quadLabel.ForeColor = System.Drawing.Color.Navy;
      this.quadLabel.Name = "quadLabel";
      this.quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.quadLabel.Offline = false;
      this.quadLabel.WordWrap = false;
      // 
      // probeLabel
      // 
      this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeText;
      this.probeLabel.DecimalPlaces = -1;
      this.probeLabel.Exclusive = false;
      resources.ApplyResources(this.probeLabel, "probeLabel");
      this.probeLabel.ForeColor = System.Drawing.Color.Navy;
      this.probeLabel.Name = "probeLabel";
      this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.probeLabel.Offline = false;
      this.probeLabel.WordWrap = false;
      // 
      // sqPicture
      // 
      resources.ApplyResources(this.sqPicture, "sqPicture");
      this.sqPicture.Name = "sqPicture";
      this.sqPicture.TabStop = false;
      // 
      // alarmText
      // 
      this.alarmText.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.FormHeading;
      this.alarmText.DecimalPlaces = -1;
      this.alarmText.Exclusive = false;
      resources.ApplyResources(this.alarmText, "alarmText");
      this.alarmText.ForeColor = System.Drawing.Color.Red;
      this.alarmText.Name = "alarmText";
      this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.alarmText.Offline = false;
      this.alarmText.WordWrap = false;
      // 
      // stateText
      // 
      this.stateText.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Workspace;
      this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.MultiPurposeLargeBoldText;
      this.stateText.DecimalPlaces = -1;
      this.stateText.Exclusive = false;
      resources.ApplyResources(this.stateText, "stateText");
      this.stateText.ForeColor = System.Drawing.Color.Navy;
      this.stateText.Name = "stateText";
      this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
      this.stateText.Offline = false;
      this.stateText.WordWrap = false;
      // 
      // MSDisplayKestrelTandemForm
      // 
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.Controls.Add(this.alarmText);
      this.Controls.Add(this.stateText);
      this.Controls.Add(this.displayPanel);
      this.Controls.Add(this.ledPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MSDisplayKestrelTandemForm";
      this.Tag = "";
      this.TopMost = true;
      this.Deactivate += new System.EventHandler(this.MSDisplayKestrelTandemForm_Deactivate);
      this.Activated += new System.EventHandler(this.MSDisplayKestrelTandemForm_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
      this.ledPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
      this.displayPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NanoflowGasReadback)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NanoflowGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.quadLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    //--------------------------------------------------------------------------
    #region Instrument Interface
    private void GetStatusThread(out object statusObject)
    {
      // Preset so the out value is null when iRemoteMS is null or the remote read throws.
      // DisplayStatusData then takes its no-status branch.
      statusObject = null;

      try // to ensure we don't stop realtime thread from updating
      {
        if( iRemoteMS != null )
        {
          // Reading MSStatusXml is a call on the remote object and can throw. In that case the
          // exception is logged and statusObject stays null.
          string status = iRemoteMS.MSStatusXml;
          statusObject = status;
        }
      }
      catch( System.Exception exception )
      {
        TraceLog.WriteException(exception);
      }
    }

    //--------------------------------------------------------------------------
    /// <summary>
    /// Add a node with name attribute `name'
    /// in node parentNode, and set its text to `value'
    /// </summary>
    private static void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
    {
      // Creates a param element with a fixed type attribute of string, whatever the value. For
      // example, name "X" and value "5" give a param element with name="X" and type="string" whose
      // text is 5.
      XmlElement childNode = xmlDoc.CreateElement("param");
      childNode.SetAttribute("name", Name);
      childNode.SetAttribute("type", "string");
      childNode.InnerText = Value;
      parentNode.AppendChild(childNode);
    }

    /// <summary>
    /// Maps the LedState text of the status root to an operate/standby LED mode. A value that
    /// matches no case leaves the LED in its previous mode, because the switch has no default. A
    /// missing LedState element throws, and the exception lands in DisplayStatusData's catch.
    /// </summary>
    private void SetMSLeds(XmlNode MSRoot)
    {
      
      if (iRemoteMS != null)
      {
        // Matching is exact and case-sensitive, so "green" would not match "Green".
        string ledstate = MSRoot["LedState"].InnerText;
        switch (ledstate)
        {
          case "Off":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
            break;

          case "Green":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Green;
            break;

          case "Green Flashing":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Green_Flashing;
            break;

          case "Red":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Red;
            break;

          case "Red Flashing":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Red_Flashing;
            break;

          case "Visual Identify":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Visual_Identify;
            break;

          case "Yellow":
            operateStandbyLed.Mode = ElveZa.LED.Mode.Yellow;
            break;
        }
        
        // The power LED shows green whenever the proxy exists, whatever state the operate LED was
        // given above.
        powerLed.Mode = ElveZa.LED.Mode.Green;
      }
      else
      {
        operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
        powerLed.Mode = ElveZa.LED.Mode.Off;
      }
    }

    //--------------------------------------------------------------------------
    #region DisplayStatusData
    private void DisplayStatusData(object oStatusXml)
    {
      try
      {
        // The page counts as offline if either the global online flag or the remote's IsOnLine is
        // false. For example, MSGlobals.isOnLine true with a remote that is not online still gives
        // true.
        bool MSIsOffline = (false == MSGlobals.isOnLine || false == iRemoteMS.IsOnLine);

        // When the remote is online both texts are cleared. SetMSHealth also writes stateText.Text
        // at the end of this method.
        this.stateText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");
        this.alarmText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("alarmCommsErrorText");

        // The form's Offline also takes in the remote's separate IsOffline property, not only the
        // online checks above.
        this.Offline = MSIsOffline || this.iRemoteMS.IsOffline;
        this.toolbar.SetOffline("MS", MSIsOffline);

        // These defaults reach SetMSHealth when there is no status string or the instrument is
        // offline.
        MSGlobals.LedState ledState = MSGlobals.LedState.Offline;
        string readyText = "";
        string readyTip = "";

        // The XML is parsed only when a status string arrived and the page is online. Otherwise
        // the else branch sets the toolbar controls directly.
        if (oStatusXml != null && false == MSIsOffline)
        {
          string StatusXML = (string)oStatusXml;
          XmlDocument DocMainNode = new XmlDocument();
          // A null resolver stops XmlDocument from fetching external DTDs or entities while
          // loading the status string.
          DocMainNode.XmlResolver = null;
          DocMainNode.LoadXml(StatusXML);
          XmlNode MSRoot = DocMainNode.DocumentElement;

          SetMSLeds(MSRoot);

          // isAcquiring is a shared global flag. Only the exact lowercase text "true" sets it.
          MSGlobals.isAcquiring = "true" == MSRoot["ACQUIRING"].InnerText;
          // The form is exclusive when acquiring, when online with the global exclusive flag set,
          // or when the remote is locked. For example, not acquiring, online, not exclusive and
          // not locked gives false.
          if (MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || iRemoteMS.IsLocked)
          {
            this.Exclusive = true;
          }
          else
          {
            this.Exclusive = false;
          }
          // The operate, gas and collision-gas controls follow the acquiring flag. The tune
          // control is always passed false here, while the offline branch passes true.
          MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring); 
          MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring);
          MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring);
          MSGlobals.SetTuneControl(toolbar, false);

          // Boolean.Parse accepts only true or false in any letter case. Any other text throws
          // FormatException, which ends this update before SetMSHealth runs.
          bool enableStopFlowButton = System.Boolean.Parse(MSRoot["LC_PUMP_STATE"].InnerText);
          this.toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, enableStopFlowButton);

          // The localised name uses the key "IonMode_" plus the mode, so "ES+" looks up
          // "IonMode_ES+".
          ionMode = MSRoot["ION_MODE"].InnerText;
          string localised_ionMode = Resources.GetString("IonMode_" + ionMode);
          this.ionModeLabel.Text = localised_ionMode;

          // Read now but used only after the mode branches, where it chooses between the corona
          // current and corona voltage readbacks.
          String ApcLampVoltageType = MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;
          // The APPI lamp text is set for every mode. Each branch below then decides whether that
          // label is visible.
          this.appiLampLabel.Text = GetAPPIStatus( MSRoot["APPI_LAMP_STATE"].InnerText );

          // Each branch sets visibility and text for the same group of mode-specific labels. An
          // ion mode that matches no branch leaves those labels as the previous update left them.
          if (ionMode == "ES+" || ionMode == "ES-")
          {
            this.desolvationLabel.Visible = true;
            this.desolvationReadbackLabel.Visible = true;
            this.apciProbeLabel.Visible = false;
            this.apciTempReadback.Visible = false;
            this.coronaLabel.Visible = false;
            this.coronaReadbackLabel.Visible = false;
            this.cone2ReadbackLabel.Visible = false;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = false;
            this.NanoflowGasReadback.Visible = false;

            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
            // Values are parsed with invariant culture, so "30.6" reads correctly under any
            // locale. The format "{0:0}" rounds to a whole number, so 30.6 shows as "31".
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
            this.capillaryLabel.Visible = true;
            this.capillaryReadbackLabel.Visible = true;
            // The format "{0:0.00}" always gives two decimals, so 3 shows as "3.00".
            this.capillaryReadbackLabel.Text = String.Format("{0:0.00}", System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
            this.appiLampLabel.Visible = false;
          }
          else if (ionMode == "APcI+" || ionMode == "APcI-")
          {
            // In APcI modes the probe temperature and corona readbacks are shown, and the
            // capillary readback is hidden.
            this.desolvationLabel.Visible = false;
            this.desolvationReadbackLabel.Visible = false;
            this.apciProbeLabel.Visible = true;
            this.apciTempReadback.Visible = true;
            this.coronaLabel.Visible = true;
            this.coronaReadbackLabel.Visible = true;
            this.cone2ReadbackLabel.Visible = false;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = false;
            this.NanoflowGasReadback.Visible = false;

            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
            this.apciTempReadback.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Visible = false;
            this.capillaryReadbackLabel.Visible = false;
            this.appiLampLabel.Visible = false;
          }
          else if( ionMode == "APPI+" || ionMode == "APPI-" )
          {
            // In APPI modes the capillary label is kept visible but given the repeller text, and
            // the same CAPILLARY_VOLTAGE_RB value fills its readback.
            this.desolvationLabel.Visible = false; 
            this.desolvationReadbackLabel.Visible = false; 
            this.apciProbeLabel.Visible = true; 
            this.apciTempReadback.Visible = true;
            this.coronaLabel.Visible = false;
            this.coronaReadbackLabel.Visible = false;
            this.cone2ReadbackLabel.Visible = false;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = false;
            this.NanoflowGasReadback.Visible = false;

            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
            this.apciTempReadback.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Visible = true;
            this.capillaryReadbackLabel.Visible = true;
            this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
            this.capillaryReadbackLabel.Text = String.Format("{0:0.00}", System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
            this.appiLampLabel.Visible = true;
          }
          else if( ionMode == "ESCi+" || ionMode == "ESCi-"  )
          {
            // ESCi shows two cone readbacks: coneReadbackLabel from the ES cone element and
            // cone2ReadbackLabel from the APCI cone element.
            this.desolvationLabel.Visible = true; 
            this.desolvationReadbackLabel.Visible = true; 
            this.apciProbeLabel.Visible = false; 
            this.apciTempReadback.Visible = false;
            this.coronaLabel.Visible = true; 
            this.coronaReadbackLabel.Visible = true;
            this.cone2ReadbackLabel.Visible = true;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = false;
            this.NanoflowGasReadback.Visible = false;

            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Visible = true;
            this.capillaryReadbackLabel.Visible = true;
            this.cone2ReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
            this.capillaryReadbackLabel.Text = String.Format("{0:0.00}", System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
            this.appiLampLabel.Visible = false;
          }
          else if( ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-" )
          {
            // The combined APPI/APcI modes read the first cone readback from the APPI cone element
            // instead of SAMPLE_CONE_VOLTAGE_RB.
            this.desolvationLabel.Visible = false; 
            this.desolvationReadbackLabel.Visible = false; 
            this.apciProbeLabel.Visible = true; 
            this.apciTempReadback.Visible = true;
            this.coronaLabel.Visible = true; 
            this.coronaReadbackLabel.Visible = true;
            this.cone2ReadbackLabel.Visible = true;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = false;
            this.NanoflowGasReadback.Visible = false;

            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_DesolvationGasLabel");
            this.apciTempReadback.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Visible = true;
            this.capillaryReadbackLabel.Visible = true;
            this.cone2ReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
            this.capillaryReadbackLabel.Text = String.Format("{0:0.00}", System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
            this.appiLampLabel.Visible = true;
          }
          else if( ionMode == "NanoFlow+" || ionMode == "NanoFlow-" )
          {
            // NanoFlow modes hide the probe and corona labels and show the nanoflow gas pair
            // instead.
            this.desolvationLabel.Visible = false; 
            this.desolvationReadbackLabel.Visible = false; 
            this.apciProbeLabel.Visible = false; 
            this.apciTempReadback.Visible = false;
            this.coronaLabel.Visible = false; 
            this.coronaReadbackLabel.Visible = false;
            this.cone2ReadbackLabel.Visible = false;
            this.desolvationGasLabel.Visible = true;
            this.NanoflowGasLabel.Visible = true;
            this.NanoflowGasReadback.Visible = true;

            // The same desolvation gas label is reused with purge-gas text. The other branches set
            // it back to the desolvation text.
            this.desolvationGasLabel.Text = Resources.GetString("MSDisplay_NanoflowPurgeGasLabel");
            this.capillaryLabel.Visible = true;
            this.capillaryReadbackLabel.Visible = true;
            this.coneReadbackLabel.Text = String.Format("{0:0}", System.Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
            this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
            this.capillaryReadbackLabel.Text = String.Format("{0:0.00}", System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
            this.appiLampLabel.Visible = false;
            // The format "{0:0.0}" keeps one decimal, so 1.24 shows as "1.2".
            this.NanoflowGasReadback.Text = String.Format("{0:0.0}", System.Convert.ToDouble(MSRoot["NANOFLOW_GAS_PRESSURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_NanoflowGasUnits");
          }  

          // These readbacks are refreshed in every mode, including labels the branch above hid.
          // The scientific format turns 0.0000123 into "1.23E-05".
          this.analyserReadbackLabel.Text      = String.Format("{0:0.00E+00}", System.Convert.ToDouble(MSRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_AnalyserPressure_Units");
          this.sourceTempReadbackLabel.Text    = String.Format("{0:0}",        System.Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo))   + " " + Resources.GetString("MSDisplay_SourceTemp_Units");
          this.desolvationReadbackLabel.Text   = String.Format("{0:0}",        System.Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvTemp_Units");
          this.desolvationGasFlowReadback.Text = String.Format("{0:0}",        System.Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvationGasFlow_Units");
          this.coneGasFlowReadbackLabel.Text   = String.Format("{0:0}",        System.Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo))       + " " + Resources.GetString("MSDisplay_ConeGasFlow_Units");
          this.extractorReadbackLabel.Text     = String.Format("{0:0}",        System.Convert.ToDouble(MSRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ExtactorVoltage_Units");
          // Only the exact text "current" selects the corona current element. Any other value
          // shows the corona voltage.
          if( "current" == ApcLampVoltageType )
          {
            this.coronaReadbackLabel.Text        = String.Format("{0:0.0}",        System.Convert.ToDouble(MSRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo))    + " " + Resources.GetString("MSDisplay_CoronaCurrent_Units");
          }
          else
          {
            this.coronaReadbackLabel.Text        = String.Format("{0:0.0}",        System.Convert.ToDouble(MSRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo))    + " " + Resources.GetString("MSDisplay_CoronaVoltage_Units");
          }

     
          // Any health value other than "ready" gives Warning. The next line then forces Offline
          // whenever the remote reports IsOffline.
          ledState = (MSRoot["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Ready : MSGlobals.LedState.Warning;
          ledState = (this.iRemoteMS.IsOffline) ? MSGlobals.LedState.Offline : ledState;

          // A single translation id supplies both the message and the advice text from the ICS
          // enumeration resources.
          string healthId = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
          readyText = Resources.GetICSEnumeration(healthId, "message");
          readyTip = Resources.GetICSEnumeration(healthId, "advice");
        }
        else
        {
          // With no parsed status, the toolbar setters receive true, the same value they receive
          // while acquiring.
          MSGlobals.SetOperateControl(toolbar, true);
          MSGlobals.SetCollisionGasControl(toolbar, true);
          MSGlobals.SetTuneControl(toolbar, true);
        }        

        // Reached on both paths. It is skipped when anything above throws.
        SetMSHealth(ledState, readyText, readyTip);
      }
      catch( System.Exception exception )
      {
        // Any exception stops the update partway, for example a missing element
        // (NullReferenceException) or a non-numeric readback (FormatException). Controls already
        // written keep their new values, and the rest keep their old ones.
        TraceLog.WriteException(exception);
      }
    }
    #endregion

		/// <summary>
		/// Writes only stateText. It checks the global MSGlobals.RemoteMS rather than this form's
		/// iRemoteMS, and when that reports offline it shows the fixed offline text and returns
		/// early.
		/// </summary>
		private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
		{
			if (MSGlobals.RemoteMS.IsOffline)
			{
				this.stateText.Text = targetOfflineText;
				return;
			}

			this.stateText.Text = readyText;
		}

    //----------------------------------------------------------------------
    public MSToolBar AddToolbar(Form f)
    {
      // In each two-entry array, index 0 holds the off image and index 1 the on image, matching
      // the order of the button images.
      Bitmap[] bmpOperateOffOnButton = new Bitmap[2];
      Bitmap[] bmpGasOffOnButton = new Bitmap[2];
      Bitmap[] bmpCollisionGasOffOnButton = new Bitmap[2];
      Bitmap[] bmpTuneOffOnButton = new Bitmap[1];

      // Assembly whose embedded resources MSToolBar.LoadBitmap reads the GIF images from.
      string sAssemblyName = "ElveZa.MSDetector";

      bmpOperateOffOnButton[0] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.OperateOffTool_large.gif");
      bmpOperateOffOnButton[1] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.OperateOnTool_large.gif");
      bmpGasOffOnButton[0] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.GasOffTool_large.gif");
      bmpGasOffOnButton[1] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.GasOnTool_large.gif");
      bmpCollisionGasOffOnButton[0] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.GasOffTool_large.gif");
      bmpCollisionGasOffOnButton[1] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.GasOnTool_large.gif");
      bmpTuneOffOnButton[0] = MSToolBar.LoadBitmap(sAssemblyName, "ElveZa.Images.TuneTool_large.gif");

      // The toolbar is sized from this form's current size, as set by InitializeComponent.
      MSToolBar toolbar = new MSToolBar(this.Size, new MSToolBar.ToolButton[1]);

      //Add buttons
      if( ElveZa.Globals.systemStyle.Type != SystemTypes.MSOnly )
      {
        // The separator and ReturnHome button are added only when the system type is not MSOnly.
        toolbar.AddButton(MSToolBar.ToolButton.Separator);
        toolbar.AddButton(MSToolBar.ToolButton.ReturnHome);
      }
      // The toolbar joins the form's controls before the remaining buttons and delegates are
      // added.
      f.Controls.Add(toolbar);

      //Add delegates to the toolbar buttons
      toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(ElveZa.Globals.ReturnHome_Click));
      // The StopFlow button state is later set from LC_PUMP_STATE in DisplayStatusData.
      toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(ElveZa.Globals.StopFlow_click));

      toolbar.AddButton(MSToolBar.ToolButton.Separator);
      // The last argument is the key that SetButtonDelegate uses to find the button, so the two
      // strings must match exactly.
      toolbar.AddButton(bmpOperateOffOnButton, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
      toolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

      // The collision-gas button reuses the same gas on/off images as the gas button.
      toolbar.AddButton(bmpCollisionGasOffOnButton, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
      toolbar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));

      return toolbar;
    }

    //----------------------------------------------------------------------
    public override MenuControl AddMenu(Form f)
    {
      // The menu copies the host form's background colour, so it blends with the page.
      MenuControl menu = Globals.CreateMenu();
      menu.BackColor = f.BackColor;

      MenuCommand configureMenuCommand = new MenuCommand(Resources.GetString("Menu_Configure"));
      menu.MenuCommands.Add(configureMenuCommand);
      MenuCommand menuShowInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(this.OnMenuShowInfo));
      configureMenuCommand.MenuCommands.Add(menuShowInfo);
      // The Update event runs MenuItemAvailable, which enables or disables the item from the
      // remote's availability.
      menuShowInfo.Update += new System.EventHandler(this.MenuItemAvailable);

      MenuCommand maintainMenuCommand = new MenuCommand(Resources.GetString("Menu_Maintain"));
      menu.MenuCommands.Add(maintainMenuCommand);
      MenuCommand menuAddLogEntry = new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(this.OnAddLogEntry));
      maintainMenuCommand.MenuCommands.Add(menuAddLogEntry);

      // The help menu is appended after Configure and Maintain, so it appears last.
      Globals.AddHelpMenu(menu);

      f.Controls.Add(menu);

      return menu;
    }

    //----------------------------------------------------------------------
    protected void OnMenuShowInfo(object sender, EventArgs e)
    {
      // Opens a modal dialog that reads module details from the same remote proxy.
      MSSystemInfo info = new MSSystemInfo(iRemoteMS);
      info.ShowDialog();
    }

    //----------------------------------------------------------------------
    protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
    {
      // In service mode, availability follows MenuItemAvailable. Otherwise the item is always
      // disabled.
      if( ElveZa.Globals.isServiceMode )
      {
        MenuItemAvailable(sender, e);
      }
      else
      {
        MenuCommand mnu = sender as MenuCommand;	
        mnu.Enabled = false; 
      }
    }

    //----------------------------------------------------------------------
    protected void OnAddLogEntry(object sender, EventArgs e)
    {
      // The log dialog is preselected with the global remote's name, not a name taken from
      // iRemoteMS.
      AddLogEntry dlg = new AddLogEntry();
      dlg.SelectedInstrument = MSGlobals.RemoteMS.Name;
      dlg.ShowDialog();
    }

    #region Graphical Instrument Event Handlers
    //----------------------------------------------------------------------
    private void tunePageButton_Click(object sender, System.EventArgs e)
    {
      // Without a proxy the click does nothing.
      if ( iRemoteMS != null )
      {
        // Call method on the remote object
        iRemoteMS.ShowTunePage();
      }
    }    

    //----------------------------------------------------------------------
    private void powerButton_Click(object sender, System.EventArgs e)
    {
      // Requests the opposite of the current operate state, so IsOperate true sends
      // SetPower(false).
      if( iRemoteMS != null )
      {
        // Call method on the remote object
        iRemoteMS.SetPower( !iRemoteMS.IsOperate ) ;
      }
    }
    #endregion
    #endregion

    //--------------------------------------------------------------------------
    #region Handler methods
    //-------------------------------------------------------------------------
    private void MSDisplayKestrelTandemForm_Deactivate(object sender, System.EventArgs e)
    {
      // Polling stops while the form is in the background and resumes on the next activation.
      this.realtimeThread.EnableUpdates = false;
    }

    //-------------------------------------------------------------------------
    private void MSDisplayKestrelTandemForm_Activated(object sender, System.EventArgs e)
    {
      // Polling resumes before the help registration, so status starts refreshing as soon as the
      // form becomes active.
      this.realtimeThread.EnableUpdates = true;

      // GetHelpID fills filename and keyword by reference. The block that follows runs every time
      // and registers this page's schematic help topic for F1.
      F1HelpFilter.GetHelpID(ref filename, ref keyword);
      {
        F1HelpFilter.SetHelpID(this,MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());
      }
    }

    //-------------------------------------------------------------------------
    private void OnHelpAbout(object sender, System.EventArgs e)
    {
      // Shown modally.
      AboutForm aboutForm = new AboutForm();
      aboutForm.ShowDialog();
    }

    //----------------------------------------------------------------------
    private void MenuItemAvailable(object sender, System.EventArgs e)
    {
      // In simulation the item is always enabled. Otherwise it follows iRemoteMS.IsAvailable, read
      // again on every Update event.
      MenuCommand mnu = sender as MenuCommand;

      if( ElveZa.Globals.Simulation )
      {
        mnu.Enabled = true;
      }
      else
      {
        mnu.Enabled = iRemoteMS.IsAvailable;        
      }
    }

    #region Graphical Instrument Event Handlers
    //-------------------------------------------------------------------------
    private void ionModeLabel_Click(object sender, System.EventArgs e)
    {
      // The dialog starts from the ion mode read from the last status update.
      SetMSIonModeForm setIonModeDialog = new SetMSIonModeForm();
      setIonModeDialog.IonMode =  ionMode;

      if( setIonModeDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {        
        // The field changes at once, but the next status update replaces it with the mode the
        // instrument reports. An empty choice is not sent to the instrument.
        ionMode = setIonModeDialog.IonMode;
        if( ionMode.Length > 0 )
        {
          MSGlobals.RemoteMS.SetIonMode(ionMode);         
        }
      }
    }

    //-------------------------------------------------------------------------
    private static string GetAPPIStatus(string state)
    {
      // Only the exact lowercase states "on", "off" and "failure" map to text. Any other value
      // returns an empty string.
      string latchState = "";

      switch (state)
      {
        case "on":
          latchState = Resources.GetString("MSDisplay_APPILampOn");
          break;

        case "off":
          latchState = Resources.GetString("MSDisplay_APPILampOff");
          break;

        case "failure":
          latchState = Resources.GetString("MSDisplay_APPILampFailure");
          break;
      }

      return latchState;
    }       

    #endregion

    #endregion
  }
}
