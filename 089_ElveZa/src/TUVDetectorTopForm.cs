/*
 * Shows the live status of one remote UV detector and routes operator commands to it. A
 * RealtimeThread calls GetStatusThread to fetch the instrument's status XML, then hands the result
 * to DisplayStatusData. DisplayStatusData parses the state, lamp, shutter, channel and alarm
 * elements and updates the labels, LEDs, lamp counter and toolbar. Polling and plot updates are
 * switched on in the Activated handler, which also sets up the plot on first activation, and
 * switched off in Deactivate and Dispose. DisplayStatusData records the lamp, dual-mode, filter,
 * initializing and alarm values in fields, which the menu Update handlers and command handlers
 * read later.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using System.Drawing; 
using System.ComponentModel;
using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
   /// <summary>
   /// Class TUVDetectorTopForm
   /// </summary>
   /// 
   [ComVisible(false)]
   public class TUVDetectorTopForm : ConsoleForm
	{
		private ConsoleLabel label1;
		private ConsoleLabel LeakDetectedLabel;
      /// <summary>
      /// Created only by the constructor that takes a remote interface; the parameterless
      /// constructor leaves this null.
      /// </summary>
      private RealtimeThread realtimeThread = null;
		private ConsolePanel ledPanel;
		private ConsoleLabel power;
      private ConsolePanel panel3;
      private ConsoleLabel label13;
      private ConsoleLabel label10;
      private ConsoleLabel label9;
      private ConsoleLabel channelBAbsorbance;
      private ConsoleLabel consoleLabel3;
      private ConsoleLabel waveBoxA;
      private ConsoleLabel waveBoxB;
      private ConsoleLabel label27;
      private ConsolePanel consolePanel1;
      private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
      private ConsoleLabel channelAAULabel;
      private ConsoleLabel channelBAULabel;
      private ConsoleLabel alarmText;
      private ConsoleLabel stateText;
      private ConsoleLabel consoleLabel2;
      private ConsoleLabel lampState;
      /// <summary>
      /// Remote detector interface that every command, dialog and menu Update handler in this form
      /// works through.
      /// </summary>
      private ElveZa.Remote.IRemoteTUV iRemoteTUV = null;
      /// <summary>
      /// Set on the first activation so the plot is initialized once; later activations only
      /// refresh the pressure conversion.
      /// </summary>
      private bool initialized = false;
      private StatusPlot tuvPlot;
      internal ConsoleStatusLED powerLed;
      private TUVLampCounterControl lampCounter;
      internal ConsoleStatusLED lampLed;
      private ConsoleStatusLED statusLEDResource;
      private ConsoleLabel shutterPosition;
      private ConsoleLabel shutterLabel;
      private ConsoleLabel channelAAbsorbance;
      /// <summary>
      /// Shown only when an error status carries alarm text; clicking it opens help for alarmID.
      /// </summary>
      private PictureBox alarmHelp;

      /// <summary>
      /// These three hold the help context that was active before this form took focus; Activated
      /// fills them and Deactivate restores them.
      /// </summary>
      private string filename;
      private string keyword;
      private string chmfilename;

      public ConsoleToolBar toolbar = null;

      /// <summary>
      /// True only when the most recently parsed status was Initializing; menu Update handlers and
      /// the field hiding logic read it.
      /// </summary>
      private bool isInitializing = false;
      /// <summary>
      /// Raw FilterPosition text from the last status, kept for the optical filter dialog.
      /// </summary>
      private String currentFilterMode = "";
      /// <summary>
      /// True only when the last lamp state text equals the "on" enumeration; lighting and warm-up
      /// count as off.
      /// </summary>
      private bool isLampOn = false;
      private string lampStateText = "";
      /// <summary>
      /// True when the last status reported dual data mode; passed to the auto-zero offsets dialog
      /// and the wavelength mode command.
      /// </summary>
      private bool isDualMode = false;

      private IdentityInfo identityInfo = Identity.Info();
      /// <summary>
      /// Alarm help topic from the last error status; -1 means no topic, and the help click then
      /// does nothing.
      /// </summary>
      private int alarmID = -1;

		private IContainer components = null;
      /// <summary>
      /// Set from the HasFlowCellID status element; controls whether the Configure flow cell menu
      /// item is visible.
      /// </summary>
      private bool flowCellMemDeviceCurrentlyAccessible = false;
      /// <summary>
      /// Key for all InstrumentGlobals status, online and exclusive lookups; stays empty if the
      /// constructor fails before its last step.
      /// </summary>
      private string instrumentID = "";


      /// <summary>
      /// Builds the controls only, with no remote interface, polling thread, menu or toolbar; an
      /// exception is logged rather than thrown.
      /// </summary>
      public TUVDetectorTopForm() : base()
      {
         try
         {
            InitializeComponent();
         }
         catch(Exception ex)
         {
            TraceLog.WriteException(ex);
         }
      }
      #region Constructor
      /// <summary>
      /// Builds the form for one remote detector; the instrument name taken here is the key for all
      /// later status and online queries. It is read last, and a failure is logged.
      /// </summary>
      public TUVDetectorTopForm(IRemoteTUV iRemote)

		{
         try
         {
            InitializeComponent();

			// Used only by SetTUVLeds to convert the LedState text into an LED mode.
			statusLEDResource = new ConsoleStatusLED();

			iRemoteTUV = iRemote;
            // The lamp counter control issues its own calls through the same remote interface.
            lampCounter.RemoteTUV = iRemoteTUV;

			// The thread drives both steps: GetStatusThread produces the status object, and
			// DisplayStatusData renders it.
			realtimeThread = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

			// AddMenu and AddToolbar each add their control to this form's Controls before
			// returning it.
			topMenu = AddMenu(this);
			toolbar = AddToolbar(this);

            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Control1);
            ConsoleStyles.ChangeBackground(tuvPlot, BackgroundStyleType.Control2);
			ConsoleStyles.ChangeFont(topMenu, FontStyleType.Small);

			ConsoleStyles.ChangeBackground(this.lampCounter, BackgroundStyleType.Control2);

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control1);
			ConsoleStyles.ChangeFont(this, FontStyleType.Small);

			instrumentID = iRemoteTUV.Name;
         }
         catch (Exception ex)
         {
            TraceLog.WriteException(ex);
         }
      }
      #endregion Constructor
      
      /// <summary>
      /// Stops both update sources and unhooks the thread events before base disposal, so that no
      /// status is pushed into controls that are being disposed.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         try
         {
            // stop plot updates while closing
            tuvPlot.EnableUpdates = false;
            this.realtimeThread.EnableUpdates = false;

            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
            this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

            if( disposing )
            {
               if(components != null)
               {
                  components.Dispose();
               }
            }
            base.Dispose( disposing );
         }
         catch (Exception)
         {
         }
      }

	
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVDetectorTopForm));
         this.label1 = new ConsoleLabel();
         this.LeakDetectedLabel = new ConsoleLabel();
         this.ledPanel = new ConsolePanel();
         this.lampState = new ConsoleLabel();
         this.power = new ConsoleLabel();
         this.powerLed = new ConsoleStatusLED();
         this.lampLed = new ConsoleStatusLED();
         this.panel3 = new ConsolePanel();
         this.shutterPosition = new ConsoleLabel();
         this.shutterLabel = new ConsoleLabel();
         this.label13 = new ConsoleLabel();
         this.label10 = new ConsoleLabel();
         this.label9 = new ConsoleLabel();
         this.channelBAbsorbance = new ConsoleLabel();
         this.consoleLabel3 = new ConsoleLabel();
         this.channelAAULabel = new ConsoleLabel();
         this.channelAAbsorbance = new ConsoleLabel();
         this.waveBoxA = new ConsoleLabel();
         this.waveBoxB = new ConsoleLabel();
         this.channelBAULabel = new ConsoleLabel();
         this.label27 = new ConsoleLabel();
         this.consolePanel1 = new ConsolePanel();
         this.consoleLabel2 = new ConsoleLabel();
         this.lampCounter = new ElveZa.TUVLampCounterControl();
         this.alarmText = new ConsoleLabel();
         this.stateText = new ConsoleLabel();
         this.tuvPlot = new ElveZa.StatusPlot();
         this.alarmHelp = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
         this.ledPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
         this.panel3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.shutterLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label13)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelBAbsorbance)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelAAULabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelAAbsorbance)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.waveBoxA)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.waveBoxB)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelBAULabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.label27)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
         this.consolePanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lampCounter)).BeginInit();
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
         this.label1.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.label1.DecimalPlaces = -1;
         this.label1.Exclusive = false;
         resources.ApplyResources(this.label1, "label1");
         this.label1.ForeColor = System.Drawing.Color.Red;
         this.label1.Name = "label1";
         this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.label1.Offline = false;
         this.label1.WordWrap = false;
         // 
         // LeakDetectedLabel
         // 
         this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
         this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
         this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.LeakDetectedLabel.DecimalPlaces = -1;
         this.LeakDetectedLabel.Exclusive = false;
         resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
         this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
         this.LeakDetectedLabel.Name = "LeakDetectedLabel";
         this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.LeakDetectedLabel.Offline = false;
         this.LeakDetectedLabel.WordWrap = false;
         // 
         // ledPanel
         // 
         resources.ApplyResources(this.ledPanel, "ledPanel");
         this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control1;
         this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.ledPanel.Controls.Add(this.lampState);
         this.ledPanel.Controls.Add(this.power);
         this.ledPanel.Controls.Add(this.powerLed);
         this.ledPanel.Controls.Add(this.lampLed);
         this.ledPanel.Exclusive = false;
         this.ledPanel.ForeColor = System.Drawing.Color.Red;
         this.ledPanel.Name = "ledPanel";
         this.ledPanel.Offline = false;
         this.ledPanel.RoundedCorners = true;
         // 
         // lampState
         // 
         this.lampState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.lampState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control1;
         this.lampState.ConsoleFontStyle = ElveZa.FontStyleType.NonControl1;
         this.lampState.DecimalPlaces = -1;
         this.lampState.Exclusive = false;
         resources.ApplyResources(this.lampState, "lampState");
         this.lampState.ForeColor = System.Drawing.Color.Navy;
         this.lampState.Name = "lampState";
         this.lampState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.lampState.Offline = false;
         this.lampState.WordWrap = false;
         // 
         // power
         // 
         this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control1;
         this.power.ConsoleFontStyle = ElveZa.FontStyleType.NonControl1;
         this.power.DecimalPlaces = -1;
         this.power.Exclusive = false;
         resources.ApplyResources(this.power, "power");
         this.power.ForeColor = System.Drawing.Color.Navy;
         this.power.Name = "power";
         this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.power.Offline = false;
         this.power.WordWrap = false;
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
         this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.panel3.Controls.Add(this.shutterPosition);
         this.panel3.Controls.Add(this.shutterLabel);
         this.panel3.Controls.Add(this.label13);
         this.panel3.Controls.Add(this.label10);
         this.panel3.Controls.Add(this.label9);
         this.panel3.Controls.Add(this.channelBAbsorbance);
         this.panel3.Controls.Add(this.consoleLabel3);
         this.panel3.Controls.Add(this.channelAAULabel);
         this.panel3.Controls.Add(this.channelAAbsorbance);
         this.panel3.Controls.Add(this.waveBoxA);
         this.panel3.Controls.Add(this.waveBoxB);
         this.panel3.Controls.Add(this.channelBAULabel);
         this.panel3.Controls.Add(this.label27);
         this.panel3.Exclusive = false;
         resources.ApplyResources(this.panel3, "panel3");
         this.panel3.ForeColor = System.Drawing.Color.Red;
         this.panel3.Name = "panel3";
         this.panel3.Offline = false;
         this.panel3.RoundedCorners = true;
         // 
         // shutterPosition
         // 
         this.shutterPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.shutterPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.shutterPosition.ConsoleFontStyle = ElveZa.FontStyleType.Label3;
         this.shutterPosition.DecimalPlaces = -1;
         this.shutterPosition.Exclusive = false;
         resources.ApplyResources(this.shutterPosition, "shutterPosition");
         this.shutterPosition.ForeColor = System.Drawing.Color.Navy;
         this.shutterPosition.Name = "shutterPosition";
         this.shutterPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.shutterPosition.Offline = false;
         this.shutterPosition.WordWrap = false;
         // 
         // shutterLabel
         // 
         this.shutterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.shutterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.shutterLabel.ConsoleFontStyle = ElveZa.FontStyleType.NonControl2;
         this.shutterLabel.DecimalPlaces = -1;
         this.shutterLabel.Exclusive = false;
         resources.ApplyResources(this.shutterLabel, "shutterLabel");
         this.shutterLabel.ForeColor = System.Drawing.Color.SlateGray;
         this.shutterLabel.Name = "shutterLabel";
         this.shutterLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.shutterLabel.Offline = false;
         this.shutterLabel.WordWrap = false;
         // 
         // label13
         // 
         this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.label13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.label13.ConsoleFontStyle = ElveZa.FontStyleType.Label1;
         this.label13.DecimalPlaces = -1;
         this.label13.Exclusive = false;
         resources.ApplyResources(this.label13, "label13");
         this.label13.ForeColor = System.Drawing.Color.SlateGray;
         this.label13.Name = "label13";
         this.label13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.label13.Offline = false;
         this.label13.WordWrap = false;
         // 
         // label10
         // 
         this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.label10.ConsoleFontStyle = ElveZa.FontStyleType.NonControl2;
         this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
         this.label10.DecimalPlaces = -1;
         this.label10.Exclusive = false;
         resources.ApplyResources(this.label10, "label10");
         this.label10.ForeColor = System.Drawing.Color.SlateGray;
         this.label10.Name = "label10";
         this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.label10.Offline = false;
         this.label10.WordWrap = false;
         // 
         // label9
         // 
         this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.label9.ConsoleFontStyle = ElveZa.FontStyleType.Label2;
         this.label9.DecimalPlaces = -1;
         this.label9.Exclusive = false;
         resources.ApplyResources(this.label9, "label9");
         this.label9.ForeColor = System.Drawing.Color.SlateGray;
         this.label9.Name = "label9";
         this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.label9.Offline = false;
         this.label9.WordWrap = false;
         // 
         // channelBAbsorbance
         // 
         this.channelBAbsorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.channelBAbsorbance.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.channelBAbsorbance.ConsoleFontStyle = ElveZa.FontStyleType.NonControl3;
         this.channelBAbsorbance.DecimalPlaces = 4;
         this.channelBAbsorbance.Exclusive = false;
         resources.ApplyResources(this.channelBAbsorbance, "channelBAbsorbance");
         this.channelBAbsorbance.ForeColor = System.Drawing.Color.Silver;
         this.channelBAbsorbance.Name = "channelBAbsorbance";
         this.channelBAbsorbance.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.channelBAbsorbance.Offline = true;
         this.channelBAbsorbance.WordWrap = false;
         // 
         // consoleLabel3
         // 
         this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Label1;
         this.consoleLabel3.DecimalPlaces = -1;
         this.consoleLabel3.Exclusive = false;
         resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
         this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
         this.consoleLabel3.Name = "consoleLabel3";
         this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.consoleLabel3.Offline = false;
         this.consoleLabel3.WordWrap = false;
         // 
         // channelAAULabel
         // 
         this.channelAAULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.channelAAULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.channelAAULabel.ConsoleFontStyle = ElveZa.FontStyleType.Label1;
         this.channelAAULabel.DecimalPlaces = -1;
         this.channelAAULabel.Exclusive = false;
         resources.ApplyResources(this.channelAAULabel, "channelAAULabel");
         this.channelAAULabel.ForeColor = System.Drawing.Color.SlateGray;
         this.channelAAULabel.Name = "channelAAULabel";
         this.channelAAULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.channelAAULabel.Offline = false;
         this.channelAAULabel.WordWrap = false;
         // 
         // channelAAbsorbance
         // 
         this.channelAAbsorbance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.channelAAbsorbance.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.channelAAbsorbance.ConsoleFontStyle = ElveZa.FontStyleType.NonControl3;
         this.channelAAbsorbance.DecimalPlaces = 4;
         this.channelAAbsorbance.Exclusive = false;
         resources.ApplyResources(this.channelAAbsorbance, "channelAAbsorbance");
         this.channelAAbsorbance.ForeColor = System.Drawing.Color.Silver;
         this.channelAAbsorbance.Name = "channelAAbsorbance";
         this.channelAAbsorbance.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.channelAAbsorbance.Offline = true;
         this.channelAAbsorbance.WordWrap = false;
         // 
         // waveBoxA
         // 
         this.waveBoxA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.waveBoxA.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.waveBoxA.ConsoleFontStyle = ElveZa.FontStyleType.NonControlUnderline1;
         this.waveBoxA.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.waveBoxA.DecimalPlaces = 0;
         this.waveBoxA.Exclusive = false;
         resources.ApplyResources(this.waveBoxA, "waveBoxA");
         this.waveBoxA.ForeColor = System.Drawing.Color.Silver;
         this.waveBoxA.Name = "waveBoxA";
         this.waveBoxA.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.waveBoxA.Offline = true;
         this.waveBoxA.WordWrap = false;
         this.waveBoxA.Click += new System.EventHandler(this.SetWavelengthA);
         // 
         // waveBoxB
         // 
         this.waveBoxB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.waveBoxB.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.waveBoxB.ConsoleFontStyle = ElveZa.FontStyleType.NonControlUnderline1;
         this.waveBoxB.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.waveBoxB.DecimalPlaces = 0;
         this.waveBoxB.Exclusive = false;
         resources.ApplyResources(this.waveBoxB, "waveBoxB");
         this.waveBoxB.ForeColor = System.Drawing.Color.Silver;
         this.waveBoxB.Name = "waveBoxB";
         this.waveBoxB.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.waveBoxB.Offline = true;
         this.waveBoxB.WordWrap = false;
         this.waveBoxB.Click += new System.EventHandler(this.SetWavelengthB);
         // 
         // channelBAULabel
         // 
         this.channelBAULabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.channelBAULabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.channelBAULabel.ConsoleFontStyle = ElveZa.FontStyleType.Label1;
         this.channelBAULabel.DecimalPlaces = -1;
         this.channelBAULabel.Exclusive = false;
         resources.ApplyResources(this.channelBAULabel, "channelBAULabel");
         this.channelBAULabel.ForeColor = System.Drawing.Color.SlateGray;
         this.channelBAULabel.Name = "channelBAULabel";
         this.channelBAULabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.channelBAULabel.Offline = false;
         this.channelBAULabel.WordWrap = false;
         // 
         // label27
         // 
         this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.label27.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.label27.ConsoleFontStyle = ElveZa.FontStyleType.NonControl2;
         this.label27.Cursor = System.Windows.Forms.Cursors.Hand;
         this.label27.DecimalPlaces = -1;
         this.label27.Exclusive = false;
         resources.ApplyResources(this.label27, "label27");
         this.label27.ForeColor = System.Drawing.Color.SlateGray;
         this.label27.Name = "label27";
         this.label27.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.label27.Offline = false;
         this.label27.WordWrap = false;
         // 
         // consolePanel1
         // 
         this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.consolePanel1.Controls.Add(this.consoleLabel2);
         this.consolePanel1.Controls.Add(this.lampCounter);
         this.consolePanel1.Exclusive = false;
         resources.ApplyResources(this.consolePanel1, "consolePanel1");
         this.consolePanel1.ForeColor = System.Drawing.Color.Red;
         this.consolePanel1.Name = "consolePanel1";
         this.consolePanel1.Offline = false;
         this.consolePanel1.RoundedCorners = true;
         // 
         // consoleLabel2
         // 
         this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control2;
         this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Label2;
         this.consoleLabel2.DecimalPlaces = -1;
         this.consoleLabel2.Exclusive = false;
         resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
         this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
         this.consoleLabel2.Name = "consoleLabel2";
         this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.consoleLabel2.Offline = false;
         this.consoleLabel2.WordWrap = false;
         // 
         // lampCounter
         // 
         this.lampCounter.BackColor = System.Drawing.Color.GreenYellow;
         this.lampCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
         this.lampCounter.ConsoleFontStyle = ElveZa.FontStyleType.NonExclusive;
         this.lampCounter.CounterValue = 11;
         this.lampCounter.Exclusive = false;
         resources.ApplyResources(this.lampCounter, "lampCounter");
         this.lampCounter.ForeColor = System.Drawing.Color.Red;
         this.lampCounter.Name = "lampCounter";
         this.lampCounter.Offline = false;
         this.lampCounter.RemoteTUV = null;
         this.lampCounter.Threshold = 0;
         // 
         // alarmText
         // 
         this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control1;
         this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.Alarm;
         this.alarmText.DecimalPlaces = -1;
         this.alarmText.Exclusive = false;
         resources.ApplyResources(this.alarmText, "alarmText");
         this.alarmText.ForeColor = System.Drawing.Color.Red;
         this.alarmText.Name = "alarmText";
         this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.alarmText.Offline = false;
         this.alarmText.WordWrap = false;
         // 
         // stateText
         // 
         this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control1;
         this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Label3;
         this.stateText.DecimalPlaces = -1;
         this.stateText.Exclusive = false;
         resources.ApplyResources(this.stateText, "stateText");
         this.stateText.ForeColor = System.Drawing.Color.Navy;
         this.stateText.Name = "stateText";
         this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
         this.stateText.Offline = false;
         this.stateText.WordWrap = false;
         // 
         // tuvPlot
         // 
         resources.ApplyResources(this.tuvPlot, "tuvPlot");
         this.tuvPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.tuvPlot.EnableUpdates = false;
         this.tuvPlot.FullMenu = true;
         this.tuvPlot.GridLinesPerMinorTick = false;
         this.tuvPlot.GridLineStyle = "NONE";
         this.tuvPlot.HoverTimePause = 5000;
         this.tuvPlot.HoverTimeStart = 1500;
         this.tuvPlot.InitialXml = null;
         this.tuvPlot.InWindowForm = true;
         this.tuvPlot.MaxPoints = 2000;
         this.tuvPlot.Name = "tuvPlot";
         this.tuvPlot.PenDataLine1 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine10 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine2 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine3 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine4 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine5 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine6 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine7 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine8 = System.Drawing.Color.Blue;
         this.tuvPlot.PenDataLine9 = System.Drawing.Color.Blue;
         this.tuvPlot.PlotId = null;
         this.tuvPlot.PlotImagePath = null;
         this.tuvPlot.PlotLabel = "";
         this.tuvPlot.PropPage = null;
         this.tuvPlot.SampleInterval = 0.001666667F;
         this.tuvPlot.SampleIntervalMs = 100;
         this.tuvPlot.SelectedGrobId = "";
         this.tuvPlot.SessionId = null;
         this.tuvPlot.StoreDrawDefInIso = true;
         this.tuvPlot.SystemName = null;
         this.tuvPlot.UseScrollBars = false;
         this.tuvPlot.VisibleChromatogramsXml = "";
         this.tuvPlot.WindowMinutes = 10;

         this.alarmHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
         this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
         resources.ApplyResources(this.alarmHelp, "alarmHelp");
         this.alarmHelp.Name = "alarmHelp";
         this.alarmHelp.TabStop = false;
         this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
         // 
         // TUVDetectorTopForm
         // 
         resources.ApplyResources(this, "$this");
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
         this.Controls.Add(this.alarmHelp);
         this.Controls.Add(this.tuvPlot);
         this.Controls.Add(this.alarmText);
         this.Controls.Add(this.stateText);
         this.Controls.Add(this.panel3);
         this.Controls.Add(this.ledPanel);
         this.Controls.Add(this.consolePanel1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "TUVDetectorTopForm";
         this.Tag = "Detector";
         this.TopMost = true;
         this.Deactivate += new System.EventHandler(this.TUVDetectorTopForm_Deactivate);
         this.Activated += new System.EventHandler(this.TUVDetectorTopForm_Activated);
         ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
         this.ledPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
         this.panel3.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.shutterPosition)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.shutterLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label13)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelBAbsorbance)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelAAULabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelAAbsorbance)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.waveBoxA)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.waveBoxB)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.channelBAULabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.label27)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
         this.consolePanel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lampCounter)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);

		}
		#endregion

		private void SetLeakDetected(object sender, MouseEventArgs e)
      {
      }

		/// <summary>
		/// Pauses polling and plotting while the form is inactive, and restores the help context
		/// saved on activation.
		/// </summary>
		private void TUVDetectorTopForm_Deactivate(object sender, EventArgs e)
      {
         realtimeThread.EnableUpdates = false;
         tuvPlot.EnableUpdates = false;
         F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
      }

      private void TUVDetectorTopForm_Activated(object sender, EventArgs e) 
      {
         // On first activation, the plot is bound to the global remote and this detector's name
         // only if both remotes exist. Otherwise initialized still becomes true and setup is not
         // retried.
         if (!initialized)
         {
            initialized = true;

            // The identity's instrument type is only a fallback; the remote's TuvName replaces it
            // when the plot is set up.
            string strTuvName = identityInfo.InstrumentType;
            if ((Globals.s_IRemote != null) && (iRemoteTUV != null))
            {
               strTuvName = iRemoteTUV.TuvName;
               tuvPlot.FullMenu = false;
               tuvPlot.Initialize(Globals.s_IRemote, new string[] { strTuvName }, Globals.PressureUnits, Globals.PressureConversionFactor);
               tuvPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(tuvPlot_ZoomChanged);
               // Calling the handler directly sets the initial zoom button state; at zoom depth 0
               // both zoom buttons are disabled.
               tuvPlot_ZoomChanged(tuvPlot, EventArgs.Empty);
            }
         }
         else
         {
            // Later activations re-apply the pressure units, which may have changed while the form
            // was inactive.
            tuvPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
         }

         // resume plot and thread updates
         tuvPlot.EnableUpdates = true;
         realtimeThread.EnableUpdates = true;
         
         // Saves the current help ID before replacing it with this form's own, so Deactivate can
         // put the previous one back.
         F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
         
         F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_TopForm");
      }

      
      /// <summary>
      /// Returns the status XML string for this instrument, or null if the query throws; null makes
      /// DisplayStatusData switch both LEDs off.
      /// </summary>
      private void GetStatusThread(out object statusObject)
      {
         statusObject = null;
         try
         {
            statusObject = InstrumentGlobals<IRemoteTUV>.StatusXml(instrumentID);
         }
         catch(Exception ex)
         {
            TraceLog.WriteException(ex);
         }
      }

      public override ConsoleToolBar ToolBar
      {
         get
         {
            return toolbar;
         }      
      }

      /// <summary>
      /// Renders one status poll. Raw XML texts are compared against localized enumeration strings
      /// looked up on every call, so a match depends on the server and the client using the same
      /// text. A missing element makes its indexer return null, and the InnerText access then
      /// throws; the outer catch logs it, and the display keeps whatever was set before the
      /// failure.
      /// </summary>
      private void DisplayStatusData(object oStatusXml)
      {
         try
         {
            String state_Initializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
            String state_Idle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
            String state_GettingReady = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
            String state_Running = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
            String state_Error = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");

            String textBased_Error = Resources.GetString("Error_TUVError");

            String lampState_Off = Resources.GetICSEnumeration("tLampState", "LampOff_0");
            String lampState_Lighting = Resources.GetICSEnumeration("tLampState", "LampLighting_1");
            String lampState_WarmingUp = Resources.GetICSEnumeration("tLampState", "LampWarmup_2");
            String lampState_On = Resources.GetICSEnumeration("tLampState", "LampOn_3");

            String state_Delimiter = Resources.GetString("State_Delimiter");

            String bool_True = Resources.GetICSEnumeration("gBoolean", "BooleanTrue_1C");

            String tFunction_LCChromatogram = Resources.GetICSEnumeration("tFunction", "Fid_LcChromatogram_1001");
            String tFunction_Diagnostic = Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1");
            String tFunction_Calibrate = Resources.GetICSEnumeration("tFunction", "Fid_Calibrate_1004");
            String tFunction_NoiseDrift = Resources.GetICSEnumeration("tFunctionTextID", "FidState_NoiseNull_140_0");

            // Online state comes from InstrumentGlobals, not from the XML, so it is refreshed even
            // when no status document arrived.
            bool offline = !InstrumentGlobals<IRemoteTUV>.IsOnline(instrumentID);
            base.Offline = offline;

            // Image index 1 shows that the plot is updating and 0 that it is paused; the button is
            // disabled while offline.
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, tuvPlot.EnableUpdates ? 1 : 0);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !offline);  

            if (oStatusXml != null)
            {
               // The thread's status object must be a string; any other type throws here and is
               // logged by the outer catch.
               string statusXml = (string)oStatusXml;
               // Crack the status data out of the XML doc

               XmlDocument sDoc = new XmlDocument();
               // Clearing the resolver stops the parser from fetching external DTDs or entities
               // referenced by the status text.
               sDoc.XmlResolver = null;
               sDoc.LoadXml(statusXml);

               XmlNode root = sDoc.DocumentElement;
               
               // Any failure here, such as a missing HasFlowCellID element or text that does not
               // convert to a bool, leaves the flag false, which keeps the flow cell menu item
               // hidden.
               try
               {
                  // Retrieve the flow cell memdevice information and store it for later use by the Configure menu.
                  bool memDeviceSupported = false;

                  memDeviceSupported = TUVGlobals.Compat(iRemoteTUV.Name).SupportsFlowCellMemDevice;
                  if (memDeviceSupported)
                     flowCellMemDeviceCurrentlyAccessible = System.Convert.ToBoolean(root["HasFlowCellID"].InnerText);
                  else
                     flowCellMemDeviceCurrentlyAccessible = false;
               }
               catch
               {
                  flowCellMemDeviceCurrentlyAccessible = false;
               }

               string isExclusive = root["IsExclusive"].InnerText;
               string state = root["State"].InnerText;
               string fidFunction = root["Function"].InnerText;
               String fidFunctionTextID = root["FunctionTextID"].InnerText;
               // The noise/drift function text is blanked so that it is not appended to the state
               // text below.
               if (fidFunctionTextID == tFunction_NoiseDrift)
                  fidFunctionTextID = string.Empty;
               lampStateText = root["Lamp"].InnerText;
               currentFilterMode = root["FilterPosition"].InnerText;

               string lampHours = root["LampHours"].InnerText;
               string lampHoursThreshold = root["LampHoursThreshold"].InnerText;
               
               isLampOn = lampStateText == lampState_On;
               bool exclusive = (isExclusive == bool_True);

               toolbar.SetOffline("TUV", offline, exclusive);
               // The form's Exclusive flag is only refreshed while online, so it keeps its last
               // value when the detector goes offline.
               if (!offline)
                  base.Exclusive = InstrumentGlobals<IRemoteTUV>.IsExclusive(instrumentID);

               SetTUVLeds(this, sDoc, powerLed, lampLed);
               
               TUVGlobals.SetLampControl(toolbar, offline, root, instrumentID);

               bool onShutter = currentFilterMode == Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3");

               // The invariant culture makes "1234.5" parse the same way regardless of the
               // client's regional settings.
               lampCounter.CounterValue = Convert.ToDouble(lampHours, System.Globalization.NumberFormatInfo.InvariantInfo);
               double value = Convert.ToDouble(lampHoursThreshold, System.Globalization.NumberFormatInfo.InvariantInfo);
               lampCounter.Threshold = value;

               bool calibrate = (fidFunction == tFunction_Calibrate);
               bool hideAllFields = false;
               if (isInitializing || calibrate) // being on a method for a while, then doing a method start, we haven't seen isInitializing so we take calibrate as indication
                  hideAllFields = true;

               // The channel is treated as open whenever the filter position is anything other
               // than the shutter position.
               SetChannelAVisibility(!onShutter, hideAllFields);

               shutterLabel.Visible = (!hideAllFields) && onShutter;
               shutterPosition.Visible = (!hideAllFields) && onShutter;

               // When the lamp is not fully on, the absorbance field shows the lamp state text in
               // a different font instead of a number.
               bool displayTextInAbsorbance = !isLampOn;
               
               XmlNode channelA = root["ChannelA"];
               if (displayTextInAbsorbance)
               {
                  channelAAbsorbance.ConsoleFontStyle = FontStyleType.NonControl4;
                  channelAAbsorbance.Text = lampStateText;
               }
               else
               {
                  channelAAbsorbance.ConsoleFontStyle = FontStyleType.NonControl3;
                  channelAAbsorbance.Text = channelA["Absorbance"].InnerText;
               }
               waveBoxA.Text = channelA["Wavelength"].InnerText;

               // The mode button image uses 1 for dual mode and 0 for single mode, matching the
               // initial 0 set in AddToolbar.
               isDualMode =  root["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");
               toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, isDualMode ? 1 : 0);
               
               // Channel B texts are only refreshed in dual mode; its visibility is still set on
               // every poll below.
               if (isDualMode)
               {
                  XmlNode channelB = root["ChannelB"];
                  channelBAULabel.Visible = !displayTextInAbsorbance;
                  if (displayTextInAbsorbance)
                  {
                     channelBAbsorbance.ConsoleFontStyle = FontStyleType.NonControl4;
                     channelBAbsorbance.Text = lampStateText;
                  }
                  else
                  {
                     channelBAbsorbance.ConsoleFontStyle = FontStyleType.NonControl3;
                     channelBAbsorbance.Text = channelB["Absorbance"].InnerText;
                  }
                  waveBoxB.Text = channelB["Wavelength"].InnerText;
               }
               SetChannelBVisibility(isDualMode, !onShutter, hideAllFields);

               // Cleared on every parse and set again only in the Initializing branch. Because
               // hideAllFields was computed above from the previous poll's value, an Initializing
               // status hides the fields from the next poll onward.
               isInitializing = false;

               // Both texts are cleared first so that every branch below starts from blank.
               stateText.TruncatedText = "";
               alarmText.TruncatedText = "";

               // For the error state, alarm text from LedAlarm is preferred; when it is empty, a
               // generic error string is shown and the help icon is hidden.
               if (state == state_Error)
               {
                  XmlNode ledAlarm = root["LedAlarm"];
                  if (ledAlarm["Text"].InnerText != "")
                  {
                     alarmText.TruncatedText = ledAlarm["Text"].InnerText;
                     // A help topic number is taken from TypeValue only when IsServer150(true)
                     // holds; otherwise -1 disables help. Non-numeric TypeValue text throws and is
                     // logged by the outer catch.
                     alarmID = (TUVGlobals.Compat(iRemoteTUV.Name).IsServer150(true)) ? System.Convert.ToInt16(ledAlarm["TypeValue"].InnerText) : -1;
                     alarmHelp.Visible = true;
                  }
                  else
                  {
                     alarmText.TruncatedText = textBased_Error;
                     alarmHelp.Visible = false;
                  }

                  stateText.TruncatedText = state;
               }
               else if (state == state_GettingReady)
               {
                  // Shows the state followed by the delimiter and the function text, for example
                  // the getting-ready state plus the current step's text.
                  stateText.TruncatedText = state + state_Delimiter + fidFunctionTextID;
                  alarmText.TruncatedText = "";
                  alarmHelp.Visible = false;
               }
               else if (state == state_Running)
               {
                  // For a chromatogram run, the function text is appended only when MbfCountdown
                  // parses to a positive number. For example, "12.5" appends it, while "0", an
                  // empty value or unparsable text shows the state alone.
                  if (fidFunction == tFunction_LCChromatogram)
                  {
                     string mbfCountdown = root["MbfCountdown"].InnerText;

                     double mbfCountdownValue = 0;
                     if (Double.TryParse(mbfCountdown, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out mbfCountdownValue) &&
                        (mbfCountdownValue > 0))
                     {
                        stateText.TruncatedText = state + state_Delimiter + fidFunctionTextID;
                     }
                     else
                     {
                        stateText.TruncatedText = state;
                     }
                  }
                  else if (fidFunction == tFunction_Diagnostic)
                  {
                     // A diagnostic run shows only the function text, without the state.
                     stateText.TruncatedText = fidFunctionTextID;
                  }
                  else
                  {
                     // Any other running function shows the raw function value, the delimiter and
                     // the function text.
                     stateText.TruncatedText = fidFunction + state_Delimiter + fidFunctionTextID;
                  }
                  alarmText.TruncatedText = "";
                  alarmHelp.Visible = false;
               }
               else if (state == state_Initializing)
               {
                  stateText.TruncatedText = fidFunctionTextID;
                  alarmText.TruncatedText = "";
                  alarmHelp.Visible = false;

                  // This branch is the only place the flag becomes true; the menu Update handlers
                  // read it until the next poll.
                  isInitializing = true;
               }
               else if (state == state_Idle)
               {
                  stateText.TruncatedText = fidFunctionTextID;
                  alarmText.TruncatedText = "";
                  alarmHelp.Visible = false;
               }
               else
               {
                  // An unrecognized state is shown exactly as received.
                  stateText.TruncatedText = state;
                  alarmText.TruncatedText = "";
                  alarmHelp.Visible = false;
               }
            }
            else SetTUVLeds(this, null, powerLed, lampLed);

         }
         catch (Exception ex)
         {
            TraceLog.WriteException(ex);
         }
      }

      /// <summary>
      /// Opens a parameter dialog pre-filled with the displayed channel A wavelength and limited to
      /// 190 to 700; a value is sent to the detector only when the dialog returns OK.
      /// </summary>
      private void SetWavelengthA(object sender, EventArgs e)
      {
         ParameterForm pf = new ParameterForm(identityInfo, "HelpID_SetWavelength");
           pf.Text = iRemoteTUV.ProductName;
            pf.Instrument = Resources.GetString("SetWavelengthA_Instrument");
            pf.Prompt = Resources.GetString("SetWavelengthA_Prompt");
            pf.Units = Resources.GetString("Wavelength_Units");
         pf.DecimalPlaces = 0;
         pf.Setting = waveBoxA.Text;
         pf.SetRange(190f, 700f);
         if (pf.ShowDialog() == DialogResult.OK)
            TUVGlobals.Compat(iRemoteTUV.Name).SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_A, pf.SettingValue);
      }

      /// <summary>
      /// Same flow as SetWavelengthA, but the value is sent to channel B and the dialog is
      /// pre-filled from the channel B box.
      /// </summary>
      private void SetWavelengthB(object sender, EventArgs e)
      {
         ParameterForm pf = new ParameterForm(identityInfo,"HelpID_SetWavelength");
           pf.Text = iRemoteTUV.ProductName;
           pf.Instrument = Resources.GetString("SetWavelengthA_Instrument");
            pf.Prompt = Resources.GetString("SetWavelengthB_Prompt");
            pf.Units = Resources.GetString("Wavelength_Units");
         pf.DecimalPlaces = 0;
         pf.Setting = waveBoxB.Text;
         pf.SetRange(190f, 700f);
         if (pf.ShowDialog() == DialogResult.OK)
            TUVGlobals.Compat(iRemoteTUV.Name).SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_B, pf.SettingValue);
      }

      private void OnHelpAbout(object sender, EventArgs e)
      {
         AboutForm aboutForm = new AboutForm();
         aboutForm.ShowDialog();
      }

		private void statusLed_Click(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// The label, the wavelength box and consoleLabel3 depend only on hideAllFields. Absorbance
		/// also needs the shutter open, and the AU label additionally needs the lamp on. For
		/// example, during warm-up with the shutter open, the lamp text shows and the AU label is
		/// hidden.
		/// </summary>
		private void SetChannelAVisibility(bool shutterOpen, bool hideAllFields)
		{
			label10.Visible = !hideAllFields;
			channelAAbsorbance.Visible = !hideAllFields && shutterOpen;
			channelAAULabel.Visible = !hideAllFields && isLampOn && shutterOpen;
			waveBoxA.Visible = !hideAllFields;
			consoleLabel3.Visible = !hideAllFields;
		}

		/// <summary>
		/// The same rules as for channel A, except that every channel B field also requires dual
		/// mode.
		/// </summary>
		private void SetChannelBVisibility(bool dual, bool shutterOpen, bool hideAllFields)
		{
			label27.Visible = !hideAllFields && dual;
			channelBAbsorbance.Visible = dual && !hideAllFields && shutterOpen;
			channelBAULabel.Visible = dual && !hideAllFields && isLampOn && shutterOpen;
			waveBoxB.Visible = !hideAllFields && dual;
			label13.Visible = !hideAllFields && dual;
		}

      private void MenuItemConfig(object sender, EventArgs e)
      {
         ((MenuCommand)sender).Enabled = iRemoteTUV.IsOnLine && !iRemoteTUV.IsExclusive;
      }

      /// <summary>
      /// Menu Update handlers like this one assume the sender is a MenuCommand; they set its
      /// Enabled state each time the menu refreshes.
      /// </summary>
      private void MenuItemNotExclusive(object sender, EventArgs e)
      {
         ((MenuCommand)sender).Enabled = !iRemoteTUV.IsExclusive;
      }

      /// <summary>
      /// Enables the item only while the detector is available and the last status was not
      /// Initializing.
      /// </summary>
      private void MenuItemAvailable(object sender, EventArgs e)
      {
         ((MenuCommand)sender).Enabled = iRemoteTUV.IsAvailable && !isInitializing;
      }

      private void MenuItemOnlineOffline(object sender, EventArgs e)
      {
         ((MenuCommand)sender).Enabled = iRemoteTUV.IsOnLine;
      }

      /// <summary>
      /// Enables the item only while the last status was Initializing.
      /// </summary>
      private void troubleshootMinimizeInit_Update(object sender, EventArgs e)
      {
         ((MenuCommand)sender).Enabled = isInitializing;
      }

		/// <summary>
		/// Builds the toolbar sized to the form's height and adds it to the form. It wires flow
		/// stop and home to the shared Globals handlers, the plot buttons to local handlers, and
		/// lamp, auto-zero and wavelength mode to the TUVGlobals wrappers.
		/// </summary>
		private ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar toolbar = new ConsoleToolBar(base.Size, new ConsoleToolBar.ToolButton[]{
            ConsoleToolBar.ToolButton.StopFlow,
            ConsoleToolBar.ToolButton.Separator,
            ConsoleToolBar.ToolButton.SetLamp,
            ConsoleToolBar.ToolButton.AutoZero,
            ConsoleToolBar.ToolButton.ChangeWavelengthMode,
            ConsoleToolBar.ToolButton.Separator,
            ConsoleToolBar.ToolButton.ReturnHome,
            ConsoleToolBar.ToolButton.Separator,
            ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
            ConsoleToolBar.ToolButton.PlotFullView,
            ConsoleToolBar.ToolButton.PlotZoomOut
         });
			toolbar.Size = new System.Drawing.Size(toolbar.Width, base.Height);

			f.Controls.Add(toolbar);
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(realtimeUpdate_Click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(fullView_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(zoomOut_Click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp, new ConsoleToolBar.ToolButtonDelegate(OnSetLamp));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(OnAutoZero));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ChangeWavelengthMode, new ConsoleToolBar.ToolButtonDelegate(OnWavelengthMode));

			// The single-mode image is shown until the first status reports the actual data mode.
			toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, 0);

			return toolbar;
		}
		#region Menu
		/// <summary>
		/// Builds the Control, Configure, Maintain, Troubleshoot and Help menus. Handlers are
		/// attached by position after each AddRange, so inserting or reordering items shifts the
		/// indexes used below; separators occupy positions too.
		/// </summary>
		public MenuControl AddMenu(Form f)
        {
            MenuControl m_MenuControl = Globals.CreateMenu();
            m_MenuControl.BackColor = f.BackColor;

            MenuCommand mi = new MenuCommand(Resources.GetString("Menu_Control"));
            m_MenuControl.MenuCommands.Add(mi);

                mi.MenuCommands.AddRange(new MenuCommand[] 
					{
					new MenuCommand(Resources.GetString("Menu_SetLamp"),new System.EventHandler(OnSetLamp)),
					new MenuCommand(Resources.GetString("Menu_ScanWavelengths"),new System.EventHandler(OnMenuScan)),
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_ResetTUV"),new System.EventHandler(OnMenuResetTuv))
					});

                // Index 0 is Set Lamp, 1 is Scan and 3 is Reset; 2 is the separator.
                MenuCommand micmdl = mi.MenuCommands[0];
                micmdl.Update += new EventHandler(MenuItemAvailable);
                micmdl = mi.MenuCommands[1];
                micmdl.Update += new EventHandler(MenuItemAvailable);
                micmdl = mi.MenuCommands[3];
                micmdl.Update += new EventHandler(MenuItemNotExclusive);

                // Configure

                MenuCommand micfg = new MenuCommand(Resources.GetString("Menu_Configure"));
                m_MenuControl.MenuCommands.Add(micfg);

                // This form's Name is set to "TUVDetectorTopForm" in InitializeComponent, so it
                // gets the plot properties item; a form with any other name gets the shorter list.
                if (f.Name == "TUVDetectorTopForm")
                    micfg.MenuCommands.AddRange(new MenuCommand[] 
					{
                    new MenuCommand(Resources.GetString("Menu_Preferences"),new System.EventHandler(preferences_Click)),
					new MenuCommand(Resources.GetString("Menu_ConfigFlowCell"),new System.EventHandler(configFlowCell_Click)),
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"),new System.EventHandler(OnMenuShowInfo)),
					new MenuCommand(Resources.GetString("Menu_PlotProperties"),new System.EventHandler(OnMenuClickPlotProperties))	// Last for easy remove
					});
                else 
                    micfg.MenuCommands.AddRange(new MenuCommand[] 
					{
                    new MenuCommand(Resources.GetString("Menu_Preferences"),new System.EventHandler(preferences_Click)),
					new MenuCommand(Resources.GetString("Menu_ConfigFlowCell"),new System.EventHandler(configFlowCell_Click)),
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"),new System.EventHandler(OnMenuShowInfo))
                    });


                // Index 1 is the flow cell item, shown only in service mode when the memory device
                // was reported accessible; index 3 is module information, enabled only while
                // online.
                micmdl = micfg.MenuCommands[1];
                micmdl.Update += new System.EventHandler(this.flowCellMemAccessibility_Visible);
                micmdl = micfg.MenuCommands[3];
                micmdl.Update += new System.EventHandler(this.MenuItemOnlineOffline);

                // Maintain

                MenuCommand timi = new MenuCommand(Resources.GetString("Menu_Maintain"));
                m_MenuControl.MenuCommands.Add(timi);
                

                timi.MenuCommands.AddRange(new MenuCommand[] 
					{
				   new MenuCommand(Resources.GetString("Menu_ChangeLamp"), new System.EventHandler(OnMaintainLamp)),
					new MenuCommand(Resources.GetString("Menu_CalibrateWavelength"),new System.EventHandler(OnCalibrate)),
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(OnAddLogEntry))});

                // Change Lamp and Calibrate Wavelength are both enabled only while the detector is
                // available and not initializing.
                mi = timi.MenuCommands[0];
                mi.Update += new EventHandler(MenuItemAvailable);
                mi = timi.MenuCommands[1];
                mi.Update += new EventHandler(MenuItemAvailable);

                // Troubleshoot

                MenuCommand tmi = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
                // Kept in a variable so its Update handlers can be attached directly instead of by
                // position, which differs between the two lists.
                MenuCommand resetNVRam = new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new System.EventHandler(troubleshootResetNVRam_Click));

                m_MenuControl.MenuCommands.Add(tmi);

                if (f.Name == "TUVDetectorTopForm")
                    tmi.MenuCommands.AddRange(new MenuCommand[] 
					{
                    new MenuCommand(Resources.GetString("Menu_RearPanel")),
					new MenuCommand(Resources.GetString("Menu_AutoZeroOffsets")),
                    new MenuCommand(Resources.GetString("Menu_NoiseAndDrift")),
                    new MenuCommand(Resources.GetString("Menu_MinimizeInitialization")), 
                    resetNVRam, 
                   
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_SavePlotFile"),new System.EventHandler(OnMenuClickSaveAs)),
                    new MenuCommand(Resources.GetString("Menu_PrintPlot"), new System.EventHandler(this.print_Click)),
               // Last for easy removal	
               new MenuCommand("-")
					});
                else
                    tmi.MenuCommands.AddRange(new MenuCommand[] 
					{
					new MenuCommand(Resources.GetString("Menu_RearPanel")),
					new MenuCommand(Resources.GetString("Menu_AutoZeroOffsets")),
                    new MenuCommand(Resources.GetString("Menu_NoiseAndDrift")),
                    new MenuCommand(Resources.GetString("Menu_MinimizeInitialization")), 
                   
					// Last for easy removal
					new MenuCommand("-")
					});


                // Positions 0 to 3 are rear panel, auto-zero offsets, noise and drift, and
                // minimize initialization.
                mi = tmi.MenuCommands[1];
                mi.Click += new EventHandler(OnEnergiesAndOffsets);
                mi = tmi.MenuCommands[0];
                mi.Click += new EventHandler(OnRearPanel);
                mi = tmi.MenuCommands[2];
                mi.Click += new EventHandler(OnNoiseAndDrift);
                mi = tmi.MenuCommands[0];
                mi.Update += new EventHandler(MenuItemAvailable);
                mi = tmi.MenuCommands[1];
                mi.Update += new EventHandler(MenuItemAvailable);
                mi = tmi.MenuCommands[2];
                mi.Update += new EventHandler(MenuItemAvailable);
                
                mi = tmi.MenuCommands[3];
                mi.Update += new EventHandler(MenuItemAvailable);
                // Update handlers run in subscription order, so this one's Enabled =
                // isInitializing overrides MenuItemAvailable; the item is enabled only while
                // initializing.
                mi.Update += new EventHandler(this.troubleshootMinimizeInit_Update);
                mi.Click += new EventHandler(this.troubleshootMinimizeInit_Click);

                mi = resetNVRam;
                // Visible only in service mode, and enabled only while the detector is available
                // and not initializing.
                mi.Update += new System.EventHandler(serviceModeOnly_Visible);
                mi.Update += new System.EventHandler(MenuItemAvailable);
                
                Globals.AddServiceMenuItems(tmi);

                #region Help Menu
                Globals.AddHelpMenu(m_MenuControl);
                #endregion Help Menu
                
            // The menu is added to the form's controls here as well as returned to the caller.
            f.Controls.Add(m_MenuControl);
			
			return m_MenuControl;
        }

		private void configure_Update(object sender, EventArgs e)
		{
		}

        protected void OnMenuResetTuv(object sender, EventArgs e)
        {
            iRemoteTUV.ResetTuv();
        }

		/// <summary>
		/// Opens the wavelength scan dialog modally for this detector.
		/// </summary>
		protected void OnMenuScan(object sender, EventArgs e)
        {
            TUVNewScan tns = new TUVNewScan(iRemoteTUV);
            tns.ShowDialog();            
        }
      
        // Show Module Information Menu
        #region Show module information form, allow user to change S/N

        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            // The four values stay empty when the configuration XML is null or empty; a missing
            // element in non-empty XML throws, and nothing here catches it.
            string tuvSerialNumber = "";
            string tuvFirmwareVersion = "";
            string tuvChecksum = "";
            string tuvICSVersion = "";

            // Of the values parsed from the configuration, only the serial number, firmware
            // version and checksum are passed to the information dialog, together with the client
            // and server versions.
            string tuvConfigurationXml = iRemoteTUV.TuvConfig;
            if (null != tuvConfigurationXml && "" != tuvConfigurationXml)
            {
                XmlDocument sDoc = new XmlDocument();
                sDoc.XmlResolver = null;
                sDoc.LoadXml(tuvConfigurationXml);

                XmlNode root = sDoc.DocumentElement;

                tuvSerialNumber = root["SerialNumber"].InnerText;
                tuvFirmwareVersion = root["FirmwareVersion"].InnerText;
                tuvChecksum = root["Checksum"].InnerText;
                tuvICSVersion = root["IcsVersion"].InnerText;
            }
            string clientVersion = TUVGlobals.Compat(iRemoteTUV.Name).ClientVersion;
            string serverVersion = TUVGlobals.Compat(iRemoteTUV.Name).ServerVersion;

            // The dialog returns OK only when the user entered a new serial number, which is then
            // written back to the detector.
            ModuleInformation mi = new ModuleInformation(tuvSerialNumber, tuvFirmwareVersion, tuvChecksum, clientVersion, serverVersion);
            mi.Text = Resources.GetString("ModuleInfo_Caption");
            DialogResult mieDR = mi.ShowDialog();
            if (mieDR == DialogResult.OK)
            {
                // User's changed the S/N.
                this.iRemoteTUV.SetSerialNumber(mi.NewSerialNumber);
            }
        }
        #endregion Show module information form, allow user to change S/N



        /// <summary>
        /// Switches the help context to the plot properties topic around the plot call, then
        /// restores the top form topic.
        /// </summary>
        protected void OnMenuClickPlotProperties(object sender, EventArgs e)
        {
            F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_PlotProperties");
            tuvPlot.MenuClickPlotProperties(sender, e);
            F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_TopForm");
        }

        /// <summary>
        /// Same help switching as for plot properties, around the plot's save dialog.
        /// </summary>
        protected void OnMenuClickSaveAs(object sender, EventArgs e)
        {
            F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_SavePlot");
            tuvPlot.MenuClickSaveAs(sender, e);
            F1HelpFilter.SetDriverHelp(identityInfo, this, "HelpID_TopForm");
        }

		protected void OnMaintainLamp(object sender, EventArgs e)
        {
            TUVChangeLamp tcl = new TUVChangeLamp(iRemoteTUV);
            tcl.ShowDialog();
        }

		protected void OnCalibrate(object sender, EventArgs e)
        {
            TUVCalibrateWavelength tcw = new TUVCalibrateWavelength(iRemoteTUV);
            tcw.ShowDialog();            
        }

        /// <summary>
        /// The log entry dialog opens with this instrument preselected by name.
        /// </summary>
        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry ale = new AddLogEntry();
            ale.SelectedInstrument = iRemoteTUV.Name;
            ale.ShowDialog();
        }
        
		/// <summary>
		/// Passes the dual-mode flag from the last status so the dialog matches the current channel
		/// setup.
		/// </summary>
		protected void OnEnergiesAndOffsets(object sender, EventArgs e)
        {
            TUVAutoZeroOffsets tez = new TUVAutoZeroOffsets(iRemoteTUV, isDualMode);
            tez.ShowDialog();            
        }
		
		/// <summary>
		/// Chooses the reduced rear panel dialog when the compatibility layer reports reduced I/O
		/// support, and the full one otherwise.
		/// </summary>
		protected void OnRearPanel(object sender, EventArgs e)
        {
            if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsReducedIO)
            {
                TUVRearPanelReduced trp = new TUVRearPanelReduced(iRemoteTUV);
                trp.ShowDialog();
            }
            else
            {
                TUVRearPanel trp = new TUVRearPanel(iRemoteTUV);
                trp.ShowDialog();
            }
        }

		protected void OnNoiseAndDrift(object sender, EventArgs e)
        {
            TUVAnalogNoiseAndDrift tan = new TUVAnalogNoiseAndDrift(iRemoteTUV);
            tan.ShowDialog();
        }               

		protected void OnOpticalFilter(object sender, EventArgs e)
        {
            TUVOpticalFilterOverride of = new TUVOpticalFilterOverride();
            of.SetMode(currentFilterMode);
            of.ShowDialog();
        }

        protected void OnAdjustForMercuryLamp(object sender, EventArgs e)
        {
        }      
        
        private void configFlowCell_Click(object sender, EventArgs e)
        {
            FlowCellData flowCellDataForm = new FlowCellData(iRemoteTUV);
            flowCellDataForm.ShowDialog();
        }

        /// <summary>
        /// Each optional setting is read only when the compatibility layer reports support for it;
        /// a failed read leaves the dialog's default. On OK the shutter idle setting is always
        /// written back, and each optional setting only when supported. Any exception is logged.
        /// </summary>
        private void preferences_Click(object sender, EventArgs e)
        {
            try
            {
                TUVPreferences prefForm = new TUVPreferences(iRemoteTUV);
                if (null != iRemoteTUV)
                {
                    bool queryWasSuccessful = true;

                    prefForm.ShutterIdleEnabled = TUVGlobals.Compat(iRemoteTUV.Name).ShutterIdleEnabled;

                    if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsTempControl)
                    {
                        int setting = -1;
                        queryWasSuccessful = TUVGlobals.Compat(iRemoteTUV.Name).GetTemperatureControllerSetting(out setting);
                        if (queryWasSuccessful)
                            prefForm.TemperatureControllerSetting = setting;
                    }
                    if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsLampMemDevice)
                    {
                        bool enabled = false;
                        queryWasSuccessful = TUVGlobals.Compat(iRemoteTUV.Name).GetLampMemDevRequired(out enabled);
                        if (queryWasSuccessful)
                            prefForm.RequireLampMemDevice = enabled;
                    }
                    if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsFlowCellMemDevice)
                    {
                        bool enabled = false;
                        queryWasSuccessful = TUVGlobals.Compat(iRemoteTUV.Name).GetFlowCellMemDevRequired(out enabled);
                        if (queryWasSuccessful)
                            prefForm.RequireFlowCellMemDevice = enabled;
                    }
                    if (prefForm.ShowDialog() == DialogResult.OK)
                    {
                        bool idle = prefForm.ShutterIdleEnabled;
                        TUVGlobals.Compat(iRemoteTUV.Name).SetFilterConfig(idle);
                        if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsTempControl)
                        {
                            int setting = prefForm.TemperatureControllerSetting;
                            TUVGlobals.Compat(iRemoteTUV.Name).SetTemperatureControllerSetting(setting);
                        }
                        if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsLampMemDevice)
                        {
                            bool enabled = prefForm.RequireLampMemDevice;
                            TUVGlobals.Compat(iRemoteTUV.Name).SetLampMemDevRequired(enabled);
                        }
                        if (TUVGlobals.Compat(iRemoteTUV.Name).SupportsFlowCellMemDevice)
                        {
                            bool enabled = prefForm.RequireFlowCellMemDevice;
                            TUVGlobals.Compat(iRemoteTUV.Name).SetFlowCellMemDevRequired(enabled);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
				
        #region TroubleShooting

        /// <summary>
        /// Asks for confirmation and starts minimized initialization only on Yes.
        /// </summary>
        private void troubleshootMinimizeInit_Click(object sender, EventArgs e)
        {
            if (null != this.iRemoteTUV)
            {
                string hardwareWarning = Resources.GetString("MinimizeInit_Warning");

                DialogResult result = AcquityMessageBox.Show(3, 
                    hardwareWarning, Resources.GetString("MinimizeInit_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning);
                if (result == DialogResult.Yes)
                {
                    this.iRemoteTUV.MinimizeInitialization();
                }
            }
        }
        
        #endregion // TroubleShooting

        #region Toolbar Handler

		/// <summary>
		/// Flips plot updating; the toolbar image is refreshed by the next DisplayStatusData call
		/// rather than here.
		/// </summary>
		private void realtimeUpdate_Click(object sender, EventArgs e)
		{
			bool enabled = tuvPlot.EnableUpdates;
			tuvPlot.EnableUpdates = !enabled;
		}

		/// <summary>
		/// Resets the plot to its full view; ZoomChanged then updates the zoom buttons.
		/// </summary>
		private void fullView_Click(object sender, EventArgs e)
		{
			tuvPlot.ResetFullView();
		}

		/// <summary>
		/// Steps the plot back one zoom level.
		/// </summary>
		private void zoomOut_Click(object sender, EventArgs e)
		{
			tuvPlot.PopZoom();
		}
        #endregion Toolbar Handler

        private void troubleshootCalLeakDetector_Update(object sender, EventArgs e)
        {
            if (Globals.isServiceMode)
                this.MenuItemAvailable(sender, e);
            else
                ((MenuCommand)sender).Enabled = false;

        }
        #endregion Menu

		/// <summary>
		/// Prints the plot under a localized title.
		/// </summary>
		private void print_Click(object sender, EventArgs e)
		{
			tuvPlot.Print(Resources.GetString("PrintPlot_Title"));
		}

		/// <summary>
		/// Both buttons are enabled only while the plot is zoomed in by at least one level.
		/// </summary>
		private void tuvPlot_ZoomChanged(object sender, EventArgs e)
		{
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, tuvPlot.ZoomDepth > 0);
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, tuvPlot.ZoomDepth > 0);
		}

		/// <summary>
		/// With no document, both LEDs are switched off. Otherwise the power LED is green while the
		/// form is online, and the lamp LED mode comes from the LedState text. DisplayStatusData
		/// sets Offline before calling this, so both read the same poll.
		/// </summary>
		internal void SetTUVLeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED lamp)
		{
			if (pumpDoc == null)
			{
				power.Mode = LED.Mode.Off;
				lamp.Mode = LED.Mode.Off;
			}
			else
			{
				XmlNode node = pumpDoc.DocumentElement;

				power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
				lamp.Mode = statusLEDResource.StringToMode(node["LedState"].InnerText);
			}
		}

        #region Reset NVRam

        /// <summary>
        /// Resets non-volatile memory only after a Yes confirmation, then tells the user to cycle
        /// power.
        /// </summary>
        protected void troubleshootResetNVRam_Click(object sender, EventArgs e)
        {
            if (null != this.iRemoteTUV)
            {
                string hardwareWarning = Resources.GetString("ResetNVRam_Warning");

                DialogResult result = AcquityMessageBox.Show(2, hardwareWarning, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning);
                if (result == DialogResult.Yes)
                {
                    this.iRemoteTUV.ResetNVRam();
                    string reminder = Resources.GetString("ResetNVRam_CyclePower");
                    AcquityMessageBox.Show(reminder, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                }
            }
        }
        #endregion // Reset NVRam

        #region Service Mode Only

        /// <summary>
        /// Hides the item outside service mode; Visible is set separately from Enabled.
        /// </summary>
        private void serviceModeOnly_Visible(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Visible = Globals.isServiceMode;
        }

        /// <summary>
        /// Visible only when service mode is on and the last status reported the flow cell memory
        /// device as accessible.
        /// </summary>
        private void flowCellMemAccessibility_Visible(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Visible = Globals.isServiceMode && this.flowCellMemDeviceCurrentlyAccessible;
        }
        #endregion // Service Mode Only

        #region Toolbar Button Handlers
        
        public void OnAutoZero(object sender, System.EventArgs e)
        {
            TUVGlobals.AutoZero(iRemoteTUV);
        }

        /// <summary>
        /// Passes the dual-mode flag from the last status so the command can switch to the other
        /// mode.
        /// </summary>
        public void OnWavelengthMode(object sender, System.EventArgs e)
        {
            TUVGlobals.WavelengthMode(iRemoteTUV, isDualMode, identityInfo);
        }

        /// <summary>
        /// Passes the lamp state from the last status so the command can choose between turning the
        /// lamp on and off.
        /// </summary>
        public void OnSetLamp(object sender, EventArgs e)
        {
            TUVGlobals.SetLamp(iRemoteTUV, isLampOn);
        }

        #endregion Toolbar Button Handlers

        /// <summary>
        /// With alarmID at -1 nothing happens. Otherwise the alarm's help topic is shown, and the
        /// top form help context is restored afterwards.
        /// </summary>
        private void alarmHelp_Click(object sender, EventArgs e)
        {
            if (alarmID == -1)
                return;

            F1HelpFilter.SetDriverAlarmHelp(Identity.Info(), alarmID);
            F1HelpFilter.ShowContextHelp();
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_TopForm");
        }

   }

}
