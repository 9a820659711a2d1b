/*
 * Polls a remote MS on a background thread and turns each status XML snapshot into LEDs, status
 * text, file and date panels and the Resolve and Sequence toolbar buttons. The constructor wires a
 * RealtimeThread so that GetStatusThread fetches MSStatusXml and DisplayStatusData parses and
 * shows it. Activated turns updates on, and Deactivate and Dispose turn them off. An
 * MSProcessManager is built with this form, and the public On... methods, GetProcessParameters,
 * StartProcess, StopProcess and GetHealth update the progress bar, the four step indicators and
 * the log, and reach the remote. Five sequence checkboxes are stored in the registry and kept
 * consistent by manageSequenceOptions. Two FileDateWatchers report tune and calibration date
 * changes, and those handlers marshal onto the UI thread.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Resources;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using ElveZa.Remote;

using Microsoft.Win32;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;  // includes MenuControl and MenuCommand
using Crownwood.DotNetMagic.Controls;

namespace ElveZa
{
	/// <summary>
	/// Summary description for MSReadyForm.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GetMSReadyForm : ElveZa.ConsoleForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Remote MS passed to the constructor; status reads, process start and stop, LED changes
		/// and capability queries all go through it.
		/// </summary>
		private ElveZa.Remote.IRemoteMS iRemoteMS;
		/// <summary>
		/// Health snapshot for the same remote; Get() refreshes it, then SetToolBarControls reads
		/// AutoRepairable and GetHealth reads RepairFunction, ConsoleText and Ready.
		/// </summary>
		private MSHealthState msHealthState;
		/// <summary>
		/// Tracks the running step; DisplayStatusData feeds it the EXTERNAL_FN_* fields of every
		/// online update, and its IsIdle and GetMode decide what the Resolve and Sequence buttons
		/// do.
		/// </summary>
		private MSProcessManager msProcessManager;
		/// <summary>
		/// DisplayStatusData resets its file name on every online update; its IprDateChanged event
		/// drives TuneFileDateChanged.
		/// </summary>
		private FileDateWatcher tuneFileDateWatcher;
		/// <summary>
		/// Same for the calibration file; its CalDateChanged event drives CalFileDateChanged.
		/// </summary>
		private FileDateWatcher calFileDateWatcher;
		/// <summary>
		/// Set true on the first Activated event.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// SYSTEM_QC_ERROR value from the previous online update, compared with the new value to
		/// detect a rising edge.
		/// </summary>
		private bool systemQcErrorShown = false;

		/// <summary>
		/// MSToolBar contains the picture buttons along the tool bar and isolates form image resources from control
		/// </summary>
		public ElveZa.MSToolBar toolbar;
		/// <summary>
		/// Menu built by the parent's AddMenu in the constructor and then given the standard
		/// background and font.
		/// </summary>
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

		/// <summary>
		/// Poller whose RealTimeThreadEvent runs GetStatusThread and whose DisplayStatusDataEvent
		/// passes that result to DisplayStatusData.
		/// </summary>
		private RealtimeThread realtimeThread;

		/// <summary>
		/// Read by troubleshootMinimizeInit_Update to enable that menu item; each parsed online
		/// update sets it to false.
		/// </summary>
		private bool isInitializing = false;	// false unless during or after initialisation

		/// <summary>
		/// Filled, together with keyword, by F1HelpFilter.GetHelpID on every activation before this
		/// form installs its own help topic.
		/// </summary>
		private string filename = null;
		private string keyword = null;

		private enum MSReadyProcessState
		{
			Idle,
			Running,
			Disabled,
		}

		/// <summary>
		/// Ion mode from the last status update; it starts empty so the first parsed ION_MODE that
		/// is not empty triggers SetTuneDates.
		/// </summary>
		private string ionMode;

		private Color standardPanelColor = Color.FromArgb(216, 224, 233);
		private Color highlightedPanelColor = Color.LightGreen;
		private Color errorPanelColor = Color.Salmon;

		/// <summary>
		/// Shows the comms error text while the remote is not online and is empty otherwise.
		/// </summary>
		private ElveZa.ConsoleLabel alarmText;
		/// <summary>
		/// Health message from SetMSHealth, or the offline text when the remote reports offline.
		/// </summary>
		private ElveZa.ConsoleLabel stateText;
		private ElveZa.ConsolePanel consolePanel1;
		private ElveZa.ConsoleLabel power;
		internal ElveZa.ConsoleStatusLED powerLed;
		internal ElveZa.ConsoleStatusLED operateStandbyLed;
		private ElveZa.ConsoleLabel operate;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Progress of the current step; only SetProgressBar writes Value, so out-of-range numbers
		/// never reach it.
		/// </summary>
		private System.Windows.Forms.ProgressBar resolutionProgressBar;
		/// <summary>
		/// Written only through setResolutionStatusText, which shortens long text and keeps the
		/// full text in the tooltip.
		/// </summary>
		private ElveZa.ConsoleLabel resolutionStatusText;
		private ElveZa.ConsolePanel ledPanel;
		private System.Windows.Forms.PictureBox tuneLogo;
		private System.Windows.Forms.PictureBox calibrateLogo;
		/// <summary>
		/// Console text for the current health translation ID, or the comms error text when the
		/// remote is not online.
		/// </summary>
		private ElveZa.ConsoleLabel msNotReadyText;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private ElveZa.ConsoleLabel systemCheckLabel;
		private System.Windows.Forms.PictureBox systemCheckLogo;
		private ElveZa.ConsoleLabel sourceTuneCheckFileText;
		private System.Windows.Forms.Panel systemCheckPanel;
		private ElveZa.ConsoleLabel sourceTuneFileLabel;
		private ElveZa.ConsoleLabel instrumentSetupLabel;
		private ElveZa.ConsoleLabel developMethodLabel;
		private ElveZa.ConsoleLabel instrumentSetupFileLabel;
		private ElveZa.ConsoleLabel instrumentSetupFileText;
		private ElveZa.ConsoleLabel instrumentSetupDateText;
		private ElveZa.ConsoleLabel sourceTuneLabel;
		private System.Windows.Forms.Panel instrumentSetupPanel;
		private System.Windows.Forms.Panel developMethodPanel;
		private System.Windows.Forms.PictureBox developMethodLogo;
		private ElveZa.ConsoleLabel sourceTuneCheckDateText;
		/// <summary>
		/// Backs SequenceInstrumentSetup; the other sequence checkboxes back the matching
		/// Sequence... properties in the same way.
		/// </summary>
		private ElveZa.ConsoleCheckBox sequenceInstrumentSetupCheckBox;
		private ElveZa.ConsoleCheckBox sequencePreChecksSetupCheckBox;
		private ElveZa.ConsoleLabel sourceTuneDateLabel;
		private ElveZa.ConsoleLabel instrumentTuneCheckDateText;
		private ElveZa.ConsoleCheckBox sequenceSampleTuneCheckBox;
		/// <summary>
		/// One of four step indicators whose image and tooltip are switched between idle, running,
		/// fail and success by the ...ProcessUIState methods.
		/// </summary>
		private System.Windows.Forms.PictureBox instrumentSetupIndicator;
		private System.Windows.Forms.PictureBox sourceTuneIndicator;
		private System.Windows.Forms.PictureBox developMethodIndicator;
		private System.Windows.Forms.PictureBox systemCheckIndicator;
		private ElveZa.ConsoleCheckBox sequenceSystemCheckCheckBox;
		private ElveZa.ConsoleCheckBox sequenceMethodDeveloperCheckBox;
		private ElveZa.ConsoleLabel consoleLabel1;
		/// <summary>
		/// This and the three labels below are the last-run rows that UpdateSysCheckLastRunDetail
		/// shows or hides as a group.
		/// </summary>
		private ElveZa.ConsoleLabel systemQCLastRunDetailLabel;
		private ElveZa.ConsoleLabel systemQCLastRunLabel;
		private ElveZa.ConsoleLabel systemQCResultDetailLabel;
		private ElveZa.ConsoleLabel systemQCResultLabel;

		/// <summary>
		/// Looked up once when the form is built; SetMSHealth shows it in place of the health text
		/// while the remote reports offline.
		/// </summary>
		private string targetOfflineText = Resources.GetString("targetOffline");

		/// <summary>
		/// The constructor that gets the MS going
		/// </summary>
		/// <param name="iRemote"></param>
		/// <param name="parent"></param>
		public GetMSReadyForm(ElveZa.Remote.IRemoteMS iRemote, MSDetectorTopForm parent)
		{
			DateTime start = DateTime.Now;

			// Controls must exist first, because every later step touches panels, checkboxes or
			// the toolbar.
			InitializeComponent();
			iRemoteMS = iRemote;

			// Bound to the same remote, so the toolbar logic and GetHealth see the instrument this
			// form polls.
			msHealthState = new MSHealthState(iRemoteMS);

			// Publishes the instrument's capabilities to the shared setup dialog, so its tandem,
			// method developer and system check options match this instrument.
			MSGlobals.intelliStartSetup.EnableTandemOptions = iRemoteMS.IsTQ;
			MSGlobals.intelliStartSetup.EnableMethodDeveloper = iRemoteMS.IsMethodDeveloperSupported();
			MSGlobals.intelliStartSetup.EnableSysCheck = iRemoteMS.IsSystemCheckSupported();

			// The process manager receives this form and the MS name.
			msProcessManager = new MSProcessManager(this, iRemoteMS.MSName);

			// The second argument is DataSystemCheck.IsEmpower(); in that mode DisplayStatusData
			// sets the watcher paths from MSGlobals instead of from the status XML.
			tuneFileDateWatcher = new FileDateWatcher(FileDateWatcher.FileType.ipr, DataSystemCheck.IsEmpower());
			tuneFileDateWatcher.IprDateChanged += new IprDateChangeHandler(TuneFileDateChanged);

			// Calibration watcher built the same way, with its own event.
			calFileDateWatcher = new FileDateWatcher(FileDateWatcher.FileType.cal, DataSystemCheck.IsEmpower());
			calFileDateWatcher.CalDateChanged += new CalDateChangeHandler(CalFileDateChanged);

			// Loads the diagnostic configuration that later maps health translation IDs to repair
			// functions, error actions and repair methods.
			DiagnosticConfigAccessor.Instance().Read();


			// Make the Message box behave modally until it is closed.
			// Use Reuse dialog box instance so that only one message
			// message box open per client.
			this.Exclusive = true;

			// Add the Control's Menu..
			topMenu = parent.AddMenu(this);

			// put buttons into the tool bar and establish page format
			toolbar = AddToolbar(this);

			// Applies the standard console background to the form, then to the menu together with
			// its font.
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);
			ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Standard);
			ConsoleStyles.ChangeFont(topMenu, FontStyleType.StandardBlack);

			// ensure Parent Panels are the same colour as the Children Panels
			instrumentSetupPanel.BackColor = BackColor;
			developMethodPanel.BackColor = BackColor;
			systemCheckPanel.BackColor = BackColor;

			// support threaded poll of the MS
			realtimeThread = new RealtimeThread(this);
			// Both handlers are attached after every field they use exists; Activated and
			// Deactivate then switch EnableUpdates on this thread.
			realtimeThread.RealTimeThreadEvent +=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

			// Must follow InitializeComponent because the Sequence properties write straight into
			// the checkboxes, and the CheckedChanged handlers may run manageSequenceOptions while
			// values load.
			SequenceLoadSettings();
			// Empty start value: a first update with ION_MODE "ES+" differs from "" and so sets
			// the check dates at once.
			ionMode = "";
    	}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Updates stop and both handlers are detached before the controls are disposed, so the
			// poller no longer calls into this form.
			realtimeThread.EnableUpdates = false;
			realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			realtimeThread.RealTimeThreadEvent -=new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
		
			// The base class disposes the controls after the components container.
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetMSReadyForm));
			this.alarmText = new ElveZa.ConsoleLabel();
			this.stateText = new ElveZa.ConsoleLabel();
			this.consolePanel1 = new ElveZa.ConsolePanel();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.systemCheckPanel = new System.Windows.Forms.Panel();
			this.systemQCResultDetailLabel = new ElveZa.ConsoleLabel();
			this.systemQCResultLabel = new ElveZa.ConsoleLabel();
			this.systemQCLastRunDetailLabel = new ElveZa.ConsoleLabel();
			this.systemQCLastRunLabel = new ElveZa.ConsoleLabel();
			this.systemCheckIndicator = new System.Windows.Forms.PictureBox();
			this.sequenceSystemCheckCheckBox = new ElveZa.ConsoleCheckBox();
			this.systemCheckLabel = new ElveZa.ConsoleLabel();
			this.systemCheckLogo = new System.Windows.Forms.PictureBox();
			this.instrumentSetupPanel = new System.Windows.Forms.Panel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.sequenceSampleTuneCheckBox = new ElveZa.ConsoleCheckBox();
			this.instrumentTuneCheckDateText = new ElveZa.ConsoleLabel();
			this.sourceTuneDateLabel = new ElveZa.ConsoleLabel();
			this.instrumentSetupFileLabel = new ElveZa.ConsoleLabel();
			this.sequencePreChecksSetupCheckBox = new ElveZa.ConsoleCheckBox();
			this.instrumentSetupDateText = new ElveZa.ConsoleLabel();
			this.sourceTuneLabel = new ElveZa.ConsoleLabel();
			this.instrumentSetupFileText = new ElveZa.ConsoleLabel();
			this.sourceTuneCheckDateText = new ElveZa.ConsoleLabel();
			this.sourceTuneIndicator = new System.Windows.Forms.PictureBox();
			this.sourceTuneCheckFileText = new ElveZa.ConsoleLabel();
			this.tuneLogo = new System.Windows.Forms.PictureBox();
			this.sourceTuneFileLabel = new ElveZa.ConsoleLabel();
			this.instrumentSetupIndicator = new System.Windows.Forms.PictureBox();
			this.calibrateLogo = new System.Windows.Forms.PictureBox();
			this.instrumentSetupLabel = new ElveZa.ConsoleLabel();
			this.sequenceInstrumentSetupCheckBox = new ElveZa.ConsoleCheckBox();
			this.resolutionStatusText = new ElveZa.ConsoleLabel();
			this.resolutionProgressBar = new System.Windows.Forms.ProgressBar();
			this.developMethodPanel = new System.Windows.Forms.Panel();
			this.sequenceMethodDeveloperCheckBox = new ElveZa.ConsoleCheckBox();
			this.developMethodIndicator = new System.Windows.Forms.PictureBox();
			this.developMethodLabel = new ElveZa.ConsoleLabel();
			this.developMethodLogo = new System.Windows.Forms.PictureBox();
			this.msNotReadyText = new ElveZa.ConsoleLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ledPanel = new ElveZa.ConsolePanel();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.power = new ElveZa.ConsoleLabel();
			this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
			this.operate = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
			this.consolePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.systemCheckPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.systemQCResultDetailLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCResultLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunDetailLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSystemCheckCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckLogo)).BeginInit();
			this.instrumentSetupPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSampleTuneCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentTuneCheckDateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneDateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupFileLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequencePreChecksSetupCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupDateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupFileText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneCheckDateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneCheckFileText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneFileLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrateLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceInstrumentSetupCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionStatusText)).BeginInit();
			this.developMethodPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sequenceMethodDeveloperCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.msNotReadyText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// alarmText
			// 
			this.alarmText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlue;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.ForeColor = System.Drawing.Color.Red;
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.alarmText.Offline = false;
			this.alarmText.WordWrap = false;
			// 
			// stateText
			// 
			this.stateText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = System.Drawing.Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.stateText.Offline = false;
			this.stateText.WordWrap = false;
			// 
			// consolePanel1
			// 
			this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.StandardBlack;
			this.consolePanel1.Controls.Add(this.logoPictureBox);
			this.consolePanel1.Controls.Add(this.systemCheckPanel);
			this.consolePanel1.Controls.Add(this.instrumentSetupPanel);
			this.consolePanel1.Controls.Add(this.resolutionStatusText);
			this.consolePanel1.Controls.Add(this.resolutionProgressBar);
			this.consolePanel1.Controls.Add(this.developMethodPanel);
			this.consolePanel1.Controls.Add(this.msNotReadyText);
			this.consolePanel1.Exclusive = false;
			resources.ApplyResources(this.consolePanel1, "consolePanel1");
			this.consolePanel1.ForeColor = System.Drawing.Color.Red;
			this.consolePanel1.Name = "consolePanel1";
			this.consolePanel1.Offline = false;
			this.consolePanel1.RoundedCorners = true;
			// 
			// logoPictureBox
			// 
			resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.TabStop = false;
			// 
			// systemCheckPanel
			// 
			this.systemCheckPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemCheckPanel.Controls.Add(this.systemQCResultDetailLabel);
			this.systemCheckPanel.Controls.Add(this.systemQCResultLabel);
			this.systemCheckPanel.Controls.Add(this.systemQCLastRunDetailLabel);
			this.systemCheckPanel.Controls.Add(this.systemQCLastRunLabel);
			this.systemCheckPanel.Controls.Add(this.systemCheckIndicator);
			this.systemCheckPanel.Controls.Add(this.sequenceSystemCheckCheckBox);
			this.systemCheckPanel.Controls.Add(this.systemCheckLabel);
			this.systemCheckPanel.Controls.Add(this.systemCheckLogo);
			resources.ApplyResources(this.systemCheckPanel, "systemCheckPanel");
			this.systemCheckPanel.Name = "systemCheckPanel";
			// 
			// systemQCResultDetailLabel
			// 
			this.systemQCResultDetailLabel.AutoEllipsis = true;
			this.systemQCResultDetailLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemQCResultDetailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.systemQCResultDetailLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.systemQCResultDetailLabel.DecimalPlaces = -1;
			this.systemQCResultDetailLabel.Exclusive = false;
			resources.ApplyResources(this.systemQCResultDetailLabel, "systemQCResultDetailLabel");
			this.systemQCResultDetailLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.systemQCResultDetailLabel.Name = "systemQCResultDetailLabel";
			this.systemQCResultDetailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.systemQCResultDetailLabel.Offline = false;
			this.systemQCResultDetailLabel.WordWrap = false;
			// 
			// systemQCResultLabel
			// 
			this.systemQCResultLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemQCResultLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.systemQCResultLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.systemQCResultLabel.DecimalPlaces = -1;
			this.systemQCResultLabel.Exclusive = false;
			resources.ApplyResources(this.systemQCResultLabel, "systemQCResultLabel");
			this.systemQCResultLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.systemQCResultLabel.Name = "systemQCResultLabel";
			this.systemQCResultLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.systemQCResultLabel.Offline = false;
			this.systemQCResultLabel.WordWrap = false;
			// 
			// systemQCLastRunDetailLabel
			// 
			this.systemQCLastRunDetailLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemQCLastRunDetailLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.systemQCLastRunDetailLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.systemQCLastRunDetailLabel.DecimalPlaces = -1;
			this.systemQCLastRunDetailLabel.Exclusive = false;
			resources.ApplyResources(this.systemQCLastRunDetailLabel, "systemQCLastRunDetailLabel");
			this.systemQCLastRunDetailLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.systemQCLastRunDetailLabel.Name = "systemQCLastRunDetailLabel";
			this.systemQCLastRunDetailLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.systemQCLastRunDetailLabel.Offline = false;
			this.systemQCLastRunDetailLabel.WordWrap = false;
			// 
			// systemQCLastRunLabel
			// 
			this.systemQCLastRunLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemQCLastRunLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.systemQCLastRunLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.systemQCLastRunLabel.DecimalPlaces = -1;
			this.systemQCLastRunLabel.Exclusive = false;
			resources.ApplyResources(this.systemQCLastRunLabel, "systemQCLastRunLabel");
			this.systemQCLastRunLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.systemQCLastRunLabel.Name = "systemQCLastRunLabel";
			this.systemQCLastRunLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.systemQCLastRunLabel.Offline = false;
			this.systemQCLastRunLabel.WordWrap = false;
			// 
			// systemCheckIndicator
			// 
			resources.ApplyResources(this.systemCheckIndicator, "systemCheckIndicator");
			this.systemCheckIndicator.Name = "systemCheckIndicator";
			this.systemCheckIndicator.TabStop = false;
			// 
			// sequenceSystemCheckCheckBox
			// 
			this.sequenceSystemCheckCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sequenceSystemCheckCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sequenceSystemCheckCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sequenceSystemCheckCheckBox.Exclusive = false;
			resources.ApplyResources(this.sequenceSystemCheckCheckBox, "sequenceSystemCheckCheckBox");
			this.sequenceSystemCheckCheckBox.ForeColor = System.Drawing.Color.SlateGray;
			this.sequenceSystemCheckCheckBox.HasError = false;
			this.sequenceSystemCheckCheckBox.Name = "sequenceSystemCheckCheckBox";
			this.sequenceSystemCheckCheckBox.Offline = false;
			this.sequenceSystemCheckCheckBox.TabStop = false;
			this.sequenceSystemCheckCheckBox.ToolTip = "";
			this.sequenceSystemCheckCheckBox.UseVisualStyleBackColor = false;
			this.sequenceSystemCheckCheckBox.CheckedChanged += new System.EventHandler(this.sequenceSystemCheck_CheckedChanged);
			// 
			// systemCheckLabel
			// 
			this.systemCheckLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.systemCheckLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.systemCheckLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.systemCheckLabel.DecimalPlaces = -1;
			this.systemCheckLabel.Exclusive = false;
			resources.ApplyResources(this.systemCheckLabel, "systemCheckLabel");
			this.systemCheckLabel.ForeColor = System.Drawing.Color.Navy;
			this.systemCheckLabel.Name = "systemCheckLabel";
			this.systemCheckLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.systemCheckLabel.Offline = false;
			this.systemCheckLabel.WordWrap = false;
			// 
			// systemCheckLogo
			// 
			resources.ApplyResources(this.systemCheckLogo, "systemCheckLogo");
			this.systemCheckLogo.Name = "systemCheckLogo";
			this.systemCheckLogo.TabStop = false;
			this.toolTip.SetToolTip(this.systemCheckLogo, resources.GetString("systemCheckLogo.ToolTip"));
			// 
			// instrumentSetupPanel
			// 
			this.instrumentSetupPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSetupPanel.Controls.Add(this.consoleLabel1);
			this.instrumentSetupPanel.Controls.Add(this.sequenceSampleTuneCheckBox);
			this.instrumentSetupPanel.Controls.Add(this.instrumentTuneCheckDateText);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneDateLabel);
			this.instrumentSetupPanel.Controls.Add(this.instrumentSetupFileLabel);
			this.instrumentSetupPanel.Controls.Add(this.sequencePreChecksSetupCheckBox);
			this.instrumentSetupPanel.Controls.Add(this.instrumentSetupDateText);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneLabel);
			this.instrumentSetupPanel.Controls.Add(this.instrumentSetupFileText);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneCheckDateText);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneIndicator);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneCheckFileText);
			this.instrumentSetupPanel.Controls.Add(this.tuneLogo);
			this.instrumentSetupPanel.Controls.Add(this.sourceTuneFileLabel);
			this.instrumentSetupPanel.Controls.Add(this.instrumentSetupIndicator);
			this.instrumentSetupPanel.Controls.Add(this.calibrateLogo);
			this.instrumentSetupPanel.Controls.Add(this.instrumentSetupLabel);
			this.instrumentSetupPanel.Controls.Add(this.sequenceInstrumentSetupCheckBox);
			resources.ApplyResources(this.instrumentSetupPanel, "instrumentSetupPanel");
			this.instrumentSetupPanel.Name = "instrumentSetupPanel";
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// sequenceSampleTuneCheckBox
			// 
			this.sequenceSampleTuneCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sequenceSampleTuneCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sequenceSampleTuneCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sequenceSampleTuneCheckBox.Exclusive = false;
			resources.ApplyResources(this.sequenceSampleTuneCheckBox, "sequenceSampleTuneCheckBox");
			this.sequenceSampleTuneCheckBox.ForeColor = System.Drawing.Color.SlateGray;
			this.sequenceSampleTuneCheckBox.HasError = false;
			this.sequenceSampleTuneCheckBox.Name = "sequenceSampleTuneCheckBox";
			this.sequenceSampleTuneCheckBox.Offline = false;
			this.sequenceSampleTuneCheckBox.TabStop = false;
			this.sequenceSampleTuneCheckBox.ToolTip = "";
			this.sequenceSampleTuneCheckBox.UseVisualStyleBackColor = false;
			this.sequenceSampleTuneCheckBox.CheckedChanged += new System.EventHandler(this.sequenceSampleTune_CheckedChanged);
			// 
			// instrumentTuneCheckDateText
			// 
			this.instrumentTuneCheckDateText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentTuneCheckDateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.instrumentTuneCheckDateText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.instrumentTuneCheckDateText.DecimalPlaces = -1;
			this.instrumentTuneCheckDateText.Exclusive = false;
			resources.ApplyResources(this.instrumentTuneCheckDateText, "instrumentTuneCheckDateText");
			this.instrumentTuneCheckDateText.ForeColor = System.Drawing.Color.SlateGray;
			this.instrumentTuneCheckDateText.Name = "instrumentTuneCheckDateText";
			this.instrumentTuneCheckDateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.instrumentTuneCheckDateText.Offline = false;
			this.instrumentTuneCheckDateText.WordWrap = false;
			// 
			// sourceTuneDateLabel
			// 
			this.sourceTuneDateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sourceTuneDateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sourceTuneDateLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sourceTuneDateLabel.DecimalPlaces = -1;
			this.sourceTuneDateLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTuneDateLabel, "sourceTuneDateLabel");
			this.sourceTuneDateLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTuneDateLabel.Name = "sourceTuneDateLabel";
			this.sourceTuneDateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.sourceTuneDateLabel.Offline = false;
			this.sourceTuneDateLabel.WordWrap = false;
			// 
			// instrumentSetupFileLabel
			// 
			this.instrumentSetupFileLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSetupFileLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.instrumentSetupFileLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.instrumentSetupFileLabel.DecimalPlaces = -1;
			this.instrumentSetupFileLabel.Exclusive = false;
			resources.ApplyResources(this.instrumentSetupFileLabel, "instrumentSetupFileLabel");
			this.instrumentSetupFileLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.instrumentSetupFileLabel.Name = "instrumentSetupFileLabel";
			this.instrumentSetupFileLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.instrumentSetupFileLabel.Offline = false;
			this.instrumentSetupFileLabel.WordWrap = false;
			// 
			// sequencePreChecksSetupCheckBox
			// 
			this.sequencePreChecksSetupCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sequencePreChecksSetupCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sequencePreChecksSetupCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.sequencePreChecksSetupCheckBox.Exclusive = false;
			resources.ApplyResources(this.sequencePreChecksSetupCheckBox, "sequencePreChecksSetupCheckBox");
			this.sequencePreChecksSetupCheckBox.ForeColor = System.Drawing.Color.Navy;
			this.sequencePreChecksSetupCheckBox.HasError = false;
			this.sequencePreChecksSetupCheckBox.Name = "sequencePreChecksSetupCheckBox";
			this.sequencePreChecksSetupCheckBox.Offline = false;
			this.sequencePreChecksSetupCheckBox.TabStop = false;
			this.sequencePreChecksSetupCheckBox.ToolTip = "";
			this.sequencePreChecksSetupCheckBox.UseVisualStyleBackColor = false;
			this.sequencePreChecksSetupCheckBox.CheckedChanged += new System.EventHandler(this.sequencePreChecks_CheckedChanged);
			// 
			// instrumentSetupDateText
			// 
			this.instrumentSetupDateText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSetupDateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.instrumentSetupDateText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.instrumentSetupDateText.DecimalPlaces = -1;
			this.instrumentSetupDateText.Exclusive = false;
			resources.ApplyResources(this.instrumentSetupDateText, "instrumentSetupDateText");
			this.instrumentSetupDateText.ForeColor = System.Drawing.Color.SlateGray;
			this.instrumentSetupDateText.Name = "instrumentSetupDateText";
			this.instrumentSetupDateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.instrumentSetupDateText.Offline = false;
			this.instrumentSetupDateText.WordWrap = false;
			// 
			// sourceTuneLabel
			// 
			this.sourceTuneLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sourceTuneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sourceTuneLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.sourceTuneLabel.DecimalPlaces = -1;
			this.sourceTuneLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTuneLabel, "sourceTuneLabel");
			this.sourceTuneLabel.ForeColor = System.Drawing.Color.Navy;
			this.sourceTuneLabel.Name = "sourceTuneLabel";
			this.sourceTuneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.sourceTuneLabel.Offline = false;
			this.sourceTuneLabel.WordWrap = false;
			// 
			// instrumentSetupFileText
			// 
			this.instrumentSetupFileText.AutoEllipsis = true;
			this.instrumentSetupFileText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSetupFileText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.instrumentSetupFileText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.instrumentSetupFileText.DecimalPlaces = -1;
			this.instrumentSetupFileText.Exclusive = false;
			resources.ApplyResources(this.instrumentSetupFileText, "instrumentSetupFileText");
			this.instrumentSetupFileText.ForeColor = System.Drawing.Color.SlateGray;
			this.instrumentSetupFileText.Name = "instrumentSetupFileText";
			this.instrumentSetupFileText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.instrumentSetupFileText.Offline = false;
			this.instrumentSetupFileText.WordWrap = false;
			// 
			// sourceTuneCheckDateText
			// 
			this.sourceTuneCheckDateText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sourceTuneCheckDateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sourceTuneCheckDateText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sourceTuneCheckDateText.DecimalPlaces = -1;
			this.sourceTuneCheckDateText.Exclusive = false;
			resources.ApplyResources(this.sourceTuneCheckDateText, "sourceTuneCheckDateText");
			this.sourceTuneCheckDateText.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTuneCheckDateText.Name = "sourceTuneCheckDateText";
			this.sourceTuneCheckDateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.sourceTuneCheckDateText.Offline = false;
			this.sourceTuneCheckDateText.WordWrap = false;
			// 
			// sourceTuneIndicator
			// 
			resources.ApplyResources(this.sourceTuneIndicator, "sourceTuneIndicator");
			this.sourceTuneIndicator.Name = "sourceTuneIndicator";
			this.sourceTuneIndicator.TabStop = false;
			// 
			// sourceTuneCheckFileText
			// 
			this.sourceTuneCheckFileText.AutoEllipsis = true;
			this.sourceTuneCheckFileText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sourceTuneCheckFileText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sourceTuneCheckFileText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sourceTuneCheckFileText.DecimalPlaces = -1;
			this.sourceTuneCheckFileText.Exclusive = false;
			resources.ApplyResources(this.sourceTuneCheckFileText, "sourceTuneCheckFileText");
			this.sourceTuneCheckFileText.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTuneCheckFileText.Name = "sourceTuneCheckFileText";
			this.sourceTuneCheckFileText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.sourceTuneCheckFileText.Offline = false;
			this.sourceTuneCheckFileText.WordWrap = false;
			// 
			// tuneLogo
			// 
			resources.ApplyResources(this.tuneLogo, "tuneLogo");
			this.tuneLogo.Name = "tuneLogo";
			this.tuneLogo.TabStop = false;
			this.toolTip.SetToolTip(this.tuneLogo, resources.GetString("tuneLogo.ToolTip"));
			// 
			// sourceTuneFileLabel
			// 
			this.sourceTuneFileLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sourceTuneFileLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sourceTuneFileLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sourceTuneFileLabel.DecimalPlaces = -1;
			this.sourceTuneFileLabel.Exclusive = false;
			resources.ApplyResources(this.sourceTuneFileLabel, "sourceTuneFileLabel");
			this.sourceTuneFileLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTuneFileLabel.Name = "sourceTuneFileLabel";
			this.sourceTuneFileLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.sourceTuneFileLabel.Offline = false;
			this.sourceTuneFileLabel.WordWrap = false;
			// 
			// instrumentSetupIndicator
			// 
			resources.ApplyResources(this.instrumentSetupIndicator, "instrumentSetupIndicator");
			this.instrumentSetupIndicator.Name = "instrumentSetupIndicator";
			this.instrumentSetupIndicator.TabStop = false;
			// 
			// calibrateLogo
			// 
			resources.ApplyResources(this.calibrateLogo, "calibrateLogo");
			this.calibrateLogo.Name = "calibrateLogo";
			this.calibrateLogo.TabStop = false;
			this.toolTip.SetToolTip(this.calibrateLogo, resources.GetString("calibrateLogo.ToolTip"));
			// 
			// instrumentSetupLabel
			// 
			this.instrumentSetupLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSetupLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.instrumentSetupLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.instrumentSetupLabel.DecimalPlaces = -1;
			this.instrumentSetupLabel.Exclusive = false;
			resources.ApplyResources(this.instrumentSetupLabel, "instrumentSetupLabel");
			this.instrumentSetupLabel.ForeColor = System.Drawing.Color.Navy;
			this.instrumentSetupLabel.Name = "instrumentSetupLabel";
			this.instrumentSetupLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.instrumentSetupLabel.Offline = false;
			this.instrumentSetupLabel.WordWrap = false;
			// 
			// sequenceInstrumentSetupCheckBox
			// 
			this.sequenceInstrumentSetupCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sequenceInstrumentSetupCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sequenceInstrumentSetupCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sequenceInstrumentSetupCheckBox.Exclusive = false;
			resources.ApplyResources(this.sequenceInstrumentSetupCheckBox, "sequenceInstrumentSetupCheckBox");
			this.sequenceInstrumentSetupCheckBox.ForeColor = System.Drawing.Color.SlateGray;
			this.sequenceInstrumentSetupCheckBox.HasError = false;
			this.sequenceInstrumentSetupCheckBox.Name = "sequenceInstrumentSetupCheckBox";
			this.sequenceInstrumentSetupCheckBox.Offline = false;
			this.sequenceInstrumentSetupCheckBox.TabStop = false;
			this.sequenceInstrumentSetupCheckBox.ToolTip = "";
			this.sequenceInstrumentSetupCheckBox.UseVisualStyleBackColor = false;
			this.sequenceInstrumentSetupCheckBox.CheckedChanged += new System.EventHandler(this.sequenceInstrumentSetup_CheckedChanged);
			// 
			// resolutionStatusText
			// 
			this.resolutionStatusText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resolutionStatusText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.resolutionStatusText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.resolutionStatusText.DecimalPlaces = -1;
			this.resolutionStatusText.Exclusive = false;
			resources.ApplyResources(this.resolutionStatusText, "resolutionStatusText");
			this.resolutionStatusText.ForeColor = System.Drawing.Color.SlateGray;
			this.resolutionStatusText.Name = "resolutionStatusText";
			this.resolutionStatusText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.resolutionStatusText.Offline = false;
			this.resolutionStatusText.WordWrap = false;
			// 
			// resolutionProgressBar
			// 
			resources.ApplyResources(this.resolutionProgressBar, "resolutionProgressBar");
			this.resolutionProgressBar.Name = "resolutionProgressBar";
			// 
			// developMethodPanel
			// 
			this.developMethodPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.developMethodPanel.Controls.Add(this.sequenceMethodDeveloperCheckBox);
			this.developMethodPanel.Controls.Add(this.developMethodIndicator);
			this.developMethodPanel.Controls.Add(this.developMethodLabel);
			this.developMethodPanel.Controls.Add(this.developMethodLogo);
			resources.ApplyResources(this.developMethodPanel, "developMethodPanel");
			this.developMethodPanel.Name = "developMethodPanel";
			// 
			// sequenceMethodDeveloperCheckBox
			// 
			this.sequenceMethodDeveloperCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sequenceMethodDeveloperCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.sequenceMethodDeveloperCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.sequenceMethodDeveloperCheckBox.Exclusive = false;
			resources.ApplyResources(this.sequenceMethodDeveloperCheckBox, "sequenceMethodDeveloperCheckBox");
			this.sequenceMethodDeveloperCheckBox.ForeColor = System.Drawing.Color.SlateGray;
			this.sequenceMethodDeveloperCheckBox.HasError = false;
			this.sequenceMethodDeveloperCheckBox.Name = "sequenceMethodDeveloperCheckBox";
			this.sequenceMethodDeveloperCheckBox.Offline = false;
			this.sequenceMethodDeveloperCheckBox.TabStop = false;
			this.sequenceMethodDeveloperCheckBox.ToolTip = "";
			this.sequenceMethodDeveloperCheckBox.UseVisualStyleBackColor = false;
			this.sequenceMethodDeveloperCheckBox.CheckedChanged += new System.EventHandler(this.sequenceMethodDeveloperCheckBox_CheckedChanged);
			// 
			// developMethodIndicator
			// 
			resources.ApplyResources(this.developMethodIndicator, "developMethodIndicator");
			this.developMethodIndicator.Name = "developMethodIndicator";
			this.developMethodIndicator.TabStop = false;
			// 
			// developMethodLabel
			// 
			this.developMethodLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.developMethodLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.developMethodLabel.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderBlack;
			this.developMethodLabel.DecimalPlaces = -1;
			this.developMethodLabel.Exclusive = false;
			resources.ApplyResources(this.developMethodLabel, "developMethodLabel");
			this.developMethodLabel.ForeColor = System.Drawing.Color.Navy;
			this.developMethodLabel.Name = "developMethodLabel";
			this.developMethodLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.developMethodLabel.Offline = false;
			this.developMethodLabel.WordWrap = false;
			// 
			// developMethodLogo
			// 
			resources.ApplyResources(this.developMethodLogo, "developMethodLogo");
			this.developMethodLogo.Name = "developMethodLogo";
			this.developMethodLogo.TabStop = false;
			this.toolTip.SetToolTip(this.developMethodLogo, resources.GetString("developMethodLogo.ToolTip"));
			// 
			// msNotReadyText
			// 
			this.msNotReadyText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.msNotReadyText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.msNotReadyText.ConsoleFontStyle = ElveZa.FontStyleType.SubheaderSilver;
			this.msNotReadyText.DecimalPlaces = -1;
			this.msNotReadyText.Exclusive = false;
			resources.ApplyResources(this.msNotReadyText, "msNotReadyText");
			this.msNotReadyText.ForeColor = System.Drawing.Color.SlateGray;
			this.msNotReadyText.Name = "msNotReadyText";
			this.msNotReadyText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.msNotReadyText.Offline = false;
			this.msNotReadyText.WordWrap = true;
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.StandardBlack;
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
			// power
			// 
			this.power.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.StandardLabel;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = System.Drawing.Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// operateStandbyLed
			// 
			resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
			this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
			this.operateStandbyLed.Name = "operateStandbyLed";
			// 
			// operate
			// 
			this.operate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.operate.ConsoleFontStyle = ElveZa.FontStyleType.StandardLabel;
			this.operate.DecimalPlaces = -1;
			this.operate.Exclusive = false;
			resources.ApplyResources(this.operate, "operate");
			this.operate.ForeColor = System.Drawing.Color.Navy;
			this.operate.Name = "operate";
			this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Numerical;
			this.operate.Offline = false;
			this.operate.WordWrap = false;
			// 
			// GetMSReadyForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.Controls.Add(this.consolePanel1);
			this.Controls.Add(this.alarmText);
			this.Controls.Add(this.stateText);
			this.Controls.Add(this.ledPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetMSReadyForm";
			this.Tag = "";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.GetMSReadyForm_Deactivate);
			this.Activated += new System.EventHandler(this.GetMSReadyForm_Activated);
			this.Load += new System.EventHandler(this.GetMSReadyForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
			this.consolePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.systemCheckPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.systemQCResultDetailLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCResultLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunDetailLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemQCLastRunLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSystemCheckCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemCheckLogo)).EndInit();
			this.instrumentSetupPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceSampleTuneCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentTuneCheckDateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneDateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupFileLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequencePreChecksSetupCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupDateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupFileText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneCheckDateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneCheckFileText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTuneFileLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrateLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSetupLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sequenceInstrumentSetupCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionStatusText)).EndInit();
			this.developMethodPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sequenceMethodDeveloperCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.developMethodLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.msNotReadyText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once on load and hides the whole system check panel when the remote does not
		/// support that step.
		/// </summary>
		private void GetMSReadyForm_Load(object sender, System.EventArgs e)
		{
			if (iRemoteMS != null)
			{
				systemCheckPanel.Visible = iRemoteMS.IsSystemCheckSupported();
			}
		}

		/// <summary>
		/// Polling pauses whenever the form loses activation.
		/// </summary>
		private void GetMSReadyForm_Deactivate(object sender, System.EventArgs e)
		{
			realtimeThread.EnableUpdates = false;
		}

		/// <summary>
		/// Called once just after the form load, then each time form gets focus
		/// </summary>
		private void GetMSReadyForm_Activated(object sender, System.EventArgs e)
		{
			// Activated fires on every focus gain, so the flag only records the first one.
			if (!initialized)
			{
				initialized = true;
			}
			// Polling resumes on each activation.
			realtimeThread.EnableUpdates = true;

			// Saves the previous help target into filename and keyword, then points F1 help at
			// this page.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), @"/MS_Console/IntelliStart.htm");																// Set new Help file in the Handler
		}

		/// <summary>
		/// Runs for the poller and returns the raw status XML string, or null if there is no remote
		/// or the read throws; the exception is logged and not rethrown, so a failed poll yields a
		/// null status.
		/// </summary>
		private void GetStatusThread(out object statusObject)
		{
			// The out value must be assigned on every path, and null tells DisplayStatusData to
			// take its offline branch.
			statusObject=null;

			try
			{
				if (iRemoteMS != null)
				{
					string statusXml = iRemoteMS.MSStatusXml;
					statusObject = statusXml;
				}
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// Called by RealTimeThread to display acquired data
		/// </summary>
		/// <param name="oStatusXml"></param>
		private void DisplayStatusData(object oStatusXml)
		{
			try
			{
				// Offline when either the global online flag or the remote's IsOnLine is false;
				// for example, global online with remote not online gives true.
				bool offline = !MSGlobals.isOnLine || !iRemoteMS.IsOnLine;
				// Both labels are cleared whenever the remote is online, so a recovered link
				// removes the error text on the next update.
				stateText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");
				alarmText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("alarmCommsErrorText");
				// The form's Offline also counts iRemoteMS.IsOffline, but the toolbar gets only
				// the comms-based flag.
				Offline = offline | iRemoteMS.IsOffline;		// setting property automatically enables/disables child controls
				toolbar.SetOffline("MS", offline);

				// Abstract the MS health states from the underlying MS XML
				MSGlobals.LedState ledState = MSGlobals.LedState.Offline;
				// Stay empty unless a translation ID lookup succeeds; SetMSHealth receives them as
				// they are.
				string readyText = "";
				string readyTip = "";

				// Only a non-null status with a live link is parsed; otherwise the else branch
				// passes true to the toolbar control helpers, the same value that isAcquiring
				// feeds them, disables Resolve and Sequence, and the LED state stays Offline.
				if ((oStatusXml != null) && !offline)
				{
					string statusXml = (string)oStatusXml;

					XmlDocument document = new XmlDocument();
					// Malformed XML throws into the outer catch, so that poll changes nothing
					// after the offline handling above.
					document.LoadXml(statusXml);

					// Each MSRoot["NAME"] returns null when that child element is missing, and
					// reading InnerText then throws into the outer catch, leaving this update half
					// applied.
					XmlNode MSRoot = document.DocumentElement;

					if (DataSystemCheck.IsEmpower())
					{
						// In Empower mode the setup object reconnects and reloads its reference
						// list on every online update.
						MSGlobals.intelliStartSetup.ConnectToEmpowerDB();
						MSGlobals.intelliStartSetup.SetReferenceList();
					}

					// Exact string match, so "True" or "1" read as not acquiring.
					bool isAcquiring = ("true" == MSRoot["ACQUIRING"].InnerText);
					MSGlobals.isAcquiring = isAcquiring;
					// Exclusive while acquiring, while the global online and exclusive flags are
					// both set, or while the remote is locked; for example, not acquiring, online,
					// not exclusive and locked gives true.
					bool exclusive = isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || iRemoteMS.IsLocked;
					Exclusive = exclusive;
					toolbar.SetExclusive("MS", exclusive);

					// Only the LedState element is read there.
					SetMSLeds(MSRoot);

					string newProjectPath = MSRoot["PROJECT_PATH"].InnerText;
					// Notifies the setup object only when the path really changes, not on every
					// poll.
					if (MSGlobals.ProjectPath != newProjectPath)
					{
						MSGlobals.ProjectPath = newProjectPath;
						MSGlobals.intelliStartSetup.ProjectPathChanged();
					}

					// The tune control always gets false here, so acquiring does not change it.
					MSGlobals.SetOperateControl(toolbar, isAcquiring);
					MSGlobals.SetGasControl(toolbar, isAcquiring);
					MSGlobals.SetCollisionGasControl(toolbar, isAcquiring);
					MSGlobals.SetTuneControl(toolbar, false);

					// The StopFlow button follows the pump state on every update.
					bool pumpFlowing = SystemParameters.ToBool("IsPumpFlowing");
					toolbar.EnableButton(MSToolBar.ToolButton.StopFlow ,pumpFlowing);

					string id = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;

					// figure out what function has just run, and how it ran
					string fnName = MSRoot["EXTERNAL_FN_NAME"].InnerText;
					string msStatus = MSRoot["EXTERNAL_FN_STATUS"].InnerText;
					string process_text = MSRoot["EXTERNAL_FN_TEXT"].InnerText;
					// Convert.ToInt32 throws on empty or non-numeric progress text, which drops
					// the rest of this update.
					int pct = Convert.ToInt32(MSRoot["EXTERNAL_FN_PROGRESS"].InnerText);
					// The process manager gets every poll's function name, status, text, percent
					// and health ID, whatever its own state.
					msProcessManager.Update(fnName, msStatus,process_text,pct,id);

					string consoleText = "";
					string repairFn = "";
					// Stays NONE unless the ID lookup succeeds, so an unknown ID never blocks
					// starting.
					SlStartErrorActions errorAction = SlStartErrorActions.NONE;
					// Lookups run in order consoleText, repairFn, errorAction, readyText,
					// readyTip; if one throws, values already read are kept and the rest stay at
					// their defaults.
					if (null != id && "" != id)
					{
						try
						{
							consoleText = Resources.GetICSEnumeration(id, "consoletext");
							repairFn = DiagnosticConfigAccessor.Instance().getRepairFn(id);
							errorAction = DiagnosticConfigAccessor.Instance().getSlStartErrorAction(id);
							readyText = Resources.GetICSEnumeration(id, "message");
							readyTip = Resources.GetICSEnumeration(id, "advice");
						}
						catch (Exception exception)
						{
							TraceLog.WriteException(exception);
						}
					}

					// Refreshes the file names and the system check last-run rows.
					SetInfoPanels(MSRoot);
					// "ready" maps to Standby and anything else to Operate; a remote reporting
					// IsOffline then overrides either to Offline.
					ledState = MSRoot["MS_HEALTH"].InnerText == "ready" ? MSGlobals.LedState.Standby : MSGlobals.LedState.Operate;
					ledState = iRemoteMS.IsOffline ? MSGlobals.LedState.Offline : ledState;

					// Ready text and console text come from the same ID, but this label switches
					// to the comms error when the remote is not online.
					msNotReadyText.TruncatedText = iRemoteMS.IsOnLine ? consoleText : Resources.GetString("consoleCommsErrorText");

					// monitor the tune files
					if (DataSystemCheck.IsEmpower())
					{
						// In Empower mode the watched paths come from MSGlobals; otherwise they
						// are the TUNE_FILE and CALIBRATION_FILE values from this status.
						tuneFileDateWatcher.SetFilename(MSGlobals.EmpowerIpr);
						calFileDateWatcher.SetFilename(MSGlobals.EmpowerCal);
					}
					else
					{
						tuneFileDateWatcher.SetFilename(MSRoot["TUNE_FILE"].InnerText);
						calFileDateWatcher.SetFilename(MSRoot["CALIBRATION_FILE"].InnerText);
					}

					// check for when ESCI mode changes, and update the check dates to be relevant to the ion mode
					if (ionMode != MSRoot["ION_MODE"].InnerText)
					{
						// Stored before SetTuneDates so the next poll with the same mode skips the
						// refresh; date changes in the files still reach it through
						// TuneFileDateChanged.
						ionMode = MSRoot["ION_MODE"].InnerText;
						SetTuneDates(ionMode);
					}

					// A BLOCK error action for the current health ID disables the start buttons
					// below.
					bool intelliStartDisabled = (SlStartErrorActions.BLOCK == errorAction);
					// While idle, pre-checks are enabled only when instrument setup or sample tune
					// is ticked, and sample tune only when system check or method developer is
					// ticked, matching manageSequenceOptions; while acquiring all five are
					// disabled.
					if (!isAcquiring)
					{
						sequenceInstrumentSetupCheckBox.Enabled = true;
						sequenceMethodDeveloperCheckBox.Enabled = true;
						sequencePreChecksSetupCheckBox.Enabled = (this.SequenceInstrumentSetup || this.SequenceSampleTune) ? true : false;
						sequenceSampleTuneCheckBox.Enabled = (this.SequenceSysCheck || this.SequenceMethodDeveloper) ? true : false;
						sequenceSystemCheckCheckBox.Enabled = true;
					}
					else
					{
						sequenceInstrumentSetupCheckBox.Enabled = false;
						sequenceMethodDeveloperCheckBox.Enabled = false;
						sequencePreChecksSetupCheckBox.Enabled = false;
						sequenceSampleTuneCheckBox.Enabled = false;
						sequenceSystemCheckCheckBox.Enabled = false;
					}

					// nothing is running and the failed function exists, so sequence button can stop
					bool repairFail = (msProcessManager.IsIdle() && ("ready" != MSRoot["MS_HEALTH"].InnerText) && (!((repairFn=="NONE") || (repairFn==""))));

					// The remote's own acquiring flag is used for the buttons, not the ACQUIRING
					// element parsed above.
					bool iRemoteIsAcquiring = iRemoteMS.IsAcquiring;

					// True only when system check is the sole ticked step; the pre-checks box does
					// not count.
					bool OnlyRunningSystemCheck = !this.SequenceInstrumentSetup && !this.SequenceSampleTune && !this.SequenceMethodDeveloper && this.SequenceSysCheck;

					EnableStartButtons(!intelliStartDisabled && !offline && ((!iRemoteIsAcquiring) || (iRemoteIsAcquiring && OnlyRunningSystemCheck)));
					// Example: remote acquiring with only system check ticked leaves Sequence
					// disabled but Resolve enabled.
					bool enableSequenceButton = (!offline && (!iRemoteIsAcquiring));
					bool enableResolveButton = (!offline && ((!iRemoteIsAcquiring) || (iRemoteIsAcquiring && OnlyRunningSystemCheck)));
					// repairFail becomes resolveFunctionAvail: the manager is idle, health is not
					// "ready", and a repair function other than "" or "NONE" exists.
					SetToolBarControls(toolbar, enableSequenceButton, enableResolveButton, repairFail, !intelliStartDisabled);

					// Shows a message box once when the flag turns "true", and again only after it
					// has cleared and been raised once more.
					bool systemQcError = (MSRoot["SYSTEM_QC_ERROR"].InnerText == "true");
					// Example: SYSTEM_QC_ERROR reading false, true, true, false, true over five
					// polls shows the box on the second and fifth only.
					bool showSystemQcError = systemQcError && !systemQcErrorShown;
					systemQcErrorShown = systemQcError;
					if (showSystemQcError)
					{
						MessageBox.Show(Resources.GetString("SystemQcRunError"), Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					// Cleared after every fully parsed online update.
					isInitializing = false;
				}
				else
				{
					// Offline or no status: the operate, gas, collision gas and tune controls get
					// the same true value that acquiring would give them.
					MSGlobals.SetOperateControl(toolbar, true);
					MSGlobals.SetGasControl(toolbar, true);
					MSGlobals.SetCollisionGasControl(toolbar, true);
					MSGlobals.SetTuneControl(toolbar, true);
					toolbar.EnableButton("Resolve", false);
					toolbar.EnableButton("Sequence", false);
				}

				// consolidate messages and LEDs to a detailed Health view
				SetMSHealth(ledState, readyText, readyTip);
			}
			catch(Exception exception)
			{
				// Any failure in the update is logged and the next poll tries again.
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// Raised by the tune watcher, maybe off the UI thread; if so the call goes through Invoke
		/// and reruns this method on the UI thread, and the caller waits until it finishes.
		/// </summary>
		private void TuneFileDateChanged(object source, IprDateChangeArgs e)
		{
			if(sourceTuneCheckDateText.InvokeRequired)
			{
				TuneFileDateChangedCallback dateChanged = new TuneFileDateChangedCallback(TuneFileDateChanged);
				this.Invoke(dateChanged, new object[] {source, e});
			}
			else
			{
				// Both check dates are read again for the ion mode from the last status.
				SetTuneDates(ionMode);
			}
		}

		/// <summary>
		/// Looks up the watcher's per-mode metadata under the parameter-file mode key; a date equal
		/// to DateTime.MinValue counts as no date and shows the not-applicable text.
		/// </summary>
		private void SetTuneDates(string ionMode)
		{
			string mode = ParamFileIonMode(ionMode);

			// A mode with no metadata, including the starting empty mode, sets both dates to not
			// applicable.
			if (tuneFileDateWatcher.AutoTuneMetaData.ContainsKey(mode))
			{
				AutoTuneMetaDataElement metaData = (AutoTuneMetaDataElement) tuneFileDateWatcher.AutoTuneMetaData[mode];
				instrumentTuneCheckDateText.Text = (metaData.instrumentTuneDate > DateTime.MinValue) ? metaData.instrumentTuneDate.ToLongDateString() : Resources.GetString("CheckDate_NotApplicable");
				sourceTuneCheckDateText.Text = (metaData.sourceTuneDate > DateTime.MinValue) ? metaData.sourceTuneDate.ToLongDateString() : Resources.GetString("CheckDate_NotApplicable");
			}
			else
			{
				instrumentTuneCheckDateText.Text = Resources.GetString("CheckDate_NotApplicable");
				sourceTuneCheckDateText.Text = Resources.GetString("CheckDate_NotApplicable");
			}
		}

		/// <summary>
		/// Upper-cases the mode and maps the four combined-source names to parameter-file keys; for
		/// example "esci+" becomes "DualESCI+", while "ES+" is returned unchanged as "ES+".
		/// </summary>
		private string ParamFileIonMode(string mode)
		{
			string ret;

			// Comparisons below work on the upper-case form, so an unmapped mode also comes back
			// upper-cased.
			mode = mode.ToUpper();

			if (mode == "ESCI+")
			{
				ret = "DualESCI+";
			}
			else if (mode == "ESCI-")
			{
				ret = "DualESCI-";
			}
			else if (mode == "APPI+/APCI+")
			{
				ret = "DualAPPI+";
			}
			else if (mode == "APPI-/APCI-")
			{
				ret = "DualAPPI-";
			}
			else
			{
				ret = mode;
			}

			return ret;
		}

		/// <summary>
		/// Same marshalling as TuneFileDateChanged, through a label's InvokeRequired and the form's
		/// Invoke.
		/// </summary>
		private void CalFileDateChanged(object source, CalDateChangeArgs e)
		{
			if(instrumentSetupDateText.InvokeRequired)
			{
				CalFileDateChangedCallback dateChanged = new CalFileDateChangedCallback(CalFileDateChanged);
				this.Invoke(dateChanged, new object[] {source, e});
			}
			else
			{
				// The watcher's checkedDate goes straight to the label; DateTime.MinValue means
				// not applicable.
				instrumentSetupDateText.Text = (e.checkedDate > DateTime.MinValue) ? e.checkedDate.ToLongDateString() : Resources.GetString("CheckDate_NotApplicable");
			}
		}

		/// <summary>
		/// Display dynamic file and date info in the info panels
		/// </summary>
		private void SetInfoPanels(XmlNode MSRoot)
		{
			// Both names come from the status XML even in Empower mode, where the watchers use the
			// MSGlobals paths instead.
			string sourceFile = MSRoot["TUNE_FILE"].InnerText;
			string instrFile = MSRoot["CALIBRATION_FILE"].InnerText;

			string sourceToolTip = Resources.GetString("getMSReadyInfoPanelToolTipTuneFile") + " " + sourceFile;
			string instrToolTip = Resources.GetString("getMSReadyInfoPanelToolTipCalFile") + " " + instrFile;

			// The label shows the name only, e.g. "C:\Tune\std.ipr" shows "std", and the tooltip
			// carries the full path.
			sourceTuneCheckFileText.Text = Path.GetFileNameWithoutExtension(sourceFile);
			toolTip.SetToolTip(sourceTuneCheckFileText, sourceToolTip);
			instrumentSetupFileText.Text = Path.GetFileNameWithoutExtension(instrFile);
			toolTip.SetToolTip(instrumentSetupFileText, instrToolTip);

			// Runs on every online poll, so the registry is read once per update.
			UpdateSysCheckLastRunDetail();
		}

		private void UpdateSysCheckLastRunDetail()
		{
			// In Empower mode the four last-run rows are always hidden and the registry is not
			// read.
			if(DataSystemCheck.IsEmpower())
			{
				systemQCLastRunLabel.Visible = false;
				systemQCLastRunDetailLabel.Visible = false;
				systemQCResultLabel.Visible = false;
				systemQCResultDetailLabel.Visible = false;
				return;
			}
			// HKEY_LOCAL_MACHINE path, also passed to RegistryQWordAccess below for the run time.
			const string SYSTEM_CHECK_KEY = @"Software\Velrevel\SystemCheck";
			// LastPassed defaults to -1 when absent, and any negative value hides the last-run
			// rows. 0 shows Failed, and any other non-negative value shows Passed. The key is
			// opened read-only, and a missing key reads as -1.
			int lastPassed = -1;
			using (RegistryKey sysCheckConfiguration = Registry.LocalMachine.OpenSubKey(SYSTEM_CHECK_KEY))
			{
				if (sysCheckConfiguration != null)
				{
					// The value is converted with Convert.ToInt32, so a non-numeric string throws
					// out of this method and into DisplayStatusData's catch.
					lastPassed = Convert.ToInt32(sysCheckConfiguration.GetValue("LastPassed","-1"));
				}
			}
			if(lastPassed >= 0)
			{
				this.systemQCLastRunLabel.Visible = true;
				this.systemQCLastRunDetailLabel.Visible = true;
				this.systemQCResultLabel.Visible = true;
				this.systemQCResultDetailLabel.Visible = true;
				// LastRunTime is read as a QWORD file time from the same key.
				DateTime localTime = RegistryQWordAccess.ReadFileTimeAsQWORD(SYSTEM_CHECK_KEY, "LastRunTime");
				if(lastPassed != 0)
				{
					this.systemQCResultDetailLabel.Text = Resources.GetString("Passed");
				}
				else
				{
					this.systemQCResultDetailLabel.Text = Resources.GetString("Failed");
				}
				// Shown as long date, a dash, then short time.
				this.systemQCLastRunDetailLabel.Text = localTime.ToLongDateString() + " - " + localTime.ToShortTimeString();
			}
			else
			{
				this.systemQCLastRunLabel.Visible = false;
				this.systemQCLastRunDetailLabel.Visible = false;
				this.systemQCResultLabel.Visible = false;
				this.systemQCResultDetailLabel.Visible = false;
			}
		}

		/// <summary>
		/// Skipped entirely when logging is disabled; the writer uses the global MSGlobals.RemoteMS
		/// context and name rather than the iRemoteMS field.
		/// </summary>
		private void Log(string Message)
		{
			if (!MSGlobals.LoggingDisabled())
			{
				LogWriter logWriter = new LogWriter(MSGlobals.RemoteMS.GetContext());
				logWriter.Diagnostic("IntelliStart", MSGlobals.RemoteMS.MSName, Message);
			}
		}

		//===========================================================================
		/// <summary>
		/// Show the MS health state text
		/// </summary>
		//===========================================================================
		private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
		{
			// Checks the global remote, not the field; an offline remote replaces whatever health
			// text was prepared.
			if (MSGlobals.RemoteMS.IsOffline)
			{
				stateText.Text = targetOfflineText;
				return;
			}
			// readyText is empty when there was no translation ID or its lookup failed, so the
			// label clears.
			stateText.Text = readyText;
		}

		private void OnHelpAbout(object sender, System.EventArgs e)
		{
			// Opens the about box modally.
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}

		private void statusLed_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Determine whether the menu item is available - only if MS Online
		/// </summary>
		private void MenuItemAvailable(object sender, System.EventArgs e)
		{
			// In simulation the item is always enabled; otherwise it follows the remote's
			// IsAvailable on each menu Update.
			if (Globals.Simulation)
			{
				(sender as MenuCommand).Enabled = true;
			}
			else
			{
				(sender as MenuCommand).Enabled = iRemoteMS.IsAvailable;
			}
        }

		/// <summary>
		/// Update handler that enables the item only while isInitializing is set.
		/// </summary>
		private void troubleshootMinimizeInit_Update(object sender, System.EventArgs e)
		{
			(sender as MenuCommand).Enabled = isInitializing;
		}

		/// <summary>
		/// Add toolbar with the MS control buttons to the form
		/// </summary>
		/// <param name="f"></param>
		/// <returns></returns>
		public MSToolBar AddToolbar(System.Windows.Forms.Form f)
		{
			MSToolBar result;

			// Assembly name passed to MSToolBar.LoadBitmap to find each embedded image.
			const string TOOL_ASSEMBLY = "ElveZa.MSDetector";

			// Define Bitmap resources for each button
			Bitmap[] operateButtonBitmaps = new Bitmap[]{MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.OperateOffTool_large.gif"),
 															MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.OperateOnTool_large.gif")};

			// Index 0 is the off image and index 1 the on image.
			Bitmap[] gasButtonBitmaps = new Bitmap[]{MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.GasOffTool_large.gif"),
															 MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.GasOnTool_large.gif")};

			// Collision gas reuses the gas images.
			Bitmap[] collisionGasButtonBitmaps = new Bitmap[]{MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.GasOffTool_large.gif"),
				MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.GasOnTool_large.gif")};

			Bitmap[] tuneButtonBitmaps = new Bitmap[] {MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.TuneTool_large.gif")};

			// Index 0 is Resolve and index 1 Stop; SetResolveControl picks by running ? 1 : 0.
			Bitmap[] systemInitButtonBitmaps = new Bitmap [] {MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.ResolveTool_large.gif"),
																  MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.StopTool_large.gif")};

			// Same layout for Sequence: index 0 start, index 1 stop.
			Bitmap[] sequenceButtonBitmaps = new Bitmap [] {MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.Start.gif"),
																MSToolBar.LoadBitmap(TOOL_ASSEMBLY, "ElveZa.Images.StopTool_large.gif")};

			// The toolbar takes the form's current size.
			result = new MSToolBar(Size, new MSToolBar.ToolButton[1]);
			// Separator and ReturnHome are added only when the system style is not LcdUltima.
			if (Globals.systemStyle.Type != SystemTypes.LcdUltima)
			{
				result.AddButton(MSToolBar.ToolButton.Separator);
				result.AddButton(MSToolBar.ToolButton.ReturnHome);
			}
        	// Added to the form before the buttons and delegates are set up.
        	f.Controls.Add(result);	// make tool bar live
			result.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));	
			result.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));
			result.AddButton(MSToolBar.ToolButton.Separator);
			// The key strings "Resolve" and "Sequence" are what every later EnableButton,
			// SetButtonImage, SetButtonText and SetButtonTooltip call looks up, so they must stay
			// in step.
			result.AddButton(systemInitButtonBitmaps, Resources.GetString("ToolBarButton_Resolve"), Resources.GetString("ToolBarButton_ResolveTooltip"), "Resolve");
			result.SetButtonDelegate("Resolve", new MSToolBar.MSToolButtonDelegate(resolveButton_Click));
			result.AddButton(sequenceButtonBitmaps, Resources.GetString("ToolBarButton_Sequence"), Resources.GetString("ToolBarButton_SequenceTooltip"), "Sequence");
			result.SetButtonDelegate("Sequence", new MSToolBar.MSToolButtonDelegate(sequenceButton_Click));
			result.AddButton(MSToolBar.ToolButton.Separator);
			result.AddButton(operateButtonBitmaps, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
			result.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));
			result.AddButton(gasButtonBitmaps, Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
			result.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

			// The collision gas button exists only when the remote reports IsTQ.
			if (iRemoteMS.IsTQ)
			{
				result.AddButton(collisionGasButtonBitmaps, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
				result.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
			}

			result.AddButton(tuneButtonBitmaps, Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
			result.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));	

			return result;
		}

		public MenuControl AddMenu(System.Windows.Forms.Form f)
		{
			// The menu takes the form's background colour for its icon margin.
			MenuControl result = Globals.CreateMenu();
			result.BackColor = f.BackColor;	// tidy up icon margin

			MenuCommand config = new MenuCommand(Resources.GetString("Menu_Configure"));	// First Level menu item
			result.MenuCommands.Add(config);	// add the function to the menu bar as an item
			
			MenuCommand info;
			if (f.Name == "GetMSReadyForm")
			{
				config.MenuCommands.AddRange(new MenuCommand[]{info = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo))});
			}
			else
			{
				config.MenuCommands.AddRange(new MenuCommand[]{info = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo))});
			}
			// The info item is enabled or disabled by MenuItemAvailable on each Update.
			info.Update += new EventHandler(MenuItemAvailable);

			MenuCommand maintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
			result.MenuCommands.Add(maintain);

			// The Maintain menu holds a single log-entry command.
			maintain.MenuCommands.AddRange(new MenuCommand[]{new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry))});

			Globals.AddHelpMenu(result);

			// Added to the form so the menu is shown.
			f.Controls.Add(result);	// make sure control is live
			return result;
		}

		/// <summary>
		/// user has asked to reset the MS
		/// </summary>
		protected void OnMenuResetMS(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// user has asked for a snapshot of important reference
		/// information about the MS
		/// </summary>
		protected void OnMenuShowInfo(object sender, System.EventArgs e)
		{
			// Shows the module information for this remote as a modal dialog.
			MSSystemInfo msSystemInfo = new MSSystemInfo(iRemoteMS);
			msSystemInfo.ShowDialog();
		}

		protected void OnTroubleShootMenuUpdate(object sender, System.EventArgs e)
		{
			// Outside service mode the item is always disabled; in service mode it follows
			// MenuItemAvailable.
			if (Globals.isServiceMode)
				MenuItemAvailable(sender, e);
			else
				(sender as MenuCommand).Enabled = false;
		}

		/// <summary>
		/// User wishes to write a log entry
		/// </summary>		
		protected void OnAddLogEntry(object sender, System.EventArgs e)
		{
			// Preselects the global remote's name in the log entry dialog.
			AddLogEntry addLogEntry = new AddLogEntry();
			addLogEntry.SelectedInstrument = MSGlobals.RemoteMS.Name;
			addLogEntry.ShowDialog();
		}

		private void troubleshootMinimizeInit_Click(object sender, System.EventArgs e)
		{			
		}

		private void realtimeUpdate_Click(object sender, System.EventArgs e)
		{
		}

		private void fullView_Click(object sender, System.EventArgs e)
		{			
		}

		private void zoomOut_Click(object sender, System.EventArgs e)
		{
		}

		private void print_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Translate Effects MS XML status and to LED states
		/// </summary>
		private void SetMSLeds(XmlNode MSRoot)
		{
			// Without a remote both LEDs go off; otherwise the LedState text picks the operate LED
			// mode and the power LED shows solid green.
			if (iRemoteMS != null)
			{
				// operate/Standby LED
				string subElementNode = MSRoot["LedState"].InnerText;
				// Exact, case-sensitive matches; an unknown string leaves the operate LED as it
				// was, and "Yellow" maps to amber.
				switch(subElementNode)
				{
					case "Off":
						operateStandbyLed.Mode = LED.Mode.Off;
						break;
					case "Green":
						operateStandbyLed.Mode = LED.Mode.GreenSolid;
						break;
					case "Green Flashing":
						operateStandbyLed.Mode = LED.Mode.GreenFlashing;
						break;
					case "Red":
						operateStandbyLed.Mode = LED.Mode.RedSolid;
						break;
					case "Red Flashing":
						operateStandbyLed.Mode = LED.Mode.RedFlashing;
						break;
					case "Visual Identify":
						operateStandbyLed.Mode = LED.Mode.VisualIdentify;
						break;
					case "Yellow":
						operateStandbyLed.Mode = LED.Mode.AmberSolid;
						break;
				}

				powerLed.Mode = LED.Mode.GreenSolid;
			}
			else
			{
				operateStandbyLed.Mode = LED.Mode.Off;
				powerLed.Mode = LED.Mode.Off;
			}
		}

		private void sourceTempSetPoint_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Display Autotune page for MS
		/// </summary>
		private void tunePageButton_Click(object sender, System.EventArgs e)
		{
			// Asks the remote to show its tune page; does nothing when there is no remote.
			if (iRemoteMS != null)
			{
				iRemoteMS.ShowTunePage();
			}
		}

		private void tuneCheckControl_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Forces Resolve off when there is no remote; toolbar errors are logged, not thrown.
		/// </summary>
		private void EnableResolveControl(MSToolBar toolBar, bool enable)
		{
			try
			{
				if (iRemoteMS == null)
					enable = false;
				toolBar.EnableButton("Resolve", enable);
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// running selects the Stop image, text and tooltip; e.g. (true, true) shows an enabled
		/// Stop, while (false, false) shows a disabled Resolve.
		/// </summary>
		private void SetResolveControl(MSToolBar toolBar, bool enable, bool running)
		{
			toolBar.EnableButton("Resolve", enable);
			toolBar.SetButtonImage("Resolve", running ? 1 : 0);
			toolBar.SetButtonText("Resolve", running ? Resources.GetString("ToolBarButton_Stop") : Resources.GetString("ToolBarButton_Resolve") );
			toolBar.SetButtonTooltip("Resolve", running ? Resources.GetString("ToolBarButton_StopTooltip") : Resources.GetString("ToolBarButton_ResolveTooltip") );
		}

		private void SetSequenceControl(MSToolBar toolBar, bool enable, bool running)
		{
			// When disabling, the image and text stay as they were.
			if (!enable)	// disable and return
			{
				toolBar.EnableButton("Sequence", false);
				return;
			}
			toolBar.EnableButton("Sequence", true);
			toolBar.SetButtonImage("Sequence", running ? 1 : 0);
			toolBar.SetButtonText("Sequence", running ? Resources.GetString("ToolBarButton_Stop") : Resources.GetString("ToolBarButton_Sequence") );
			toolBar.SetButtonTooltip("Sequence", running ? Resources.GetString("ToolBarButton_StopTooltip") : Resources.GetString("ToolBarButton_SequenceTooltip") );
		}

		/// <summary>
		/// Decision table: no remote, or first flag false while idle, gives both buttons idle; idle
		/// gives Resolve per resolveFunctionAvail and Sequence per healthy or AutoRepairable; a
		/// running SEQUENCE shows Stop on Sequence only; any other running mode shows Stop on
		/// Resolve only.
		/// </summary>
		private void SetToolBarControls(MSToolBar toolBar, bool enable, bool enableSequenceButton, bool resolveFunctionAvail, bool healthy)
		{
			try
			{
				// Refreshes the health snapshot so AutoRepairable is current; the return value is
				// not checked.
				msHealthState.Get();

				//if there is no MS, or it is not enabled and not running a process, then disable the resolve button
				if ((iRemoteMS == null) || (!enable && msProcessManager.IsIdle()))
				{
					SetResolveControl(toolBar, false, false);				// disable resolve button
					SetSequenceControl(toolBar, enableSequenceButton, false);
				}
				else
				{
					// Which RepairMode are we operating in?
					string repairMode = msProcessManager.GetMode();

					//if no processes are running
					if (msProcessManager.IsIdle()) 
					{
						// Resolve starts enabled only when a repair function exists for the
						// current failure.
						SetResolveControl(toolBar, resolveFunctionAvail, false);				
							
							// enable sequence button on basis of healthy (abled) start and whether a pre-run is advised
						SetSequenceControl(toolBar, healthy || msHealthState.AutoRepairable, false);
					}
					//if something is running
					else
					{
						// Resolve/Sequence Toolbar State
						if ("SEQUENCE" == repairMode)
						{
							SetResolveControl(toolBar, false, false);
							SetSequenceControl(toolBar, true, true);
						}
						else
						{
							SetResolveControl(toolBar, true, true);
							SetSequenceControl(toolBar, false, false);

						}
					}
				}
			}
			catch(Exception exception)
			{
				// Toolbar errors are logged and the buttons keep their previous state.
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// Toggle operate/standby power control using operate/standby button
		/// </summary>
		private void powerButton_Click(object sender, System.EventArgs e)
		{
			// Toggles between operate and standby based on the remote's current IsOperate.
			if (iRemoteMS != null)
				iRemoteMS.SetPower(!iRemoteMS.IsOperate);
		}

		private void EnableStartButtons(bool enable)
		{
			if (iRemoteMS != null)
			{
				bool systemCheckSupported = iRemoteMS.IsSystemCheckSupported();
			}
		}

		/// <summary>
		/// Clears the remote's SYSTEM_RECTIFYING LED and puts all four step indicators back to the
		/// idle image with empty tooltips.
		/// </summary>
		private void ResetProcessUIState()
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.SetInstrumentLED("SYSTEM_RECTIFYING", false);
			}

			const string RESOURCE_ASSEMBLY = "ElveZa";

			// One Bitmap from the embedded resource is shared by all four indicators.
			Bitmap idleLogo = new Bitmap(this.GetType().Assembly.GetManifestResourceStream( RESOURCE_ASSEMBLY + ".Images.Logo_Idle.gif"));

			instrumentSetupIndicator.Image = idleLogo;
			toolTip.SetToolTip(instrumentSetupIndicator, "");
			sourceTuneIndicator.Image = idleLogo;
			toolTip.SetToolTip(sourceTuneIndicator,"");
			developMethodIndicator.Image = idleLogo;
			toolTip.SetToolTip(developMethodIndicator,"");
			systemCheckIndicator.Image = idleLogo;
			toolTip.SetToolTip(systemCheckIndicator,"");

			EnableStartButtons(true);
		}

		/// <summary>
		/// Sets SYSTEM_RECTIFYING and marks the indicator for fnName as running; the tuning and
		/// calibration codes share indicators, and an unknown name changes none of them.
		/// </summary>
		private void RunningProcessUIState(string fnName)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.SetInstrumentLED("SYSTEM_RECTIFYING", true);
			}

			EnableStartButtons(false);

			const string RESOURCE_ASSEMBLY = "ElveZa";

			Bitmap runningLogo = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(RESOURCE_ASSEMBLY + ".Images.Logo_Running.gif"));

			// The tooltip joins the running text with the resource "getMSReadyProcessName_" plus
			// the raw function code.
			string toolTipText = string.Format("{0} {1}", Resources.GetString("getMSReadyRunning"),
														  Resources.GetString("getMSReadyProcessName_" + fnName));
			if ("SOURCE_TUNE"==fnName
				 || "SOURCE_TUNE_CHECK"==fnName)
			{
				this.sourceTuneIndicator.Image = runningLogo;
				this.toolTip.SetToolTip(sourceTuneIndicator, toolTipText);
			}
			else
			if ("CALIBRATE"==fnName
				  || "INSTRUMENT_TUNE"==fnName
				  || "CALIBRATE_CHECK"==fnName
				  || "INSTRUMENT_TUNE_CHECK"==fnName)
			{
				this.instrumentSetupIndicator.Image = runningLogo;
				this.toolTip.SetToolTip(instrumentSetupIndicator, toolTipText);
			}
			else
			if ("DEVELOP_METHOD"==fnName)
			{
				this.developMethodIndicator.Image = runningLogo;
				this.toolTip.SetToolTip(developMethodIndicator, toolTipText);
			}
			else
			if ("SYSTEM_CHECK"==fnName)
			{
				this.systemCheckIndicator.Image = runningLogo;
				this.toolTip.SetToolTip(systemCheckIndicator, toolTipText);
			}
		}

		/// <summary>
		/// Same mapping as RunningProcessUIState, with the fail image and the failure text added to
		/// the tooltip.
		/// </summary>
		private void ErrorProcessUIState(string fnName, string text)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.SetInstrumentLED("SYSTEM_RECTIFYING", false);
			}

			const string RESOURCE_ASSEMBLY = "ElveZa";

			Bitmap errorLogo = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(RESOURCE_ASSEMBLY + ".Images.Logo_Fail.gif"));

			string toolTipText = string.Format("{0} {1} {2}", Resources.GetString("getMSReadyFailed"),
														  Resources.GetString("getMSReadyProcessName_" + fnName),
														  text);
			if ("SOURCE_TUNE"==fnName
				 || "SOURCE_TUNE_CHECK"==fnName)
			{
				this.sourceTuneIndicator.Image = errorLogo;
				this.toolTip.SetToolTip(sourceTuneIndicator,toolTipText);
			}
			else
			if ("CALIBRATE"==fnName
				  || "INSTRUMENT_TUNE"==fnName
				  || "CALIBRATE_CHECK"==fnName
				  || "INSTRUMENT_TUNE_CHECK"==fnName)
			{
				this.instrumentSetupIndicator.Image = errorLogo;
				this.toolTip.SetToolTip(instrumentSetupIndicator,toolTipText);
			}
			else
			if ("DEVELOP_METHOD"==fnName)
			{
				this.developMethodIndicator.Image = errorLogo;
				this.toolTip.SetToolTip(developMethodIndicator,toolTipText);
			}
			else
			if ("SYSTEM_CHECK"==fnName)
			{
				this.systemCheckIndicator.Image = errorLogo;
				this.toolTip.SetToolTip(systemCheckIndicator,toolTipText);
			}
		}

		/// <summary>
		/// Same mapping again, with the success image and a completed tooltip.
		/// </summary>
		private void SucceededProcessUIState(string fnName)
		{
			if (iRemoteMS != null)
			{
				iRemoteMS.SetInstrumentLED("SYSTEM_RECTIFYING", false);
			}

			const string RESOURCE_ASSEMBLY = "ElveZa";

			Bitmap successLogo = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(RESOURCE_ASSEMBLY + ".Images.Logo_Success.gif"));

			string toolTipText = string.Format("{0} {1}", Resources.GetString("getMSReadyCompleted"),
														  Resources.GetString("getMSReadyProcessName_" + fnName));
			if ("SOURCE_TUNE"==fnName
				|| "SOURCE_TUNE_CHECK"==fnName)
			{
				this.sourceTuneIndicator.Image = successLogo;
				this.toolTip.SetToolTip(sourceTuneIndicator,toolTipText);
			}
			else
			if ("CALIBRATE"==fnName
				|| "INSTRUMENT_TUNE"==fnName
				|| "CALIBRATE_CHECK"==fnName
				|| "INSTRUMENT_TUNE_CHECK"==fnName)
			{
				this.instrumentSetupIndicator.Image = successLogo;
				this.toolTip.SetToolTip(instrumentSetupIndicator,toolTipText);
			}
			else
			if ("DEVELOP_METHOD"==fnName)
			{
				this.developMethodIndicator.Image = successLogo;
				this.toolTip.SetToolTip(developMethodIndicator,toolTipText);
			}
			else
			if ("SYSTEM_CHECK"==fnName)
			{
				this.systemCheckIndicator.Image = successLogo;
				this.toolTip.SetToolTip(systemCheckIndicator,toolTipText);
			}
		}

		private void SetProgressBar(int value)
		{
			// A value outside [Minimum, Maximum] is dropped and the bar keeps its previous value,
			// so OnComplete's 100 shows only if Maximum is at least 100.
			if ((value >= this.resolutionProgressBar.Minimum) && (value <= this.resolutionProgressBar.Maximum))
			{
				this.resolutionProgressBar.Value = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Builds a parameter description for the log; SYSTEM_CHECK and other unlisted names log
		/// with empty parameters.
		/// </summary>
		public void OnRun(string fnName, string translation_id)
		{
			string parameters="";
			if("INSTRUMENT_TUNE"==fnName
				||"INSTRUMENT_TUNE_CHECK"==fnName)
			{
				parameters=MSGlobals.intelliStartSetup.DescribeInstrumentTuneParams();
			}
			else
			if ("SOURCE_TUNE"==fnName
				||"SOURCE_TUNE_CHECK"==fnName)
			{
				parameters=MSGlobals.intelliStartSetup.DescribeSourceTuneParams();
			}
			else
			if ("CALIBRATE"==fnName
				||"CALIBRATE_CHECK"==fnName)
			{
				parameters=MSGlobals.intelliStartSetup.DescribeCalibrationParams();
			}
			else
			if ("DEVELOP_METHOD"==fnName)
			{
				parameters=MSGlobals.intelliStartSetup.DescribeMethodDeveloperParams();
			}

			// Resets and enables the bar and shows the starting text before the indicator switches
			// to running.
			SetProgressBar(0);

			this.resolutionProgressBar.Enabled = true;
			this.setResolutionStatusText(Resources.GetString("getMSReadyStarting"));

			RunningProcessUIState(fnName);
		
			// The the description from the health xml (this should contain the actual repair function - pick this
			// up from there and name the specific repair function in the dialog.
			string description = Resources.GetICSEnumeration(translation_id,"name");
			// A null translation name is treated as empty, so the fallback below applies.
			if(description == null)
			{
				description = "";
			}
			// fnName is replaced by its display name only when that lookup returns a non-empty
			// string.
			if("" != Resources.GetString("getMSReadyProcessName_"+fnName))
			{
				fnName = Resources.GetString("getMSReadyProcessName_"+fnName);
			}
			// Example: an empty translation name with fnName "CALIBRATE" logs the display name
			// from "getMSReadyProcessName_CALIBRATE".
			if("" == description)
			{
				description = fnName;
			}

			Log(string.Format(Resources.GetString("parametersLogStart"), description, parameters));
		}

		private void setResolutionStatusText(string text)
		{
			// Example: an 80-character text shows its first 75 characters plus "...", and the
			// tooltip keeps all 80.
			if(text.Length > 75)
			{
				this.resolutionStatusText.Text = text.Substring(0,75) + "...";
			}
			else
			{
				this.resolutionStatusText.Text = text;
			}
			this.toolTip.SetToolTip(resolutionStatusText,text);
		}

		/// <summary>
		/// Progress outside the bar's range updates only the text.
		/// </summary>
		public void OnProgress(int progress, string text)
		{
			SetProgressBar(progress);
			setResolutionStatusText(text);
		}

		/// <summary>
		/// Resets and disables the bar and clears the status text.
		/// </summary>
		public void OnIdle()
		{
			SetProgressBar(0);
			this.resolutionProgressBar.Enabled = false;
			this.setResolutionStatusText("");
		}


		/// <summary>
		/// Fills the bar before disabling it, so the finished state stays visible.
		/// </summary>
		public void OnComplete()
		{
			SetProgressBar(100);
			this.resolutionProgressBar.Enabled = false;
			this.setResolutionStatusText("");
		}

		/// <summary>
		/// Logs the stop with the same name fallback as OnRun; the step indicators are left
		/// unchanged.
		/// </summary>
		public void OnStop(string fnName, string text, string translation_id)
		{
			SetProgressBar(0);
			this.resolutionProgressBar.Enabled = false;
			
			this.setResolutionStatusText(Resources.GetString("getMSReadyStopped"));
			string description = Resources.GetICSEnumeration(translation_id,"name");
			if(description == null)
			{
				description = "";
			}
			if("" != Resources.GetString("getMSReadyProcessName_"+fnName))
			{
				fnName = Resources.GetString("getMSReadyProcessName_"+fnName);
			}
			if( "" == description)
			{
				description = fnName;
			}
			Log(string.Format(Resources.GetString("parametersLogStop"), description));
		}

		/// <summary>
		/// SucceededProcessUIState gets the raw code before fnName is replaced by its display name,
		/// because its indicator mapping matches raw codes.
		/// </summary>
		public void OnSucceed(string fnName, string text, string translation_id)
		{
			string localisedFnName = Resources.GetICSEnumeration(translation_id,"name");
			if(null == localisedFnName)
			{
				localisedFnName = "";
			}

			SucceededProcessUIState(fnName);

			if("" != Resources.GetString("getMSReadyProcessName_"+fnName))
			{
				fnName = Resources.GetString("getMSReadyProcessName_"+fnName);
			}

			if( "" == localisedFnName)
			{
				localisedFnName = fnName;
			}

			Log(string.Format(Resources.GetString("parametersLogSucceeded"), localisedFnName, text));
		}

		/// <summary>
		/// Disables and resets the bar before the failure text is shown.
		/// </summary>
		public void OnFail(string fnName, string text, string translation_id)
		{
			this.resolutionProgressBar.Enabled = false;
			SetProgressBar(0);

			// A sequence failure only rewrites the text for the log; the status line and
			// indicators are left as they are.
			if ("SEQUENCE_FAILED" == text)
			{
				text = Resources.GetString("getMSReadySequenceFailed");
			}
			else
			{
				this.setResolutionStatusText(Resources.GetString("getMSReadyFailed") + " " + text);
				// Raw fnName is still used here, before the display-name replacement below.
				ErrorProcessUIState(fnName,text);
			}

			if("" != Resources.GetString("getMSReadyProcessName_"+fnName))
			{
				fnName = Resources.GetString("getMSReadyProcessName_"+fnName);
			}

			string description = Resources.GetICSEnumeration(translation_id,"name");
			// Unlike OnRun and OnStop, an empty translation name is kept; only null falls back to
			// fnName.
			if(description == null)
			{
				description = fnName;
			}

			Log(string.Format(Resources.GetString("parametersLogFailed"), description, text));
		}

		public void OnHealthSameFn(string fnName, string translation_id)
		{
			this.resolutionProgressBar.Enabled = false;
			SetProgressBar(0);
			// Fixed text for a step that reported success while health still shows the same
			// problem.
			this.setResolutionStatusText("Function reports success but MS reports problem not fixed");

			string description = Resources.GetICSEnumeration(translation_id,"name");
			if(description == null)
			{
				description = "";
			}
			Log(Resources.GetString("parametersLogFailedPrefix") + " " + description + Resources.GetString("getMSReadySuccessNotFixed"));
		}

		public void OnHealthNext(string consoletext)
		{
			// Re-enables and resets the bar for the next health step without touching the status
			// text.
			this.resolutionProgressBar.Enabled = true;
			SetProgressBar(0);
		}

		public void OnSequenceNext()
		{
			this.resolutionProgressBar.Enabled = true;
			SetProgressBar(0);
		}

		public bool SysCheckStart()
		{
			// Clears progress and status text before signalling.
			OnProgress(0, "");

			const string SYS_CHECK_EVENT = @"MM SystemCheck Run Now";//This has to match what is in the SystemCheckForeGround Service.
			// Opens the named event that the constant above must match, then sets it.
			NamedWaitEvent ne = new NamedWaitEvent(false, false, SYS_CHECK_EVENT);
			ne.Set();

			// Starts SYSTEM_CHECK on the remote; any exception here propagates, and true is
			// returned whenever the call gets that far.
			iRemoteMS.StartProcess("SYSTEM_CHECK", "SYSTEM_CHECK");

			return true;
		}

		/// <summary>
		/// Tuning, calibration and method steps return setup XML, and their check variants share
		/// the same XML; SYSTEM_QC returns "" and FIX_SYSTEM_CHECK_FAIL returns its own name.
		/// </summary>
		public string GetProcessParameters(string processName, string translation_id, bool cacheInUseFilename)
		{

			if("INSTRUMENT_TUNE"==processName)
			{
				return MSGlobals.intelliStartSetup.getInstrumentTuneXML(cacheInUseFilename);
			}

			if("INSTRUMENT_TUNE_CHECK"==processName)
			{
				return MSGlobals.intelliStartSetup.getInstrumentTuneXML(cacheInUseFilename);
			}

			if("SOURCE_TUNE"==processName)
			{
				return MSGlobals.intelliStartSetup.getSourceTuneXML(cacheInUseFilename);
			}

			if("SOURCE_TUNE_CHECK"==processName)
			{
				return MSGlobals.intelliStartSetup.getSourceTuneXML(cacheInUseFilename);
			}

			if("CALIBRATE"==processName)
			{
				return MSGlobals.intelliStartSetup.getCalibrationXML(cacheInUseFilename);
			}

			if("CALIBRATE_CHECK"==processName)
			{
				return MSGlobals.intelliStartSetup.getCalibrationXML(cacheInUseFilename);
			}

			if("DEVELOP_METHOD"==processName)
			{
				return MSGlobals.intelliStartSetup.getMethodDeveloperXML(cacheInUseFilename);
			}

			if("SYSTEM_QC"==processName)
			{
				return "";
			}

			if("FIX_SYSTEM_CHECK_FAIL"==processName)
			{
				return "FIX_SYSTEM_CHECK_FAIL";
			}

			// Any other name is a health repair: indicators reset, then the repair method for
			// translation_id is looked up, and a failed lookup returns "".
			ResetProcessUIState();

			string repairMethod = "";
			try
			{
				repairMethod = DiagnosticConfigAccessor.Instance().getRepairMethod(translation_id);
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}
			return repairMethod;
		}

		/// <summary>
		/// A COMException from the remote returns false; other exception types propagate to the
		/// caller.
		/// </summary>
		public bool StartProcess(string processName, string processMethod)
		{
			try
			{
				iRemoteMS.StartProcess(processName, processMethod);
				return true;
			}
			catch( System.Runtime.InteropServices.COMException )
			{
			}

		    return false;
		}

		/// <summary>
		/// Same contract as StartProcess: COMException gives false, and other exceptions propagate.
		/// </summary>
		public bool StopProcess()
		{
			try
			{
				iRemoteMS.StopProcess();
				return true;
			}
			catch( System.Runtime.InteropServices.COMException )
			{
			}

			return false;
		}

		public bool GetHealth(out string RepairFn, out string ConsoleText, out bool Ready){
			// Outputs get defaults first, so a false return always leaves "", "" and false.
			RepairFn = "";
			ConsoleText = "";
			Ready = false;

			// If the health snapshot cannot be read, the call ends here with false.
			if (!msHealthState.Get())
				return false;

			if(null != iRemoteMS)
			{
				//iRemoteMS.HealthStatus doesn't seem to work from here, and we know MSHealthState
				//does work, so might as well use it!
				RepairFn = msHealthState.RepairFunction;
				ConsoleText = msHealthState.ConsoleText;
				Ready = msHealthState.Ready;
				return true;
			}
			return false;
		}

		private void StartSequence()
		{
			// Maps the ticked steps to dialog tabs; e.g. only sample tune ticked enables the
			// instrument tune/cal and source tune tabs and sets EnableSourceTuneOnly.
			MSGlobals.intelliStartSetup.EnableInstTuneCalTab = (this.SequenceInstrumentSetup || this.SequenceSampleTune) ? true : false;
			MSGlobals.intelliStartSetup.EnableSourceTuneTab = (this.SequenceSampleTune || this.SequenceMethodDeveloper) ? true : false;
			MSGlobals.intelliStartSetup.EnableSysCheckTab = this.SequenceSysCheck;
			MSGlobals.intelliStartSetup.EnableChecks =this.SequencePreChecks;
			MSGlobals.intelliStartSetup.EnableSourceTuneOnly = (this.SequenceSampleTune && !this.SequenceInstrumentSetup) ? true : false;
			MSGlobals.intelliStartSetup.EnableMethodTab = this.SequenceMethodDeveloper;
			MSGlobals.intelliStartSetup.LaunchMode = LaunchModes.Start;

			// Only method developer ticked opens on the Method tab; sample tune without instrument
			// setup opens on SourceTune; otherwise InitialTab keeps its earlier value.
			if (this.SequenceMethodDeveloper && !this.SequenceInstrumentSetup && !this.SequenceSampleTune)
			{
				MSGlobals.intelliStartSetup.InitialTab = GetMsReadyConfigTabs.Method;
			}
			else if (this.SequenceSampleTune && !this.SequenceInstrumentSetup)
			{
				MSGlobals.intelliStartSetup.InitialTab = GetMsReadyConfigTabs.SourceTune;
			}

			// Cancel leaves the indicators, the saved settings and the manager untouched.
			if( MSGlobals.intelliStartSetup.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}

			// Indicators reset and settings saved before the manager starts the run.
			ResetProcessUIState();

			SequenceSaveSettings();

			msProcessManager.RunSequence();

		}

		/// <summary>
		/// Toggles: idle opens the sequence dialog, and anything running is stopped.
		/// </summary>
		private void sequenceButton_Click(object sender, System.EventArgs e)
		{
			//if no processes are running
			if (msProcessManager.IsIdle())
			{
				//launch pretune and pretune check
				StartSequence();
			}
			else
			{
				//stop the pre process
				msProcessManager.StopProcess();
			}
		}

		/// <summary>
		/// Idle: the current repair function picks either a preset sequence or a health fix;
		/// running: stops the process.
		/// </summary>
		private void resolveButton_Click(object sender, System.EventArgs e)
		{
			if (iRemoteMS == null)
				return;

			//if no processes are running
			if (msProcessManager.IsIdle())
			{
				string repairFn;
				string consoleText;
				bool ready;
				// If the health read fails, repairFn stays "" and the final else runs the health
				// fix.
				GetHealth(out repairFn, out consoleText, out ready);

				if ("SEQUENCE_INSTRUMENT_SETUP_AND_CHECKS" == repairFn)
				{
					this.SequenceInstrumentSetup = true;
					this.SequenceSampleTune = true;
					// Pre-checks are ticked only when the instrument tune/cal files and the source
					// tune file already exist.
					this.SequencePreChecks = MSGlobals.intelliStartSetup.InstrumentTuneCalFilesExist && MSGlobals.intelliStartSetup.SourceTuneFileExists;
					this.SequenceMethodDeveloper = false;
					this.SequenceSysCheck = false;
					StartSequence();
				}
				else if ("SEQUENCE_SOURCE_TUNE_AND_CHECKS" == repairFn)
				{
					this.SequenceInstrumentSetup = false;
					this.SequenceSampleTune = true;
					// Pre-checks need only the source tune file here, because instrument setup is
					// off.
					this.SequencePreChecks = MSGlobals.intelliStartSetup.SourceTuneFileExists;
					this.SequenceMethodDeveloper = false;
					this.SequenceSysCheck = false;
					StartSequence();
				}
				else if ("FIX_SYSTEM_CHECK_FAIL" == repairFn)
				{
					const string RESOURCE_ASSEMBLY = "ElveZa";

					// Only the system check indicator goes back to idle before the fix runs.
					Bitmap idleLogo = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(RESOURCE_ASSEMBLY + ".Images.Logo_Idle.gif"));
					systemCheckIndicator.Image = idleLogo;
					toolTip.SetToolTip(systemCheckIndicator, "");
					// CreateSubKey opens the configuration key, or creates it if absent, before
					// the health fix starts.
					Registry.LocalMachine.CreateSubKey(@"Software\Velrevel\IntelliStart\Configuration");
					msProcessManager.RunFixHealth(false);
				}
				else
				{
					Registry.LocalMachine.CreateSubKey(@"Software\Velrevel\IntelliStart\Configuration");
					msProcessManager.RunFixHealth(false);
				}
			}
			else
			{
				//stop the running process
				msProcessManager.StopProcess();
			}
		}

		/// <summary>
		/// Each Sequence... property reads and writes its checkbox directly, so setting one can
		/// raise CheckedChanged and run manageSequenceOptions.
		/// </summary>
		public Boolean SequenceInstrumentSetup
		{
			get
			{
				return sequenceInstrumentSetupCheckBox.Checked;
			}
			set
			{
				sequenceInstrumentSetupCheckBox.Checked = value;
			}
		}

		public Boolean SequenceSampleTune
		{
			get
			{
				return sequenceSampleTuneCheckBox.Checked;
			}
			set
			{
				sequenceSampleTuneCheckBox.Checked = value;
			}
		}

		public Boolean SequencePreChecks
		{
			get
			{
				return sequencePreChecksSetupCheckBox.Checked;
			}
			set
			{
				sequencePreChecksSetupCheckBox.Checked = value;
			}
		}

		public Boolean SequenceMethodDeveloper
		{
			get
			{
				return sequenceMethodDeveloperCheckBox.Checked;
			}
			set
			{
				sequenceMethodDeveloperCheckBox.Checked = value;
			}
		}

		public Boolean SequenceSysCheck
		{
			get
			{
				return sequenceSystemCheckCheckBox.Checked;
			}
			set
			{
				sequenceSystemCheckCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Defaults used when loading or saving the registry values fails.
		/// </summary>
		public void SequenceInitialiseSettings()
		{
			// Instrument setup and Sample Tune are ticked by default!
			this.SequenceInstrumentSetup = true;
			this.SequenceSampleTune = true;
			this.SequencePreChecks = true;
			this.SequenceMethodDeveloper = false;
			this.SequenceSysCheck = false;
		}

		private void SequenceLoadSettings()
		{
			try
			{
				// A missing key leaves the checkboxes at their designer values; missing values
				// default to "True" for instrument setup and "False" for the rest.
				using (RegistryKey keyResult = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel\IntelliStart\Configuration\"))
				{
					if (keyResult != null)
					{
						// Values are compared with "True"; SequenceSaveSettings stores bools,
						// which the registry keeps as "True" or "False" strings, so the two
						// round-trip.
						this.SequenceInstrumentSetup = ("True" == (string)keyResult.GetValue("SequenceInstrumentSetup", "True"));
						// The value name ends in "Check", unlike the property; load and save must
						// keep the same name.
						this.SequenceSampleTune = ("True" == (string)keyResult.GetValue("SequenceSampleTuneCheck", "False"));
						this.SequencePreChecks = ("True" == (string)keyResult.GetValue("SequencePreChecks", "False"));
						this.SequenceMethodDeveloper = ("True" == (string)keyResult.GetValue("SequenceMethodDeveloper", "False"));
						this.SequenceSysCheck = ("True" == (string)keyResult.GetValue("SequenceSysCheck", "False"));
					}
				}
			}
			catch(Exception)
			{
				//reset to Default value
				this.SequenceInitialiseSettings();
			}
			// Capabilities override loaded settings, so an unsupported step is cleared and its
			// checkbox hidden.
			if (!iRemoteMS.IsSystemCheckSupported())
			{
				this.SequenceSysCheck = false;
				this.sequenceSystemCheckCheckBox.Visible = false;
			}
			if (!iRemoteMS.IsMethodDeveloperSupported())
			{
				this.SequenceMethodDeveloper = false;
				this.sequenceMethodDeveloperCheckBox.Visible = false;
			}
		}

		private void SequenceSaveSettings()
		{
			try
			{
				//Write the sequence settings to registry
				RegistryKey keyResult = Registry.LocalMachine.CreateSubKey(@"Software\Velrevel\IntelliStart\Configuration\");
				keyResult.Close();
				using (RegistryKey keyResults = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel\IntelliStart\Configuration\",true))
				{
					if (keyResults != null)
					{
						keyResults.SetValue("SequenceInstrumentSetup",this.SequenceInstrumentSetup);
						keyResults.SetValue("SequenceSampleTuneCheck",this.SequenceSampleTune);
						keyResults.SetValue("SequencePreChecks",this.SequencePreChecks);
						keyResults.SetValue("SequenceMethodDeveloper",this.SequenceMethodDeveloper);
						keyResults.SetValue("SequenceSysCheck",this.SequenceSysCheck);
					}
				}
			}
			catch(Exception)
			{
				//Default Sequence Setting
				this.SequenceInitialiseSettings();
			}
		}

		/// <summary>
		/// Keeps ticks consistent: sample tune is forced on, and disabled, unless system check or
		/// method developer is ticked, and is always on with instrument setup; pre-checks are
		/// cleared and disabled when neither instrument setup nor sample tune is ticked.
		/// </summary>
		private void manageSequenceOptions()
		{
			//manage enabled status
			this.sequenceSampleTuneCheckBox.Enabled = (this.SequenceSysCheck || this.SequenceMethodDeveloper)? true : false;
			if (!( this.SequenceSysCheck || this.SequenceMethodDeveloper ))
			{
				// Setting the property raises CheckedChanged, which re-enters this method once;
				// the second pass sets nothing new, so it ends.
				this.SequenceSampleTune = true;
			}
			this.sequencePreChecksSetupCheckBox.Enabled = (this.SequenceInstrumentSetup || this.SequenceSampleTune) ? true : false;
			// Example: instrument setup and sample tune both unticked clears pre-checks, while
			// with either one ticked its current value is kept.
			this.sequencePreChecksSetupCheckBox.Checked = (this.SequenceInstrumentSetup || this.SequenceSampleTune) ?
														sequencePreChecksSetupCheckBox.Checked : false;
			this.sequencePreChecksSetupCheckBox.Enabled = (this.SequenceInstrumentSetup || this.SequenceSampleTune) ? true : false;
			// Instrument setup always brings sample tune with it.
			if (this.SequenceInstrumentSetup)
			{
				this.SequenceSampleTune = true;
			}
		}

		/// <summary>
		/// All five CheckedChanged handlers route to the same consistency check.
		/// </summary>
		private void sequenceSampleTune_CheckedChanged(object sender, System.EventArgs e)
		{
			this.manageSequenceOptions();
		}

		private void sequenceInstrumentSetup_CheckedChanged(object sender, System.EventArgs e)
		{
			this.manageSequenceOptions();
		}

		private void sequencePreChecks_CheckedChanged(object sender, System.EventArgs e)
		{
			this.manageSequenceOptions();
		}

		private void sequenceSystemCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			this.manageSequenceOptions();
		}

		private void sequenceMethodDeveloperCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.manageSequenceOptions();
		}

		/// <summary>
		/// Signature matches TuneFileDateChanged so Invoke can call that handler again on the UI
		/// thread.
		/// </summary>
		private delegate void TuneFileDateChangedCallback(object source, IprDateChangeArgs e);
		/// <summary>
		/// Signature matches CalFileDateChanged for the same Invoke call.
		/// </summary>
		private delegate void CalFileDateChangedCallback(object source, CalDateChangeArgs e);
	}
}
