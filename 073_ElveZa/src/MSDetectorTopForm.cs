/*
 * Shows the live status of one MS instrument and hosts its Control, Configure, Maintain and
 * Troubleshoot menus and its toolbar. The constructor reads the install type, builds the controls,
 * then the menu and toolbar, and hooks a RealtimeThread to two handlers. GetStatusThread pulls a
 * status XML string from IRemoteMS, and DisplayStatusData parses it into the readback labels,
 * caches counters and refreshes the toolbar. Separately, StatusUpdate receives pushed StatusUpdate
 * objects and caches health, calibration and system-state fields in private flags. Menu Update
 * handlers and UpdateToolbars read those flags, so the two status paths together decide what the
 * user can click. Activated and Deactivate switch plot and status polling on and off, and the
 * IsKestrel flag hides many panels, readbacks and menu items.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for MSDetectorTopForm.
	/// </summary>
	[ComVisible(false)]
    public class MSDetectorTopForm : ConsoleForm
	{
		/// <summary>
		/// Assembly name passed to MSToolBar.LoadBitmap with each embedded image name when the
		/// toolbar is built.
		/// </summary>
		private const string assyPartialName = "ElveZa.MSDetector";

        /// <summary>
        /// Registry key and value written through IRemoteMS.TargetRegistryWrite by
        /// SetDivertToWasteStatus; the default is written once on Load.
        /// </summary>
        private const string k_strRegKeyProtectiveActions   = "Protective Actions";
        private const string k_strRegValDivertToWaste       = "ENABLE_DIVERT_TO_WASTE";
        private const bool k_bDefaultDivertToWasteStatus    = true;

		/// <summary>
		/// Created on the first OnSetParameters call and then reused for every later call, so
		/// settings held by the form carry over between openings.
		/// </summary>
		IntelliStartConfigurationForm intelliStartConfigForm = null;
        private ConsoleLabel label1;
        private ConsoleLabel LeakDetectedLabel;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Remote interface to the instrument; nearly every handler dereferences it, and the model
		/// flags on it (IsKestrel, IsSpitfire and so on) shape the menus, toolbar and readbacks.
		/// </summary>
		private IRemoteMS iRemoteMS = null;
		/// <summary>
		/// Set on the first Activated event so that the plot is initialized only once; later
		/// activations only refresh its pressure units.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Written by DisplayStatusData from the ION_MODE element and by ionModeLabel_Click;
		/// modeLabel_Click reads it to choose between the camera dialog and the voltage/current
		/// dialog.
		/// </summary>
		private string ionMode = string.Empty; // keep track of ionization mode, local depiction of ionMode for readability purposes
		/// <summary>
		/// Shared diagnostics settings, read for repair functions (getRepairFn) and for per-check
		/// enable flags (getItem) in the Kestrel menu Update handlers.
		/// </summary>
		private DiagnosticsConfig diagnosticsConfig = DiagnosticConfigAccessor.Instance();
        
		/// <summary>
		/// Values are mapped from the registry InstallType string in UpdateEmpInstallType; CLIENT
		/// hides Troubleshoot items, and PERSONAL or LACE32 change which items are enabled.
		/// </summary>
		public enum EmpowerInstallType
		{
			LACE32,
			PERSONAL,
			CLIENT,
			UNKNOWN
		};
		/// <summary>
		/// Stays UNKNOWN unless the data-system check passes and the registry key holds one of the
		/// three recognised strings.
		/// </summary>
		EmpowerInstallType eEmpowerInstallType = EmpowerInstallType.UNKNOWN;
      
		/// <summary>
		/// Mapped from status.StatusText in StatusUpdate; ABORTED disables the source-pressure and
		/// calibration menu items and lets the Resolve button reset the instrument.
		/// </summary>
		public enum KestrelSystemState
		{
			HMC_STATE_READY,
			HMC_STATE_GETTING_READY,
			HMC_STATE_READY_BLOCKED,
			HMC_STATE_ERROR,
            HMC_STATE_ABORTED,
			HMC_STATE_UNKNOWN
		};
		/// <summary>
		/// Starts UNKNOWN until the first StatusUpdate arrives, so menu items gated on ABORTED stay
		/// enabled until then.
		/// </summary>
		KestrelSystemState eSystemState = KestrelSystemState.HMC_STATE_UNKNOWN;

		/// <summary>
		/// Assigned once in the constructor from AddMenu; the toolbar field is filled right after
		/// it.
		/// </summary>
		private readonly MenuControl topMenu;

		/// <summary>
		/// Last counter readbacks parsed by DisplayStatusData; they are used only to log the old
		/// value when the matching Maintain reset is confirmed.
		/// </summary>
		private double operateTimeCounterValue;
		private double vacuumTimeCounterValue;
		private double operateSwitchesCounterValue;
		private double polaritySwitchesCounterValue;

		private ConsoleLabel alarmText;
		private ConsoleLabel systemText;
		private ConsoleLabel operate;
		private ToolTip toolTip;
		private ConsoleStatusLED operateStandbyLed;
		private ConsoleLabel power;
		private StatusPlot msPlot;
		public MSFormManager msForm;
		private ProgressBar progressBar;
		private ConsoleLabel infoText;
		private ConsolePanel healthMonitorPanel;
		private ConsoleStatusLED powerLed;
		private ConsoleLabel resolutionText;

		/// <summary>
		/// These values are cached from each StatusUpdate and read later by the menu Update
		/// handlers and the configure dialogs, which run on demand rather than when status arrives.
		/// </summary>
		private bool sourcePressureTestActive;
		private bool canOverrideSourcePressureTest;
		private bool canRunResolutionCheck;
		private bool canResetGasFail;
		private bool startupBeamCheck;
		private string alternativeCalRefFile;
		/// <summary>
		/// True while a health-resolver action runs; it disables most Kestrel menu items and the
		/// Operate button and turns the Resolve button into Abort.
		/// </summary>
		private bool healthResolverActionInProgress;

		private ConsolePanel countersPanel;
		private ServiceDaysCounterControl serviceDaysCounterControl;
		private ConsoleLabel countersLabel;
		private ConsolePanel filesPanel;
		private ConsoleLabel calibrationFile;
		private ConsoleLabel calibrationFileLabel;
		private ConsoleLabel filesLabel;
		private ConsoleLabel tuneFileLabel;
		private ConsoleLabel tuneFile;
		private ConsolePanel statusPanel;
		private ConsoleLabel valvePositionLabel;
		private ConsoleLabel valvePositionReadback;
		private ConsoleLabel msModeLabel;
		private ConsoleLabel modeLabel;
		private ConsoleLabel modeTitleLabel;
		private ConsoleLabel parameter3Label;
		private ConsoleLabel parameter2Label;
		private ConsoleLabel parameter3ReadbackLabel;
		private ConsoleLabel parameter3UnitsLabel;
		private ConsoleLabel parameter2ReadbackLabel;
		private ConsoleLabel parameter2UnitsLabel;
		private ConsoleLabel parameter1Label;
		private ConsoleLabel parameter1ReadbackLabel;
		private ConsoleLabel parameter1UnitsLabel;
		private ConsoleLabel ionModeLabel;
		private ConsoleLabel ionModeTitleLabel;
		private ConsoleLabel statusLabel;
		private ConsoleLabel parameter5Label;
		private ConsoleLabel parameter5ReadbackLabel;
		private ConsoleLabel parameter4Label;
		private ConsoleLabel parameter4ReadbackLabel;
		private ConsoleLabel parameter4UnitsLabel;
		private ConsoleLabel parameter5UnitsLabel;
		private ConsoleLabel stateText;
		private ConsolePanel calibrationPanel;
		private ConsoleLabel CalibrationStatus;
		private ConsoleLabel CaliStatusLabel;
		private ConsoleLabel CalibrantLabel;
		private ConsoleLabel CalibrantMode;
		private ConsoleLabel CalibratedOn;
		private ConsoleLabel CalibratedOnLabel;
		private ConsoleLabel consoleLabel2;
		private ConsolePanel expirationPanel;
		private ConsoleLabel ExpirationLabel;
		private ConsoleLabel ResolutionExpiry;
		private ConsoleLabel ResolutionExpLabel;
		private ConsoleLabel CalibrationExpiry;
		private ConsoleLabel CalibrationExpLabel;

		/// <summary>
		/// Used to locate the camera viewer window by its title so that DisplayStatusData can bring
		/// it to the front.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindow")]
		public static extern IntPtr FindWindow(string strClassName, string strWindowName);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// True for the five model flags that get collision-gas controls; the Control menu tests
		/// the same five flags inline, so a change to one list must be made in the other too.
		/// </summary>
		private bool InstrumentHasCollisionCell
		{
			get { return (iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem || iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan); } 
		}

		/// <summary>
		/// Set the status observer 
		/// </summary>
		public StatusObserver StatusObserver
		{
			// Set-only property: assigning an observer registers StatusUpdate as its callback, and
			// assigning null throws because Register is called on the value.
			set { value.Register(this, new StatusObserver.StatusUpdateHandler(StatusUpdate)); }
		}

		public MSToolBar toolbar;
        private readonly string targetOfflineText = Resources.GetString("targetOffline");

		/// <summary>
		/// Drives the polling loop; its RealTimeThreadEvent fetches the status XML and its
		/// DisplayStatusDataEvent shows it, and both are unhooked in Dispose.
		/// </summary>
		private RealtimeThread realtimeThread = null;
		private ConsolePanel ledPanel;

		/// <summary>
		/// Form Contruction
		/// </summary>
		/// <param name="iRemote">the remote interface</param>
		public MSDetectorTopForm(IRemoteMS iRemote)
		{
			// The order below matters: the install type must be known before AddMenu builds the
			// Troubleshoot menu, and the designer controls must exist before the menu, the toolbar
			// and the thread handlers refer to them.
			iRemoteMS = iRemote;

            if (iRemoteMS == null)
            {
                TraceLog.Write(TraceLevel.Info, "MSDetectorTopForm constructor : iRemoteMS is null", "MSDetectorTopForm"); 
            }

			// Only hosts that pass the data-system check read the install type; elsewhere it stays
			// UNKNOWN and the install-type menu rules never hide anything.
			if (DataSystemCheck.IsEmpower())
			{
				UpdateEmpInstallType();
			}

			// Creates msPlot and the labels; MakeConfigureMenu and MakeTroubleshootMenu bind
			// handlers on msPlot, so this call must precede AddMenu.
			InitializeComponent();

			// The thread is created with a reference to this form and both handlers are attached
			// before any activation enables updates.
			realtimeThread = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
			realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

			// The menu is built before the toolbar; toolbar stays null until the next line, so
			// nothing invoked during AddMenu may touch it.
			topMenu = AddMenu(this);
			toolbar = AddToolbar(this);

			// These models show no MS/MSMS mode readback; Kestrel also hides it again on each
			// status update.
			if (iRemoteMS.IsSQ || iRemoteMS.Is3100 || iRemoteMS.IsSQD2 || iRemoteMS.IsKestrel)
			{
				msModeLabel.Visible = false;
			}

			// Kestrel keeps only the health-monitor and calibration panels; status, files and
			// counters are hidden.
			if (iRemoteMS.IsKestrel)
			{
				HideTopPanels();
			}

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Solid);
			ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Solid);
			ConsoleStyles.ChangeFont(topMenu, FontStyleType.Control);
			// The counter control was given its own colour in the designer, so it is matched to
			// its panel here after the styles are applied.
			serviceDaysCounterControl.BackColor = countersPanel.BackColor;
		}		

		//Identify the Empower Install Type
		private void UpdateEmpInstallType()
		{
			// Opens the key read-only; a missing key returns null, which leaves
			// eEmpowerInstallType at UNKNOWN.
			RegistryKey empRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Empower", false);
			if (empRegKey != null)
			{
				// A missing InstallType value gives null, which falls to the default case and sets
				// UNKNOWN; a value stored as a non-string type makes the cast throw.
				string strInstallType = (string)empRegKey.GetValue(@"InstallType");
				empRegKey.Close();

				switch (strInstallType)
				{
					case "C/S":
						eEmpowerInstallType = EmpowerInstallType.CLIENT;
						break;

					case "LACE32":
						eEmpowerInstallType = EmpowerInstallType.LACE32;
						break;

					case "Standalone":
						eEmpowerInstallType = EmpowerInstallType.PERSONAL;
						break;

					default:
						eEmpowerInstallType = EmpowerInstallType.UNKNOWN;
						break;
				}
			}
		}
        
		#region Calibration Functions
		/// <summary>
		/// Plain storage for the selected calibration reference file index, exposed through the two
		/// methods below; no range is checked, so any int, negative included, is kept as given.
		/// </summary>
		int LastCalibrationRefFileIndex = 0;
        public void SetSelectedRefFileIndex(int Index)
        {
            LastCalibrationRefFileIndex = Index;
        }

        public int GetSelectedRefFileIndex()
        {
            return LastCalibrationRefFileIndex;
        }
        #endregion

		/// <summary>
		/// Callback registered through the StatusObserver property; it caches the pushed health,
		/// calibration and system-state fields that the menu Update handlers and UpdateToolbars
		/// read later, and it refreshes the LEDs and message texts.
		/// </summary>
		private void StatusUpdate(StatusUpdate status)
		{
         
			// While the instrument is acquiring, the base form is marked exclusive.
			base.Exclusive = status.IsAcquiring;
            
            // Look for critical health checks, also Calibration.(when Last Calibration command is issues Status 
            // will not update in Empower, So disable Resolve Button explicitly in response to the Last Calibration Command
            if (status.HealthCheckTranslationID != null && status.HealthCheckTranslationID.ToString().Length != 0)
            {
                // Listed IDs are the resolution and calibration checks; they count as non-critical
                // so that the calibration menu items stay usable while one of them is reported,
                // and any other non-empty ID counts as critical.
                string HealthCheckTranslationID = status.HealthCheckTranslationID.ToString();

                if (HealthCheckTranslationID == "tIntCalBeamCheckFailure"
                    || HealthCheckTranslationID == "tAltCalBeamCheckFailure"
                    || HealthCheckTranslationID == "tInstrumentResolutionCheck" 
                    || HealthCheckTranslationID == "tInstrumentCalibrationCheck"
                    || HealthCheckTranslationID == "tInstrumentResolutionFailed"
                    || HealthCheckTranslationID == "tInstrumentResolutionSetup"
                    || HealthCheckTranslationID == "tInstrumentResolutionExpiry"
                    || HealthCheckTranslationID == "tInstrumentCalibrationFailed"
                    || HealthCheckTranslationID == "tInstrumentCalibrationSetup" 
                    || HealthCheckTranslationID == "tInstrumentCalibrationExpired")
                {
                    isCriticalHealthCheckFail = false;
                }
                else
                {
                    isCriticalHealthCheckFail = true;
                }
            }
            else
            {
                isCriticalHealthCheckFail = false;
            }

			// LED modes are copied straight from the status object on every update.
			operateStandbyLed.Mode = status.StatusLED;
			powerLed.Mode = status.PowerLED;

			//if the instrument is just coming out of offline mode, refresh the diagnostics configuration to make sure diagnostics
			//configuration is up to date with respect to the instrument state, otherwise diagnostics configuration would be updated 
			//only on starting iSbench on offline mode.
			if (Offline && status.IsOnline)
			{
				// The offline-to-online transition is detected here, before Offline is overwritten
				// on the next line; after that assignment the previous state is lost.
				if (iRemoteMS.IsKestrel)
				{
					diagnosticsConfig.Read();
				}
			}
			// Offline drives the toolbar, the Resolve and Operate buttons and the Kestrel
			// calibration menu items.
			Offline = !status.IsOnline;

			// Update toolbar based on offline state
			toolbar.SetOffline("MS", Offline);

            // Translated texts replace the previous ones on each update; an empty string clears
            // the label.
            systemText.TruncatedText = status.StatusTextTranslated;
			alarmText.TruncatedText = status.AlarmTextTranslated;
            stateText.TruncatedText = status.HealthMessageTextTranslated;
			infoText.Text = status.HealthConsoleTextTranslated;
            resolutionText.TruncatedText = status.HealthResolverMessageTextTranslated;


            // Cached for the menu Update handlers and the configure dialogs, which may run long
            // after this update.
            sourcePressureTestActive = status.SourcePressureTestActive;
            canOverrideSourcePressureTest = status.CanOverrideSourcePressureTest;
            canRunResolutionCheck = status.CanRunResolutionCheck;
            alternativeCalRefFile = status.AlternativeCalRefFile;
            canResetGasFail = status.CanResetGasFail;
            startupBeamCheck = status.StartupBeamCheck;

            // The progress bar is shown only while a resolver action runs, and its value is set
            // only then; when hidden it keeps its last value.
            if (status.IsHealthResolverActionInProgress == true)
            {
                progressBar.Visible = true;
                healthResolverActionInProgress = true;
                progressBar.Value = status.HealthResolverProgress;
            }
            else
            {
                progressBar.Visible = false ; 
                healthResolverActionInProgress = false;
            }

            // When a resolution check can run, the calibrant is shown as internal; otherwise the
            // alternative reference file name is shown, possibly empty.
            if (canRunResolutionCheck == true)
            {
                CalibrantMode.TruncatedText = Resources.GetString("Calibration_Internal_Label");
            }
            else
            {
               CalibrantMode.TruncatedText = alternativeCalRefFile;
            }

            // Exact, case-sensitive matches on the untranslated status text; any other text, null
            // included, gives UNKNOWN.
            if (status.StatusText == "Ready")
            {
                eSystemState = KestrelSystemState.HMC_STATE_READY;
            }
            else if (status.StatusText == "Getting_Ready")
            {
                eSystemState = KestrelSystemState.HMC_STATE_GETTING_READY;
            }
            else if (status.StatusText == "Ready_Blocked")
            {
                eSystemState = KestrelSystemState.HMC_STATE_READY_BLOCKED;
            }
            else if (status.StatusText == "Error")
            {
                eSystemState = KestrelSystemState.HMC_STATE_ERROR;
            }
            else if (status.StatusText == "Aborted")
            {
                eSystemState = KestrelSystemState.HMC_STATE_ABORTED;
            }
            else
            {
                eSystemState = KestrelSystemState.HMC_STATE_UNKNOWN;
            }

            // Calibration state text is shown as sent; null and empty are not treated specially.
            CalibrationStatus.TruncatedText = status.CalibrationState;

            // A null date leaves the previous expiry text in place, while an empty string clears
            // it. Example: "06/30/22" becomes 30 June 2022 01:01:01, plus 365 days gives 30 June
            // 2023, formatted with the DateTime_Format resource.
            if (status.ResCheckDate != null)
            {
                if (status.ResCheckDate != "")
                {
                    DateTime calibDate = GetDate(status.ResCheckDate);
                    calibDate = calibDate.AddDays(365);
                    ResolutionExpiry.TruncatedText = calibDate.ToString(Resources.GetString("DateTime_Format"));
                }
                else
                {
                    ResolutionExpiry.TruncatedText = "";
                }
            }

            // Calibration expiry is rewritten only when CalibCheckDate is non-empty; if only the
            // created date is present, the earlier expiry text stays. An unparsable date throws
            // out of this method, because StatusUpdate has no try block.
            if (status.CalibCreatedDate != null)
            {
                if (status.CalibCreatedDate != "")
                {

                    DateTime calibDate = GetDate(status.CalibCreatedDate);
                    CalibratedOn.TruncatedText = calibDate.ToString(Resources.GetString("DateTime_Format"));
                    if (status.CalibCheckDate != null)
                    {
                        if (status.CalibCheckDate != "")
                        {
                            calibDate = GetDate(status.CalibCheckDate);
                            calibDate = calibDate.AddDays(365);
                            CalibrationExpiry.TruncatedText = calibDate.ToString(Resources.GetString("DateTime_Format"));
                        }
                    }
                }
                else
                {
                    CalibratedOn.TruncatedText = "";
                    CalibrationExpiry.TruncatedText = "";
                }
            }

            // Check repairability/abortability for the health check as part of the update
            if (status.HealthCheckTranslationID != null && status.HealthCheckTranslationID.ToString().Length != 0)
            {
                // Only the exact text "NONE" marks the check as not repairable; any other result,
                // null included, marks it repairable and can enable the Resolve button.
                String repairFn = diagnosticsConfig.getRepairFn(status.HealthCheckTranslationID);
                if ( repairFn != "NONE")
                {
                    isHealthCheckRepairable = true;
                }
                else
                {
                    isHealthCheckRepairable = false; 
                }
                // Abortability comes from the status itself, not from the diagnostics
                // configuration.
                isHealthCheckResolverAbortable = status.IsHealthResolverAbortable;

            }
            else
            {
                isHealthCheckRepairable        = false; 
                isHealthCheckResolverAbortable = false;
            }
        }

		/// <summary>
		/// Flags written by StatusUpdate (and isPumpFlowing by DisplayStatusData) and read by
		/// UpdateToolbars, resolveButton_Click and the Kestrel menu Update handlers.
		/// </summary>
		private bool isHealthCheckRepairable;
		private bool isHealthCheckResolverAbortable;
		private bool isPumpFlowing;
        /// <summary>
        /// True when the current health-check ID is non-empty and not in the calibration/resolution
        /// list in StatusUpdate; it disables the resolution and calibration menu items.
        /// </summary>
        private bool isCriticalHealthCheckFail;
	
		#region Standard Required Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Polling and plot updates are stopped first, then both handlers are removed; removal
			// with new delegate instances works because delegates compare equal by target and
			// method.
			msPlot.EnableUpdates = false;
			realtimeThread.EnableUpdates = false;

			realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

			// Designer components are disposed only on an explicit Dispose, not from a finalizer.
			if(disposing)
				if(components != null)
					components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: it creates each control, nests the LEDs, the health texts and progress
		/// bar, the counters, files, status, calibration and expiry groups in their panels, takes
		/// sizes, positions and texts from the resource file through ApplyResources, and wires
		/// Load, Activated, Deactivate and the three clickable readback labels. The Tag strings on
		/// several labels match element names in the status XML. Readback labels start Offline and
		/// silver until status arrives.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDetectorTopForm));
			this.label1 = new ConsoleLabel();
			this.LeakDetectedLabel = new ConsoleLabel();
			this.ledPanel = new ConsolePanel();
			this.powerLed = new ConsoleStatusLED();
			this.power = new ConsoleLabel();
			this.operateStandbyLed = new ConsoleStatusLED();
			this.operate = new ConsoleLabel();
			this.alarmText = new ConsoleLabel();
			this.systemText = new ConsoleLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.msPlot = new StatusPlot();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.infoText = new ConsoleLabel();
			this.healthMonitorPanel = new ConsolePanel();
			this.stateText = new ConsoleLabel();
			this.resolutionText = new ConsoleLabel();
			this.countersPanel = new ConsolePanel();
			this.countersLabel = new ConsoleLabel();
			this.filesPanel = new ConsolePanel();
			this.calibrationFile = new ConsoleLabel();
			this.calibrationFileLabel = new ConsoleLabel();
			this.filesLabel = new ConsoleLabel();
			this.tuneFileLabel = new ConsoleLabel();
			this.tuneFile = new ConsoleLabel();
			this.statusPanel = new ConsolePanel();
			this.valvePositionLabel = new ConsoleLabel();
			this.valvePositionReadback = new ConsoleLabel();
			this.msModeLabel = new ConsoleLabel();
			this.modeLabel = new ConsoleLabel();
			this.modeTitleLabel = new ConsoleLabel();
			this.parameter3Label = new ConsoleLabel();
			this.parameter2Label = new ConsoleLabel();
			this.parameter3ReadbackLabel = new ConsoleLabel();
			this.parameter3UnitsLabel = new ConsoleLabel();
			this.parameter2ReadbackLabel = new ConsoleLabel();
			this.parameter2UnitsLabel = new ConsoleLabel();
			this.parameter1Label = new ConsoleLabel();
			this.parameter1ReadbackLabel = new ConsoleLabel();
			this.parameter1UnitsLabel = new ConsoleLabel();
			this.ionModeLabel = new ConsoleLabel();
			this.ionModeTitleLabel = new ConsoleLabel();
			this.statusLabel = new ConsoleLabel();
			this.parameter5Label = new ConsoleLabel();
			this.parameter5ReadbackLabel = new ConsoleLabel();
			this.parameter4Label = new ConsoleLabel();
			this.parameter4ReadbackLabel = new ConsoleLabel();
			this.parameter4UnitsLabel = new ConsoleLabel();
			this.parameter5UnitsLabel = new ConsoleLabel();
			this.calibrationPanel = new ConsolePanel();
			this.consoleLabel2 = new ConsoleLabel();
			this.CalibratedOn = new ConsoleLabel();
			this.CalibratedOnLabel = new ConsoleLabel();
			this.CalibrationStatus = new ConsoleLabel();
			this.CaliStatusLabel = new ConsoleLabel();
			this.CalibrantLabel = new ConsoleLabel();
			this.CalibrantMode = new ConsoleLabel();
			this.expirationPanel = new ConsolePanel();
			this.ExpirationLabel = new ConsoleLabel();
			this.ResolutionExpiry = new ConsoleLabel();
			this.ResolutionExpLabel = new ConsoleLabel();
			this.CalibrationExpiry = new ConsoleLabel();
			this.CalibrationExpLabel = new ConsoleLabel();
			this.serviceDaysCounterControl = new ServiceDaysCounterControl();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.systemText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.healthMonitorPanel)).BeginInit();
			this.healthMonitorPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.countersPanel)).BeginInit();
			this.countersPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.countersLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filesPanel)).BeginInit();
			this.filesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.calibrationFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationFileLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filesLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneFileLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionReadback)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.msModeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeTitleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3UnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2UnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1UnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4ReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4UnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5UnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationPanel)).BeginInit();
			this.calibrationPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibratedOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibratedOnLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CaliStatusLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrantLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrantMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationPanel)).BeginInit();
			this.expirationPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExpirationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ResolutionExpiry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ResolutionExpLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationExpiry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationExpLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceDaysCounterControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = Color.GreenYellow;
			this.label1.ConsoleBackStyle = BackgroundStyleType.None;
			this.label1.ConsoleFontStyle = FontStyleType.None;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = Color.Red;
			this.label1.Name = "label1";
			this.label1.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// LeakDetectedLabel
			// 
			this.LeakDetectedLabel.BackColor = Color.GreenYellow;
			this.LeakDetectedLabel.ConsoleBackStyle = BackgroundStyleType.None;
			this.LeakDetectedLabel.ConsoleFontStyle = FontStyleType.None;
			this.LeakDetectedLabel.DecimalPlaces = -1;
			this.LeakDetectedLabel.Exclusive = false;
			resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
			this.LeakDetectedLabel.ForeColor = Color.Red;
			this.LeakDetectedLabel.Name = "LeakDetectedLabel";
			this.LeakDetectedLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.LeakDetectedLabel.Offline = false;
			this.LeakDetectedLabel.WordWrap = false;
			// 
			// ledPanel
			// 
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.BackColor = Color.FromArgb(213, 223, 238);
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.Solid;
			this.ledPanel.ConsoleFontStyle = FontStyleType.None;
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Controls.Add(this.power);
			this.ledPanel.Controls.Add(this.operateStandbyLed);
			this.ledPanel.Controls.Add(this.operate);
			this.ledPanel.Exclusive = false;
			this.ledPanel.ForeColor = Color.Red;
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			// 
			// power
			// 
			this.power.BackColor = Color.FromArgb(213, 223, 238);
			this.power.ConsoleBackStyle = BackgroundStyleType.Solid;
			this.power.ConsoleFontStyle = FontStyleType.LedLabel;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			resources.ApplyResources(this.power, "power");
			this.power.ForeColor = Color.Navy;
			this.power.Name = "power";
			this.power.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.power.Offline = false;
			this.power.WordWrap = false;
			// 
			// operateStandbyLed
			// 
			resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
			this.operateStandbyLed.Mode = LED.Mode.Off;
			this.operateStandbyLed.Name = "operateStandbyLed";
			// 
			// operate
			// 
			this.operate.BackColor = Color.FromArgb(213, 223, 238);
			this.operate.ConsoleBackStyle = BackgroundStyleType.Solid;
			this.operate.ConsoleFontStyle = FontStyleType.LedLabel;
			this.operate.DecimalPlaces = -1;
			this.operate.Exclusive = false;
			resources.ApplyResources(this.operate, "operate");
			this.operate.ForeColor = Color.Navy;
			this.operate.Name = "operate";
			this.operate.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.operate.Offline = false;
			this.operate.WordWrap = false;
			// 
			// alarmText
			// 
			this.alarmText.BackColor = Color.FromArgb(213, 223, 238);
			this.alarmText.ConsoleBackStyle = BackgroundStyleType.Solid;
			this.alarmText.ConsoleFontStyle = FontStyleType.Alarm;
			this.alarmText.DecimalPlaces = -1;
			this.alarmText.Exclusive = false;
			resources.ApplyResources(this.alarmText, "alarmText");
			this.alarmText.ForeColor = Color.Red;
			this.alarmText.Name = "alarmText";
			this.alarmText.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.alarmText.Offline = false;
			this.alarmText.WordWrap = false;
			// 
			// systemText
			// 
			this.systemText.BackColor = Color.FromArgb(213, 223, 238);
			this.systemText.ConsoleBackStyle = BackgroundStyleType.Solid;
			this.systemText.ConsoleFontStyle = FontStyleType.Value;
			this.systemText.DecimalPlaces = -1;
			this.systemText.Exclusive = false;
			resources.ApplyResources(this.systemText, "systemText");
			this.systemText.ForeColor = Color.Navy;
			this.systemText.Name = "systemText";
			this.systemText.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.systemText.Offline = false;
			this.systemText.WordWrap = false;
			// 
			// msPlot
			// 
			resources.ApplyResources(this.msPlot, "msPlot");
			this.msPlot.ChannelsToShowOnInit = null;
			this.msPlot.EnableUpdates = true;
			this.msPlot.FullMenu = false;
			this.msPlot.GridLinesPerMinorTick = false;
			this.msPlot.GridLineStyle = "NONE";
			this.msPlot.HoverTimePause = 5000;
			this.msPlot.HoverTimeStart = 1500;
			this.msPlot.InitialXml = null;
			this.msPlot.InWindowForm = true;
			this.msPlot.MaxPoints = 2000;
			this.msPlot.Name = "msPlot";
			this.msPlot.PenDataLine1 = Color.Blue;
			this.msPlot.PenDataLine10 = Color.Blue;
			this.msPlot.PenDataLine2 = Color.Blue;
			this.msPlot.PenDataLine3 = Color.Blue;
			this.msPlot.PenDataLine4 = Color.Blue;
			this.msPlot.PenDataLine5 = Color.Blue;
			this.msPlot.PenDataLine6 = Color.Blue;
			this.msPlot.PenDataLine7 = Color.Blue;
			this.msPlot.PenDataLine8 = Color.Blue;
			this.msPlot.PenDataLine9 = Color.Blue;
			this.msPlot.PlotId = null;
			this.msPlot.PlotImagePath = null;
			this.msPlot.PlotLabel = MSDetector.MSState_Ready;
			this.msPlot.PropPage = null;
			this.msPlot.SampleInterval = 0.01666667F;
			this.msPlot.SampleIntervalMs = 1000;
			this.msPlot.SelectedGrobId = MSDetector.MSState_Ready;
			this.msPlot.SessionId = null;
			this.msPlot.StartTime = 0F;
			this.msPlot.StoreDrawDefInIso = true;
			this.msPlot.SystemName = null;
			this.msPlot.UseScrollBars = false;
			this.msPlot.VisibleChromatogramsXml = MSDetector.MSState_Ready;
			this.msPlot.WindowMinutes = 10;
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// infoText
			// 
			this.infoText.BackColor = Color.FromArgb(226, 234, 243);
			this.infoText.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.infoText.ConsoleFontStyle = FontStyleType.Message;
			this.infoText.DecimalPlaces = -1;
			this.infoText.Exclusive = false;
			resources.ApplyResources(this.infoText, "infoText");
			this.infoText.ForeColor = Color.Navy;
			this.infoText.Name = "infoText";
			this.infoText.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.infoText.Offline = false;
			this.infoText.WordWrap = true;
			// 
			// healthMonitorPanel
			// 
			this.healthMonitorPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.healthMonitorPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.healthMonitorPanel.ConsoleFontStyle = FontStyleType.None;
			this.healthMonitorPanel.Controls.Add(this.stateText);
			this.healthMonitorPanel.Controls.Add(this.resolutionText);
			this.healthMonitorPanel.Controls.Add(this.infoText);
			this.healthMonitorPanel.Controls.Add(this.progressBar);
			this.healthMonitorPanel.Exclusive = false;
			resources.ApplyResources(this.healthMonitorPanel, "healthMonitorPanel");
			this.healthMonitorPanel.ForeColor = Color.SlateGray;
			this.healthMonitorPanel.Name = "healthMonitorPanel";
			this.healthMonitorPanel.Offline = false;
			this.healthMonitorPanel.RoundedCorners = true;
			// 
			// stateText
			// 
			this.stateText.BackColor = Color.FromArgb(226, 234, 243);
			this.stateText.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.stateText.ConsoleFontStyle = FontStyleType.Message;
			this.stateText.DecimalPlaces = -1;
			this.stateText.Exclusive = false;
			resources.ApplyResources(this.stateText, "stateText");
			this.stateText.ForeColor = Color.Navy;
			this.stateText.Name = "stateText";
			this.stateText.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.stateText.Offline = false;
			this.stateText.WordWrap = true;
			// 
			// resolutionText
			// 
			this.resolutionText.BackColor = Color.FromArgb(226, 234, 243);
			this.resolutionText.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.resolutionText.ConsoleFontStyle = FontStyleType.Message;
			this.resolutionText.DecimalPlaces = -1;
			this.resolutionText.Exclusive = false;
			resources.ApplyResources(this.resolutionText, "resolutionText");
			this.resolutionText.ForeColor = Color.Navy;
			this.resolutionText.Name = "resolutionText";
			this.resolutionText.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.resolutionText.Offline = false;
			this.resolutionText.WordWrap = true;
			// 
			// countersPanel
			// 
			resources.ApplyResources(this.countersPanel, "countersPanel");
			this.countersPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.countersPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.countersPanel.ConsoleFontStyle = FontStyleType.None;
			this.countersPanel.Controls.Add(this.serviceDaysCounterControl);
			this.countersPanel.Controls.Add(this.countersLabel);
			this.countersPanel.Exclusive = false;
			this.countersPanel.ForeColor = Color.SlateGray;
			this.countersPanel.Name = "countersPanel";
			this.countersPanel.Offline = false;
			this.countersPanel.RoundedCorners = true;
			// 
			// countersLabel
			// 
			this.countersLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.countersLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.countersLabel.ConsoleFontStyle = FontStyleType.PanelTitle;
			this.countersLabel.DecimalPlaces = -1;
			this.countersLabel.Exclusive = false;
			resources.ApplyResources(this.countersLabel, "countersLabel");
			this.countersLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.countersLabel.Name = "countersLabel";
			this.countersLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.countersLabel.Offline = false;
			this.countersLabel.WordWrap = false;
			// 
			// filesPanel
			// 
			this.filesPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.filesPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.filesPanel.ConsoleFontStyle = FontStyleType.None;
			this.filesPanel.Controls.Add(this.calibrationFile);
			this.filesPanel.Controls.Add(this.calibrationFileLabel);
			this.filesPanel.Controls.Add(this.filesLabel);
			this.filesPanel.Controls.Add(this.tuneFileLabel);
			this.filesPanel.Controls.Add(this.tuneFile);
			this.filesPanel.Exclusive = false;
			resources.ApplyResources(this.filesPanel, "filesPanel");
			this.filesPanel.ForeColor = Color.SlateGray;
			this.filesPanel.Name = "filesPanel";
			this.filesPanel.Offline = false;
			this.filesPanel.RoundedCorners = true;
			// 
			// calibrationFile
			// 
			this.calibrationFile.AutoEllipsis = true;
			resources.ApplyResources(this.calibrationFile, "calibrationFile");
			this.calibrationFile.BackColor = Color.FromArgb(226, 234, 243);
			this.calibrationFile.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.calibrationFile.ConsoleFontStyle = FontStyleType.Value;
			this.calibrationFile.DecimalPlaces = -1;
			this.calibrationFile.Exclusive = false;
			this.calibrationFile.ForeColor = Color.Navy;
			this.calibrationFile.Name = "calibrationFile";
			this.calibrationFile.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.calibrationFile.Offline = false;
			this.calibrationFile.Tag = "CALIBRATION_FILE";
			this.calibrationFile.WordWrap = false;
			// 
			// calibrationFileLabel
			// 
			this.calibrationFileLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.calibrationFileLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.calibrationFileLabel.ConsoleFontStyle = FontStyleType.Label;
			this.calibrationFileLabel.DecimalPlaces = -1;
			this.calibrationFileLabel.Exclusive = false;
			resources.ApplyResources(this.calibrationFileLabel, "calibrationFileLabel");
			this.calibrationFileLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.calibrationFileLabel.Name = "calibrationFileLabel";
			this.calibrationFileLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.calibrationFileLabel.Offline = false;
			this.calibrationFileLabel.WordWrap = false;
			// 
			// filesLabel
			// 
			this.filesLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.filesLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.filesLabel.ConsoleFontStyle = FontStyleType.PanelTitle;
			this.filesLabel.DecimalPlaces = -1;
			this.filesLabel.Exclusive = false;
			resources.ApplyResources(this.filesLabel, "filesLabel");
			this.filesLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.filesLabel.Name = "filesLabel";
			this.filesLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.filesLabel.Offline = false;
			this.filesLabel.WordWrap = false;
			// 
			// tuneFileLabel
			// 
			this.tuneFileLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.tuneFileLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.tuneFileLabel.ConsoleFontStyle = FontStyleType.Label;
			this.tuneFileLabel.DecimalPlaces = -1;
			this.tuneFileLabel.Exclusive = false;
			resources.ApplyResources(this.tuneFileLabel, "tuneFileLabel");
			this.tuneFileLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.tuneFileLabel.Name = "tuneFileLabel";
			this.tuneFileLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.tuneFileLabel.Offline = false;
			this.tuneFileLabel.WordWrap = false;
			// 
			// tuneFile
			// 
			this.tuneFile.AutoEllipsis = true;
			resources.ApplyResources(this.tuneFile, "tuneFile");
			this.tuneFile.BackColor = Color.FromArgb(226, 234, 243);
			this.tuneFile.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.tuneFile.ConsoleFontStyle = FontStyleType.Value;
			this.tuneFile.DecimalPlaces = -1;
			this.tuneFile.Exclusive = false;
			this.tuneFile.ForeColor = Color.Navy;
			this.tuneFile.Name = "tuneFile";
			this.tuneFile.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.tuneFile.Offline = false;
			this.tuneFile.Tag = "TUNE_FILE";
			this.tuneFile.WordWrap = false;
			// 
			// statusPanel
			// 
			this.statusPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.statusPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.statusPanel.ConsoleFontStyle = FontStyleType.None;
			this.statusPanel.Controls.Add(this.valvePositionLabel);
			this.statusPanel.Controls.Add(this.valvePositionReadback);
			this.statusPanel.Controls.Add(this.msModeLabel);
			this.statusPanel.Controls.Add(this.modeLabel);
			this.statusPanel.Controls.Add(this.modeTitleLabel);
			this.statusPanel.Controls.Add(this.parameter3Label);
			this.statusPanel.Controls.Add(this.parameter2Label);
			this.statusPanel.Controls.Add(this.parameter3ReadbackLabel);
			this.statusPanel.Controls.Add(this.parameter3UnitsLabel);
			this.statusPanel.Controls.Add(this.parameter2ReadbackLabel);
			this.statusPanel.Controls.Add(this.parameter2UnitsLabel);
			this.statusPanel.Controls.Add(this.parameter1Label);
			this.statusPanel.Controls.Add(this.parameter1ReadbackLabel);
			this.statusPanel.Controls.Add(this.parameter1UnitsLabel);
			this.statusPanel.Controls.Add(this.ionModeLabel);
			this.statusPanel.Controls.Add(this.ionModeTitleLabel);
			this.statusPanel.Controls.Add(this.statusLabel);
			this.statusPanel.Controls.Add(this.parameter5Label);
			this.statusPanel.Controls.Add(this.parameter5ReadbackLabel);
			this.statusPanel.Controls.Add(this.parameter4Label);
			this.statusPanel.Controls.Add(this.parameter4ReadbackLabel);
			this.statusPanel.Controls.Add(this.parameter4UnitsLabel);
			this.statusPanel.Controls.Add(this.parameter5UnitsLabel);
			this.statusPanel.Exclusive = false;
			resources.ApplyResources(this.statusPanel, "statusPanel");
			this.statusPanel.ForeColor = Color.SlateGray;
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Offline = false;
			this.statusPanel.RoundedCorners = true;
			// 
			// valvePositionLabel
			// 
			this.valvePositionLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.valvePositionLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.valvePositionLabel.ConsoleFontStyle = FontStyleType.Label;
			this.valvePositionLabel.DecimalPlaces = -1;
			this.valvePositionLabel.Exclusive = false;
			resources.ApplyResources(this.valvePositionLabel, "valvePositionLabel");
			this.valvePositionLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.valvePositionLabel.Name = "valvePositionLabel";
			this.valvePositionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.valvePositionLabel.Offline = false;
			this.valvePositionLabel.WordWrap = false;
			// 
			// valvePositionReadback
			// 
			this.valvePositionReadback.BackColor = Color.FromArgb(226, 234, 243);
			this.valvePositionReadback.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.valvePositionReadback.ConsoleFontStyle = FontStyleType.Label;
			this.valvePositionReadback.DecimalPlaces = -1;
			this.valvePositionReadback.Exclusive = false;
			resources.ApplyResources(this.valvePositionReadback, "valvePositionReadback");
			this.valvePositionReadback.ForeColor = Color.FromArgb(80, 95, 110);
			this.valvePositionReadback.Name = "valvePositionReadback";
			this.valvePositionReadback.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.valvePositionReadback.Offline = false;
			this.valvePositionReadback.WordWrap = false;
			// 
			// msModeLabel
			// 
			this.msModeLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.msModeLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.msModeLabel.ConsoleFontStyle = FontStyleType.ReadbackLink;
			this.msModeLabel.Cursor = Cursors.Arrow;
			this.msModeLabel.DecimalPlaces = 1;
			this.msModeLabel.Exclusive = false;
			resources.ApplyResources(this.msModeLabel, "msModeLabel");
			this.msModeLabel.ForeColor = Color.Silver;
			this.msModeLabel.Name = "msModeLabel";
			this.msModeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.msModeLabel.Offline = true;
			this.msModeLabel.WordWrap = false;
			this.msModeLabel.Click += new System.EventHandler(this.msModeLabel_Click);
			// 
			// modeLabel
			// 
			this.modeLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.modeLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.modeLabel.ConsoleFontStyle = FontStyleType.ReadbackLink;
			this.modeLabel.Cursor = Cursors.Arrow;
			this.modeLabel.DecimalPlaces = 1;
			this.modeLabel.Exclusive = false;
			resources.ApplyResources(this.modeLabel, "modeLabel");
			this.modeLabel.ForeColor = Color.Silver;
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.modeLabel.Offline = true;
			this.modeLabel.Tag = MSDetector.MSState_Ready;
			this.modeLabel.WordWrap = false;
			this.modeLabel.Click += new System.EventHandler(this.modeLabel_Click);
			// 
			// modeTitleLabel
			// 
			this.modeTitleLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.modeTitleLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.modeTitleLabel.ConsoleFontStyle = FontStyleType.Label;
			this.modeTitleLabel.DecimalPlaces = -1;
			this.modeTitleLabel.Exclusive = false;
			resources.ApplyResources(this.modeTitleLabel, "modeTitleLabel");
			this.modeTitleLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.modeTitleLabel.Name = "modeTitleLabel";
			this.modeTitleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.modeTitleLabel.Offline = false;
			this.modeTitleLabel.WordWrap = false;
			// 
			// parameter3Label
			// 
			this.parameter3Label.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter3Label.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter3Label.ConsoleFontStyle = FontStyleType.Label;
			this.parameter3Label.DecimalPlaces = -1;
			this.parameter3Label.Exclusive = false;
			resources.ApplyResources(this.parameter3Label, "parameter3Label");
			this.parameter3Label.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter3Label.Name = "parameter3Label";
			this.parameter3Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter3Label.Offline = false;
			this.parameter3Label.WordWrap = false;
			// 
			// parameter2Label
			// 
			this.parameter2Label.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter2Label.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter2Label.ConsoleFontStyle = FontStyleType.Label;
			this.parameter2Label.DecimalPlaces = -1;
			this.parameter2Label.Exclusive = false;
			resources.ApplyResources(this.parameter2Label, "parameter2Label");
			this.parameter2Label.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter2Label.Name = "parameter2Label";
			this.parameter2Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter2Label.Offline = false;
			this.parameter2Label.WordWrap = false;
			// 
			// parameter3ReadbackLabel
			// 
			this.parameter3ReadbackLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter3ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter3ReadbackLabel.ConsoleFontStyle = FontStyleType.Readback;
			this.parameter3ReadbackLabel.DecimalPlaces = 0;
			this.parameter3ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.parameter3ReadbackLabel, "parameter3ReadbackLabel");
			this.parameter3ReadbackLabel.ForeColor = Color.Silver;
			this.parameter3ReadbackLabel.Name = "parameter3ReadbackLabel";
			this.parameter3ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter3ReadbackLabel.Offline = true;
			this.parameter3ReadbackLabel.Tag = MSDetector.MSState_Ready;
			this.parameter3ReadbackLabel.WordWrap = false;
			// 
			// parameter3UnitsLabel
			// 
			this.parameter3UnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter3UnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter3UnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.parameter3UnitsLabel.DecimalPlaces = -1;
			this.parameter3UnitsLabel.Exclusive = false;
			resources.ApplyResources(this.parameter3UnitsLabel, "parameter3UnitsLabel");
			this.parameter3UnitsLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter3UnitsLabel.Name = "parameter3UnitsLabel";
			this.parameter3UnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter3UnitsLabel.Offline = false;
			this.parameter3UnitsLabel.WordWrap = false;
			// 
			// parameter2ReadbackLabel
			// 
			this.parameter2ReadbackLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter2ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter2ReadbackLabel.ConsoleFontStyle = FontStyleType.Readback;
			this.parameter2ReadbackLabel.DecimalPlaces = 0;
			this.parameter2ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.parameter2ReadbackLabel, "parameter2ReadbackLabel");
			this.parameter2ReadbackLabel.ForeColor = Color.Silver;
			this.parameter2ReadbackLabel.Name = "parameter2ReadbackLabel";
			this.parameter2ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter2ReadbackLabel.Offline = true;
			this.parameter2ReadbackLabel.Tag = MSDetector.MSState_Ready;
			this.parameter2ReadbackLabel.WordWrap = false;
			// 
			// parameter2UnitsLabel
			// 
			this.parameter2UnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter2UnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter2UnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.parameter2UnitsLabel.DecimalPlaces = -1;
			this.parameter2UnitsLabel.Exclusive = false;
			resources.ApplyResources(this.parameter2UnitsLabel, "parameter2UnitsLabel");
			this.parameter2UnitsLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter2UnitsLabel.Name = "parameter2UnitsLabel";
			this.parameter2UnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter2UnitsLabel.Offline = false;
			this.parameter2UnitsLabel.WordWrap = false;
			// 
			// parameter1Label
			// 
			this.parameter1Label.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter1Label.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter1Label.ConsoleFontStyle = FontStyleType.Label;
			this.parameter1Label.DecimalPlaces = -1;
			this.parameter1Label.Exclusive = false;
			resources.ApplyResources(this.parameter1Label, "parameter1Label");
			this.parameter1Label.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter1Label.Name = "parameter1Label";
			this.parameter1Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter1Label.Offline = false;
			this.parameter1Label.WordWrap = false;
			// 
			// parameter1ReadbackLabel
			// 
			this.parameter1ReadbackLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter1ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter1ReadbackLabel.ConsoleFontStyle = FontStyleType.Readback;
			this.parameter1ReadbackLabel.DecimalPlaces = 0;
			this.parameter1ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.parameter1ReadbackLabel, "parameter1ReadbackLabel");
			this.parameter1ReadbackLabel.ForeColor = Color.Silver;
			this.parameter1ReadbackLabel.Name = "parameter1ReadbackLabel";
			this.parameter1ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter1ReadbackLabel.Offline = true;
			this.parameter1ReadbackLabel.Tag = MSDetector.MSState_Ready;
			this.parameter1ReadbackLabel.WordWrap = false;
			// 
			// parameter1UnitsLabel
			// 
			this.parameter1UnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter1UnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter1UnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.parameter1UnitsLabel.DecimalPlaces = -1;
			this.parameter1UnitsLabel.Exclusive = false;
			resources.ApplyResources(this.parameter1UnitsLabel, "parameter1UnitsLabel");
			this.parameter1UnitsLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter1UnitsLabel.Name = "parameter1UnitsLabel";
			this.parameter1UnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter1UnitsLabel.Offline = false;
			this.parameter1UnitsLabel.WordWrap = false;
			// 
			// ionModeLabel
			// 
			this.ionModeLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.ionModeLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.ionModeLabel.ConsoleFontStyle = FontStyleType.ReadbackLink;
			this.ionModeLabel.Cursor = Cursors.Arrow;
			this.ionModeLabel.DecimalPlaces = 1;
			this.ionModeLabel.Exclusive = false;
			resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
			this.ionModeLabel.ForeColor = Color.Silver;
			this.ionModeLabel.Name = "ionModeLabel";
			this.ionModeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.ionModeLabel.Offline = true;
			this.ionModeLabel.Tag = MSDetector.MSState_Ready;
			this.ionModeLabel.WordWrap = false;
			this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
			// 
			// ionModeTitleLabel
			// 
			this.ionModeTitleLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.ionModeTitleLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.ionModeTitleLabel.ConsoleFontStyle = FontStyleType.Label;
			this.ionModeTitleLabel.DecimalPlaces = -1;
			this.ionModeTitleLabel.Exclusive = false;
			resources.ApplyResources(this.ionModeTitleLabel, "ionModeTitleLabel");
			this.ionModeTitleLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.ionModeTitleLabel.Name = "ionModeTitleLabel";
			this.ionModeTitleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.ionModeTitleLabel.Offline = false;
			this.ionModeTitleLabel.WordWrap = false;
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.statusLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.statusLabel.ConsoleFontStyle = FontStyleType.PanelTitle;
			this.statusLabel.DecimalPlaces = -1;
			this.statusLabel.Exclusive = false;
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.statusLabel.Offline = false;
			this.statusLabel.WordWrap = false;
			// 
			// parameter5Label
			// 
			this.parameter5Label.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter5Label.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter5Label.ConsoleFontStyle = FontStyleType.Label;
			this.parameter5Label.DecimalPlaces = -1;
			this.parameter5Label.Exclusive = false;
			resources.ApplyResources(this.parameter5Label, "parameter5Label");
			this.parameter5Label.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter5Label.Name = "parameter5Label";
			this.parameter5Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter5Label.Offline = false;
			this.parameter5Label.WordWrap = false;
			// 
			// parameter5ReadbackLabel
			// 
			this.parameter5ReadbackLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter5ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter5ReadbackLabel.ConsoleFontStyle = FontStyleType.Readback;
			this.parameter5ReadbackLabel.DecimalPlaces = 0;
			this.parameter5ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.parameter5ReadbackLabel, "parameter5ReadbackLabel");
			this.parameter5ReadbackLabel.ForeColor = Color.Silver;
			this.parameter5ReadbackLabel.Name = "parameter5ReadbackLabel";
			this.parameter5ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter5ReadbackLabel.Offline = true;
			this.parameter5ReadbackLabel.Tag = MSDetector.MSState_Ready;
			this.parameter5ReadbackLabel.WordWrap = false;
			// 
			// parameter4Label
			// 
			this.parameter4Label.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter4Label.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter4Label.ConsoleFontStyle = FontStyleType.Label;
			this.parameter4Label.DecimalPlaces = -1;
			this.parameter4Label.Exclusive = false;
			resources.ApplyResources(this.parameter4Label, "parameter4Label");
			this.parameter4Label.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter4Label.Name = "parameter4Label";
			this.parameter4Label.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter4Label.Offline = false;
			this.parameter4Label.WordWrap = false;
			// 
			// parameter4ReadbackLabel
			// 
			this.parameter4ReadbackLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter4ReadbackLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter4ReadbackLabel.ConsoleFontStyle = FontStyleType.Readback;
			this.parameter4ReadbackLabel.DecimalPlaces = 0;
			this.parameter4ReadbackLabel.Exclusive = false;
			resources.ApplyResources(this.parameter4ReadbackLabel, "parameter4ReadbackLabel");
			this.parameter4ReadbackLabel.ForeColor = Color.Silver;
			this.parameter4ReadbackLabel.Name = "parameter4ReadbackLabel";
			this.parameter4ReadbackLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter4ReadbackLabel.Offline = true;
			this.parameter4ReadbackLabel.Tag = MSDetector.MSState_Ready;
			this.parameter4ReadbackLabel.WordWrap = false;
			// 
			// parameter4UnitsLabel
			// 
			this.parameter4UnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter4UnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter4UnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.parameter4UnitsLabel.DecimalPlaces = -1;
			this.parameter4UnitsLabel.Exclusive = false;
			resources.ApplyResources(this.parameter4UnitsLabel, "parameter4UnitsLabel");
			this.parameter4UnitsLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter4UnitsLabel.Name = "parameter4UnitsLabel";
			this.parameter4UnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter4UnitsLabel.Offline = false;
			this.parameter4UnitsLabel.WordWrap = false;
			// 
			// parameter5UnitsLabel
			// 
			this.parameter5UnitsLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.parameter5UnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.parameter5UnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.parameter5UnitsLabel.DecimalPlaces = -1;
			this.parameter5UnitsLabel.Exclusive = false;
			resources.ApplyResources(this.parameter5UnitsLabel, "parameter5UnitsLabel");
			this.parameter5UnitsLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.parameter5UnitsLabel.Name = "parameter5UnitsLabel";
			this.parameter5UnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.parameter5UnitsLabel.Offline = false;
			this.parameter5UnitsLabel.WordWrap = false;
			// 
			// calibrationPanel
			// 
			resources.ApplyResources(this.calibrationPanel, "calibrationPanel");
			this.calibrationPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.calibrationPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.calibrationPanel.ConsoleFontStyle = FontStyleType.None;
			this.calibrationPanel.Controls.Add(this.consoleLabel2);
			this.calibrationPanel.Controls.Add(this.CalibratedOn);
			this.calibrationPanel.Controls.Add(this.CalibratedOnLabel);
			this.calibrationPanel.Controls.Add(this.CalibrationStatus);
			this.calibrationPanel.Controls.Add(this.CaliStatusLabel);
			this.calibrationPanel.Controls.Add(this.CalibrantLabel);
			this.calibrationPanel.Controls.Add(this.CalibrantMode);
			this.calibrationPanel.Exclusive = false;
			this.calibrationPanel.ForeColor = Color.SlateGray;
			this.calibrationPanel.Name = "calibrationPanel";
			this.calibrationPanel.Offline = false;
			this.calibrationPanel.RoundedCorners = true;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = Color.FromArgb(226, 234, 243);
			this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.consoleLabel2.ConsoleFontStyle = FontStyleType.Label;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.ForeColor = Color.FromArgb(80, 95, 110);
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// CalibratedOn
			// 
			this.CalibratedOn.AutoEllipsis = true;
			resources.ApplyResources(this.CalibratedOn, "CalibratedOn");
			this.CalibratedOn.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibratedOn.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibratedOn.ConsoleFontStyle = FontStyleType.Value;
			this.CalibratedOn.DecimalPlaces = -1;
			this.CalibratedOn.Exclusive = false;
			this.CalibratedOn.ForeColor = Color.Navy;
			this.CalibratedOn.Name = "CalibratedOn";
			this.CalibratedOn.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibratedOn.Offline = false;
			this.CalibratedOn.Tag = MSDetector.MSState_Ready;
			this.CalibratedOn.WordWrap = false;
			// 
			// CalibratedOnLabel
			// 
			this.CalibratedOnLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibratedOnLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibratedOnLabel.ConsoleFontStyle = FontStyleType.Label;
			this.CalibratedOnLabel.DecimalPlaces = -1;
			this.CalibratedOnLabel.Exclusive = false;
			resources.ApplyResources(this.CalibratedOnLabel, "CalibratedOnLabel");
			this.CalibratedOnLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.CalibratedOnLabel.Name = "CalibratedOnLabel";
			this.CalibratedOnLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibratedOnLabel.Offline = false;
			this.CalibratedOnLabel.WordWrap = false;
			// 
			// CalibrationStatus
			// 
			this.CalibrationStatus.AutoEllipsis = true;
			resources.ApplyResources(this.CalibrationStatus, "CalibrationStatus");
			this.CalibrationStatus.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibrationStatus.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibrationStatus.ConsoleFontStyle = FontStyleType.Value;
			this.CalibrationStatus.DecimalPlaces = -1;
			this.CalibrationStatus.Exclusive = false;
			this.CalibrationStatus.ForeColor = Color.Navy;
			this.CalibrationStatus.Name = "CalibrationStatus";
			this.CalibrationStatus.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibrationStatus.Offline = false;
			this.CalibrationStatus.Tag = "CALIBRATION_STATUS";
			this.CalibrationStatus.WordWrap = false;
			// 
			// CaliStatusLabel
			// 
			this.CaliStatusLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.CaliStatusLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CaliStatusLabel.ConsoleFontStyle = FontStyleType.Label;
			this.CaliStatusLabel.DecimalPlaces = -1;
			this.CaliStatusLabel.Exclusive = false;
			resources.ApplyResources(this.CaliStatusLabel, "CaliStatusLabel");
			this.CaliStatusLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.CaliStatusLabel.Name = "CaliStatusLabel";
			this.CaliStatusLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CaliStatusLabel.Offline = false;
			this.CaliStatusLabel.WordWrap = false;
			// 
			// CalibrantLabel
			// 
			this.CalibrantLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibrantLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibrantLabel.ConsoleFontStyle = FontStyleType.Label;
			this.CalibrantLabel.DecimalPlaces = -1;
			this.CalibrantLabel.Exclusive = false;
			resources.ApplyResources(this.CalibrantLabel, "CalibrantLabel");
			this.CalibrantLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.CalibrantLabel.Name = "CalibrantLabel";
			this.CalibrantLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibrantLabel.Offline = false;
			this.CalibrantLabel.WordWrap = false;
			// 
			// CalibrantMode
			// 
			this.CalibrantMode.AutoEllipsis = true;
			resources.ApplyResources(this.CalibrantMode, "CalibrantMode");
			this.CalibrantMode.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibrantMode.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibrantMode.ConsoleFontStyle = FontStyleType.Value;
			this.CalibrantMode.DecimalPlaces = -1;
			this.CalibrantMode.Exclusive = false;
			this.CalibrantMode.ForeColor = Color.Navy;
			this.CalibrantMode.Name = "CalibrantMode";
			this.CalibrantMode.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibrantMode.Offline = false;
			this.CalibrantMode.Tag = "CALIBRANT_MODE";
			this.CalibrantMode.WordWrap = false;
			// 
			// expirationPanel
			// 
			resources.ApplyResources(this.expirationPanel, "expirationPanel");
			this.expirationPanel.BackColor = Color.FromArgb(226, 234, 243);
			this.expirationPanel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.expirationPanel.ConsoleFontStyle = FontStyleType.None;
			this.expirationPanel.Controls.Add(this.ExpirationLabel);
			this.expirationPanel.Controls.Add(this.ResolutionExpiry);
			this.expirationPanel.Controls.Add(this.ResolutionExpLabel);
			this.expirationPanel.Controls.Add(this.CalibrationExpiry);
			this.expirationPanel.Controls.Add(this.CalibrationExpLabel);
			this.expirationPanel.Exclusive = false;
			this.expirationPanel.ForeColor = Color.SlateGray;
			this.expirationPanel.Name = "expirationPanel";
			this.expirationPanel.Offline = false;
			this.expirationPanel.RoundedCorners = true;
			// 
			// ExpirationLabel
			// 
			this.ExpirationLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.ExpirationLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.ExpirationLabel.ConsoleFontStyle = FontStyleType.Label;
			this.ExpirationLabel.DecimalPlaces = -1;
			this.ExpirationLabel.Exclusive = false;
			resources.ApplyResources(this.ExpirationLabel, "ExpirationLabel");
			this.ExpirationLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.ExpirationLabel.Name = "ExpirationLabel";
			this.ExpirationLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.ExpirationLabel.Offline = false;
			this.ExpirationLabel.WordWrap = false;
			// 
			// ResolutionExpiry
			// 
			this.ResolutionExpiry.AutoEllipsis = true;
			resources.ApplyResources(this.ResolutionExpiry, "ResolutionExpiry");
			this.ResolutionExpiry.BackColor = Color.FromArgb(226, 234, 243);
			this.ResolutionExpiry.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.ResolutionExpiry.ConsoleFontStyle = FontStyleType.Value;
			this.ResolutionExpiry.DecimalPlaces = -1;
			this.ResolutionExpiry.Exclusive = false;
			this.ResolutionExpiry.ForeColor = Color.Navy;
			this.ResolutionExpiry.Name = "ResolutionExpiry";
			this.ResolutionExpiry.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.ResolutionExpiry.Offline = false;
			this.ResolutionExpiry.Tag = MSDetector.MSState_Ready;
			this.ResolutionExpiry.WordWrap = false;
			// 
			// ResolutionExpLabel
			// 
			this.ResolutionExpLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.ResolutionExpLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.ResolutionExpLabel.ConsoleFontStyle = FontStyleType.Label;
			this.ResolutionExpLabel.DecimalPlaces = -1;
			this.ResolutionExpLabel.Exclusive = false;
			resources.ApplyResources(this.ResolutionExpLabel, "ResolutionExpLabel");
			this.ResolutionExpLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.ResolutionExpLabel.Name = "ResolutionExpLabel";
			this.ResolutionExpLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.ResolutionExpLabel.Offline = false;
			this.ResolutionExpLabel.WordWrap = false;
			// 
			// CalibrationExpiry
			// 
			this.CalibrationExpiry.AutoEllipsis = true;
			resources.ApplyResources(this.CalibrationExpiry, "CalibrationExpiry");
			this.CalibrationExpiry.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibrationExpiry.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibrationExpiry.ConsoleFontStyle = FontStyleType.Value;
			this.CalibrationExpiry.DecimalPlaces = -1;
			this.CalibrationExpiry.Exclusive = false;
			this.CalibrationExpiry.ForeColor = Color.Navy;
			this.CalibrationExpiry.Name = "CalibrationExpiry";
			this.CalibrationExpiry.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibrationExpiry.Offline = false;
			this.CalibrationExpiry.Tag = MSDetector.MSState_Ready;
			this.CalibrationExpiry.WordWrap = false;
			// 
			// CalibrationExpLabel
			// 
			this.CalibrationExpLabel.BackColor = Color.FromArgb(226, 234, 243);
			this.CalibrationExpLabel.ConsoleBackStyle = BackgroundStyleType.Gradient;
			this.CalibrationExpLabel.ConsoleFontStyle = FontStyleType.Label;
			this.CalibrationExpLabel.DecimalPlaces = -1;
			this.CalibrationExpLabel.Exclusive = false;
			resources.ApplyResources(this.CalibrationExpLabel, "CalibrationExpLabel");
			this.CalibrationExpLabel.ForeColor = Color.FromArgb(80, 95, 110);
			this.CalibrationExpLabel.Name = "CalibrationExpLabel";
			this.CalibrationExpLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
			this.CalibrationExpLabel.Offline = false;
			this.CalibrationExpLabel.WordWrap = false;
			// 
			// serviceDaysCounterControl
			// 
			this.serviceDaysCounterControl.BackColor = Color.GreenYellow;
			this.serviceDaysCounterControl.ConsoleBackStyle = BackgroundStyleType.None;
			this.serviceDaysCounterControl.ConsoleFontStyle = FontStyleType.None;
			this.serviceDaysCounterControl.CounterValue = 10D;
			this.serviceDaysCounterControl.Exclusive = false;
			resources.ApplyResources(this.serviceDaysCounterControl, "serviceDaysCounterControl");
			this.serviceDaysCounterControl.ForeColor = Color.Red;
			this.serviceDaysCounterControl.Name = "serviceDaysCounterControl";
			this.serviceDaysCounterControl.Offline = false;
			this.serviceDaysCounterControl.Threshold = 0D;
			// 
			// MSDetectorTopForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.Controls.Add(this.expirationPanel);
			this.Controls.Add(this.calibrationPanel);
			this.Controls.Add(this.statusPanel);
			this.Controls.Add(this.filesPanel);
			this.Controls.Add(this.msPlot);
			this.Controls.Add(this.alarmText);
			this.Controls.Add(this.systemText);
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.healthMonitorPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MSDetectorTopForm";
			this.Tag = "MS";
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.MSDetectorTopForm_Deactivate);
			this.Load += new System.EventHandler(this.MSDetectorTopForm_Load);
			this.Activated += new System.EventHandler(this.MSDetectorTopForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.systemText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.healthMonitorPanel)).EndInit();
			this.healthMonitorPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resolutionText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.countersPanel)).EndInit();
			this.countersPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.countersLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filesPanel)).EndInit();
			this.filesPanel.ResumeLayout(false);
			this.filesPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.calibrationFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationFileLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filesLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneFileLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tuneFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionReadback)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.msModeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeTitleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter3UnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter2UnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter1UnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4ReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter4UnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameter5UnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationPanel)).EndInit();
			this.calibrationPanel.ResumeLayout(false);
			this.calibrationPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibratedOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibratedOnLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CaliStatusLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrantLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrantMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expirationPanel)).EndInit();
			this.expirationPanel.ResumeLayout(false);
			this.expirationPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExpirationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ResolutionExpiry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ResolutionExpLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationExpiry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CalibrationExpLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceDaysCounterControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Runs once when the form loads; the default divert-to-waste setting is written only if
		/// the tune page is connected at that moment.
		/// </summary>
		private void MSDetectorTopForm_Load(object sender, System.EventArgs e)
		{
            SetDivertToWasteStatus(k_bDefaultDivertToWasteStatus);
		}

		/// <summary>
		/// Expects month/day/year text with at least three '/'-separated integer fields, and the
		/// year field is counted from 2000. Example: "03/15/21" gives 15 March 2021 01:01:01. Fewer
		/// fields, non-numeric text or an impossible date makes the constructor or Convert throw to
		/// the caller.
		/// </summary>
		private DateTime GetDate(String CalibrationInfo)
		{
			//Split the string and convert to datetime stucture
			string[] Date = CalibrationInfo.Split(new Char[] { '/' });
            DateTime LastServiceDate = new DateTime(Convert.ToInt32(Date[2]) + 2000, Convert.ToInt32(Date[0]), Convert.ToInt32(Date[1]), 1, 1, 1);
			return LastServiceDate;
		}

		private void MSDetectorTopForm_Deactivate(object sender, System.EventArgs e)
		{
			// Plot and status polling stop while another page is active and restart in Activated (this page
			// stays the active one while the plug-in's other pages join the main window hidden).
			if (MdiParent != null && MdiParent.ActiveMdiChild == this)
				return;
			// SetDefaultHelpID here pairs with SetHelpID in Activated, so F1 help follows
			// whichever page is active.
			msPlot.EnableUpdates = false;
			realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetDefaultHelpID();
		}

		/// <summary>
		/// First activation initializes the plot; every activation re-enables plot and status
		/// updates and points F1 help at this page.
		/// </summary>
		private void MSDetectorTopForm_Activated(object sender, System.EventArgs e)
		{
			if ( !initialized )
			{
				// initialized is set before the null checks, so if any of the three remote
				// references is null on first activation, later activations do not attempt the
				// plot initialization again.
				initialized = true;

				String targetMS = "ACQ-SQD";
                if ((Globals.s_IRemote != null) && (iRemoteMS != null) && (MSGlobals.RemoteMS != null))
				{
                    targetMS = MSGlobals.RemoteMS.MSName;
				    msPlot.FullMenu = false;
				    msPlot.Initialize(Globals.s_IRemote, new String[] { targetMS }, Globals.PressureUnits, Globals.PressureConversionFactor);
				    msPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(msPlot_ZoomChanged);
				    // Calling the handler once sets the zoom buttons for the plot's starting zoom
				    // depth.
				    msPlot_ZoomChanged(msPlot, EventArgs.Empty);
				}
			}
			else
			{
				// Later activations only reapply the pressure units and factor, which may have
				// changed while another page was active.
				msPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
			}
			
			// Both updates are switched back on here because Deactivate turns them off whenever
			// another page takes over.
			msPlot.EnableUpdates = true;
			realtimeThread.EnableUpdates = true;

			MSGlobals.HelpLink("MSDetector_StatusPage");
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			// Registers this page's help file and topic for F1.
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSDetector_StatusPage"), MSGlobals.HelpFileChm());
		}

		/// <summary>
		/// Producer side of the polling loop: it hands the raw status XML out as statusObject, or
		/// null when iRemoteMS is null or the call throws, and DisplayStatusData receives it. The
		/// reportedCommunicationLoss latch writes one warning log entry per loss of tune-page
		/// connection and rearms once the connection returns.
		/// </summary>
		private void GetStatusThread(out object statusObject)
		{
			statusObject = null;

			try
			{
				if (iRemoteMS != null)
				{
					string strStatusXml = iRemoteMS.MSStatusXml;
					statusObject = strStatusXml;
					bool connected = iRemoteMS.TunePageConnected;
					if (!connected && !reportedCommunicationLoss)
					{
						reportedCommunicationLoss = true;
						LogWriter log = new LogWriter(iRemoteMS.GetContext());
						log.Diagnostic(Resources.GetString("LogEntryType_Warning"), iRemoteMS.MSName, Resources.GetString("LostCommunicationsLogMessage"));
					}
					else if (connected)
					{
						reportedCommunicationLoss = false;
					}
				}       	
            }
            catch (Exception ex)
            {
                // Exceptions are traced and swallowed, so statusObject stays null and the display
                // side skips parsing for that cycle.
                TraceLog.WriteException(ex);
            }
		}

		/// <summary>
		/// Consumer side of the polling loop: it refreshes the toolbar every cycle, then, only when
		/// online with XML present, parses the document and updates the readbacks. Any missing
		/// element makes root[name] null and the InnerText access throws; the catch traces it and
		/// every update after that point is skipped for the cycle, leaving earlier values on
		/// screen.
		/// </summary>
		private void DisplayStatusData(object oStatusXml)
		{    
            try
            {
                // Both the global flag and the instrument must report online; either one false
                // skips the XML display but still updates the toolbar.
                bool connected = MSGlobals.isOnLine && iRemoteMS.IsOnLine;

                // Image index 1 shows updates running and 0 paused; the button is enabled only
                // while connected.
                toolbar.SetButtonImage(MSToolBar.ToolButton.PlotRealtimeUpdate, msPlot.EnableUpdates ? 1 : 0);
                toolbar.EnableButton(MSToolBar.ToolButton.PlotRealtimeUpdate, connected);
                // Runs on every cycle, even offline, so the Resolve and Operate buttons follow the
                // Offline state.
                UpdateToolbars();

                if (oStatusXml != null && connected)
                {
                    string strStatusXml = (string)oStatusXml;

                    XmlDocument xmlDoc = new XmlDocument();
                    // Malformed XML throws here and goes to the catch at the end of the method.
                    xmlDoc.LoadXml(strStatusXml);
                    XmlElement root = xmlDoc.DocumentElement;
       

                    // Pump flow is decided in steps: the system parameter first, then
                    // LC_PUMP_STATE on the listed models (stored in isPumpFlowing too), and
                    // finally, under the data-system check, Globals.HasSystemFlow, which sets only
                    // the StopFlow button and not isPumpFlowing.
                    bool bIsPumpFlowing = SystemParameters.ToBool("IsPumpFlowing");
                    isPumpFlowing = bIsPumpFlowing;
                    if (iRemoteMS.IsSQD2 ||iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
                    {
                        bIsPumpFlowing = bool.Parse(root["LC_PUMP_STATE"].InnerText);
                        isPumpFlowing = bIsPumpFlowing;
                    }
     
                    // Later steps override earlier ones, so on these hosts only the system-flow
                    // flag decides the StopFlow button.
                    if (DataSystemCheck.IsEmpower())
					{
						bIsPumpFlowing = Globals.HasSystemFlow;
					}

					toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, bIsPumpFlowing);

					// The raw ion mode is kept for the branches below and the dialogs; the label
					// text comes from the resource named "IonMode_" plus that mode, e.g.
					// "IonMode_ES+".
					ionMode = root["ION_MODE"].InnerText;
					ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);

					if (!iRemoteMS.IsKestrel)
					{
						// Only the exact text "current" selects current mode; any other text
						// selects voltage. Kestrel skips this, so voltageMode keeps its last value
						// there.
						string mode = root["CURRENT_VOLTAGE_MODE"].InnerText;
						if (("current" == mode))
						{
							voltageMode = false;
						}
						else
						{
							voltageMode = true;
						}
					}

					if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-"))
					{
						// Only the exact text "true" turns the camera on.
						cameraOn = ("true" == root["NANO_FLOW_CAMERA"].InnerText);

						if (cameraOn)
						{
							// When the camera is on, the viewer window is found by title and
							// brought to the front once; isCameraViewerForegnd stops repeats until
							// modeLabel_Click clears it. If the window is not found,
							// SetForegroundWindow fails, the flag stays false and the attempt
							// repeats on the next update.
							modeLabel.Text = Resources.GetString("Camera_On");

                            //Check if camera viewer is running in foreground
                            IntPtr hWnd = FindWindow(null, "Camera Viewer");

                            //If camera viewer is minimised or running in background. SetforeGround() brings the window to foreground.
                            if (!isCameraViewerForegnd && SetForegroundWindow(hWnd))
                                isCameraViewerForegnd = true;
						}
						else
						{
							modeLabel.Text = Resources.GetString("Camera_Off");
						}
					}
					else
					{
						if (voltageMode)
							modeLabel.Text = Resources.GetString("Voltage");
						else
							modeLabel.Text = Resources.GetString("Current");
					}

					if (!iRemoteMS.IsKestrel)
					{
						// MS_MODE "true" means single-MS mode, so msmsMode is false; any other
						// text means MS/MS.
						string text = root["MS_MODE"].InnerText;
						if (("true" == text))
						{
							msmsMode = false;
							msModeLabel.Text = Resources.GetString("MS");
						}
						else
						{
							msmsMode = true;
							msModeLabel.Text = Resources.GetString("MSMS");
						}
					}
					else
					{
						// Kestrel hides this label on every update, not only in the constructor.
						msModeLabel.Visible = false;
					}

                    // The global project path is written only when it differs, so an unchanged
                    // path causes no write.
                    string strProjectPath = root["PROJECT_PATH"].InnerText;
                    if (MSGlobals.ProjectPath != strProjectPath)
                    {
                        MSGlobals.ProjectPath = strProjectPath;
                    }

         
					if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem)
					{
                        // The default of 1 is replaced in both branches below before it is used.
                        int iValvePosStatus = 1; // Default to Infusion
                        if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
                        {
                            // The value is parsed as an invariant-culture double and truncated, so
                            // "5.0" gives 5. Only the four listed odd codes change the text; any
                            // other code leaves the previous text in place.
                            iValvePosStatus = (int)double.Parse(root["VALVE_POSITION_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            switch (iValvePosStatus)
                            {
                                case 1: // TQN = 1/Idex = 0
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_Waste"); // at this layer a bit of mapping between models is performed
                                    break;
                                case 3: // TQN = 2/Idex = 2
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_CombinedInfusion");
                                    break;
                                case 5: // TQN = 3/Idex = 4
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_LC");
                                    break;
                                case 7: // TQN = 4/Idex = 6
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_Infusion"); // at this layer a bit of mapping between models is performed
                                    break;
                            }
                        }
                        else
						{
							// The status code indexes MSGlobals.selectValveLookup; if the entry is
							// missing or not a ValvePositionInfo, the "as" cast gives null, the
							// Name access throws and the catch ends this update.
							iValvePosStatus = (int)double.Parse(root["FLUIDICS_VALVE_POSITION_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
							IdexFluidicsControl.ValvePositionInfo valvePositionInfo = MSGlobals.selectValveLookup[iValvePosStatus] as IdexFluidicsControl.ValvePositionInfo;
							valvePositionReadback.Text = valvePositionInfo.Name;
						}
					}
					else
					{
                        if (!iRemoteMS.IsKestrel)
                        {
                            // Example: a raw status of 2 becomes 3 and shows Waste; a raw 3
                            // becomes 4, which has no case, so the previous text stays.
                            int iValvePosStatus = (int)double.Parse(root["VALVE_POSITION_STATUS"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            iValvePosStatus = iValvePosStatus + 1; // As both lookup tables are based from 1 we increment the returned value to allow this to work with the OCX Dev

                            switch (iValvePosStatus)
                            {
                                case 1:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_Infusion");
                                    break;
                                case 2:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_Refill");
                                    break;
                                case 3:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_Waste");
                                    break;
                                case 5:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_CombinedInfusion");
                                    break;
                                case 6:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_CombinedRefill");
                                    break;
                                case 7:
                                    valvePositionReadback.Text = Resources.GetString("ValvePos_LC");
                                    break;
                            }
                        }
                        else
                        {
                            // Kestrel has no valve readback, so the label is hidden on every
                            // update.
                            valvePositionReadback.Visible = false;
                        }
					}

					// setup file display
                    if (!iRemoteMS.IsKestrel)
                    {
                        // Labels show only the file name without extension and the tooltip holds
                        // the full path, e.g. a path ending "Method.ipr" shows "Method".
                        string fullTuneFilePath = root["TUNE_FILE"].InnerText;
                        tuneFile.Text = System.IO.Path.GetFileNameWithoutExtension(fullTuneFilePath);
                        toolTip.SetToolTip(tuneFile, fullTuneFilePath);

                        string fullCalFilePath = root["CALIBRATION_FILE"].InnerText;
                        calibrationFile.Text = System.IO.Path.GetFileNameWithoutExtension(fullCalFilePath);
                        toolTip.SetToolTip(calibrationFile, fullCalFilePath);
                    }
                    
					// reservoir readback
                    if (!iRemoteMS.IsKestrel)
                    {
                        // The reservoir text is handed to MSGlobals; this form does not display
                        // it.
                        MSGlobals.SetSelectedReservoir(root["FLUIDICS_RESERVOIR"].InnerText);
                    }

					// Parameter 1 of 5
					parameter1Label.Enabled = true;
					// Parameter 1 (source temperature) is shown on every model and in every ion
					// mode, with no decimal places.
					parameter1Label.Visible = true;
					parameter1ReadbackLabel.Enabled = true;
					parameter1ReadbackLabel.Visible = true;
					parameter1UnitsLabel.Enabled = true;
					parameter1UnitsLabel.Visible = true;
					parameter1Label.Text = Resources.GetString("TopForm_SourceTempName");
					parameter1ReadbackLabel.DecimalPlaces = 0;
					parameter1ReadbackLabel.Text = root["SOURCE_TEMPERATURE_RB"].InnerText;
					parameter1UnitsLabel.Text = Resources.GetString("TopForm_SourceTempUnits");
            
					// Display IonMode specific parameters					
					if ((ionMode == "ES+") || (ionMode == "ES-"))
					{
						// The rows from here on are chosen per ion mode. ES modes hide the mode
						// row; on Kestrel they also hide parameter 2 because no desolvation
						// readback is shown there.
						modeTitleLabel.Enabled = false;
						modeTitleLabel.Visible = false;
						modeLabel.Enabled = false;
						modeLabel.Visible = false;

						if (!iRemoteMS.IsKestrel)
						{
							parameter2Label.Enabled = true;
							parameter2Label.Visible = true;
							parameter2ReadbackLabel.Enabled = true;
							parameter2ReadbackLabel.Visible = true;
							parameter2UnitsLabel.Enabled = true;
							parameter2UnitsLabel.Visible = true;
							parameter2Label.Text = Resources.GetString("TopForm_DesolvationTempName");
							parameter2ReadbackLabel.DecimalPlaces = 0;
							parameter2ReadbackLabel.Text = root["DESOLVATION_TEMPERATURE_RB"].InnerText;
							parameter2UnitsLabel.Text = Resources.GetString("TopForm_DesolvationTempUnits");
						}
						else
						{
							parameter2Label.Enabled = false;
							parameter2Label.Visible = false;
							parameter2ReadbackLabel.Enabled = false;
							parameter2ReadbackLabel.Visible = false;
							parameter2UnitsLabel.Enabled = false;
							parameter2UnitsLabel.Visible = false;
						}
					}
					else if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-"))
					{
						// NanoFlow modes turn the mode row into the camera on/off readback, and
						// parameter 2 shows cone gas flow.
						modeTitleLabel.Enabled = true;
						modeTitleLabel.Visible = true;
						modeTitleLabel.Text = Resources.GetString("Camera");
						modeLabel.Enabled = true;
						modeLabel.Visible = true;
						parameter2Label.Enabled = true;
						parameter2Label.Visible = true;
						parameter2ReadbackLabel.Enabled = true;
						parameter2ReadbackLabel.Visible = true;
						parameter2UnitsLabel.Enabled = true;
						parameter2UnitsLabel.Visible = true;
						parameter2Label.Text = Resources.GetString("TopForm_ConeGasFlowName");
						parameter2ReadbackLabel.DecimalPlaces = 0;
						parameter2ReadbackLabel.Text = root["CONE_GAS_FLOW_RB"].InnerText;
						parameter2UnitsLabel.Text = Resources.GetString("TopForm_ConeGasFlowUnits");
					}
					else if ((ionMode == "APcI+") || (ionMode == "APcI-") || 
						(ionMode == "APGC+") || (ionMode == "APGC-") ||
						(ionMode == "ASAP+") || (ionMode == "ASAP-"))
					{
						// APcI, APGC and ASAP share the probe-temperature readback and relabel the
						// mode row "Mode".
						modeTitleLabel.Enabled = true;
						modeTitleLabel.Visible = true;
						modeTitleLabel.Text = Resources.GetString("Mode");
						modeLabel.Enabled = true;
						modeLabel.Visible = true;

						parameter2Label.Enabled = true;
						parameter2Label.Visible = true;
						parameter2ReadbackLabel.Enabled = true;
						parameter2ReadbackLabel.Visible = true;
						parameter2UnitsLabel.Enabled = true;
						parameter2UnitsLabel.Visible = true;
						parameter2Label.Text = Resources.GetString("TopForm_APcIProbeTempName");
						parameter2ReadbackLabel.DecimalPlaces = 0;
						parameter2ReadbackLabel.Text = root["PROBE_TEMPERATURE_RB"].InnerText;
						parameter2UnitsLabel.Text = Resources.GetString("TopForm_APcIProbeTempUnits");
					}
					else if ((ionMode == "APPI+") || (ionMode == "APPI-"))
					{
						// APPI shows the probe temperature but hides the mode row.
						modeTitleLabel.Enabled = false;
						modeTitleLabel.Visible = false;
						modeLabel.Enabled = false;
						modeLabel.Visible = false;

						parameter2Label.Enabled = true;
						parameter2Label.Visible = true;
						parameter2ReadbackLabel.Enabled = true;
						parameter2ReadbackLabel.Visible = true;
						parameter2UnitsLabel.Enabled = true;
						parameter2UnitsLabel.Visible = true;
						parameter2Label.Text = Resources.GetString("TopForm_APcIProbeTempName");
						parameter2ReadbackLabel.DecimalPlaces = 0;
						parameter2ReadbackLabel.Text = root["PROBE_TEMPERATURE_RB"].InnerText;
						parameter2UnitsLabel.Text = Resources.GetString("TopForm_APcIProbeTempUnits");
					}
					else if ((ionMode == "ESCi+") || (ionMode == "ESCi-"))
					{
						// ESCi leaves modeTitleLabel's text as the last branch set it, so it may
						// still read "Camera" or "Mode" from an earlier ion mode.
						modeTitleLabel.Enabled = true;
						modeTitleLabel.Visible = true;
						modeLabel.Enabled = true;
						modeLabel.Visible = true;

						parameter2Label.Enabled = true;
						parameter2Label.Visible = true;
						parameter2ReadbackLabel.Enabled = true;
						parameter2ReadbackLabel.Visible = true;
						parameter2UnitsLabel.Enabled = true;
						parameter2UnitsLabel.Visible = true;
						parameter2Label.Text = Resources.GetString("TopForm_DesolvationTempName");
						parameter2ReadbackLabel.DecimalPlaces = 0;
						parameter2ReadbackLabel.Text = root["DESOLVATION_TEMPERATURE_RB"].InnerText;
						parameter2UnitsLabel.Text = Resources.GetString("TopForm_DesolvationTempUnits");
					}
					else if ((ionMode == "APPI+/APcI+") || (ionMode == "APPI-/APcI-"))
					{
						// The combined APPI/APcI modes also leave the title text unchanged, as for
						// ESCi.
						modeTitleLabel.Enabled = true;
						modeTitleLabel.Visible = true;
						modeLabel.Enabled = true;
						modeLabel.Visible = true;

						parameter2Label.Enabled = true;
						parameter2Label.Visible = true;
						parameter2ReadbackLabel.Enabled = true;
						parameter2ReadbackLabel.Visible = true;
						parameter2UnitsLabel.Enabled = true;
						parameter2UnitsLabel.Visible = true;
						parameter2Label.Text = Resources.GetString("TopForm_APcIProbeTempName");
						parameter2ReadbackLabel.DecimalPlaces = 0;
						parameter2ReadbackLabel.Text = root["PROBE_TEMPERATURE_RB"].InnerText;
						parameter2UnitsLabel.Text = Resources.GetString("TopForm_APcIProbeTempUnits");
					}
					else
					{
						// An unrecognised ion mode hides parameter 2 but leaves the mode row as it
						// was.
						parameter2Label.Enabled = false;
						parameter2Label.Visible = false;
						parameter2ReadbackLabel.Enabled = false;
						parameter2ReadbackLabel.Visible = false;
						parameter2UnitsLabel.Enabled = false;
						parameter2UnitsLabel.Visible = false;
					}

					// Parameter 3 of 5
					if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-"))
					{
						// NanoFlow shows the nano gas readback with two decimals; the XML element
						// name depends on the model group.
						parameter3Label.Enabled = true;
						parameter3Label.Visible = true;
						parameter3ReadbackLabel.Enabled = true;
						parameter3ReadbackLabel.Visible = true;
						parameter3UnitsLabel.Enabled = true;
						parameter3UnitsLabel.Visible = true;
						parameter3Label.Text = Resources.GetString("TopForm_NanoFlowGasFlowName");
						parameter3ReadbackLabel.DecimalPlaces = 2;
                        parameter3UnitsLabel.Text = Resources.GetString("TopForm_NanoFlowGasFlowUnits");
                        
                        if (iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
						{
							parameter3ReadbackLabel.Text = root["NANOFLOW_GAS_PRESSURE_RB"].InnerText;
						}
						else
						{
                            parameter3ReadbackLabel.Text = root["NANO_FLOW_RB"].InnerText;
						}
					}
					else if (!iRemoteMS.IsKestrel)
					{
						// Other non-Kestrel modes use row 3 for cone gas flow, with no decimals.
						parameter3Label.Enabled = true;
						parameter3Label.Visible = true;
						parameter3ReadbackLabel.Enabled = true;
						parameter3ReadbackLabel.Visible = true;
						parameter3UnitsLabel.Enabled = true;
						parameter3UnitsLabel.Visible = true;
						parameter3Label.Text = Resources.GetString("TopForm_ConeGasFlowName");
						parameter3ReadbackLabel.DecimalPlaces = 0;
						parameter3ReadbackLabel.Text = root["CONE_GAS_FLOW_RB"].InnerText;
						parameter3UnitsLabel.Text = Resources.GetString("TopForm_ConeGasFlowUnits");
					}
					else
					{
						// Kestrel outside NanoFlow shows no third parameter.
						parameter3Label.Enabled = false;
						parameter3Label.Visible = false;
						parameter3ReadbackLabel.Enabled = false;
						parameter3ReadbackLabel.Visible = false;
						parameter3UnitsLabel.Enabled = false;
						parameter3UnitsLabel.Visible = false;
					}

					// Parameter 4 of 5
					if (((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-")) &&
						(iRemoteMS.IsTQ || iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan))
					{
						// The collision-gas readback takes row 4 only for NanoFlow on the three
						// listed models; NanoFlow on other models falls to the next branch.
						parameter4Label.Enabled = true;
						parameter4Label.Visible = true;
						parameter4ReadbackLabel.Enabled = true;
						parameter4ReadbackLabel.Visible = true;
						parameter4UnitsLabel.Enabled = true;
						parameter4UnitsLabel.Visible = true;
						parameter4Label.Text = Resources.GetString("TopForm_CollisionGasFlowName");	
						parameter4ReadbackLabel.DecimalPlaces = 2;					
						parameter4ReadbackLabel.Text = root["COLLISION_GAS_FLOW_RB"].InnerText;
						parameter4UnitsLabel.Text = Resources.GetString("TopForm_CollisionGasFlowUnits");						
					}				
					else if (!iRemoteMS.IsKestrel)
					{
						parameter4Label.Enabled = true;
						parameter4Label.Visible = true;
						parameter4ReadbackLabel.Enabled = true;
						parameter4ReadbackLabel.Visible = true;
						parameter4UnitsLabel.Enabled = true;
						parameter4UnitsLabel.Visible = true;

						// Only the label text changes with the mode; the readback below is always
						// DESOLVATION_GAS_FLOW_RB.
						if ((ionMode == "APGC+") || (ionMode == "APGC-"))
						{
							parameter4Label.Text = Resources.GetString("TopForm_AuxillaryGasFlowName");
						}
						else if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-"))
						{
							if (iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
							{
								parameter4Label.Text = Resources.GetString("PlotTitle_PurgeGasFlow");
							}
							else
							{
								parameter4Label.Text = Resources.GetString("TopForm_DesolvationGasFlowName");
							}							
						}
						else
						{
							parameter4Label.Text = Resources.GetString("TopForm_DesolvationGasFlowName");
						}						
						parameter4ReadbackLabel.DecimalPlaces = 0;
						parameter4ReadbackLabel.Text = root["DESOLVATION_GAS_FLOW_RB"].InnerText;
						parameter4UnitsLabel.Text = Resources.GetString("TopForm_DesolvationGasFlowUnits");
					}
					else
					{
						parameter4Label.Enabled = false;
						parameter4Label.Visible = false;
						parameter4ReadbackLabel.Enabled = false;
						parameter4ReadbackLabel.Visible = false;
						parameter4UnitsLabel.Enabled = false;
						parameter4UnitsLabel.Visible = false;
					}
					// Parameter 5 of 5
					if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-") || iRemoteMS.IsTQD2 || iRemoteMS.IsSQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
					{
						// Row 5 is hidden for NanoFlow and for the four listed model groups;
						// elsewhere it shows collision gas flow with two decimals.
						parameter5Label.Enabled = false;
						parameter5Label.Visible = false;
						parameter5ReadbackLabel.Enabled = false;
						parameter5ReadbackLabel.Visible = false;
						parameter5UnitsLabel.Enabled = false;
						parameter5UnitsLabel.Visible = false;
					}
					else
					{
						parameter5Label.Enabled = true;
						parameter5Label.Visible = true;
						parameter5ReadbackLabel.Enabled = true;
						parameter5ReadbackLabel.Visible = true;
						parameter5UnitsLabel.Enabled = true;
						parameter5UnitsLabel.Visible = true;
						parameter5Label.Text = Resources.GetString("TopForm_CollisionGasFlowName");
						parameter5ReadbackLabel.DecimalPlaces = 2;
						parameter5ReadbackLabel.Text = root["COLLISION_GAS_FLOW_RB"].InnerText;
						parameter5UnitsLabel.Text = Resources.GetString("TopForm_CollisionGasFlowUnits");
					}
					// maintenance counter values
					// Service Days
					double dblServiceDays = Convert.ToDouble(root["DAYS_SINCE_LAST_SERVICE"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					// Negative day counts are shown as 0, e.g. -3 becomes 0; the threshold is
					// passed to the control unchanged. The four counters below are parsed with the
					// invariant culture and only cached for the reset log messages.
					serviceDaysCounterControl.CounterValue = (dblServiceDays < 0) ? 0 : dblServiceDays;
					serviceDaysCounterControl.Threshold = Convert.ToDouble(root["DAYS_SINCE_LAST_SERVICE_THRESHOLD"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					// Operate time
					operateTimeCounterValue = Convert.ToDouble(root["OPERATE_TIME"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					// Vacuum time
					vacuumTimeCounterValue = Convert.ToDouble(root["VACUUM_TIME"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					// Operate switches
					operateSwitchesCounterValue = Convert.ToDouble(root["OPERATE_SWITCHES"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
					// Polarity switches
					polaritySwitchesCounterValue = Convert.ToDouble(root["POLARITY_SWITCHES"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
			}
			catch (Exception exc)
			{
				// Any missing element or parse failure above ends up here, is traced, and leaves
				// the rest of the display as it was.
				TraceLog.WriteException(exc);
            }
		}
        
		/// <summary>
		/// Filled by F1HelpFilter.GetHelpID through ref parameters in Activated.
		/// </summary>
		private string filename;
		private string keyword;
		/// <summary>
		/// Latch for GetStatusThread so that a lost connection is logged once rather than on every
		/// poll.
		/// </summary>
		private bool reportedCommunicationLoss = false;
        bool isCameraViewerForegnd = false;   // bool to track if camera viewer is running in background/front end.

		/// <summary>
		/// Update handler shared by most menu items. In simulation only a running resolver action
		/// or a batch acquisition disables the item; otherwise the instrument must also be
		/// available and not held exclusively. Because it can set Enabled to true, it must run
		/// before the handlers that only clear it.
		/// </summary>
		private void MenuItemAvailable(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;

			if (Globals.Simulation)
			{
				if (healthResolverActionInProgress || MSGlobals.isEmpowerBatchAcquiring)
					item.Enabled = false;
				else
					item.Enabled = true;
			}
			else
			{
				// if there is not control of the instrument or the instrument is exclusive then disable operate buttons
				if (healthResolverActionInProgress || MSGlobals.isEmpowerBatchAcquiring == true)
				{
					// If BatchProject or BatchSubmit belongs to another Empower project then disable operate buttons
					item.Enabled = false;
				}
				else
				{
				    bool bAvailableAndNotExclusive = iRemoteMS.IsAvailable && !iRemoteMS.IsExclusive;
				    item.Enabled = bAvailableAndNotExclusive;
				}
			}

		}

		/// <summary>
		/// Disables the item when the security provider forbids tune-page access; it never enables,
		/// and it does nothing under the data-system check.
		/// </summary>
		private void MenuItemTunePageAccessUpdate(object sender, EventArgs e)
		{            
			if (!DataSystemCheck.IsEmpower())
			{
				if (!IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed)
				{
					MenuCommand item = sender as MenuCommand;
					item.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Only ever disables, so it must come after any handler in the chain that can enable.
		/// </summary>
		private void MenuItemOnAcquireUpdate(object sender, EventArgs e)
		{           
			if (MSGlobals.isAcquiring)
			{
				MenuCommand item = sender as MenuCommand;
				item.Enabled = false;
			}
		}

		/// <summary>
		/// Sets visibility, not enablement: the item is visible only in service mode on Kestrel, so
		/// any non-Kestrel item carrying this handler stays hidden.
		/// </summary>
		private void ShowMenuInServiceMode(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;
			if ((Globals.isServiceMode) && (iRemoteMS.IsKestrel))
			{
				item.Visible = true;
			}
			else
			{
				item.Visible = false;
			}
		}

		/// <summary>
		/// Acts only for CLIENT installs: every item using this handler is hidden, except the Tune
		/// Page item, which shows while a KestrelUI process is running. Other install types leave
		/// visibility to earlier handlers.
		/// </summary>
		private void ShowMenuBasedOnEmpowerInstallType(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;

			// This is CLIENT
			if (eEmpowerInstallType == EmpowerInstallType.CLIENT)
			{
				item.Visible = false;

				if (item.Text == Resources.GetString("Menu_TunePage"))
				{
					item.Visible = IsKestrelUIRunning();
				}

			}
		}

		/// <summary>
		/// True when at least one process named "KestrelUI" is running on this machine.
		/// </summary>
		private bool IsKestrelUIRunning()
		{
			Process[] localAllProcesses = Process.GetProcessesByName("KestrelUI");
			if (localAllProcesses.Length >  0)
			{
				return true;
			}
			return false;
		}
		private void EnableMenuBasedOnEmpowerInstallType(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;
			// This is Standalone or Lace32 with No Talrelor Service
			if (eEmpowerInstallType == EmpowerInstallType.PERSONAL || ((eEmpowerInstallType == EmpowerInstallType.LACE32) && !iRemoteMS.IsTalrelorServiceActive()))
			{
				// PERSONAL installs, and LACE32 installs with the service stopped, always enable
				// the item; every other install type enables it only while KestrelUI runs.
				item.Enabled = true;
			}
			else
			{
				item.Enabled = IsKestrelUIRunning();
			}
			
		}
		/// <summary>
		/// Caption toggles between Refill and StopRefilling; when refill is unavailable the item is
		/// disabled, otherwise earlier handlers decide.
		/// </summary>
		private void MenuItemRefillAvailable(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;

			if (MSGlobals.isRefilling)
			{
				item.Text = Resources.GetString("StopRefilling");
			}
			else
			{
				item.Text = Resources.GetString("Refill");
			}

			if (MSGlobals.refillAvailable == false)
			{
				item.Enabled = false;
			}
		}

		/// <summary>
		/// Same pattern as refill: the caption follows isPurging and the item is disabled when
		/// purge is unavailable.
		/// </summary>
		private void MenuItemPurgeAvailable(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;

			if (MSGlobals.isPurging)
			{
				item.Text = Resources.GetString("StopPurging");
			}
			else
			{
				item.Text = Resources.GetString("Purge");
			}

			if (MSGlobals.purgeAvailable == false)
			{
				item.Enabled = false;
			}
		}

		/// <summary>
		/// Same pattern for wash, which is added only for the two models that have a wash item.
		/// </summary>
		private void MenuItemWashAvailable(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;

			if (MSGlobals.isWashing)
			{
				item.Text = Resources.GetString("StopWashing");
			}
			else
			{
				item.Text = Resources.GetString("Wash");
			}

			if (MSGlobals.washAvailable == false)
			{
				item.Enabled = false;
			}
		}

		/// <summary>
		/// Disables the reservoir change only when it is unavailable.
		/// </summary>
		private void MenuItemChangeReservoirAvailable(object sender, EventArgs e)
		{
			if (MSGlobals.changeReservoirAvailable == false)
			{
				MenuCommand item = sender as MenuCommand;
				item.Enabled = false;
			}
		}


		#region Toolbar

		/// <summary>
		/// Builds the toolbar and adds it to the given form. Named buttons ("Operate", "Gas",
		/// "CollisionGas", "Tune", "Resolve") are later found by those strings in UpdateToolbars,
		/// and each multi-image button switches between index 0 and 1.
		/// </summary>
		public MSToolBar AddToolbar(Form f)
		{
			MSToolBar tb;
			Bitmap[] operateBmp = new Bitmap[2];
			Bitmap[] gasBmp = new Bitmap[2];
			Bitmap[] collisionGasBmp = new Bitmap[2];
			Bitmap[] tuneBmp = new Bitmap[1];
            Bitmap[] resolveStopBmp = new Bitmap[2];	// for the kestrel, the resolve button swaps between "Resolve" and "Abort"

			operateBmp[0] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.OperateOffTool_large.gif");
			operateBmp[1] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.OperateOnTool_large.gif");
			gasBmp[0] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.GasOffTool_large.gif");
			gasBmp[1] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.GasOnTool_large.gif");
			collisionGasBmp[0] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.GasOffTool_large.gif");
			collisionGasBmp[1] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.GasOnTool_large.gif");
			tuneBmp[0] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.TuneTool_large.gif");
            
            resolveStopBmp[0] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.ResolveTool_large.gif");
            resolveStopBmp[1] = MSToolBar.LoadBitmap(MSDetectorTopForm.assyPartialName, "ElveZa.Images.StopTool_large.gif"); 
            
			tb = new MSToolBar(this.Size, new MSToolBar.ToolButton[1]);

			// don't show these controls on the monitor, as it doesn't have the equipment to actually do any of these
			if (Globals.systemStyle.Type != AcquitySettings.SystemTypes.Monitor)
			{
				// Home and its separator are added only for non-monitor system types.
				tb.AddButton(MSToolBar.ToolButton.Separator);
				tb.AddButton(MSToolBar.ToolButton.ReturnHome);
			}


			f.Controls.Add(tb);
			// Delegates are bound through Globals and MSGlobals, so these buttons act on the
			// global instrument state rather than this form.
			tb.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
			tb.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

			tb.AddButton(MSToolBar.ToolButton.Separator);
			tb.AddButton(operateBmp, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
			// Operate is added on every model; UpdateToolbars keeps its enabled state, image and
			// tooltip in line with the operate state.
			tb.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

			if (!iRemoteMS.IsKestrel)
			{
				tb.AddButton(gasBmp, Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
				tb.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));
			}

			// Uses the shared collision-cell test, so the five model flags decide this button.
			if (InstrumentHasCollisionCell)
			{
				tb.AddButton(collisionGasBmp, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
				tb.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
			}
            
			if (!iRemoteMS.IsKestrel)
			{
				tb.AddButton(tuneBmp, Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
				tb.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));
			}

            if (iRemoteMS.IsKestrel)
			{
				// Only Kestrel gets Resolve; its two images are Resolve (0) and Stop (1), chosen
				// by UpdateToolbars.
				tb.AddButton(resolveStopBmp, Resources.GetString("ToolBarButton_Resolve"), Resources.GetString("ToolBarButton_ResolveTooltip"), "Resolve");
				tb.SetButtonDelegate("Resolve", new MSToolBar.MSToolButtonDelegate(resolveButton_Click));
			}

			tb.AddButton(MSToolBar.ToolButton.Separator);
			tb.AddButton(MSToolBar.ToolButton.PlotRealtimeUpdate);
			tb.AddButton(MSToolBar.ToolButton.PlotFullView);
			tb.AddButton(MSToolBar.ToolButton.PlotZoomOut);

			// The three plot buttons act on msPlot; full view and zoom out are enabled only while
			// the zoom depth is above 0.
			tb.SetButtonDelegate(MSToolBar.ToolButton.PlotRealtimeUpdate, new MSToolBar.MSToolButtonDelegate(realtimeUpdate_Click));
			tb.SetButtonDelegate(MSToolBar.ToolButton.PlotFullView, new MSToolBar.MSToolButtonDelegate(fullView_Click));
			tb.SetButtonDelegate(MSToolBar.ToolButton.PlotZoomOut, new MSToolBar.MSToolButtonDelegate(zoomOut_Click));

			return tb;
		}
		#endregion

		#region Menu
		/// <summary>
		/// Top-level menus are added in this order: Control, Configure, Maintain, Troubleshoot,
		/// then Help.
		/// </summary>
		public override MenuControl AddMenu(Form form)
		{
			MenuControl mnMain = Globals.CreateMenu();
			mnMain.BackColor = form.BackColor;
			// Item availability is recalculated through the Update handlers attached to each item,
			// not when the menu is built.
			MakeControlMenu(mnMain);
			MakeConfigureMenu(form.Name, mnMain);
			MakeMaintainMenu(mnMain);
			MakeTroubleshootMenu(mnMain);
			Globals.AddHelpMenu(mnMain);
			form.Controls.Add(mnMain);
			return mnMain;
		}

		private void MakeControlMenu(MenuControl menu)
		{
			MenuCommand control = new MenuCommand(Resources.GetString("Menu_Control"));
			menu.MenuCommands.Add(control);
			MenuCommand operate = new MenuCommand(Resources.GetString("Menu_Operate"), new EventHandler(MSGlobals.OnOperateStandby));
			// The Update handlers run in the order attached: the MSGlobals handler first, then
			// MenuItemAvailable, which may enable, then the acquire and tune-page handlers, which
			// may only disable.
			operate.Update += new EventHandler(MSGlobals.OperateStandbyMenuItemUpdate);
			operate.Update += new EventHandler(MenuItemAvailable);
			operate.Update += new EventHandler(MenuItemOnAcquireUpdate);
			operate.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(operate);
			MenuCommand gasOnOff;
			if (!iRemoteMS.IsKestrel)
			{
				gasOnOff = new MenuCommand(Resources.GetString("Menu_GasOn"), new EventHandler(MSGlobals.OnGasOnOff));
				gasOnOff.Update += new EventHandler(MSGlobals.GasOnOffMenuItemUpdate);
				gasOnOff.Update += new EventHandler(MenuItemAvailable);
				gasOnOff.Update += new EventHandler(MenuItemOnAcquireUpdate);
				gasOnOff.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				control.MenuCommands.Add(gasOnOff);
			}
			MenuCommand collisionGasOnOff;
            // Same five flags as InstrumentHasCollisionCell.
            if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem || iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan )
			{
				collisionGasOnOff = new MenuCommand(Resources.GetString("Menu_CollisionGasOn"), new EventHandler(MSGlobals.OnCollisionGasOnOff));
				collisionGasOnOff.Update += new EventHandler(MSGlobals.CollisionGasOnOffMenuItemUpdate);
				collisionGasOnOff.Update += new EventHandler(MenuItemAvailable);
				collisionGasOnOff.Update += new EventHandler(MenuItemOnAcquireUpdate);
				collisionGasOnOff.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				control.MenuCommands.Add(collisionGasOnOff);
			}
			MenuCommand ventPump;
			if (!iRemoteMS.IsKestrel)
			{
				ventPump = new MenuCommand(Resources.GetString("Menu_Vent"), new EventHandler(MSGlobals.OnVentPump));
				ventPump.Update += new EventHandler(MSGlobals.VentPumpMenuItemUpdate);
				ventPump.Update += new EventHandler(MenuItemAvailable);
				ventPump.Update += new EventHandler(MenuItemOnAcquireUpdate);
				ventPump.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				control.MenuCommands.Add(ventPump);
			}

			MakeFluidicsControlMenu(control);

			MenuCommand sourceLedToggle;
			// The source LED toggle and its separator exist only on these five model groups.
			if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrelTandem)
			{
				control.MenuCommands.Add(new MenuCommand("-"));
				sourceLedToggle = new MenuCommand(Resources.GetString("Menu_Source_LED_On"));
				sourceLedToggle.Update += new EventHandler(MSGlobals.OnUpdateSourceLed);
				sourceLedToggle.Click += new EventHandler(MSGlobals.OnClickSourceLed);
				control.MenuCommands.Add(sourceLedToggle);
			}


			control.MenuCommands.Add(new MenuCommand("-"));
			// The reset caption comes from a resource named per instrument type, "Menu_Reset_"
			// plus iRemoteMS.MSType.
			string reset = Resources.GetString("Menu_Reset_" + iRemoteMS.MSType);
			// Reset has no MenuItemAvailable handler, so it stays enabled while the instrument is
			// unavailable or exclusive, as long as nothing is acquiring and tune-page access is
			// allowed.
			MenuCommand resetMS = new MenuCommand(reset, new EventHandler(MSGlobals.OnResetMS));
			resetMS.Update += new EventHandler(MenuItemOnAcquireUpdate);
			resetMS.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(resetMS);
		}

		/// <summary>
		/// Non-Kestrel models get refill, purge and reservoir items; wash is added for the two
		/// named models.
		/// </summary>
		private void MakeFluidicsControlMenu(MenuCommand control)
		{
			if (!iRemoteMS.IsKestrel)
			{
				control.MenuCommands.Add(new MenuCommand("-"));
				MenuCommand refillSyringe = new MenuCommand(Resources.GetString("Menu_RefillSyringe"), new EventHandler(MSGlobals.OnRefillSyringe));
				refillSyringe.Update += new EventHandler(MenuItemAvailable);
				refillSyringe.Update += new EventHandler(MenuItemOnAcquireUpdate);
				refillSyringe.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				refillSyringe.Update += new EventHandler(MenuItemRefillAvailable);
				control.MenuCommands.Add(refillSyringe);
				MenuCommand purgeFluidics = new MenuCommand(Resources.GetString("Menu_PurgeFluidics"), new EventHandler(MSGlobals.OnPurgeFluidics));
				purgeFluidics.Update += new EventHandler(MenuItemAvailable);
				purgeFluidics.Update += new EventHandler(MenuItemOnAcquireUpdate);
				purgeFluidics.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				purgeFluidics.Update += new EventHandler(MenuItemPurgeAvailable);
				control.MenuCommands.Add(purgeFluidics);
			}

			if ((iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan))
			{
				MenuCommand washFluidics = new MenuCommand(Resources.GetString("Menu_WashFluidics"), new EventHandler(MSGlobals.OnWashFluidics));
				washFluidics.Update += new EventHandler(MenuItemAvailable);
				washFluidics.Update += new EventHandler(MenuItemOnAcquireUpdate);
				washFluidics.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				washFluidics.Update += new EventHandler(MenuItemWashAvailable);
				control.MenuCommands.Add(washFluidics);
			}

			if (!iRemoteMS.IsKestrel)
			{
				MenuCommand changeReservoir = new MenuCommand(Resources.GetString("Menu_ChangeReservoir"), new EventHandler(MSGlobals.OnChangeReservoir));
				changeReservoir.Update += new EventHandler(MenuItemAvailable);
				changeReservoir.Update += new EventHandler(MenuItemOnAcquireUpdate);
				changeReservoir.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				changeReservoir.Update += new EventHandler(MenuItemChangeReservoirAvailable);
				control.MenuCommands.Add(changeReservoir);
			}
		}

		/// <summary>
		/// formName comes from the form passed to AddMenu, so the same builder adds plot properties
		/// only to a form named MSDetectorTopForm and the divert-to-waste item only to a form named
		/// InteractiveDisplayForm.
		/// </summary>
		private void MakeConfigureMenu(string formName, MenuControl menu)
		{
			MenuCommand configure = new MenuCommand(Resources.GetString("Menu_Configure"));
			menu.MenuCommands.Add(configure);
			MenuCommand viewModuleInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo));
			viewModuleInfo.Update += new EventHandler(MenuItemAvailable);
			configure.MenuCommands.Add(viewModuleInfo);
			configure.MenuCommands.Add(new MenuCommand("-"));

			if (formName == "MSDetectorTopForm")
			{
				MenuCommand plotProps = new MenuCommand(Resources.GetString("Menu_PlotProperties"), new EventHandler(msPlot.MenuClickPlotProperties));
				configure.MenuCommands.Add(plotProps);
				configure.MenuCommands.Add(new MenuCommand("-"));
			}

			if (formName == "InteractiveDisplayForm")
			{
				MenuCommand divertToWaste = new MenuCommand(Resources.GetString("Menu_DivertToWaste"), new EventHandler(OnDivertToWasteOnError));
				// Starts checked to match the default true written on Load; OnDivertToWasteOnError
				// flips it.
				divertToWaste.Checked = true;
				configure.MenuCommands.Add(divertToWaste);
				configure.MenuCommands.Add(new MenuCommand("-"));
			}

			MenuCommand editDiagnostics;
			// Non-Kestrel models get diagnostics and parameter items; Kestrel gets the health
			// monitor, startup and advanced calibration dialogs instead.
			if (!iRemoteMS.IsKestrel)
			{
				editDiagnostics = new MenuCommand(Resources.GetString("Menu_EditDiagnostics"), new EventHandler(OnEditDiagnostics));
				editDiagnostics.Update += new EventHandler(MenuItemAvailable);
				editDiagnostics.Update += new EventHandler(MenuItemOnAcquireUpdate);
				editDiagnostics.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				editDiagnostics.Update += new EventHandler(ShowMenuInServiceMode);
				configure.MenuCommands.Add(editDiagnostics);
				MenuCommand editParameters = new MenuCommand(Resources.GetString("Menu_SetParameters"), new EventHandler(OnSetParameters));
				editParameters.Update += new EventHandler(MenuItemAvailable);
				editParameters.Update += new EventHandler(MenuItemOnAcquireUpdate);
				configure.MenuCommands.Add(editParameters);
			}
			else
			{
				MenuCommand configureHealthMonitor = new MenuCommand(Resources.GetString("Menu_ConfigureHealthMonitor"), new EventHandler(ConfigureHealthMonitorForm_Clicked));
				configureHealthMonitor.Update += new EventHandler(MenuItemAvailable);
				configureHealthMonitor.Update += new EventHandler(MenuItemOnAcquireUpdate);
				configureHealthMonitor.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				configure.MenuCommands.Add(configureHealthMonitor);

				MenuCommand configureStartup = new MenuCommand(Resources.GetString("Menu_ConfigureStartup"), new EventHandler(ConfigureStartup_Clicked));
				configureStartup.Update += new EventHandler(MenuItemAvailable);
				configureStartup.Update += new EventHandler(MenuItemOnAcquireUpdate);
				configureStartup.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				configureStartup.Update += new EventHandler(runStartupCheck_Update);
				configure.MenuCommands.Add(configureStartup);

				MenuCommand configureCal = new MenuCommand(Resources.GetString("Menu_ConfigureAdvancedCalibration"), new EventHandler(ConfigureCal_Clicked));
				configureCal.Update += new EventHandler(MenuItemAvailable);
				configureCal.Update += new EventHandler(MenuItemOnAcquireUpdate);
				configureCal.Update += new EventHandler(MenuItemTunePageAccessUpdate);
				configureCal.Update += new EventHandler(runCalibration_Update);
				configure.MenuCommands.Add(configureCal);
			}
		}
		
		/// <summary>
		/// Builds Maintain: a log entry item, the Kestrel checks and source-pressure items, and
		/// four counter resets that appear only in service mode.
		/// </summary>
		private void MakeMaintainMenu(MenuControl menu)
		{
			MenuCommand control = new MenuCommand(Resources.GetString("Menu_Maintain"));
			menu.MenuCommands.Add(control);

			MenuCommand createLogEntry = new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry));
			control.MenuCommands.Add(createLogEntry);

			if (iRemoteMS.IsKestrel)
			{
				MenuCommand separator1 = new MenuCommand("-");
				control.MenuCommands.Add(separator1);

				// The Kestrel check items use their own Update handlers, which read eSystemState
				// and the cached flags from StatusUpdate.
				MenuCommand runResolutionCheck = new MenuCommand(Resources.GetString("Menu_Maintain_RunResolutionCheck"), new EventHandler(RunResolutionCheck_Clicked));
				runResolutionCheck.Update += new EventHandler(runResolutionCheck_Update);
				runResolutionCheck.Update += new EventHandler(MenuItemOnAcquireUpdate);
				control.MenuCommands.Add(runResolutionCheck);

				MenuCommand runCalibrationCheck = new MenuCommand(Resources.GetString("Menu_Maintain_RunCalibrationCheck"), new EventHandler(RunCalibrationCheck_Clicked));
				runCalibrationCheck.Update += new EventHandler(runCalibrationCheck_Update);
				runCalibrationCheck.Update += new EventHandler(MenuItemOnAcquireUpdate);
				control.MenuCommands.Add(runCalibrationCheck);

				MenuCommand runCalibration = new MenuCommand(Resources.GetString("Menu_Maintain_RunCalibration"), new EventHandler(RunCalibration_Clicked));
				runCalibration.Update += new EventHandler(runCalibration_Update);
				runCalibration.Update += new EventHandler(MenuItemOnAcquireUpdate);
				control.MenuCommands.Add(runCalibration);

				MenuCommand separator2 = new MenuCommand("-");
				
				// Under the data-system check this separator is visible only in service mode,
				// matching the items around it.
				if (DataSystemCheck.IsEmpower())
				{
					separator2.Update += new EventHandler(ShowMenuInServiceMode);
				}
				control.MenuCommands.Add(separator2);

				MenuCommand runSourcePressureTest = new MenuCommand(
                    Resources.GetString("Menu_Maintain_RunSourcePressureTest"), new EventHandler(RunSourcePressureTest_Clicked));
				// Under ShowMenuInServiceMode this item appears only in service mode on Kestrel,
				// the only model where it is built.
				runSourcePressureTest.Update += new EventHandler(ShowMenuInServiceMode);
				runSourcePressureTest.Update += new EventHandler(runSourcePressureTest_Update);
				runSourcePressureTest.Update += new EventHandler(MenuItemOnAcquireUpdate);
				control.MenuCommands.Add(runSourcePressureTest);
				
				MenuCommand overrideSourcePressureTest = new MenuCommand(
				Resources.GetString("Menu_Maintain_OverrideSourcePressureTest"), new EventHandler(OverrideSourcePressureTest_Clicked));
				overrideSourcePressureTest.Update += new EventHandler(overrideSourcePressureTest_Update);
				if (DataSystemCheck.IsEmpower())
				{
					overrideSourcePressureTest.Update += new EventHandler(ShowMenuInServiceMode);
				}
				overrideSourcePressureTest.Update += new EventHandler(MenuItemOnAcquireUpdate);
				control.MenuCommands.Add(overrideSourcePressureTest);

				MenuCommand separator3 = new MenuCommand("-");
				separator3.Update += new EventHandler(ShowMenuInServiceMode);
				control.MenuCommands.Add(separator3);
			}

			// Each counter reset is enabled and visible only in service mode, and the tune-page
			// access check can disable it further.
			MenuCommand resetOperateTime = new MenuCommand(Resources.GetString("Menu_ResetOperateTimeCount"), new EventHandler(OnResetOperateTime));
			resetOperateTime.Update += new EventHandler(OnResetMaintainanceCounterMenuItemUpdate);
			resetOperateTime.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(resetOperateTime);

			MenuCommand resetVacuumTime = new MenuCommand(Resources.GetString("Menu_ResetVacuumTimeCount"), new EventHandler(OnResetVacuumTime));
			resetVacuumTime.Update += new EventHandler(OnResetMaintainanceCounterMenuItemUpdate);
			resetVacuumTime.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(resetVacuumTime);

			MenuCommand resetOperateSwitches = new MenuCommand(Resources.GetString("Menu_ResetOperateSwitchesCount"), new EventHandler(OnResetOperateSwitches));
			resetOperateSwitches.Update += new EventHandler(OnResetMaintainanceCounterMenuItemUpdate);
			resetOperateSwitches.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(resetOperateSwitches);

			MenuCommand resetPolaritySwitches = new MenuCommand(Resources.GetString("Menu_ResetPolaritySwitchesCount"), new EventHandler(OnResetPolaritySwitches));
			resetPolaritySwitches.Update += new EventHandler(OnResetMaintainanceCounterMenuItemUpdate);
			resetPolaritySwitches.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(resetPolaritySwitches);
		}

		/// <summary>
		/// Builds Troubleshoot: rear panel, tune page, service toggle, service record, factory
		/// defaults, plot save and print, and the global service items.
		/// </summary>
		private void MakeTroubleshootMenu(MenuControl menu)
		{
			MenuCommand control = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
			menu.MenuCommands.Add(control);

			MenuCommand rearPanel = new MenuCommand(Resources.GetString("Menu_RearPanel"));
			rearPanel.Click += new EventHandler(OnRearPanel);
			control.MenuCommands.Add(rearPanel);

			MenuCommand tunePage = new MenuCommand(Resources.GetString("Menu_TunePage"), new EventHandler(OnMenuShowTunePage));
			// Tune Page is visible only in service mode on Kestrel; under the data-system check,
			// the install-type handlers then adjust its visibility and enablement.
			tunePage.Update += new EventHandler(ShowMenuInServiceMode);
			if (DataSystemCheck.IsEmpower())
			{
				tunePage.Update += new EventHandler(ShowMenuBasedOnEmpowerInstallType);
				tunePage.Update += new EventHandler(EnableMenuBasedOnEmpowerInstallType);
			}
			control.MenuCommands.Add(tunePage);
			

			if (DataSystemCheck.IsEmpower())
			{
				// Only Standalone and LaceDAS should be allowed to change the TalrelorMilServer.
				if (EmpowerInstallType.PERSONAL != eEmpowerInstallType && EmpowerInstallType.CLIENT != eEmpowerInstallType)
				{
					string menuItemText;
					// The caption is chosen once, when the menu is built; afterwards
					// OnMenuEnableTalrelorService flips it only when a start or stop succeeds.
					if (iRemoteMS.IsTalrelorServiceActive())
					{
						menuItemText = Resources.GetString("Menu_DisableTalrelorService");

					}
					else
					{
						menuItemText = Resources.GetString("Menu_EnableTalrelorService");
					}
					MenuCommand enableTalrelorService = new MenuCommand(menuItemText, new EventHandler(OnMenuEnableTalrelorService));
                    enableTalrelorService.Update += new EventHandler(ShowMenuInServiceMode);
					enableTalrelorService.Update += new EventHandler(ShowMenuBasedOnEmpowerInstallType);
					control.MenuCommands.Add(enableTalrelorService);
				}
                    
			}

			MenuCommand serviceRecord = new MenuCommand(Resources.GetString("Menu_ServiceRecord"));
			serviceRecord.Update += new EventHandler(MenuItemAvailable);
			serviceRecord.Click += new EventHandler(OnServiceRecord);
			serviceRecord.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			control.MenuCommands.Add(serviceRecord);

			MenuCommand separator1 = new MenuCommand("-");
			if (iRemoteMS.IsKestrel)
			{
				separator1.Update += new EventHandler(ShowMenuInServiceMode);
			}
			control.MenuCommands.Add(separator1);

			MenuCommand factoryDefaults = new MenuCommand(Resources.GetString("Menu_FactoryDefaults"), new EventHandler(OnSetFactoryDefaults));
			factoryDefaults.Update += new EventHandler(MenuItemAvailable);
			factoryDefaults.Update += new EventHandler(MenuItemOnAcquireUpdate);
			factoryDefaults.Update += new EventHandler(MenuItemTunePageAccessUpdate);
			if (iRemoteMS.IsKestrel)
			{
				factoryDefaults.Update += new EventHandler(ShowMenuInServiceMode);
			}
			control.MenuCommands.Add(factoryDefaults);

			control.MenuCommands.Add(new MenuCommand("-"));

			MenuCommand savePlotFile = new MenuCommand(Resources.GetString("Menu_SavePlotFile"));
			savePlotFile.Click += new EventHandler(msPlot.MenuClickSaveAs);
			control.MenuCommands.Add(savePlotFile);

			MenuCommand printPlot = new MenuCommand(Resources.GetString("Menu_PrintPlot"));
			printPlot.Click += new EventHandler(print_Click);
			control.MenuCommands.Add(printPlot);

			control.MenuCommands.Add(new MenuCommand("-"));

			Globals.AddServiceMenuItems(control);
		}

		/// <summary>
		/// Asks the remote side to show its tune page.
		/// </summary>
		protected void OnMenuShowTunePage(object sender, EventArgs e)
		{
			iRemoteMS.ShowTunePage();
		}

		/// <summary>
		/// Stop/ Start the Talrelor Service at User Request
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		protected void OnMenuEnableTalrelorService(object sender, EventArgs e)
		{
			// Stops the service if it is active, otherwise starts it; on success it shows the info
			// message and flips the caption, on failure a plain message box appears and the
			// caption is left unchanged. Exceptions are traced, not shown.
			MenuCommand item = sender as MenuCommand;

			string strMessage = Resources.GetString("EnableDisableTalrelorServiceInfoString");
			try
			{
				// Stop the Talrelor Service
				if (iRemoteMS.IsTalrelorServiceActive())
				{
					if (iRemoteMS.StopTalrelorService())
					{
						AcquityMessageBox.Show(strMessage, "Info", MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
						item.Text = Resources.GetString("Menu_EnableTalrelorService");
					}
					else
					{
						MessageBox.Show("Could not change service startup type.");
					}
				}
				// Start the Talrelor Service
				else
				{
					if (iRemoteMS.StartTalrelorService())
					{

						AcquityMessageBox.Show(strMessage, "Info", MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
						item.Text = Resources.GetString("Menu_DisableTalrelorService");
					}
					else
					{
						MessageBox.Show("Could not change service startup type.");
					}
				}
			}
			catch (Exception exc)
			{
				TraceLog.WriteException(exc);
			}
		}

		/// <summary>
		/// The info dialog is disposed when it closes.
		/// </summary>
		protected void OnMenuShowInfo(object sender, EventArgs e)
		{
			using (MSSystemInfo info = new MSSystemInfo(iRemoteMS))
			{
				info.ShowDialog();
			}
		}

		/// <summary>
		/// In service mode availability follows MenuItemAvailable; outside it the item is always
		/// disabled.
		/// </summary>
		protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
		{
			if (Globals.isServiceMode)
			{
				MenuItemAvailable(sender, e);
			}
			else
			{
				((MenuCommand)sender).Enabled = false;
			}
		}

		protected void OnAddLogEntry(object sender, EventArgs e)
		{
			using (AddLogEntry addLogEntryForm = new AddLogEntry())
			{
				// The dialog is preselected with the global remote instrument's name, not one
				// taken from iRemoteMS.
				addLogEntryForm.SelectedInstrument = MSGlobals.RemoteMS.Name;
				addLogEntryForm.ShowDialog();
			}

		}

		protected void OnResetMaintainanceCounterMenuItemUpdate(object sender, EventArgs e)
		{
			MenuCommand item = sender as MenuCommand;
			if (Globals.isServiceMode)
			{
				item.Enabled = true;
				item.Visible = true;
			}
			else
			{
				item.Enabled = false;
				item.Visible = false;

			}
		}

		/// <summary>
		/// Every counter reset follows this pattern: confirm Yes/No, log the cached value rounded
		/// to a whole number unless logging is disabled (1234.6 is logged as "1235"), then write
		/// "0" to the counter's value under "Maintenance Counters". Answering No changes nothing.
		/// </summary>
		protected void OnResetOperateTime(object sender, EventArgs e)
		{
			string caption = Resources.GetString("ResetOperateTimeDlgTitle");
			string question = Resources.GetString("ResetOperateTimeDlgQuestion");
			DialogResult dlgResult = AcquityMessageBox.Show(question, caption, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question);

			if (DialogResult.Yes == dlgResult)
			{
				// Log the counter's value before reseting it.   
				if (!MSGlobals.LoggingDisabled())
				{
					string message = Resources.GetString("ResetOperateTimeLogMessage") + operateTimeCounterValue.ToString("F0");
					LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());
					log.Diagnostic(Resources.GetString("LogEntryType_Warning"), MSGlobals.RemoteMS.MSName, message);
				}

				// The reset goes through the remote registry write, so the displayed counter
				// changes only after a later status update.
				iRemoteMS.TargetRegistryWrite(
				@"Maintenance Counters", @"OPERATE_TIME", @"0");
			}
		}

		/// <summary>
		/// Same confirm, log and zero pattern, for the vacuum-time counter.
		/// </summary>
		protected void OnResetVacuumTime(object sender, EventArgs e)
		{
			string caption = Resources.GetString("ResetVacuumTimeDlgTitle");
			string question = Resources.GetString("ResetVacuumTimeDlgQuestion");
			DialogResult dlgResult = AcquityMessageBox.Show(question, caption, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question);

			if (DialogResult.Yes == dlgResult)
			{
				// Log the counter's value before reseting it.   
				if (!MSGlobals.LoggingDisabled())
				{
					string message = Resources.GetString("ResetVacuumTimeLogMessage") + vacuumTimeCounterValue.ToString("F0");
					LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());
					log.Diagnostic(Resources.GetString("LogEntryType_Warning"), MSGlobals.RemoteMS.MSName, message);
				}

				iRemoteMS.TargetRegistryWrite(
				@"Maintenance Counters", @"VACUUM_TIME", @"0");
			}
		}

		/// <summary>
		/// Same pattern, for the operate-switches counter.
		/// </summary>
		protected void OnResetOperateSwitches(object sender, EventArgs e)
		{
			string caption = Resources.GetString("ResetOperateSwitchesDlgTitle");
			string question = Resources.GetString("ResetOperateSwitchesDlgQuestion");
			DialogResult dlgResult = AcquityMessageBox.Show(question, caption, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question);

			if (DialogResult.Yes == dlgResult)
			{
				// Log the counter's value before reseting it.   
				if (!MSGlobals.LoggingDisabled())
				{
					string message = Resources.GetString("ResetOperateSwitchesLogMessage") + operateSwitchesCounterValue.ToString("F0");
					LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());
					log.Diagnostic(Resources.GetString("LogEntryType_Warning"), MSGlobals.RemoteMS.MSName, message);
				}

				iRemoteMS.TargetRegistryWrite(
				@"Maintenance Counters", @"OPERATE_SWITCHES", @"0");
			}
		}

		/// <summary>
		/// Same pattern, for the polarity-switches counter.
		/// </summary>
		protected void OnResetPolaritySwitches(object sender, EventArgs e)
		{
			string caption = Resources.GetString("ResetPolaritySwitchesDlgTitle");
			string question = Resources.GetString("ResetPolaritySwitchesDlgQuestion");
			DialogResult dlgResult = AcquityMessageBox.Show(question, caption, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question);

			if (DialogResult.Yes == dlgResult)
			{
				// Log the counter's value before reseting it.   
				if (!MSGlobals.LoggingDisabled())
				{
					string message = Resources.GetString("ResetPolaritySwitchesLogMessage") + polaritySwitchesCounterValue.ToString("F0");
					LogWriter log = new LogWriter(MSGlobals.RemoteMS.GetContext());
					log.Diagnostic(Resources.GetString("LogEntryType_Warning"), MSGlobals.RemoteMS.MSName, message);
				}

				iRemoteMS.TargetRegistryWrite(
				@"Maintenance Counters", @"POLARITY_SWITCHES", @"0");
			}
		}

		protected void OnRearPanel(object sender, EventArgs e)
		{
            ConsoleForm rearPanel;

            // The rear-panel form is chosen by model: one type for the two named models, one for
            // Kestrel, and a generic one for everything else.
            if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
            {
                rearPanel = new MSRearPanelSpitfire(iRemoteMS);
            }
            else if (iRemoteMS.IsKestrel)
            {
                rearPanel = new MSRearPanelKestrel(iRemoteMS);
            }
            else
            {
                rearPanel = new MSRearPanel(iRemoteMS);
            }
			rearPanel.ShowDialog();
		}

		protected void OnServiceRecord(object sender, EventArgs e)
		{
            // The service record dialog gets the same remote interface this page uses.
            using (ServiceForm dlg = new ServiceForm(iRemoteMS))
            {
                dlg.ShowDialog();
            }
		}

		protected void OnMSHelp(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		protected void OnEditDiagnostics(object sender, EventArgs e)
		{
			using (EditDiagnostics editDiagnostics = new EditDiagnostics())
			{
				editDiagnostics.ShowDialog();
			}
		}

		/// <summary>
		/// Config Health Monitor Dialog
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void ConfigureHealthMonitorForm_Clicked(object sender, EventArgs e)
		{
			using (ConfigureHealthMonitorForm dlg = new ConfigureHealthMonitorForm())
			{
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Config Startup Beam Check Dialog
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void ConfigureStartup_Clicked(object sender, EventArgs e)
		{
			// The dialog is primed with the startupBeamCheck value from the last StatusUpdate.
			using (ConfigureStartupForm dlg = new ConfigureStartupForm())
			{
                dlg.ConfigureDialog(startupBeamCheck);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Config Advanced Calibration Dialog
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void ConfigureCal_Clicked(object sender, EventArgs e)
		{
			using (ConfigureAdvancedCalibrationForm dlg = new ConfigureAdvancedCalibrationForm())
			{
				// The advanced calibration dialog opens only when the last status named an
				// alternative reference file; with null or empty nothing is shown. It also
				// receives this form.
				if (!string.IsNullOrEmpty(alternativeCalRefFile))
				{
					dlg.ConfigureDialog(alternativeCalRefFile, this);
					dlg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Run Resolution cal 
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void RunResolutionCheck_Clicked(object sender, EventArgs e)
		{
			// Each run/reset handler below forwards to the remote interface and does nothing when
			// it is null; results come back through later status updates.
			if (null != iRemoteMS)
			{
				iRemoteMS.RunResolution();
			}
		}

		/// <summary>
		/// Run Check cal 
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void RunCalibrationCheck_Clicked(object sender, EventArgs e)
		{
			if (null != iRemoteMS)
			{
				// true asks for a calibration check; RunCalibration_Clicked passes false for a
				// full calibration.
				iRemoteMS.RunCalibration(true);
			}
		}

		/// <summary>
		/// Run cal 
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void RunCalibration_Clicked(object sender, EventArgs e)
		{
			if (null != iRemoteMS)
			{
				iRemoteMS.RunCalibration(false);
			}
		}

		/// <summary>
		/// Reset Gas Fail
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void ResetGasFail_Clicked(object sender, EventArgs e)
		{
			if (null != iRemoteMS)
			{
				iRemoteMS.ResetGasFailure();
			}
		}

		/// <summary>
		/// Run SourcePressureTest 
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void RunSourcePressureTest_Clicked(object sender, EventArgs e)
		{
			if (null != iRemoteMS)
			{
				iRemoteMS.RunSourcePressureTest();
			}
		}


		/// <summary>
		/// Override SourcePressureTest 
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		private void OverrideSourcePressureTest_Clicked(object sender, EventArgs e)
		{
			if (null != iRemoteMS)
			{
				iRemoteMS.OverrideSourcePressureTest();
			}
		}

		/// <summary>
		/// Set Parameters Dialog
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		protected void OnSetParameters(object sender, EventArgs e)
		{
			// The form is reused between calls; after it closes, the main form's analysis
			// drop-down is reloaded, so SetMSFormManager must have been called first or msForm is
			// null and the call throws.
			if (intelliStartConfigForm == null)
			{
				intelliStartConfigForm = new IntelliStartConfigurationForm();
			}
			intelliStartConfigForm.ConfigureDialog(false, true, true, false, true, true);

			intelliStartConfigForm.ShowDialog();
			msForm.ReloadIntelliStartMainFormAnalysisDropDown();

		}

		#endregion

		public void SetMSFormManager(MSFormManager newForm)
		{
			this.msForm = newForm;
		}

        /// <summary>
        /// Writes "1" or "0"; when the tune page is not connected nothing is written and no error
        /// is raised, so the menu check mark can differ from the instrument setting.
        /// </summary>
        private void SetDivertToWasteStatus(bool bDivert)
        {
            // Tune Page must be connected 
            // as the only way to change the registry is through the tune page
            if (iRemoteMS.TunePageConnected)
            {
                // Set the registry key 'Divert To Waste' value to the given value
                iRemoteMS.TargetRegistryWrite(k_strRegKeyProtectiveActions, k_strRegValDivertToWaste, bDivert ? "1" : "0");
            }
        }
        protected void OnDivertToWasteOnError(object sender, EventArgs e)
        {
            MenuCommand mc = (MenuCommand)sender;
            // Turning the option off needs the service password dialog to return OK; turning it
            // back on needs no password.
            if (mc.Checked)
            {
                //  Create the dialog box.
                ServicePassword pwDlg = new ServicePassword();
                
                //  Show the dialog box and check that the user entered the right password.
                if (DialogResult.OK == pwDlg.ShowDialog())
                {
                    //  Uncheck the DivertToWaste menuItem, and set the divert to waste status,
                    mc.Checked = false;
                    SetDivertToWasteStatus(false);

                    //  Let the user know they have to go the target registry to set divert to waste on.
                    MessageBox.Show(Resources.GetString("Message_DivertToWaste"), 
                                                   Resources.GetString("Menu_DivertToWaste"),
                                                                           MessageBoxButtons.OK,
                                                                           MessageBoxIcon.Information);
                }
            }
            else
            {
                //check the DivertToWaste menuItem and set the divert to waste status to true.
                mc.Checked = true;
                SetDivertToWasteStatus(true);
            }
        }

		/// <summary>
		/// Set all instrument parameters back to their default values
		/// </summary>
		/// <param name="sender">Object used for binding the effective function to menu item</param>
		/// <param name="e"></param>
		protected void OnSetFactoryDefaults(object sender, EventArgs e)
		{
			// Factory defaults load only after OK, and only when the remote interface exists.
			string caption = Resources.GetString("SetDefaults_Title");
			string question = Resources.GetString("SetDefaults_Question");
			DialogResult dlgResult = AcquityMessageBox.Show(question, caption, MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Question);

			if (dlgResult == DialogResult.OK)
			{
				if (null != iRemoteMS)
				{
					iRemoteMS.LoadFactoryDefaults();
				}
			}
		}

		/// <summary>
		/// Toggles plot updates only; status polling continues, and the next DisplayStatusData
		/// changes the button image to match.
		/// </summary>
		private void realtimeUpdate_Click(object sender, EventArgs e)
		{
			bool bPlotState = msPlot.EnableUpdates;
			msPlot.EnableUpdates = !bPlotState;
		}

		private void fullView_Click(object sender, EventArgs e)
		{
			msPlot.ResetFullView();
		}

		private void zoomOut_Click(object sender, EventArgs e)
		{
			msPlot.PopZoom();
		}

		private void print_Click(object sender, EventArgs e)
		{
			msPlot.Print(Resources.GetString("PrintPlot_Title"));
		}

		/// <summary>
		/// Full view and zoom out are enabled only while the plot is zoomed in (depth above 0).
		/// </summary>
		private void msPlot_ZoomChanged(object sender, EventArgs e)
		{
			toolbar.EnableButton(MSToolBar.ToolButton.PlotFullView, (msPlot.ZoomDepth > 0));
			toolbar.EnableButton(MSToolBar.ToolButton.PlotZoomOut, (msPlot.ZoomDepth > 0));
		}

		/// <summary>
		/// this.ionMode is overwritten with the dialog's choice before the empty check, so an empty
		/// selection shows the message and leaves ionMode empty until the next status update
		/// rewrites it. A non-empty mode is sent to the instrument.
		/// </summary>
		private void ionModeLabel_Click(object sender, EventArgs e)
		{
			SetMSIonModeForm ionMode = new SetMSIonModeForm();
			ionMode.IonMode = this.ionMode;
			if (ionMode.ShowDialog() == DialogResult.OK)
			{
				this.ionMode = ionMode.IonMode;
				if (this.ionMode.Length == 0)
				{
					string caption = Resources.GetString("IonModeSelectTitle");
					string question = Resources.GetString("IonModeSelectError");
					AcquityMessageBox.Show(question, caption, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
				}
				else
				{
					if ("NanoFlow+" == this.ionMode)
						iRemoteMS.SetIonMode("NanoFlow+");
					else if ("NanoFlow-" == this.ionMode)
						iRemoteMS.SetIonMode("NanoFlow-");
					else
						iRemoteMS.SetIonMode(this.ionMode);
				}
			}
		}

		/// <summary>
		/// Cached from the status XML; the mode dialogs open with these values.
		/// </summary>
		private bool voltageMode;
		private bool cameraOn;
        private bool				msmsMode;

		/// <summary>
		/// In NanoFlow modes the label opens the camera dialog; otherwise it opens the
		/// voltage/current dialog, and the choice is sent to the instrument only on OK.
		/// </summary>
		private void modeLabel_Click(object sender, EventArgs e)
		{
			if ((ionMode == "NanoFlow+") || (ionMode == "NanoFlow-"))
			{
				SetCameraModeForm camera = new SetCameraModeForm();
				camera.CameraOn = cameraOn;
				if (camera.ShowDialog() == DialogResult.OK)
				{
                    // Cleared so that the next status update with the camera on brings the viewer
                    // window forward again.
                    isCameraViewerForegnd = false;
					cameraOn = camera.CameraOn;
					if (null != iRemoteMS)
					{
						iRemoteMS.SetNanoFlowCameraMode(cameraOn);
					}
				}
			}
			else
			{
				using (SetMSModeForm version = new SetMSModeForm())
				{
					version.VoltageMode = voltageMode;
					if (version.ShowDialog() == DialogResult.OK)
					{
						if (null != iRemoteMS)
						{
							iRemoteMS.SetCurrentVoltageMode(version.VoltageMode);
						}
					}
				}
			}
		}
        
        /// <summary>
        /// Disabled in the ABORTED state; otherwise enabled only while no source pressure test is
        /// active.
        /// </summary>
        private void runSourcePressureTest_Update(object sender, EventArgs e)
        {
            MenuCommand item = (MenuCommand)sender;
            if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
            {
                item.Enabled = false;
                return;
            }

            if (sourcePressureTestActive == false)
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }


        /// <summary>
        /// Disabled in the ABORTED state; otherwise follows canOverrideSourcePressureTest from the
        /// last StatusUpdate.
        /// </summary>
        private void overrideSourcePressureTest_Update(object sender, EventArgs e)
        {
            MenuCommand item = (MenuCommand)sender;
            if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
            {
                item.Enabled = false;
                return;
            }

            item.Enabled = canOverrideSourcePressureTest;
        }

        /// <summary>
        /// Three gates in order: the resolution check must be enabled in the diagnostics
        /// configuration, the system must not be ABORTED, and the status must allow a resolution
        /// check; a critical health-check failure then disables it.
        /// </summary>
        private void runResolutionCheck_Update(object sender, EventArgs e)
        {
            MenuCommand item = (MenuCommand)sender;
            if (diagnosticsConfig.getItem("tInstrumentResolutionCheck").enabled == true)
            {
                if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
                {
                    item.Enabled = false;
                    return;
                }
                item.Enabled = canRunResolutionCheck;

                if (item.Enabled == true && isCriticalHealthCheckFail == true)
                {
                    item.Enabled = false;
                }
            }
            else
            {
                item.Enabled = false;
            }
        }


        /// <summary>
        /// Run Startup Beam Check Dialog
        /// </summary>
        /// <param name="sender">Object used for binding the effective function to menu item</param>
        /// <param name="e"></param>
        private void runStartupCheck_Update(object sender, EventArgs e)
        {
            // Needs the state not ABORTED, both the resolution and calibration checks enabled in
            // diagnostics, a resolution check allowed, no resolver action running, and the
            // instrument online.
            MenuCommand item = (MenuCommand)sender;

            if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
            {
                item.Enabled = false;
                return;
            }

            if ((diagnosticsConfig.getItem("tInstrumentResolutionCheck").enabled == true) && (diagnosticsConfig.getItem("tInstrumentCalibrationCheck").enabled == true))
            {
                item.Enabled = canRunResolutionCheck && (healthResolverActionInProgress == false
                    && Offline == false);
            }
            else
            {
                item.Enabled = false;
            }
        }


		private void runCalibrationCheck_Update(object sender, EventArgs e)
		{
            // Disabled when ABORTED; otherwise needs the calibration check enabled in diagnostics,
            // no resolver action and online, and a critical health-check failure overrides to
            // disabled.
            MenuCommand item = (MenuCommand)sender;

            if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
            {
                item.Enabled = false;
                return;
            }

			item.Enabled =  diagnosticsConfig.getItem("tInstrumentCalibrationCheck").enabled && (healthResolverActionInProgress == false
                && Offline == false);

            if (item.Enabled == true && isCriticalHealthCheckFail == true)
            {
                item.Enabled = false;
            }
		}

		private void runCalibration_Update(object sender, EventArgs e)
		{
            // Same gates as the calibration check, but keyed on the calibration setup item in
            // diagnostics.
            MenuCommand item = (MenuCommand)sender;

            if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
            {
                item.Enabled = false;
                return;
            }

            item.Enabled = 	diagnosticsConfig.getItem("tInstrumentCalibrationSetup").enabled &&	(healthResolverActionInProgress == false
                && Offline == false);

            if (item.Enabled == true && isCriticalHealthCheckFail == true)
            {
                item.Enabled = false;
            }
		}
	
		private void resetGasFail_Update(object sender, EventArgs e)
		{
			MenuCommand item = (MenuCommand)sender;
			// Follows canResetGasFail from the last StatusUpdate.
			item.Enabled = (canResetGasFail);
		}

		
		/// <summary>
		/// The dialog works in MS terms and the field in MS/MS terms, so both directions invert:
		/// with msmsMode false the dialog opens with MSMode true, and choosing MSMode false sends
		/// SetMSMSMode(true).
		/// </summary>
		private void msModeLabel_Click(object sender, EventArgs e)
		{
			SetMSorMSMSModeForm msores = new SetMSorMSMSModeForm();
			msores.MSMode = !msmsMode;
			if (msores.ShowDialog() == DialogResult.OK)
			{
				bool msgMode = msores.MSMode;
				if (null != iRemoteMS)
				{
					iRemoteMS.SetMSMSMode(!msgMode);
				}
			}
		}

		/// <summary>
		/// Priority: a running resolver action is aborted; otherwise, in the ABORTED state the
		/// instrument is reset; otherwise a repairable health check triggers auto-repair. With none
		/// of these, the click does nothing.
		/// </summary>
		private void resolveButton_Click(object sender, EventArgs e)
		{
            if (iRemoteMS != null)
            {
                ///< If It is an Automatic Recovery Allowed,
                if (healthResolverActionInProgress == true)
                {
                    iRemoteMS.AbortHealthCheckAction();
                }
                else if ((isHealthCheckRepairable == true) || (eSystemState == KestrelSystemState.HMC_STATE_ABORTED) )
                {
                   
                    ///<  If the System is in "Aborted" state after a continuous failure, set the state to "Ready"
                    ///<  and set next complete startup to complete immediately.
                    if (eSystemState == KestrelSystemState.HMC_STATE_ABORTED)
                    {
                        iRemoteMS.ResetInstrument();
                    }
                    else
                    {
                        iRemoteMS.AutoRepair();
                    }
                }
            }
		}

		/// <summary>
		/// Keeps the toolbar in line with the menu whenever the status is updated
		/// </summary>
		private void UpdateToolbars()
		{
			// This status update pertains to the status of the Operate button specifically
			MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring);


			// This status update pertains to the 'Resolve' button, 
			// Check for offline mode.
			if (Offline == true)
			{
				// Called from DisplayStatusData on every poll. Offline disables Resolve and
				// Operate and returns early, so images and tooltips keep their last values.
				toolbar.EnableButton("Resolve", false);
				toolbar.EnableButton("Operate", false);
				return;
			}

            // The Resolve function should only be available if in progress or the abort health
            // check is available AND the instrument is online
            bool toggleResolveAbort = ((isHealthCheckResolverAbortable && (healthResolverActionInProgress || isHealthCheckRepairable)) && !Offline);
            // Example: abortable true, no action running and repairable true gives
            // toggleResolveAbort true, so Resolve is enabled with the Resolve tooltip. ABORTED
            // with no action running enables Resolve regardless, for the reset path in
            // resolveButton_Click. The image and text switch to Stop/Abort whenever an action is
            // running.
            if ((eSystemState == KestrelSystemState.HMC_STATE_ABORTED) && (healthResolverActionInProgress == false))
            {
                toolbar.EnableButton("Resolve", true);
            }
            else
            {
                toolbar.EnableButton("Resolve", toggleResolveAbort);
            }

            toolbar.SetButtonImage("Resolve", healthResolverActionInProgress ? 1 : 0);
            toolbar.SetButtonText("Resolve", (healthResolverActionInProgress) ? Resources.GetString("ToolBarButton_Abort") : Resources.GetString("ToolBarButton_Resolve"));			
            if (toggleResolveAbort)
			{
                toolbar.SetButtonTooltip("Resolve", healthResolverActionInProgress ? Resources.GetString("ToolBarButton_StopTooltip") : Resources.GetString("ToolBarButton_ResolveTooltip"));
			}

			// This status update, and the below in the 'if' statement pertains to the Operate Button specifically.
			// if the instrument has been connected, it is time to enable the Operate button if it is theor'Staus' led is not in a warning mode.
			if (healthResolverActionInProgress == true || MSGlobals.isEmpowerBatchAcquiring == true)
			{
				// Operate is disabled and cleared while a resolver action or batch acquisition
				// runs; otherwise it is enabled unless acquiring, and its image and tooltip follow
				// IsOperate.
				toolbar.EnableButton("Operate", false);
				toolbar.SetButtonImage("Operate", 0);
				toolbar.SetButtonTooltip("Operate", "");
			}
			else
			{
				toolbar.EnableButton("Operate", !MSGlobals.isAcquiring);
				toolbar.SetButtonImage("Operate", MSGlobals.RemoteMS.IsOperate ? 1 : 0);
				toolbar.SetButtonTooltip("Operate", MSGlobals.RemoteMS.IsOperate ? Resources.GetString("ToolBarButton_StandbyTooltip") : Resources.GetString("ToolBarButton_OperateTooltip"));
			}
		}

		/// <summary>
		/// Shows the health monitor and calibration panels and hides the status, files and counters
		/// panels; the constructor calls it only for Kestrel.
		/// </summary>
		private void HideTopPanels()
		{			
			healthMonitorPanel.Visible = true;
			calibrationPanel.Visible = true;
            statusPanel.Visible = false;
            filesPanel.Visible = false;
            countersPanel.Visible = false;
		}
	}
}
