/*
 * Shows a live status and control panel for one detector reached through a remote interface. A
 * RealtimeThread drives a two-step cycle. GetStatusThread runs on a background thread and fetches
 * the status XML, the three temperature pairs and the online/exclusive flags into fields.
 * DisplayStatusData then runs on the form's thread, parses that XML and updates the labels, LEDs,
 * alarm text and toolbar buttons. Activated does the one-time plot setup and starts updates;
 * Deactivate stops them. The constructor builds the menu and toolbar, whose handlers open dialogs
 * and call the remote interface, several of them inside a request for exclusive access.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;
using Xml = System.Xml;
using System.Globalization;
using TalrelorForms = ElveZa;

namespace ElveZa {
	/// <summary>
	/// The form is borderless and TopMost (set in InitializeComponent). The parameterless
	/// constructor only builds the controls, so the realtime thread, menu and toolbar exist only
	/// when the constructor taking the remote interface is used.
	/// </summary>
	[ComVisible(false)]
	public class ELSDDetectorTopForm : ConsoleForm
	{
		private ElveZa.ConsoleLabel label1;
		private ElveZa.ConsoleLabel LeakDetectedLabel;
		/// <summary>
		/// Its RealTimeThreadEvent calls GetStatusThread, and its DisplayStatusDataEvent hands that
		/// call's status object to DisplayStatusData. It stays null when the parameterless
		/// constructor is used.
		/// </summary>
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Source of all status and the target of every command in this form. Only the second
		/// constructor sets it.
		/// </summary>
		private ElveZa.Remote.IRemoteELSD iRemoteELSD = null;
		/// <summary>
		/// Flipped on the first activation so that plot initialization and column-heater hiding run
		/// once. Later activations only re-apply pressure units.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Public so other code can reach it. DisplayStatusData re-enables its buttons on every
		/// cycle.
		/// </summary>
		public ConsoleToolBar toolbar = null;
		private ElveZa.ConsolePanel ledPanel;
		private ElveZa.ConsoleLabel power;
		private MenuControl topMenu;
		private ElveZa.ConsoleLabel alarmText;
		private ElveZa.ConsoleLabel stateText;
		private ElveZa.ConsoleLabel lampState;
		private StatusPlot ELSDPlot;
		internal TalrelorForms.ConsoleStatusLED powerLed;
		private ElveZa.ConsoleLabel signal;
		private ElveZa.ConsoleLabel driftTempSetPoint;
		private ElveZa.ConsoleLabel driftTemp;
		private ElveZa.ConsoleLabel nebulizerTempSetPoint;
		private ElveZa.ConsoleLabel nebulizerTemp;
		private ElveZa.ConsoleLabel signalLSU;
		private ElveZa.ConsoleLabel gain;
		private ElveZa.ConsoleLabel columnTempSetPoint;
		private ElveZa.ConsoleLabel columnTemp;
		private ElveZa.ConsolePanel conditionsPanel;
		private ElveZa.ConsoleLabel columnLabel;
		private ElveZa.ConsoleLabel gainLabel;
		private ElveZa.ConsoleLabel conditionsPanelLabel;
		private ElveZa.ConsoleLabel driftTubeLabel;
		private ElveZa.ConsoleLabel driftTubeUnits;
		private ElveZa.ConsoleLabel nebulizerLabel;
		private ElveZa.ConsoleLabel nebulizerTempLabel;
		private ElveZa.ConsoleLabel nebulizerSetPointLabel;
		private ElveZa.ConsoleLabel columnTempUnits;
		private ElveZa.ConsolePanel performancePanel;
		private ElveZa.ConsoleLabel performancePanelLabel;
		private ElveZa.ConsolePanel temperaturesPanel;
		private ElveZa.ConsoleLabel consoleLabel4;
		internal TalrelorForms.ConsoleStatusLED lampLed;
		private ELSDLampCounterControl elsdLampCounterControl;

		/// <summary>
		/// Receives, on each activation, the help id that was current before this form installed
		/// its own.
		/// </summary>
		private string filename;
		private string keyword;

		/// <summary>
		/// Static, so it is computed once for the type and shared by every instance and by the
		/// static SetELSDLeds path.
		/// </summary>
		private static IdentityInfo identityInfo = Identity.Info();
        private ElveZa.ConsoleLabel gasPressureUnits;
        private ElveZa.ConsoleLabel gasPressure;
        private ElveZa.ConsoleLabel gasPressureLabel;
        private ElveZa.ConsoleLabel gasPressureSetPoint;
        private System.Windows.Forms.PictureBox alarmHelp;
		private bool isLampOn = false;
		private string lampStateText = string.Empty;
		/// <summary>
		/// Non-null only while OnCalibratePmt is running. While it is set, DisplayStatusData pushes
		/// the SampleEnergy status value into it on every cycle.
		/// </summary>
		private ELSDCalibratePmtSetupForm calibratePmtSetupDialog = null;

		/// <summary>
		/// These six values are written by GetStatusThread on the background thread and read by the
		/// temperature click handlers on the form thread. They hold whatever the last successful
		/// status call returned, and 0 before the first call.
		/// </summary>
		float driftTubeTemperature = 0;
		float driftTubeTemperatureLimit = 0; 
		float nebulizerTemperature = 0;
		float nebulizerTemperatureLimit = 0; 
		float columnHeaterTemperature = 0; 
		float columnHeaterTemperatureLimit = 0; 

		/// <summary>
		/// -1 means no usable alarm id. alarmHelp_Click does nothing until an error status supplies
		/// a TypeValue.
		/// </summary>
		int alarmID = -1;
		/// <summary>
		/// Once a TypeValue fails to parse, this stays false for the life of the form and alarmID
		/// stays -1.
		/// </summary>
		bool hasAlarmIdInStatus = true;
		 
		#region Constructor/dispose
		/// <summary>
		/// Used where no remote interface is available. An exception from control creation is
		/// logged instead of escaping the constructor.
		/// </summary>
		public ELSDDetectorTopForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// The remote interface is stored before InitializeComponent so that it can be given to the
		/// lamp counter control right after the controls exist. Any exception here is swallowed
		/// without logging, which can leave the thread, menu or toolbar unset.
		/// </summary>
		public ELSDDetectorTopForm(IRemoteELSD iRemote)
		{

			try
			{
				iRemoteELSD = iRemote;

				InitializeComponent();

				elsdLampCounterControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
				elsdLampCounterControl.RemoteELSD = iRemoteELSD;

				// The thread receives the form itself. Both handlers are attached before any
				// activation turns on EnableUpdates, so the first cycle already reaches
				// DisplayStatusData.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

				// Both builders size themselves from this form's Size and Height. Those come from
				// the resources applied in InitializeComponent, so these calls must stay after it.
				topMenu = AddMenu(this);
				toolbar = AddToolbar(this);

				// Color up the background.
				ConsoleStyles.ChangeBackground(topMenu, ElveZa.BackgroundStyleType.Panel);
				ConsoleStyles.ChangeFont(topMenu, ElveZa.FontStyleType.Menu);
				ConsoleStyles.ChangeBackground(ELSDPlot, ElveZa.BackgroundStyleType.Panel2);
				ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.Panel);
				ConsoleStyles.ChangeFont(this, ElveZa.FontStyleType.Menu);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Turns off plot and thread updates and detaches both handlers before the base disposal,
		/// so that a later cycle does not call into a disposed form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (ELSDPlot != null) // potential intricacy as back end may not yet have been initialized, test for null
					ELSDPlot.EnableUpdates = false;
	
				// kill off the real time thread.
				if (realtimeThread != null)
				{
					realtimeThread.EnableUpdates = false;
					// A fresh delegate removes the one added in the constructor because delegate
					// equality compares the target and the method.
					realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
					realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				}

				if( disposing )
				{
					if( components != null )
					{
						components.Dispose();
					}
				}
				// Any exception from disposal, including from the base class, is swallowed.
				base.Dispose( disposing );
			}
			catch (Exception){}
		}
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELSDDetectorTopForm));
			this.label1 = new ElveZa.ConsoleLabel();
			this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.lampState = new ElveZa.ConsoleLabel();
			this.power = new ElveZa.ConsoleLabel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.lampLed = new ElveZa.ConsoleStatusLED();
			this.conditionsPanel = new ElveZa.ConsolePanel();
			this.gasPressureSetPoint = new ElveZa.ConsoleLabel();
			this.gain = new ElveZa.ConsoleLabel();
			this.gainLabel = new ElveZa.ConsoleLabel();
			this.conditionsPanelLabel = new ElveZa.ConsoleLabel();
			this.gasPressureUnits = new ElveZa.ConsoleLabel();
			this.signalLSU = new ElveZa.ConsoleLabel();
			this.signal = new ElveZa.ConsoleLabel();
			this.gasPressure = new ElveZa.ConsoleLabel();
			this.gasPressureLabel = new ElveZa.ConsoleLabel();
			this.columnLabel = new ElveZa.ConsoleLabel();
			this.driftTubeLabel = new ElveZa.ConsoleLabel();
			this.driftTempSetPoint = new ElveZa.ConsoleLabel();
			this.driftTemp = new ElveZa.ConsoleLabel();
			this.driftTubeUnits = new ElveZa.ConsoleLabel();
			this.nebulizerLabel = new ElveZa.ConsoleLabel();
			this.nebulizerTempLabel = new ElveZa.ConsoleLabel();
			this.nebulizerTempSetPoint = new ElveZa.ConsoleLabel();
			this.nebulizerTemp = new ElveZa.ConsoleLabel();
			this.nebulizerSetPointLabel = new ElveZa.ConsoleLabel();
			this.columnTempUnits = new ElveZa.ConsoleLabel();
			this.columnTempSetPoint = new ElveZa.ConsoleLabel();
			this.columnTemp = new ElveZa.ConsoleLabel();
			this.performancePanel = new ElveZa.ConsolePanel();
			this.performancePanelLabel = new ElveZa.ConsoleLabel();
			this.alarmText = new ElveZa.ConsoleLabel();
			this.stateText = new ElveZa.ConsoleLabel();
			this.ELSDPlot = new StatusPlot();
			this.temperaturesPanel = new ElveZa.ConsolePanel();
			this.consoleLabel4 = new ElveZa.ConsoleLabel();
			this.alarmHelp = new System.Windows.Forms.PictureBox();
			this.elsdLampCounterControl = new ELSDLampCounterControl();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lampState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).BeginInit();
			this.conditionsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionsPanelLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.signalLSU)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.signal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTempSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTempSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTemp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.performancePanel)).BeginInit();
			this.performancePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.performancePanelLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperaturesPanel)).BeginInit();
			this.temperaturesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.elsdLampCounterControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.GreenYellow;
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// LeakDetectedLabel
			// 
			this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
			this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plain;
			this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.LeakDetectedLabel.DecimalPlaces = -1;
			this.LeakDetectedLabel.Exclusive = false;
			resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
			this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
			this.LeakDetectedLabel.Name = "LeakDetectedLabel";
			this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.LeakDetectedLabel.Offline = false;
			this.LeakDetectedLabel.WordWrap = false;
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.ledPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lampState,
																				   this.power,
																				   this.powerLed,
																				   this.lampLed});
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			// 
			// lampState
			// 
			this.lampState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.lampState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.lampState.ConsoleFontStyle = ElveZa.FontStyleType.TinyBold;
			this.lampState.DecimalPlaces = -1;
			this.lampState.Exclusive = false;
			resources.ApplyResources(this.lampState, "lampState");
			this.lampState.ForeColor = System.Drawing.Color.Navy;
			this.lampState.Name = "lampState";
			this.lampState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.lampState.Offline = false;
			this.lampState.WordWrap = false;
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.TinyBold;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = TalrelorForms.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			// 
			// lampLed
			// 
			resources.ApplyResources(this.lampLed, "lampLed");
			this.lampLed.Mode = TalrelorForms.LED.Mode.Off;
			this.lampLed.Name = "lampLed";
			// 
			// conditionsPanel
			// 
			this.conditionsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.conditionsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.conditionsPanel.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.conditionsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.gasPressureSetPoint,
																						 this.gain,
																						 this.gainLabel,
																						 this.conditionsPanelLabel,
																						 this.gasPressureUnits,
																						 this.signalLSU,
																						 this.signal,
																						 this.gasPressure,
																						 this.gasPressureLabel});
			this.conditionsPanel.Exclusive = false;
			resources.ApplyResources(this.conditionsPanel, "conditionsPanel");
			this.conditionsPanel.ForeColor = System.Drawing.Color.Red;
			this.conditionsPanel.Name = "conditionsPanel";
			this.conditionsPanel.Offline = false;
			this.conditionsPanel.RoundedCorners = true;
			// 
			// gasPressureSetPoint
			// 
			this.gasPressureSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gasPressureSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.Small;
			this.gasPressureSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gasPressureSetPoint.DecimalPlaces = 0;
			this.gasPressureSetPoint.Exclusive = false;
			resources.ApplyResources(this.gasPressureSetPoint, "gasPressureSetPoint");
			this.gasPressureSetPoint.ForeColor = System.Drawing.Color.Silver;
			this.gasPressureSetPoint.Name = "gasPressureSetPoint";
			this.gasPressureSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gasPressureSetPoint.Offline = true;
			this.gasPressureSetPoint.WordWrap = false;
			this.gasPressureSetPoint.Click += new System.EventHandler(this.gasPressureSetPoint_Click);
			// 
			// gain
			// 
			this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gain.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gain.ConsoleFontStyle = ElveZa.FontStyleType.Small;
			this.gain.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gain.DecimalPlaces = 0;
			this.gain.Exclusive = false;
			resources.ApplyResources(this.gain, "gain");
			this.gain.ForeColor = System.Drawing.Color.Silver;
			this.gain.Name = "gain";
			this.gain.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gain.Offline = true;
			this.gain.WordWrap = false;
			this.gain.Click += new System.EventHandler(this.gain_Click);
			// 
			// gainLabel
			// 
			this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gainLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gainLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.gainLabel.DecimalPlaces = -1;
			this.gainLabel.Exclusive = false;
			resources.ApplyResources(this.gainLabel, "gainLabel");
			this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gainLabel.Name = "gainLabel";
			this.gainLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gainLabel.Offline = false;
			this.gainLabel.WordWrap = false;
			// 
			// conditionsPanelLabel
			// 
			this.conditionsPanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.conditionsPanelLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.conditionsPanelLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallItalic;
			this.conditionsPanelLabel.DecimalPlaces = -1;
			this.conditionsPanelLabel.Exclusive = false;
			resources.ApplyResources(this.conditionsPanelLabel, "conditionsPanelLabel");
			this.conditionsPanelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.conditionsPanelLabel.Name = "conditionsPanelLabel";
			this.conditionsPanelLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.conditionsPanelLabel.Offline = false;
			this.conditionsPanelLabel.WordWrap = false;
			// 
			// gasPressureUnits
			// 
			this.gasPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gasPressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.gasPressureUnits.DecimalPlaces = -1;
			this.gasPressureUnits.Exclusive = false;
			resources.ApplyResources(this.gasPressureUnits, "gasPressureUnits");
			this.gasPressureUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gasPressureUnits.Name = "gasPressureUnits";
			this.gasPressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gasPressureUnits.Offline = false;
			this.gasPressureUnits.WordWrap = false;
			// 
			// signalLSU
			// 
			this.signalLSU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.signalLSU.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.signalLSU.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.signalLSU.DecimalPlaces = -1;
			this.signalLSU.Exclusive = false;
			resources.ApplyResources(this.signalLSU, "signalLSU");
			this.signalLSU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.signalLSU.Name = "signalLSU";
			this.signalLSU.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.signalLSU.Offline = false;
			this.signalLSU.WordWrap = false;
			// 
			// signal
			// 
			this.signal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.signal.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.signal.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
			this.signal.DecimalPlaces = 4;
			this.signal.Exclusive = false;
			resources.ApplyResources(this.signal, "signal");
			this.signal.ForeColor = System.Drawing.Color.Silver;
			this.signal.Name = "signal";
			this.signal.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.signal.Offline = true;
			this.signal.WordWrap = false;
			// 
			// gasPressure
			// 
			this.gasPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gasPressure.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
			this.gasPressure.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.gasPressure.DecimalPlaces = 0;
			this.gasPressure.Exclusive = false;
			resources.ApplyResources(this.gasPressure, "gasPressure");
			this.gasPressure.ForeColor = System.Drawing.Color.Silver;
			this.gasPressure.Name = "gasPressure";
			this.gasPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gasPressure.Offline = true;
			this.gasPressure.WordWrap = false;
			// 
			// gasPressureLabel
			// 
			this.gasPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.gasPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.gasPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.gasPressureLabel.DecimalPlaces = -1;
			this.gasPressureLabel.Exclusive = false;
			resources.ApplyResources(this.gasPressureLabel, "gasPressureLabel");
			this.gasPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.gasPressureLabel.Name = "gasPressureLabel";
			this.gasPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.gasPressureLabel.Offline = false;
			this.gasPressureLabel.WordWrap = false;
			// 
			// columnLabel
			// 
			this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.columnLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.columnLabel.DecimalPlaces = -1;
			this.columnLabel.Exclusive = false;
			resources.ApplyResources(this.columnLabel, "columnLabel");
			this.columnLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnLabel.Name = "columnLabel";
			this.columnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.columnLabel.Offline = false;
			this.columnLabel.WordWrap = false;
			// 
			// driftTubeLabel
			// 
			this.driftTubeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTubeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.driftTubeLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.driftTubeLabel.DecimalPlaces = -1;
			this.driftTubeLabel.Exclusive = false;
			resources.ApplyResources(this.driftTubeLabel, "driftTubeLabel");
			this.driftTubeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.driftTubeLabel.Name = "driftTubeLabel";
			this.driftTubeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.driftTubeLabel.Offline = false;
			this.driftTubeLabel.WordWrap = false;
			// 
			// driftTempSetPoint
			// 
			this.driftTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTempSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.driftTempSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.Small;
			this.driftTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.driftTempSetPoint.DecimalPlaces = 1;
			this.driftTempSetPoint.Exclusive = false;
			resources.ApplyResources(this.driftTempSetPoint, "driftTempSetPoint");
			this.driftTempSetPoint.ForeColor = System.Drawing.Color.Silver;
			this.driftTempSetPoint.Name = "driftTempSetPoint";
			this.driftTempSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.driftTempSetPoint.Offline = true;
			this.driftTempSetPoint.WordWrap = false;
			this.driftTempSetPoint.Click += new System.EventHandler(this.driftTempSetPoint_Click);
			// 
			// driftTemp
			// 
			this.driftTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.driftTemp.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
			this.driftTemp.DecimalPlaces = 1;
			this.driftTemp.Exclusive = false;
			resources.ApplyResources(this.driftTemp, "driftTemp");
			this.driftTemp.ForeColor = System.Drawing.Color.Silver;
			this.driftTemp.Name = "driftTemp";
			this.driftTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.driftTemp.Offline = true;
			this.driftTemp.WordWrap = false;
			// 
			// driftTubeUnits
			// 
			this.driftTubeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.driftTubeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.driftTubeUnits.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.driftTubeUnits.DecimalPlaces = -1;
			this.driftTubeUnits.Exclusive = false;
			resources.ApplyResources(this.driftTubeUnits, "driftTubeUnits");
			this.driftTubeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.driftTubeUnits.Name = "driftTubeUnits";
			this.driftTubeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.driftTubeUnits.Offline = false;
			this.driftTubeUnits.WordWrap = false;
			// 
			// nebulizerLabel
			// 
			this.nebulizerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.nebulizerLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBold;
			this.nebulizerLabel.DecimalPlaces = -1;
			this.nebulizerLabel.Exclusive = false;
			resources.ApplyResources(this.nebulizerLabel, "nebulizerLabel");
			this.nebulizerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerLabel.Name = "nebulizerLabel";
			this.nebulizerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.nebulizerLabel.Offline = false;
			this.nebulizerLabel.WordWrap = false;
			// 
			// nebulizerTempLabel
			// 
			this.nebulizerTempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.nebulizerTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.nebulizerTempLabel.DecimalPlaces = -1;
			this.nebulizerTempLabel.Exclusive = false;
			resources.ApplyResources(this.nebulizerTempLabel, "nebulizerTempLabel");
			this.nebulizerTempLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerTempLabel.Name = "nebulizerTempLabel";
			this.nebulizerTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.nebulizerTempLabel.Offline = false;
			this.nebulizerTempLabel.WordWrap = false;
			// 
			// nebulizerTempSetPoint
			// 
			this.nebulizerTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerTempSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.nebulizerTempSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.Small;
			this.nebulizerTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.nebulizerTempSetPoint.DecimalPlaces = 0;
			this.nebulizerTempSetPoint.Exclusive = false;
			resources.ApplyResources(this.nebulizerTempSetPoint, "nebulizerTempSetPoint");
			this.nebulizerTempSetPoint.ForeColor = System.Drawing.Color.Silver;
			this.nebulizerTempSetPoint.Name = "nebulizerTempSetPoint";
			this.nebulizerTempSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.nebulizerTempSetPoint.Offline = true;
			this.nebulizerTempSetPoint.WordWrap = false;
			this.nebulizerTempSetPoint.Click += new System.EventHandler(this.nebulizerTempSetPoint_Click);
			// 
			// nebulizerTemp
			// 
			this.nebulizerTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.nebulizerTemp.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
			this.nebulizerTemp.DecimalPlaces = 1;
			this.nebulizerTemp.Exclusive = false;
			resources.ApplyResources(this.nebulizerTemp, "nebulizerTemp");
			this.nebulizerTemp.ForeColor = System.Drawing.Color.Silver;
			this.nebulizerTemp.Name = "nebulizerTemp";
			this.nebulizerTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.nebulizerTemp.Offline = true;
			this.nebulizerTemp.WordWrap = false;
			// 
			// nebulizerSetPointLabel
			// 
			this.nebulizerSetPointLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.nebulizerSetPointLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.nebulizerSetPointLabel.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.nebulizerSetPointLabel.DecimalPlaces = -1;
			this.nebulizerSetPointLabel.Exclusive = false;
			resources.ApplyResources(this.nebulizerSetPointLabel, "nebulizerSetPointLabel");
			this.nebulizerSetPointLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nebulizerSetPointLabel.Name = "nebulizerSetPointLabel";
			this.nebulizerSetPointLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.nebulizerSetPointLabel.Offline = false;
			this.nebulizerSetPointLabel.WordWrap = false;
			// 
			// columnTempUnits
			// 
			this.columnTempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnTempUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.columnTempUnits.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
			this.columnTempUnits.DecimalPlaces = -1;
			this.columnTempUnits.Exclusive = false;
			resources.ApplyResources(this.columnTempUnits, "columnTempUnits");
			this.columnTempUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.columnTempUnits.Name = "columnTempUnits";
			this.columnTempUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.columnTempUnits.Offline = false;
			this.columnTempUnits.WordWrap = false;
			// 
			// columnTempSetPoint
			// 
			this.columnTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnTempSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.columnTempSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.Small;
			this.columnTempSetPoint.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.columnTempSetPoint.DecimalPlaces = 1;
			this.columnTempSetPoint.Exclusive = false;
			resources.ApplyResources(this.columnTempSetPoint, "columnTempSetPoint");
			this.columnTempSetPoint.ForeColor = System.Drawing.Color.Silver;
			this.columnTempSetPoint.Name = "columnTempSetPoint";
			this.columnTempSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.columnTempSetPoint.Offline = true;
			this.columnTempSetPoint.WordWrap = false;
			this.columnTempSetPoint.Click += new System.EventHandler(this.columnTempSetPoint_Click);
			// 
			// columnTemp
			// 
			this.columnTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.columnTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.columnTemp.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
			this.columnTemp.DecimalPlaces = 1;
			this.columnTemp.Exclusive = false;
			resources.ApplyResources(this.columnTemp, "columnTemp");
			this.columnTemp.ForeColor = System.Drawing.Color.Silver;
			this.columnTemp.Name = "columnTemp";
			this.columnTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.columnTemp.Offline = true;
			this.columnTemp.WordWrap = false;
			// 
			// performancePanel
			// 
			this.performancePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.performancePanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.performancePanel.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.performancePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.elsdLampCounterControl,
																						   this.performancePanelLabel});
			this.performancePanel.Exclusive = false;
			resources.ApplyResources(this.performancePanel, "performancePanel");
			this.performancePanel.ForeColor = System.Drawing.Color.Red;
			this.performancePanel.Name = "performancePanel";
			this.performancePanel.Offline = false;
			this.performancePanel.RoundedCorners = true;
			// 
			// performancePanelLabel
			// 
			this.performancePanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.performancePanelLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.performancePanelLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallItalic;
			this.performancePanelLabel.DecimalPlaces = -1;
			this.performancePanelLabel.Exclusive = false;
			resources.ApplyResources(this.performancePanelLabel, "performancePanelLabel");
			this.performancePanelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.performancePanelLabel.Name = "performancePanelLabel";
			this.performancePanelLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.performancePanelLabel.Offline = false;
			this.performancePanelLabel.WordWrap = false;
			// 
			// alarmText
			// 
			this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.StatusTextBold;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.ForeColor = System.Drawing.Color.Red;
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.alarmText.Offline = false;
			this.alarmText.WordWrap = false;
			// 
			// stateText
			// 
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.StatusText;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			// 
			// ELSDPlot
			// 
			resources.ApplyResources(this.ELSDPlot, "ELSDPlot");
			this.ELSDPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.ELSDPlot.ChannelsToShowOnInit = null;
			this.ELSDPlot.Cursor = System.Windows.Forms.Cursors.Default;
			this.ELSDPlot.EnableUpdates = false;
			this.ELSDPlot.FullMenu = true;
			this.ELSDPlot.GridLinesPerMinorTick = false;
			this.ELSDPlot.GridLineStyle = "NONE";
			this.ELSDPlot.HoverTimePause = 5000;
			this.ELSDPlot.HoverTimeStart = 1500;
			this.ELSDPlot.InitialXml = null;
			this.ELSDPlot.InWindowForm = true;
			this.ELSDPlot.MaxPoints = 2000;
			this.ELSDPlot.Name = "ELSDPlot";
			this.ELSDPlot.PenDataLine1 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.ELSDPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.ELSDPlot.PlotId = null;
			this.ELSDPlot.PlotImagePath = null;
			this.ELSDPlot.PlotLabel = "";
			this.ELSDPlot.PropPage = null;
			this.ELSDPlot.SampleInterval = 0.001666667F;
			this.ELSDPlot.SampleIntervalMs = 100;
			this.ELSDPlot.SelectedGrobId = "";
			this.ELSDPlot.SessionId = null;
			this.ELSDPlot.StartTime = 0F;
			this.ELSDPlot.StoreDrawDefInIso = true;
			this.ELSDPlot.SystemName = null;
			this.ELSDPlot.UseScrollBars = false;
			this.ELSDPlot.VisibleChromatogramsXml = "";
			this.ELSDPlot.WindowMinutes = 10;
			// 
			// temperaturesPanel
			// 
			this.temperaturesPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.temperaturesPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.temperaturesPanel.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.temperaturesPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.consoleLabel4,
																							this.driftTubeLabel,
																							this.columnLabel,
																							this.columnTempUnits,
																							this.columnTempSetPoint,
																							this.columnTemp,
																							this.driftTubeUnits,
																							this.driftTemp,
																							this.driftTempSetPoint,
																							this.nebulizerTempLabel,
																							this.nebulizerTempSetPoint,
																							this.nebulizerTemp,
																							this.nebulizerSetPointLabel,
																							this.nebulizerLabel});
			this.temperaturesPanel.Exclusive = false;
			resources.ApplyResources(this.temperaturesPanel, "temperaturesPanel");
			this.temperaturesPanel.ForeColor = System.Drawing.Color.Red;
			this.temperaturesPanel.Name = "temperaturesPanel";
			this.temperaturesPanel.Offline = false;
			this.temperaturesPanel.RoundedCorners = true;
			// 
			// consoleLabel4
			// 
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.SmallItalic;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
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
			// elsdLampCounterControl
			// 
			this.elsdLampCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.elsdLampCounterControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel2;
			this.elsdLampCounterControl.ConsoleFontStyle = ElveZa.FontStyleType.Control;
			this.elsdLampCounterControl.CounterValue = 11;
			this.elsdLampCounterControl.Exclusive = false;
			resources.ApplyResources(this.elsdLampCounterControl, "elsdLampCounterControl");
			this.elsdLampCounterControl.ForeColor = System.Drawing.Color.Red;
			this.elsdLampCounterControl.Name = "elsdLampCounterControl";
			this.elsdLampCounterControl.Offline = false;
			this.elsdLampCounterControl.RemoteELSD = null;
			this.elsdLampCounterControl.Threshold = 0;
			// 
			// ELSDDetectorTopForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.alarmHelp,
																		  this.ELSDPlot,
																		  this.alarmText,
																		  this.stateText,
																		  this.conditionsPanel,
																		  this.ledPanel,
																		  this.performancePanel,
																		  this.temperaturesPanel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ELSDDetectorTopForm";
			this.Tag = "ELSD";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.ELSDDetectorTopForm_Deactivate);
			this.Load += new System.EventHandler(this.ELSDDetectorTopForm_Load);
			this.Activated += new System.EventHandler(this.ELSDDetectorTopForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lampState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lampLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).EndInit();
			this.conditionsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gasPressureSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionsPanelLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.signalLSU)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.signal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gasPressureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTempSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.driftTubeUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTempSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nebulizerSetPointLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.performancePanel)).EndInit();
			this.performancePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.performancePanelLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperaturesPanel)).EndInit();
			this.temperaturesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.elsdLampCounterControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Form events
		private void SetLeakDetected(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}


		private void ELSDDetectorTopForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Pairs with Activated: losing activation stops both the status polling and plot scrolling
		/// until the form is activated again.
		/// </summary>
		private void ELSDDetectorTopForm_Deactivate(object sender, System.EventArgs e)
		{

			realtimeThread.EnableUpdates = false;
			ELSDPlot.EnableUpdates = false;

			// set to default.  Call is available from the CommonForms udll.
			F1HelpFilter.SetDefaultHelpID();
			
		}

		/// <summary>
		/// On the first activation the plot is initialized only when both the global remote object
		/// and this form's interface exist. Updates are enabled on every activation either way.
		/// </summary>
		private void ELSDDetectorTopForm_Activated(object sender, System.EventArgs e)
		{
			if(initialized == false)
			{
				initialized = true;

				// The identity's instrument type is the fallback name. It is replaced by the
				// remote's name only when both remote objects are present.
				string elsdName = identityInfo.InstrumentType;

				// real stuff
				if(Globals.s_IRemote != null && iRemoteELSD != null)
				{
					elsdName = iRemoteELSD.ELSDName;

					// timebase chromatograms - do not show standard full menu
					ELSDPlot.FullMenu = false;

					// The plot is given a single channel, named after the detector, plus the
					// current global pressure units and conversion factor.
					ELSDPlot.Initialize(Globals.s_IRemote, new System.String[] { elsdName }, Globals.PressureUnits, Globals.PressureConversionFactor);
					ELSDPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(this.ELSDPlot_ZoomChanged);
					// Calling the handler once syncs the full-view and zoom-out buttons with the
					// starting ZoomDepth. At depth 0 both buttons are disabled.
					this.ELSDPlot_ZoomChanged(ELSDPlot, EventArgs.Empty);
					// Without a column heater, all four column temperature controls are hidden.
					// DisplayStatusData still writes their text.
					if (iRemoteELSD.ColumnHeaterPresent == false)
					{
						columnLabel.Visible = false;
						columnTemp.Visible = false;
						columnTempSetPoint.Visible = false;
						columnTempUnits.Visible = false;
					}
				}

			}
			else
			{
				// Later activations re-apply the current global units and factor. The plot
				// therefore follows unit changes made while the form was inactive.
				ELSDPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
			}

			// Mirror of Deactivate: the plot and the polling thread restart together.
			ELSDPlot.EnableUpdates = true;
			realtimeThread.EnableUpdates = true;

			// save the existing helpid
			F1HelpFilter.GetHelpID(ref filename, ref keyword);

			// set up the contect sensitive help for F1
			F1HelpFilter.SetHelpID(identityInfo, this, "Setting_the_Detector_Parameters");
		}
		#endregion

		#region Periodic Methods
		/// <summary>
		/// Get Status is called by the real time thread and is used to get the status object from the hardware.
		/// This method will be run on a separate thread from the DisplayStatusData which is part of the main
		/// thread.  AS such, you can format/make/set properties that require a handle and must execute on the
		/// thread where they are created.  Getting status is done on a background thread so it does not block
		/// the main thread.  Updating the display is done on the main thread. 
		/// </summary>
		/// <param name="statusObject">the status string</param>
		private bool statusOffline, statusExclusive;

		/// <summary>
		/// Runs on the realtime thread. statusObject stays null when there is no remote interface
		/// or when reading ELSDStatusXml throws, and DisplayStatusData then turns the LEDs off. The
		/// flags and temperatures are passed to the form thread through plain fields, not through
		/// statusObject.
		/// </summary>
		private void GetStatusThread(out object statusObject)
		{
			statusObject = null;

			try
			{
				if (iRemoteELSD != null)
				{
					string statusString = iRemoteELSD.ELSDStatusXml;
					// The status string is stored before the temperature calls. If one of those
					// calls throws, the XML is still delivered and the catch only logs.
					statusObject = statusString;

					// Get the temperatures in separate calls as they return values and return values do not get marshalled in simulation.
					iRemoteELSD.GetDriftTubeTemperature(out driftTubeTemperature, out driftTubeTemperatureLimit);
					iRemoteELSD.GetNebulizerTemperature(out nebulizerTemperature, out nebulizerTemperatureLimit);
					iRemoteELSD.GetColumnHeaterTemperature(out columnHeaterTemperature, out columnHeaterTemperatureLimit);

					// Exclusive is refreshed only while online; when offline it keeps its last
					// value, and DisplayStatusData treats offline as disabling regardless. The flags
					// reach the form's labels (fonts) in DisplayStatusData, on the form's own thread.
					statusOffline = !iRemoteELSD.IsOnLine;
					if (statusOffline == false)
						statusExclusive = iRemoteELSD.IsExclusive;
				}
			}
			catch (Exception ex) 
			{
				// Failures are logged only. Fields not yet reached keep their values from the
				// previous cycle.
				TraceLog.WriteException(ex);
			}

		}
		#endregion

		#region display updates
		/// <summary>
		/// This method runs on the forms main thread and gets the returned status object from the real time thread after it completes. 
		/// It displays the status and also performs any action that is part of the periodic loop.
		/// </summary>
		/// <param name="oStatusXml"></param>
		private void DisplayStatusData(object oStatusXml)
		{

			// Runs on the form's thread after each GetStatusThread call. It first applies the
			// online and exclusive flags to the form and toolbar, and only then parses the XML,
			// because SetELSDLeds and SetLampControl read the Offline value set here. Any
			// exception, such as a missing element, is logged and ends the display update for that
			// cycle, so later labels keep their old text.
			try
			{
				// When offline, Exclusive is left as it was; the button rule below treats offline
				// as disabling either way.
				base.Offline = statusOffline;
				if (statusOffline == false)
					base.Exclusive = statusExclusive;
				// Gives the toolbar the form's current offline state for the "ELSD" key.
				toolbar.SetOffline("ELSD", base.Offline);

				// These are the LCA buttons that need to be changed based on change
				// In label or operational state to allow an action.

				bool exclusive = !((base.Offline == true) || (base.Exclusive == true));

				// auto zero button
				toolbar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, exclusive);

				// the real time update button.  The image changes based on whether this
				// form is doing a real time update or not
				toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, (short)(ELSDPlot.EnableUpdates ? 1 : 0));
                // Real-time toggling is offered only while online. The button image above shows
                // whether the plot is currently updating.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, (base.Offline == false));

				// We want the Stop Flow button to be enabled whenever LC flow is on, even if the
				// Instrument is Offline or Exclusive.  This is to allow the user to stop the pump
				// flow from an instrument control panel.
				try
				{
					// If the parameter cannot be read or converted, the catch leaves the StopFlow
					// button in its previous state.
					bool bPumpFlow = SystemParameters.ToBool("IsPumpFlowing");
					toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, bPumpFlow);
				}
				catch {}

				// A null status leaves every label with its last text and only switches both LEDs
				// off.
				if (oStatusXml != null)
				{
					// Extraction of the string from the object, converts the object to a System.String.
					string statusString = (string)oStatusXml;

					Xml.XmlDocument ELSDDoc = new Xml.XmlDocument();
					// With no resolver, the parser does not fetch external DTDs or entities
					// referenced by the status text.
					ELSDDoc.XmlResolver = null;
					ELSDDoc.LoadXml(statusString);
					Xml.XmlNode ELSD = ELSDDoc.DocumentElement;

					SetELSDLeds(this, ELSDDoc, powerLed, lampLed);
					ELSDGlobals.SetLampControl(toolbar, Offline, ELSD);


					// The XmlNode indexer returns null for a missing child, so an absent LampHours
					// element raises an exception into the outer catch. Lamp hours are parsed with
					// the invariant culture.
					this.elsdLampCounterControl.CounterValue = System.Convert.ToDouble(ELSD["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
					this.elsdLampCounterControl.Threshold = System.Convert.ToDouble(ELSD["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);

					signal.Text = ELSD["CurrentSignal"].InnerText;

					// Raw pressure is scaled by the global conversion factor before display, e.g.
					// 80 with a factor of 0.0689476 shows 5.515808. double.Parse uses the invariant
					// culture, like the lamp-hours fields.
					double pressure = double.Parse(ELSD["GasPressure"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
					// Always six decimals: for example, a raw 80 with factor 1 shows "80.000000".
					gasPressure.Text = String.Format("{0:0.000000}", pressure);

					string sp = ELSD["GasPressureSetPoint"].InnerText;
					// Compared as exact text, so only "-1.00" and "-1.000" show the localized Off
					// string. Any other value, for example "40.000" with factor 0.5, is scaled and
					// shown as "20.000000".
					if (sp == "-1.00" || sp == "-1.000")
					{
						sp = Resources.GetString("ELSD_Off");
					}
					else
					{
						pressure = double.Parse(ELSD["GasPressureSetPoint"].InnerText, NumberFormatInfo.InvariantInfo) * Globals.PressureConversionFactor;
						sp = String.Format("{0:0.000000}", pressure);
					}
					gasPressureSetPoint.Text = sp;
					gasPressureUnits.Text = Globals.PressureUnits;

					sp = ELSD["Gain"].InnerText;
					// Only the exact text "0.000" shows Off. Other gain strings are displayed
					// exactly as received.
					if (sp == "0.000")
						sp = Resources.GetString("ELSD_Off");
					gain.Text = sp;

					driftTemp.Text = ELSD["DriftTubeActualTemperature"].InnerText;
					sp = ELSD["DriftTubeSetPointTemperature"].InnerText;
					// The drift tube setpoint shows Off for "-1.0" or "-1.00" and otherwise
					// displays the raw text.
					if (sp == "-1.0" || sp == "-1.00")
						sp = Resources.GetString("ELSD_Off");
					driftTempSetPoint.Text = sp;

					nebulizerTemp.Text = ELSD["NebulizerActualTemperature"].InnerText;
					sp = ELSD["NebulizerSetPointTemperature"].InnerText;
					// "-1.0"/"-1.00" shows Off and "-2.0"/"-2.00" shows Cooling. Both hide the
					// nebulizer setpoint caption, which is shown again for any other value.
					if (sp == "-1.0" || sp == "-1.00")
					{
						sp = Resources.GetString("ELSD_Off");
						nebulizerSetPointLabel.Visible = false;
					}
					else if (sp == "-2.0" || sp == "-2.00")
					{
						sp = Resources.GetString("ELSD_Cooling");
						nebulizerSetPointLabel.Visible = false;
					}
					else
						nebulizerSetPointLabel.Visible = true;


					nebulizerTempSetPoint.Text = sp;

					columnTemp.Text = ELSD["ColumnHeaterActualTemperature"].InnerText;
					sp = ELSD["ColumnHeaterSetPointTemperature"].InnerText;
					// Same Off rule as the drift tube. The controls may be hidden when no column
					// heater is present.
					if (sp == "-1.0" || sp == "-1.00")
						sp = Resources.GetString("ELSD_Off");
					columnTempSetPoint.Text = sp;

					// The dialog exists only while OnCalibratePmt runs, so calibration sees a live
					// sample energy.
					if (calibratePmtSetupDialog != null)
						calibratePmtSetupDialog.SampleEnergy = ELSD["SampleEnergy"].InnerText;


					// Both texts are cleared every cycle, and the branch below decides what
					// reappears.
					this.stateText.TruncatedText = "";
					this.alarmText.TruncatedText = "";
					// Lookup our current state,
					string elsdState = ELSD["State"].InnerText;

					string function = ELSD["Function"].InnerText;
					string functionTextID = ELSD["FunctionTextID"].InnerText;

					// States are matched against localized resource strings. A status State that
					// matches none of them falls to the final else and is shown verbatim.
					if(elsdState == Resources.GetString("State_Error"))
					{					
						// Are there any alarms?
						Xml.XmlNode alarm = ELSD["LedAlarm"];
						// In the error state the LedAlarm element must exist. Non-empty Text is
						// shown as the alarm and reveals the help button.
						if ( alarm["Text"].InnerText != "")
						{
							this.alarmText.TruncatedText = alarm["Text"].InnerText;

							// show the question mark help button
							alarmHelp.Visible = true;

							if (hasAlarmIdInStatus == true)
							{
								// if we have alarm type ids, get the id dynamically from the status
								// messages V1.3 and newer will include this.
								try
								{
									// TypeValue is parsed as a 16-bit integer, for example "42"
									// gives 42. A value outside that range or non-numeric goes to
									// the catch.
									alarmID = System.Convert.ToInt16(alarm["TypeValue"].InnerText);
								}
								catch (Exception ex)
								{
									// This should never happen.  If it does, turn getting the alarm
									// type from the status object off.
									TraceLog.WriteException(ex);

									alarmID = -1;
									hasAlarmIdInStatus = false;
								}
								
							}
						}
						else
						{
							// With empty alarm text a generic error is shown and help is hidden.
							// alarmID keeps whatever value an earlier alarm set.
							this.alarmText.TruncatedText = Resources.GetString("Error_ELSDError");
							alarmHelp.Visible = false;
						}
					}
					else if(elsdState == Resources.GetString("State_Running"))
					{

						alarmHelp.Visible = false;

						// The running-delay case is detected by comparing FunctionTextID with an
						// enumeration value looked up by the identity's file root. It then shows
						// the state, the delay text and the filter delay, for example state + text
						// + " (" + "2" + minutes + ")".
						if(functionTextID == AcquityResources.GetICSEnumeration(identityInfo.FilenameRoot, "tFunctionTextID", "FidState_RunningDelayMBFFunctionTextID_5"))
						{
							string delay = ELSD["SignalFilterDelay"].InnerText;
							this.stateText.TruncatedText = elsdState + Resources.GetString("Function_MbfDelay") + " (" + delay + Resources.GetString("Minutes") + ")";
						}
						else if(function != Resources.GetString("Function_LCDataAcquisition"))
						{
							// While running any function other than LC data acquisition, the raw
							// FunctionTextID replaces the state name.
							this.stateText.TruncatedText = functionTextID;
						}
						else
						{
							this.stateText.TruncatedText = elsdState;
						}

						this.alarmText.TruncatedText = "";
					}
					else if(elsdState == Resources.GetString("State_Initializing"))
					{
						alarmHelp.Visible = false;

						this.stateText.TruncatedText = elsdState;
						this.alarmText.TruncatedText = "";
					}
					else if(elsdState == Resources.GetString("State_GettingReady"))
					{
						alarmHelp.Visible = false;

						this.stateText.TruncatedText = elsdState;
						this.alarmText.TruncatedText = "";
					}
					else if(elsdState == Resources.GetString("State_Ready"))
					{
						alarmHelp.Visible = false;

						this.stateText.TruncatedText = elsdState;
						this.alarmText.TruncatedText = "";
					}
					else if(elsdState == Resources.GetString("State_Idle"))
					{
						alarmHelp.Visible = false;

						// Idle is the only state that leaves both texts empty.
						this.stateText.TruncatedText = "";
						this.alarmText.TruncatedText = "";

					}
					else
					{
						alarmHelp.Visible = false;

						this.stateText.TruncatedText = elsdState;
						this.alarmText.TruncatedText = "";
					}
				}
				else
				{
					// Reached when the background fetch produced no status.
					SetELSDLeds(this, null, powerLed, lampLed);
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		#endregion

		#region Menu and Command Methods

		private void OnHelpAbout(object sender, System.EventArgs e)
		{
			AboutForm aboutDlg = new AboutForm();			
			aboutDlg.ShowDialog();
		}

		private void statusLed_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Both the SetLamp toolbar button and the Control menu's first item route here.
		/// </summary>
		public void OnSetLamp(object sender, System.EventArgs e)
		{
			ELSDGlobals.SetLamp(iRemoteELSD);
		}

		/// <summary>
		/// Wired to the AutoZero toolbar button, which DisplayStatusData enables only when the form
		/// is online and not exclusive.
		/// </summary>
		public void OnAutoZero(object sender, System.EventArgs e)
		{
			ELSDGlobals.AutoZero(iRemoteELSD);
		}
		#endregion // Menu and Command Methods

		#region IE General Methods 
		/// <summary>
		/// Menu Update handler that enables the item only while the remote interface is not
		/// exclusive. It is attached to the reset item.
		/// </summary>
		private void MenuItemNotExclusive(object sender, System.EventArgs e)
		{
			bool isAvailable = !iRemoteELSD.IsExclusive;
			((MenuCommand)sender).Enabled = isAvailable;
		}

		/// <summary>
		/// In simulation the item is always enabled; otherwise the remote's IsAvailable decides on
		/// each menu update.
		/// </summary>
		private void MenuItemAvailable(object sender, System.EventArgs e)
		{
			if (Globals.Simulation == true)
			{
				((MenuCommand)sender).Enabled = true;
			}
			else
			{
				bool isAvailable = iRemoteELSD.IsAvailable;
				((MenuCommand)sender).Enabled = isAvailable;
			}
		}

		/// <summary>
		/// Same pattern as MenuItemAvailable but keyed on IsOnLine. It is used for the module
		/// information item.
		/// </summary>
		private void MenuItemOnLine(object sender, System.EventArgs e)
		{
			if (Globals.Simulation == true)
			{
				((MenuCommand)sender).Enabled = true;
			}
			else
			{
				bool isAvailable = iRemoteELSD.IsOnLine;
				((MenuCommand)sender).Enabled = isAvailable;
			}
		}

		/// <summary>
		/// Buttons appear in the array's order, and the toolbar is stretched to the form's full
		/// height.
		/// </summary>
		public ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar toolbar = new ConsoleToolBar(this.Size,
				new ConsoleToolBar.ToolButton[] {
					ConsoleToolBar.ToolButton.StopFlow,
					ConsoleToolBar.ToolButton.Separator,
					ConsoleToolBar.ToolButton.SetLamp,
					ConsoleToolBar.ToolButton.AutoZero,
					ConsoleToolBar.ToolButton.Separator,
					ConsoleToolBar.ToolButton.ReturnHome,
					ConsoleToolBar.ToolButton.Separator,
					ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
					ConsoleToolBar.ToolButton.PlotFullView,
					ConsoleToolBar.ToolButton.PlotZoomOut});

			toolbar.Size = new Size(toolbar.Width,this.Height);
			f.Controls.Add( toolbar );

			toolbar.SetButtonTag(ConsoleToolBar.ToolButton.SetLamp, "ELSD_SetLamp");
			toolbar.SetButtonTooltip(ConsoleToolBar.ToolButton.SetLamp,Resources.GetString("ELSDSystemLampButton"));

			// The AutoZero tag and tooltip are assigned again further down. SetButtonText is given
			// the later tag value.
			toolbar.SetButtonTag(ConsoleToolBar.ToolButton.AutoZero, "ELSD");
			toolbar.SetButtonTooltip(ConsoleToolBar.ToolButton.AutoZero,Resources.GetString("ELSDControlPanel_AutoZero"));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.realtimeUpdate_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));

			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp, new ConsoleToolBar.ToolButtonDelegate(this.OnSetLamp));
			toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(this.OnAutoZero));

			toolbar.SetButtonTooltip(ConsoleToolBar.ToolButton.AutoZero, Resources.GetString("ToolBar_AutoZeroTooltip"));
			string autoZeroTag = "ELSD_AutoZero";
			toolbar.SetButtonTag(ConsoleToolBar.ToolButton.AutoZero, autoZeroTag);

			// Button text added
			toolbar.SetButtonText(autoZeroTag, Resources.GetString("ToolBar_AutoZeroButtonText"));
			
			return toolbar;
		}



		/// <summary>
		/// Handlers are attached by position: menu.MenuCommands[0..3] are Control, Configure,
		/// Maintain and Troubleshoot, and the child indices count separators. For example, [0][2]
		/// is Reset, because [0][1] is "-". Adding or reordering items means updating every index
		/// below.
		/// </summary>
		public MenuControl AddMenu(Form f)
		{
			MenuControl menu = Globals.CreateMenu();
			menu.BackColor = f.BackColor;

			// Control menu
			MenuCommand Top = new MenuCommand(Resources.GetString("Menu_Control"));
			menu.MenuCommands.Add(Top);

			MenuCommandCollection MenuControl = Top.MenuCommands;
			MenuControl.AddRange(new MenuCommand[] { 
														 new MenuCommand(Resources.GetString("Menu_SetLamp"), new EventHandler(OnSetLamp)),
														 new MenuCommand("-"),
														 new MenuCommand(Resources.GetString("Menu_ResetELSD"), new EventHandler(OnMenuResetELSD))});

		// Set Lamp follows availability, and Reset follows the not-exclusive rule.
		menu.MenuCommands[0].MenuCommands[0].Update	+= new System.EventHandler(this.MenuItemAvailable);
		menu.MenuCommands[0].MenuCommands[2].Update	+= new System.EventHandler(this.MenuItemNotExclusive);

			// Configure menu
			MenuCommand Configure = new MenuCommand(Resources.GetString("Menu_Configure"));
			menu.MenuCommands.Add (Configure);
			// This form's Name is "ELSDDetectorTopForm" from InitializeComponent, so it gets plot
			// properties too. Other forms get only module information, which sits at index 0 in
			// both cases.
			if (f.Name == "ELSDDetectorTopForm")
			{
				MenuControl = Configure.MenuCommands;
				MenuControl.AddRange(new MenuCommand[] { 
															 new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo)), 
															 new MenuCommand("-"),
															 new MenuCommand(Resources.GetString("Menu_PlotProperties"), new EventHandler(PlotPropertiesMenu_Click))});
			}
			else
			{
				MenuControl = Configure.MenuCommands;
				MenuControl.AddRange(new MenuCommand[] {new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo))});
			}

			menu.MenuCommands[1].MenuCommands[0].Update	+= new System.EventHandler(this.MenuItemOnLine);


			// Maintenance menu
			MenuCommand maintenanceMenu = new MenuCommand(Resources.GetString("Menu_Maintain"));
			menu.MenuCommands.Add (maintenanceMenu);

			MenuControl = maintenanceMenu.MenuCommands;
			MenuControl.AddRange(new MenuCommand[] { 
															 new MenuCommand(Resources.GetString("Menu_ChangeLamp")),
															 new MenuCommand(Resources.GetString("Menu_CalibratePmt")),
															 new MenuCommand(Resources.GetString("Menu_SetPmtCalibration")),
															 new MenuCommand(Resources.GetString("Menu_NormalizeLamp")),
															 new MenuCommand("-"),
															 new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry))});

			// Change Lamp is gated only by availability. The three calibration and normalization
			// items are also hidden outside service mode. Create Log Entry has its handler set at
			// construction and no Update handler.
			menu.MenuCommands[2].MenuCommands[0].Click +=new System.EventHandler(OnMaintainLamp);
			menu.MenuCommands[2].MenuCommands[0].Update +=new System.EventHandler(MenuItemAvailable);
			menu.MenuCommands[2].MenuCommands[1].Click += new System.EventHandler(OnCalibratePmt);
			menu.MenuCommands[2].MenuCommands[1].Update += new System.EventHandler(serviceModeOnly_Visable);
			menu.MenuCommands[2].MenuCommands[1].Update += new System.EventHandler(MenuItemAvailable);
			menu.MenuCommands[2].MenuCommands[2].Click += new System.EventHandler(OnSetPmtCalibration);
			menu.MenuCommands[2].MenuCommands[2].Update += new System.EventHandler(serviceModeOnly_Visable);
			menu.MenuCommands[2].MenuCommands[2].Update +=new System.EventHandler(MenuItemAvailable);
			menu.MenuCommands[2].MenuCommands[3].Click +=new System.EventHandler(OnNormalizeLamp);
			menu.MenuCommands[2].MenuCommands[3].Update += new System.EventHandler(serviceModeOnly_Visable);
			menu.MenuCommands[2].MenuCommands[3].Update +=new System.EventHandler(MenuItemAvailable);

			// Troubleshooting menu
			MenuCommand troubleshootingMenu = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
			menu.MenuCommands.Add (troubleshootingMenu);

			// Both branches put Rear Panel, Auto-Zero Offsets, Noise and Drift, and Reset NV
			// Memory at indices 0–3, so the wiring below fits either form.
			if (f.Name == "ELSDDetectorTopForm")
			{
				MenuControl = troubleshootingMenu.MenuCommands;
				MenuControl.AddRange(new MenuCommand[] { 
															 new MenuCommand(Resources.GetString("Menu_RearPanel")),
															 new MenuCommand(Resources.GetString("Menu_AutoZeroOffsets")),
															 new MenuCommand(Resources.GetString("Menu_NoiseAndDrift")),
															 new MenuCommand(Resources.GetString("Menu_ResetNvMemory")),
															 new MenuCommand("-"),
															 new MenuCommand(Resources.GetString("Menu_SavePlotFile"), new EventHandler(SavePlotFileMenu_Click)),
															 new MenuCommand(Resources.GetString("Menu_PrintPlot"), new EventHandler(print_Click)),
															 new MenuCommand("-")});
			}
			else
			{
				MenuControl = troubleshootingMenu.MenuCommands;
				MenuControl.AddRange(new MenuCommand[] { 
															 new MenuCommand(Resources.GetString("Menu_RearPanel")),
															 new MenuCommand(Resources.GetString("Menu_AutoZeroOffsets")),
															 new MenuCommand(Resources.GetString("Menu_NoiseAndDrift")),
															 new MenuCommand(Resources.GetString("Menu_ResetNvMemory")),
															 new MenuCommand("-")});
			}

			menu.MenuCommands[3].MenuCommands[1].Click += new System.EventHandler(OnEnergiesAndOffsets);
			menu.MenuCommands[3].MenuCommands[0].Click += new System.EventHandler(OnRearPanel);
			menu.MenuCommands[3].MenuCommands[2].Click += new System.EventHandler(OnNoiseAndDrift);

			menu.MenuCommands[3].MenuCommands[1].Update += new System.EventHandler(this.MenuItemAvailable); 
			menu.MenuCommands[3].MenuCommands[0].Update += new System.EventHandler(this.MenuItemAvailable);
			menu.MenuCommands[3].MenuCommands[2].Update += new System.EventHandler(this.MenuItemAvailable);
			menu.MenuCommands[3].MenuCommands[3].Click += new System.EventHandler(OnNvMemory);
			menu.MenuCommands[3].MenuCommands[3].Update += new System.EventHandler(serviceModeOnly_Visable);
			menu.MenuCommands[3].MenuCommands[3].Update +=new System.EventHandler(this.MenuItemAvailable);


			// Service -only menus
			Globals.AddServiceMenuItems(troubleshootingMenu);

			// Help menu
			Globals.AddHelpMenu(menu);
			
			// Add the menu to the form
			f.Controls.Add(menu);

			// The menu has already been added to the form's controls.
			return menu;
		}

		protected void OnMenuResetELSD(object sender, EventArgs e)
		{
			iRemoteELSD.ResetELSD();
		}

		/// <summary>
		/// A null or empty configuration opens the dialog with four empty strings. A non-empty one
		/// must contain all four elements. On OK, the serial number typed in the dialog is sent to
		/// the instrument.
		/// </summary>
		protected void OnMenuShowInfo(object sender, EventArgs e)
		{
			string serialNumber = "";
			string firmwareVersion = "";
			string checksum = "";						
			string icsVersion = "";

			string config = iRemoteELSD.ELSDConfig;

			if (config != null && config != "")
			{
				// extraction of the xml from the config object
				Xml.XmlDocument Configuration = new Xml.XmlDocument();
				Configuration.XmlResolver = null;
				Configuration.LoadXml(config);
				Xml.XmlNode ELSDConfig = Configuration.DocumentElement;

				serialNumber = ELSDConfig["SerialNumber"].InnerText;
				firmwareVersion = ELSDConfig["FirmwareVersion"].InnerText;
				checksum = ELSDConfig["Checksum"].InnerText;
				icsVersion = ELSDConfig["IcsVersion"].InnerText;
			}

			ModuleInformation dialog = new ModuleInformation(serialNumber, firmwareVersion, checksum, icsVersion);
			dialog.Text = Resources.GetString("ModuleInfo_Caption");
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.SetSerialNumber(dialog.NewSerialNumber);
			}
		}


		private void PlotPropertiesMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                // The help id points at plot properties while that dialog is open, then returns to
                // the form's default.
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("plot_properties"));
				ELSDPlot.MenuClickPlotProperties(sender, e);
								
				// set up the contect sensitive help for F1
				F1HelpFilter.SetHelpID(identityInfo, this, "Setting_the_Detector_Parameters");
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		private void SavePlotFileMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Same help swap as plot properties, here for the save dialog.
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("save_plot"));
				ELSDPlot.MenuClickSaveAs(sender, e);
				
				// set up the contect sensitive help for F1
				F1HelpFilter.SetHelpID(identityInfo, this, "Setting_the_Detector_Parameters");

			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Shared menu Update handler that shows the item only in service mode. It runs alongside
		/// the availability handler on the same items.
		/// </summary>
		protected void serviceModeOnly_Visable(object sender, System.EventArgs e)
		{
			((MenuCommand)sender).Visible = Globals.isServiceMode;
		}



		protected void OnMaintainLamp(object sender, System.EventArgs e)
		{
			// The maintenance and troubleshooting actions each pass their dialog and the remote
			// interface to RequestExWrap and call Execute.
			RequestExWrap rex1 = new RequestExWrap(new ELSDChangeLamp(iRemoteELSD), iRemoteELSD);
			rex1.Execute();
		}

		/// <summary>
		/// The setup dialog is created before requesting exclusive access, so status cycles can
		/// feed it SampleEnergy. If exclusive access is granted (status 1), gain is forced to 1000
		/// for setup and calibration, and the nested finally blocks restore the old gain and then
		/// release exclusive access. The field is cleared whether or not access was granted.
		/// </summary>
		protected void OnCalibratePmt(object sender, System.EventArgs e)
		{
			// Obtain the exclusive use of the iRemote interface
			sbyte RequestExStatus;
			float currentGain;

			if (calibratePmtSetupDialog == null)
				calibratePmtSetupDialog = new ELSDCalibratePmtSetupForm();

			iRemoteELSD.RequestExclusive(out RequestExStatus);

			if (RequestExStatus == 1)
			{
				try
				{
					// The current gain comes from the gain label as last displayed: the Off text
					// maps to 0, and other text is parsed with the invariant culture.
					if (gain.Text == Resources.GetString("ELSD_Off"))
						currentGain = 0;
					else
						currentGain = Convert.ToSingle(gain.Text, NumberFormatInfo.InvariantInfo);
					iRemoteELSD.Gain = 1000.0f;
					try
					{
						if (calibratePmtSetupDialog.ShowDialog() == DialogResult.OK)
						{
							iRemoteELSD.CalibratePmt();
							ELSDCalibratePmtForm dialog = new ELSDCalibratePmtForm(iRemoteELSD);
							dialog.ShowDialog();
						}
					}
					finally
					{
						// The restore and release run even if the dialogs or CalibratePmt throw.
						iRemoteELSD.Gain = currentGain;
					}
				}
				finally
				{
					iRemoteELSD.ReleaseExclusive();
				}
			}
			// Clearing the field stops DisplayStatusData from feeding sample energy.
			calibratePmtSetupDialog = null;
		}


		/// <summary>
		/// The coefficients are read before requesting exclusive access. The dialog is shown and
		/// written back only when access is granted with status 1.
		/// </summary>
		protected void OnSetPmtCalibration(object sender, System.EventArgs e)
		{
			// Show modal dialog
			ELSDPmtCalibrationCoefficientsForm dialog = new ELSDPmtCalibrationCoefficientsForm();
			
			float A0 = 0;
			float A1 = 0;
			float A2 = 0;
			float A3 = 0;
			float A4 = 0;
			float normalization = 0;
			float factor = 0;

			iRemoteELSD.GetPmtCalibration(out A0, out A1, out A2, out A3, out A4, out normalization, out factor);
			dialog.A0 = A0;
			dialog.A1 = A1;
			dialog.A2 = A2;
			dialog.A3 = A3;
			dialog.A4 = A4;
			dialog.Normalization = normalization;
			dialog.Factor = factor;
			// Obtain the exclusive use of the iRemote interface
			sbyte RequestExStatus = 0;
			iRemoteELSD.RequestExclusive(out RequestExStatus);
			if (RequestExStatus == 1)
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					iRemoteELSD.SetPmtCalibration(dialog.A0, dialog.A1, dialog.A2, dialog.A3, dialog.A4, dialog.Normalization, dialog.Factor);
				}					
				iRemoteELSD.ReleaseExclusive();
			}
		}

		/// <summary>
		/// The setup dialog is built from the remote's detector type. Normalization starts, and its
		/// progress dialog opens, only after exclusive access is granted and setup returns OK.
		/// </summary>
		protected void OnNormalizeLamp(object sender, System.EventArgs e)
		{
			ELSDNormalizeLampSetupForm setupDialog = new ELSDNormalizeLampSetupForm(iRemoteELSD.ElsdType);
	
			// Obtain the exclusive use of the iRemote interface
			sbyte RequestExStatus = 0;
			iRemoteELSD.RequestExclusive(out RequestExStatus);
			if (RequestExStatus == 1)
			{
				if (setupDialog.ShowDialog() == DialogResult.OK)
				{
					iRemoteELSD.NormalizeLamp();

					ELSDNormalizeLampForm dialog = new ELSDNormalizeLampForm(iRemoteELSD);
					dialog.ShowDialog();
				}
				iRemoteELSD.ReleaseExclusive();
			}
		}

		/// <summary>
		/// Two confirmations are needed: the Yes/No warning and then OK in the selection dialog.
		/// Only then is the reset sent and the power-cycle notice shown.
		/// </summary>
		protected void OnNvMemory(object sender, System.EventArgs e)
		{
			ELSDNvMemoryForm dialog;

			if (AcquityMessageBox.Show(2, Resources.GetString("ResetNVRam_Warning"), Resources.GetString("ResetNVRam_Caption"),
				MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning, null, "Planning_System_Maintenance/generating_a_service_profile_report.htm") == DialogResult.Yes)
			{
				dialog = new ELSDNvMemoryForm();
				if (dialog.ShowDialog()== DialogResult.OK)
				{
					iRemoteELSD.ResetNvMemory(dialog.Selection);
					AcquityMessageBox.Show(Resources.GetString("ResetNVRam_CyclePower"), Resources.GetString("ResetNVRam_Caption"),
						MessageBoxButtons.OK, AcquityMessageBox.MessageType.Info);
				}
			}
		}

		protected void OnAddLogEntry(object sender, System.EventArgs e)
		{
			AddLogEntry dialog = new AddLogEntry();
			// Preselects this instrument by the remote interface's name.
			dialog.SelectedInstrument = iRemoteELSD.Name;
			dialog.ShowDialog();
		}

		protected void OnEnergiesAndOffsets(object sender, System.EventArgs e)
		{
			RequestExWrap rex = new RequestExWrap(new ELSDAutoZeroOffsets(iRemoteELSD), iRemoteELSD);
			rex.Execute();
		}

		protected void OnRearPanel(object sender, System.EventArgs e)
		{
			RequestExWrap rex = new RequestExWrap(new ELSDRearPanel(iRemoteELSD), iRemoteELSD);
			rex.Execute();
		}

		protected void OnNoiseAndDrift(object sender, System.EventArgs e)
		{
			RequestExWrap rex = new RequestExWrap(new ELSDAnalogNoiseAndDrift(iRemoteELSD), iRemoteELSD);
			rex.Execute();
		}

		/// <summary>
		/// Toggles only the plot. The status thread keeps polling, and the next DisplayStatusData
		/// cycle swaps the button image to match.
		/// </summary>
		private void realtimeUpdate_Click(object sender, System.EventArgs e)
		{
			bool isOn = ELSDPlot.EnableUpdates;
			ELSDPlot.EnableUpdates = !isOn;
		}

		private void fullView_Click(object sender, System.EventArgs e)
		{
			ELSDPlot.ResetFullView();
		}

		private void zoomOut_Click(object sender, System.EventArgs e)
		{
			ELSDPlot.PopZoom();
		}

		/// <summary>
		/// Outside service mode the item is disabled. In service mode the normal availability rule
		/// decides.
		/// </summary>
		private void troubleshootCalLeakDetector_Update(object sender, System.EventArgs e)
		{
			// Bring up non regular use menus?  No by default.
			if(Globals.isServiceMode == true)
				MenuItemAvailable(sender, e);
			else
				((MenuCommand)sender).Enabled = false;

		}

		private void print_Click(object sender, System.EventArgs e)
		{
			// Pass the title to use when printing. 
			ELSDPlot.Print(Resources.GetString("PrintPlot_Title"));
		}

		/// <summary>
		/// Full view and zoom out are enabled only when at least one zoom is on the stack, that is
		/// ZoomDepth &gt; 0.
		/// </summary>
		private void ELSDPlot_ZoomChanged(object sender, System.EventArgs e)
		{
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, (ELSDPlot.ZoomDepth > 0));
			toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, (ELSDPlot.ZoomDepth > 0));
		}
		#endregion

		/// <summary>
		/// Static so that other forms can drive their own LED pair from the same status XML. The
		/// power LED follows the form's Offline flag, which the caller must set first. A LedState
		/// matching none of the four resource strings leaves the lamp LED in its previous mode.
		/// </summary>
		internal static void SetELSDLeds(ConsoleForm f, Xml.XmlDocument elsdDoc, TalrelorForms.ConsoleStatusLED power, TalrelorForms.ConsoleStatusLED lamp)
		{
			if (elsdDoc == null)
			{
				power.Mode = TalrelorForms.LED.Mode.Off;
				lamp.Mode = TalrelorForms.LED.Mode.Off;
				return;
			}

			Xml.XmlNode ELSD = elsdDoc.DocumentElement;

			power.Mode = f.Offline ? TalrelorForms.LED.Mode.Off : TalrelorForms.LED.Mode.Green;

			string ledState = ELSD["LedState"].InnerText;
			if (ledState == Resources.GetString("LedState_Green"))
				lamp.Mode = TalrelorForms.LED.Mode.Green;
			else if (ledState == Resources.GetString("LedState_Off"))
				lamp.Mode = TalrelorForms.LED.Mode.Off;
			else if (ledState == Resources.GetString("LedState_RedFlashing"))
				lamp.Mode = TalrelorForms.LED.Mode.FlashingRed;
			else if (ledState == Resources.GetString("LedState_VisualIdentify"))
				lamp.Mode = TalrelorForms.LED.Mode.VisualID;
		}

		/// <summary>
		/// The dialog starts from the displayed gain, with Off read as 0. Parsing uses the
		/// invariant culture, and on OK the value is sent unchanged.
		/// </summary>
		private void gain_Click(object sender, System.EventArgs e)
		{
			ELSDGainForm dialog = new ELSDGainForm();
			if (gain.Text == Resources.GetString("ELSD_Off"))
				dialog.Gain = 0;
			else
				dialog.Gain = Convert.ToSingle(gain.Text, NumberFormatInfo.InvariantInfo);

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.Gain = dialog.Gain;
			}
		}

		private void gasPressureSetPoint_Click(object sender, System.EventArgs e)
		{
			ELSDGasFlowForm dialog = new ELSDGasFlowForm();
			// Seeds the dialog with the displayed actual pressure, not with the setpoint, converted
			// back to the base units the dialog takes; Convert.ToSingle uses the current culture.
			dialog.GasPressure = Convert.ToSingle(gasPressure.Text) / (float)Globals.PressureConversionFactor;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The dialog's value is assigned directly, with no further use of the conversion
				// factor.
				iRemoteELSD.GasPressure = dialog.GasPressure;
			}
		}

		/// <summary>
		/// Whether the dialog offers a cooler comes from the identity's NEBULIZER_HAS_COOLER
		/// setting.
		/// </summary>
		private void nebulizerTempSetPoint_Click(object sender, System.EventArgs e)
		{
			ELSDNebulizerForm dialog = new ELSDNebulizerForm();
			dialog.HasCooler = identityInfo.GetCustomBool("NEBULIZER_HAS_COOLER");

			// disply the value returned from the last get status.
			dialog.PowerLevel = nebulizerTemperature;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// Pass the value entered in the dialog, and the value from the last
				// get status.
				iRemoteELSD.SetNebulizerTemperature(dialog.PowerLevel, nebulizerTemperatureLimit);
			}
		}

		/// <summary>
		/// The dialog is bounded to 5–100 and seeded from the setpoint and limit fetched by the
		/// last background status call.
		/// </summary>
		private void driftTempSetPoint_Click(object sender, System.EventArgs e)
		{
			ELSDTemperaturesForm dialog = new ELSDTemperaturesForm();
            dialog.Minimum = 5;
            dialog.Maximum = 100;
			dialog.SetPoint = driftTubeTemperature;
			dialog.Limit = driftTubeTemperatureLimit;
			dialog.TemperatureChannel = Resources.GetString("SetDriftTubeTemperature");
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.SetDriftTubeTemperature(dialog.SetPoint, dialog.Limit);
			}
		}

		/// <summary>
		/// Same as the drift tube dialog but with a 5–150 range and the column heater values. It is
		/// reachable only when the column controls are visible.
		/// </summary>
		private void columnTempSetPoint_Click(object sender, System.EventArgs e)
		{
			ELSDTemperaturesForm dialog = new ELSDTemperaturesForm();
            dialog.Minimum = 5;
            dialog.Maximum = 150;
			dialog.SetPoint = columnHeaterTemperature;
			dialog.Limit = columnHeaterTemperatureLimit;
			dialog.TemperatureChannel = Resources.GetString("ColumnHeaterTemperatureChannel");
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				iRemoteELSD.SetColumnHeaterTemperature(dialog.SetPoint, dialog.Limit);
			}
		}

		/// <summary>
		/// Nothing happens until a valid alarm id has been read. An id below 3000, for example 42,
		/// opens HelpSubFileAlarmPage + "/Alarm_Help_42.htm" inside the sub help file. A higher id,
		/// for example 3005, uses HelpFileAlarmPage in the main file. The default help id is
		/// restored afterwards.
		/// </summary>
		private void alarmHelp_Click(object sender, System.EventArgs e)
		{
			string location;

			// if we have alarm id
			if (alarmID > -1)
			{
				// Check for device specific alarms
				if (alarmID < 3000)
				{
					location = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
					F1HelpFilter.SetHelpID(this, identityInfo.HelpSubFile + ".chm::", location, identityInfo.HelpFile + ".chm");
				}
				else
				{
					location = identityInfo.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
					F1HelpFilter.SetHelpID(this, "", location, identityInfo.HelpFile + ".chm");
				}

				F1HelpFilter.ShowContextHelp();
				F1HelpFilter.SetHelpID(identityInfo, this, "Setting_the_Detector_Parameters");
			}
		}
	}

}
