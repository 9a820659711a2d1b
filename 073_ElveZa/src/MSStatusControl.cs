/*
 * Shows a live status panel for an MS detector in a Windows Forms host. On Load it takes the
 * shared remote MS instance and starts a RealtimeThread with two handlers: one reads the status
 * XML string from MSGlobals.RemoteMS, and the other parses a status string into MSRoot and
 * rewrites the labels. The ionMode string is set by the StatusObserver callback or by the ion-mode
 * dialog, and it decides which rows are shown and what they are called. For Kestrel instruments
 * the standard panel is hidden and the KestrelMSStatusControl shares the same observer. Dispose
 * stops updates and detaches both handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Status panel for the MS detector.
	/// </summary>

	public class MSStatusControl : ElveZa.StatusControl,
		IStatusControl
	{
		/// <summary>
		/// Created in MSStatusControl_Load; until then it is null, which is why Dispose wraps its
		/// use in a try block.
		/// </summary>
		private RealtimeThread realtimeThread;
		/// <summary>
		/// Assigned from RemoteMSAccessor.Instance on Load and read on every refresh for model
		/// checks (IsKestrel, IsSpitfire and so on), so no refresh may run before Load.
		/// </summary>
		private ElveZa.Remote.IRemoteMS iRemoteMS;
		/// <summary>
		/// True unless CURRENT_VOLTAGE_MODE is exactly "current". It is only refreshed for
		/// non-Kestrel models, so on Kestrel it keeps its last value (false at start) and modeLabel
		/// shows "Current".
		/// </summary>
		private bool voltageMode;
		private bool cameraOn;

		/// <summary>
		/// The name of the plug-in component.
		/// </summary>

		private ElveZa.ConsoleLabel title;
		private ElveZa.ConsoleLabel name;
		/// <summary>
		/// Root element of the most recently parsed status document. UpdateFluidicsStatus and
		/// UpdateDesolvationTemperatureStatus read it, so it must be assigned before they are
		/// called.
		/// </summary>
		private XmlNode MSRoot;
		private System.Windows.Forms.Panel statusPanel;
		private ConsoleLabel modeLabel;
		private ConsoleLabel modeTitleLabel;
		private ConsoleLabel FlowPathLabel;
		private ConsoleLabel valvePositionLabel;
		private ConsoleLabel desolvationTempUnitsLabel;
		private ConsoleLabel sourceTempUnitsLabel;
		private ConsoleLabel coneGasFlowUnitsLabel;
		private ConsoleLabel desolvationGasFlowUnitsLabel;
		private ConsoleLabel desolvationGasFlowLabel;
		private ConsoleLabel coneGasFlowReadbackLabel;
		private ConsoleLabel coneGasFlowLabel;
		private ConsoleLabel desolvationTempReadbackLabel;
		private ConsoleLabel sourceTempReadbackLabel;
		private ConsoleLabel desolvationTempLabel;
		private ConsoleLabel sourceTempLabel;
		private ConsoleLabel desolvationGasFlowReadbackLabel;
		/// <summary>
		/// Overlaps statusPanel in the same area; Load hides statusPanel when the instrument is a
		/// Kestrel so this control is the one seen.
		/// </summary>
		private KestrelMSStatusControl kestrelMSStatusControl;
		/// <summary>
		/// Latches to true after the first successful SetForegroundWindow, so the camera window is
		/// raised only once and not on every refresh while the camera stays on.
		/// </summary>
		private bool isCameraViewerForegnd;

		/// <summary>
		/// Empty until StatusUpdate or the ion-mode dialog sets it. It is matched against exact
		/// literals such as "NanoFlow+" and "APcI-", so any other text falls into the default
		/// layout.
		/// </summary>
		private string ionMode = "";

		private ConsoleLabel ionModeLabel;

		/// <summary>
		/// Win32 lookup of a top-level window; passing null as the class name matches on the window
		/// title alone and returns a zero handle when nothing matches.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr FindWindow(String strClassName, String strWindowName);

		// param: hWnd
		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Manages a status panel on the right of the chromatography
		/// software for displaying module status.
		/// </summary>

		public MSStatusControl()
		{
			// Only builds the controls; the runtime wiring to the instrument happens later in
			// MSStatusControl_Load.
			InitializeComponent();
		}

		/// <summary>
		/// Member that returns a reference to this status control's
		/// observer object.
		/// </summary>

		public StatusObserver StatusObserver
		{
			set
			{
				// Registers StatusUpdate so acquisition state and ion mode arrive through the
				// observer rather than through the polled XML.
				value.Register(this, new StatusObserver.StatusUpdateHandler(StatusUpdate));
                // The same observer is handed on so the Kestrel sub-panel stays current whichever
                // panel is visible.
                kestrelMSStatusControl.StatusObserver = value;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose(bool disposing)
		{
            // If Load never ran, realtimeThread is null; the empty catch absorbs that so
            // base.Dispose is still reached.
            try
            {
                // Updates are switched off before the handlers are removed, so no new refresh is
                // started while this control is being torn down.
                this.realtimeThread.EnableUpdates = false;
                this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            {
            }
			base.Dispose(disposing);
		}

        /// <summary>
        /// Fetch step: returns the remote MS status XML, or null when no remote MS exists or the
        /// read throws (the exception is logged).
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;

            try
            {
                if (null != MSGlobals.RemoteMS)
                {
                    statusObject = MSGlobals.RemoteMS.MSStatusXml;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Display step: parses the status string and refreshes every row. Any exception, including
        /// a missing XML element, is logged and ends the refresh early, leaving the remaining
        /// labels with their previous values.
        /// </summary>
        void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            try
            {
                // Always cast the statusObject
                string statusString = (string)statusObject;

                // Create an XML document with the remote MS status
                XmlDocument statusDocument = new XmlDocument();
                // A null or malformed string throws here, before MSRoot is replaced, so the
                // helpers never see a half-built document.
                statusDocument.LoadXml(statusString);

                // Get the MS details root
                this.MSRoot = statusDocument.DocumentElement;

                if (!iRemoteMS.IsKestrel)
                {
                    // The XmlNode indexer returns null for a missing element, so a status document
                    // without this element throws on InnerText and the rest of the refresh is
                    // skipped.
                    string voltageModeString = this.MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;
                    if (voltageModeString == "current")
                    {
                        // It's currently using current mode
                        voltageMode = false;
                    }
                    else
                    {
                        // It's currently using voltage mode
                        voltageMode = true;
                    }
                }
                // In NanoFlow modes modeLabel shows the camera state instead of voltage or
                // current.
                if (ionMode == "NanoFlow+" || ionMode == "NanoFlow-")
                {
                    cameraOn = ("true" == this.MSRoot["NANO_FLOW_CAMERA"].InnerText);
                    if (cameraOn)
                    {
                        modeLabel.Text = Resources.GetString("Camera_On");

                        // Looks the window up by its title only. If none is found,
                        // SetForegroundWindow fails, the latch stays false and the next refresh
                        // tries again.
                        IntPtr hWnd = FindWindow(null, "Camera Viewer");
                        if (!isCameraViewerForegnd && SetForegroundWindow(hWnd))
                        {
                            isCameraViewerForegnd = true;
                        }
                    }
                    else
                    {
                        modeLabel.Text = Resources.GetString("Camera_Off");
                    }
                }
                else
                {
                    if (voltageMode)
                    {
                        modeLabel.Text = Resources.GetString("Voltage");
                    }
                    else
                    {
                        modeLabel.Text = Resources.GetString("Current");
                    }
                }

                // Cone and desolvation gas rows are shown with readbacks for non-Kestrel models
                // and hidden for Kestrel.
                if (!iRemoteMS.IsKestrel)
                {
                    UpdateFluidicsStatus();

                    desolvationGasFlowLabel.Enabled = true;
                    desolvationGasFlowLabel.Visible = true;
                    desolvationGasFlowReadbackLabel.Enabled = true;
                    desolvationGasFlowReadbackLabel.Visible = true;
                    desolvationGasFlowLabel.Text = Resources.GetString("StatusCtrlDesolvationGasFlow");
                    desolvationGasFlowUnitsLabel.Text = Resources.GetString("StatusCtrlDesolvationGasFlow_Units");
                    desolvationGasFlowReadbackLabel.DecimalPlaces = 0;
                    desolvationGasFlowReadbackLabel.Text = this.MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText;

                    coneGasFlowLabel.Enabled = true;
                    coneGasFlowLabel.Visible = true;
                    coneGasFlowReadbackLabel.Enabled = true;
                    coneGasFlowReadbackLabel.Visible = true;
                    coneGasFlowLabel.Text = Resources.GetString("StatusCtrlConeGasFlow");
                    coneGasFlowUnitsLabel.Text = Resources.GetString("StatusCtrlConeGasFlow_Units");
                    coneGasFlowReadbackLabel.DecimalPlaces = 0;
                    coneGasFlowReadbackLabel.Text = this.MSRoot["CONE_GAS_FLOW_RB"].InnerText;
                }
                else
                {
                    desolvationGasFlowLabel.Enabled = false;
                    desolvationGasFlowLabel.Visible = false;
                    desolvationGasFlowReadbackLabel.Enabled = false;
                    desolvationGasFlowReadbackLabel.Visible = false;

                    coneGasFlowLabel.Enabled = false;
                    coneGasFlowLabel.Visible = false;
                    coneGasFlowReadbackLabel.Enabled = false;
                    coneGasFlowReadbackLabel.Visible = false;
                }

                {
                    // Source temperature is shown for every model and ion mode.
                    sourceTempLabel.Enabled = true;
                    sourceTempLabel.Visible = true;
                    sourceTempReadbackLabel.Enabled = true;
                    sourceTempReadbackLabel.Visible = true;
                    sourceTempLabel.Text = Resources.GetString("StatusCtrlSourceTemp");
                    sourceTempUnitsLabel.Text = Resources.GetString("StatusCtrlSourceTemp_Units");
                    sourceTempReadbackLabel.DecimalPlaces = 0;
                    sourceTempReadbackLabel.Text = this.MSRoot["SOURCE_TEMPERATURE_RB"].InnerText;
                }

                // Runs last because in APGC and NanoFlow modes it renames desolvationGasFlowLabel,
                // overwriting the text set a few lines above; calling it earlier would lose that
                // rename.
                UpdateDesolvationTemperatureStatus();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Three valve encodings exist. Spitfire and Vulcan read odd position codes directly, the
        /// other listed models look the code up in MSGlobals.selectValveLookup, and all remaining
        /// models shift a zero-based code up by one.
        /// </summary>
        private void UpdateFluidicsStatus()
        {
            FlowPathLabel.Text = Resources.GetString("StatusCtrlFlowPath");
            if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan || iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
            {
                int valvePositionAsInt = 1;
                if (iRemoteMS.IsSpitfire || iRemoteMS.IsVulcan)
                {
                    // Parsed as a double with the invariant culture and then truncated, so "5.0"
                    // or "5.7" both become 5 and show the LC position.
                    valvePositionAsInt = (int)Double.Parse(this.MSRoot["VALVE_POSITION_STATUS"].InnerText, CultureInfo.InvariantCulture);

                    // Only the odd codes 1, 3, 5 and 7 have names here; any other value shows the
                    // fixed, non-localized text "Unknown".
                    switch (valvePositionAsInt)
                    {
                        case 1:
                            {
                                valvePositionLabel.Text = Resources.GetString("ValvePos_Waste");
                            }
                            break;
                        case 3:
                            {
                                valvePositionLabel.Text = Resources.GetString("ValvePos_CombinedInfusion");
                            }
                            break;
                        case 5:
                            {
                                valvePositionLabel.Text = Resources.GetString("ValvePos_LC");
                            }
                            break;
                        case 7:
                            {
                                valvePositionLabel.Text = Resources.GetString("ValvePos_Infusion");
                            }
                            break;
					    default:
						    valvePositionLabel.Text = "Unknown"; 
						    break;
                    }
                }
                else
                {
                    // The parsed code is used as the key into MSGlobals.selectValveLookup, and the
                    // stored ValvePositionInfo supplies the displayed name.
                    valvePositionAsInt = (int)Double.Parse(this.MSRoot["FLUIDICS_VALVE_POSITION_STATUS"].InnerText, CultureInfo.InvariantCulture);
                    IdexFluidicsControl.ValvePositionInfo valvePositionInfo = (IdexFluidicsControl.ValvePositionInfo)MSGlobals.selectValveLookup[valvePositionAsInt];
                    valvePositionLabel.Text = valvePositionInfo.Name;
                }
            }
            else
            {
                // The +1 shift maps the readback onto the cases below: "0" becomes 1 (Infusion),
                // "2" becomes 3 (Waste), and "3" becomes 4, which has no case and shows "Unknown".
                int valvePositionAsInt = (int)Double.Parse(this.MSRoot["VALVE_POSITION_STATUS"].InnerText, CultureInfo.InvariantCulture) + 1;

                switch (valvePositionAsInt)
                {
                    case 1:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_Infusion");
                        }
                        break;
                    case 2:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_Refill");
                        }
                        break;
                    case 3:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_Waste");
                        }
                        break;
                    case 5:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_CombinedInfusion");
                        }
                        break;
                    case 6:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_CombinedRefill");
                        }
                        break;
                    case 7:
                        {
                            valvePositionLabel.Text = Resources.GetString("ValvePos_LC");
                        }
                        break;
					default:
						    valvePositionLabel.Text = "Unknown"; 
						    break;
                }
            }
        }

        /// <summary>
        /// Chooses, from ionMode, what the desolvation-temperature row shows (probe temperature,
        /// nanoflow gas pressure, desolvation temperature or nothing) and whether the Mode row is
        /// visible.
        /// </summary>
        private void UpdateDesolvationTemperatureStatus()
        {
            if (ionMode == "APcI+" || ionMode == "APcI-" || ionMode == "APPI+" || ionMode == "APPI-" || ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-")
            {
                // Pure APPI modes hide the Mode row, while the combined APPI/APcI modes keep it.
                if (ionMode == "APPI+" || ionMode == "APPI-")
                {
                    this.modeTitleLabel.Enabled = false;
                    this.modeTitleLabel.Visible = false;
                    this.modeLabel.Enabled = false;
                    this.modeLabel.Visible = false;
                }
                else
                {
                    this.modeTitleLabel.Enabled = true;
                    this.modeTitleLabel.Visible = true;
                    this.modeTitleLabel.Text = Resources.GetString("Mode");
                    this.modeLabel.Enabled = true;
                    this.modeLabel.Visible = true;
                }
                this.desolvationTempLabel.Enabled = true;
                this.desolvationTempLabel.Visible = true;
                this.desolvationTempReadbackLabel.Enabled = true;
                this.desolvationTempReadbackLabel.Visible = true;
                this.desolvationTempLabel.Text = Resources.GetString("StatusCtrlAPcIProbeTemp");
                this.desolvationTempUnitsLabel.Text = Resources.GetString("StatusCtrlAPcIProbeTemp_Units");
                this.desolvationTempReadbackLabel.DecimalPlaces = 0;
                // APcI and APPI modes put the probe temperature readback in the
                // desolvation-temperature row.
                this.desolvationTempReadbackLabel.Text = this.MSRoot["PROBE_TEMPERATURE_RB"].InnerText;
            }
            else if (ionMode == "APGC+" || ionMode == "APGC-")
            {
                // APGC hides the whole temperature row, units label included, and relabels the
                // desolvation gas row as auxiliary gas.
                this.modeTitleLabel.Enabled = true;
                this.modeTitleLabel.Visible = true;
                this.modeTitleLabel.Text = Resources.GetString("Mode");
                this.modeLabel.Enabled = true;
                this.modeLabel.Visible = true;
                this.desolvationTempLabel.Enabled = false;
                this.desolvationTempLabel.Visible = false;
                this.desolvationTempReadbackLabel.Enabled = false;
                this.desolvationTempReadbackLabel.Visible = false;
                this.desolvationTempUnitsLabel.Enabled = false;
                this.desolvationTempUnitsLabel.Visible = false;
                this.desolvationGasFlowLabel.Text = Resources.GetString("TopForm_AuxillaryGasFlowName");
            }
            else if (ionMode == "NanoFlow+" || ionMode == "NanoFlow-")
            {
                this.modeTitleLabel.Enabled = true;
                this.modeTitleLabel.Visible = true;
                // In NanoFlow modes the Mode row is titled Camera, matching the camera on/off text
                // set in the display step.
                this.modeTitleLabel.Text = Resources.GetString("Camera");
                this.modeLabel.Enabled = true;
                this.modeLabel.Visible = true;
                this.desolvationTempLabel.Enabled = true;
                this.desolvationTempLabel.Visible = true;
                this.desolvationTempReadbackLabel.Enabled = true;
                this.desolvationTempReadbackLabel.Visible = true;
                this.desolvationTempLabel.Text = Resources.GetString("StatusCtrlNanoFlowGasPressure");
                this.desolvationTempUnitsLabel.Text = Resources.GetString("StatusCtrlNanoFlowGasPressure_units");
                // Pressure is shown to two decimals; the temperature readbacks elsewhere use zero.
                this.desolvationTempReadbackLabel.DecimalPlaces = 2;
                // These models report nanoflow pressure under a different element name from the
                // other models.
                if (iRemoteMS.IsSQD2 || iRemoteMS.IsTQD2 || iRemoteMS.IsKestrel || iRemoteMS.IsKestrelTandem)
                {
                    this.desolvationTempReadbackLabel.Text = this.MSRoot["NANOFLOW_GAS_PRESSURE_RB"].InnerText;
                }
                else
                {
                    this.desolvationTempReadbackLabel.Text = this.MSRoot["NANO_FLOW_RB"].InnerText;
                }

                this.desolvationGasFlowLabel.Text = Resources.GetString("PlotTitle_PurgeGasFlow");
            }
            else
            {
                // Any other ion mode, including an empty one, hides the Mode row and shows
                // desolvation temperature unless the instrument is a Kestrel.
                this.modeTitleLabel.Enabled = false;
                this.modeTitleLabel.Visible = false;
                this.modeLabel.Enabled = false;
                this.modeLabel.Visible = false;

                // Kestrel doesn't use desolvation temp
                if (!iRemoteMS.IsKestrel)
                {
                    this.desolvationTempLabel.Enabled = true;
                    this.desolvationTempLabel.Visible = true;
                    this.desolvationTempReadbackLabel.Enabled = true;
                    this.desolvationTempReadbackLabel.Visible = true;
                    this.desolvationTempLabel.Text = Resources.GetString("StatusCtrlDesolvationTemp");
                    this.desolvationTempUnitsLabel.Text = Resources.GetString("StatusCtrlDesolvationTemp_Units");
                    this.desolvationTempReadbackLabel.DecimalPlaces = 0;
                    this.desolvationTempReadbackLabel.Text = this.MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText;
                }
                else
                {
                    this.desolvationTempLabel.Enabled = false;
                    this.desolvationTempLabel.Visible = false;
                    this.desolvationTempReadbackLabel.Enabled = false;
                    this.desolvationTempReadbackLabel.Visible = false;
                }

            }
        }
        
		#region Plug-in IStatusControl methods
		/// <summary>
		/// Requests a single status refresh from the RealtimeThread.
		/// </summary>

		public void UpdateControl()
		{
			// Asks the realtime thread for one extra refresh outside its regular updates.
			realtimeThread.OneShotUpdate();
		}

		/// <summary>
		/// The default n/a return value tells the StatusPanel
		/// that this panel doesn't offer a meaningful maintenance
		/// threshhold message.
		/// </summary>

		public string MaintenanceThresholdExceededText
		{
			get
			{
				// An empty string means this panel has no maintenance message to report.
				return String.Empty;
			}
		}

		/// <summary>
		/// The system rank of this panel.
		/// </summary>

		public int SystemRank
		{
			get
			{
				return 23;
			}
		}

		/// <summary>
		/// This method is called whenever the chromatography
		/// workstation wants the detector component to display
		/// one of it's instrument dialogs
		/// </summary>

		public void ShowInstDialog(string name,
			string inputXml, out string outputXml)
		{
			//-----------------------------------------
			// There are no instrument dialogs at this
			// time, so we just return null.
			//-----------------------------------------

			outputXml = null;
		}
		#endregion

		#region IStatus Control methods
		/// <summary>
		/// Sets the panel heading shown in the title label.
		/// </summary>
		public void SetTitle(string statusPanelTitle)
		{
			title.Text = statusPanelTitle;
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Opens the ion-mode dialog pre-filled with the current mode. On OK the choice is stored
		/// and sent to the instrument; an empty choice is stored, then reported to the user and not
		/// sent.
		/// </summary>
		private void ionModeLabel_Click(object sender, System.EventArgs e)
		{
			SetMSIonModeForm setForm = new SetMSIonModeForm();
			setForm.IonMode = this.ionMode;

			if (DialogResult.OK == setForm.ShowDialog())
			{
				this.ionMode = setForm.IonMode;

                
                if (this.ionMode.Length == 0)
                {
                    AcquityMessageBox.Show("You did not select an ion mode.", "Ion Mode", MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                    return;       
                }
				//-------------------------------------------------
				// Apply the new select valve setting
				//-------------------------------------------------
				iRemoteMS.SetIonMode(this.ionMode );
			}
		}

		/// <summary>
		/// The order matters: iRemoteMS must be set before the thread is created, because the
		/// display handler reads it, and updates are enabled only after both handlers are attached.
		/// </summary>
		private void MSStatusControl_Load(object sender, System.EventArgs e)
		{
			// i have to complicate things here and reference the one and only remoteMS.
			// by doing this i am setting the Used flag on remote MS.  This is
			// protection against communication faults as well as
			// always knowing if Remote MS was used.
			iRemoteMS = RemoteMSAccessor.Instance;

		    // For Kestrel, statusPanel is hidden and the sub-control takes this control's
		    // background color so it blends in.
		    if (iRemoteMS.IsKestrel)
            {
                this.statusPanel.Visible = false;
                this.kestrelMSStatusControl.BackColor = this.BackColor;
            }

			name.Text = iRemoteMS.MSName;

			realtimeThread = new RealtimeThread(this);
			realtimeThread.RealTimeThreadEvent += new ElveZa.RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			realtimeThread.DisplayStatusDataEvent += new ElveZa.RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
			realtimeThread.EnableUpdates = true;
		}

        /// <summary>
        /// Observer callback: Exclusive follows IsAcquiring, the raw ion mode is kept for the
        /// string comparisons, and the formatted version is displayed.
        /// </summary>
        private void StatusUpdate( StatusUpdate status )
        {
            // Set exclusive access state
            this.Exclusive = status.IsAcquiring;
            ionMode = status.IonMode;
            this.ionModeLabel.Text = status.IonModeFormatted;
        }

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer layout: the labels sit inside statusPanel, and kestrelMSStatusControl covers
		/// nearly the same area so that either panel can fill the space.
		/// </summary>
		private void InitializeComponent()
		{
			this.title = new ElveZa.ConsoleLabel();
			this.name = new ElveZa.ConsoleLabel();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.ionModeLabel = new ElveZa.ConsoleLabel();
			this.modeLabel = new ElveZa.ConsoleLabel();
			this.modeTitleLabel = new ElveZa.ConsoleLabel();
			this.FlowPathLabel = new ElveZa.ConsoleLabel();
			this.valvePositionLabel = new ElveZa.ConsoleLabel();
			this.desolvationTempUnitsLabel = new ElveZa.ConsoleLabel();
			this.sourceTempUnitsLabel = new ElveZa.ConsoleLabel();
			this.coneGasFlowUnitsLabel = new ElveZa.ConsoleLabel();
			this.desolvationGasFlowUnitsLabel = new ElveZa.ConsoleLabel();
			this.desolvationGasFlowLabel = new ElveZa.ConsoleLabel();
			this.coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
			this.coneGasFlowLabel = new ElveZa.ConsoleLabel();
			this.desolvationTempReadbackLabel = new ElveZa.ConsoleLabel();
			this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
			this.desolvationTempLabel = new ElveZa.ConsoleLabel();
			this.sourceTempLabel = new ElveZa.ConsoleLabel();
			this.desolvationGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
			this.kestrelMSStatusControl = new ElveZa.KestrelMSStatusControl();
			((System.ComponentModel.ISupportInitialize)(this.title)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name)).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeTitleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlowPathLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadbackLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// title
			// 
			this.title.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.title.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.title.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.title.Cursor = System.Windows.Forms.Cursors.Default;
			this.title.DecimalPlaces = -1;
			this.title.Exclusive = false;
			this.title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.title.ForeColor = System.Drawing.Color.SlateGray;
			this.title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.title.Location = new System.Drawing.Point(0, 0);
			this.title.Name = "title";
			this.title.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.title.Offline = false;
			this.title.Size = new System.Drawing.Size(280, 19);
			this.title.TabIndex = 1;
			this.title.Text = "MS Detector";
			this.title.WordWrap = false;
			// 
			// name
			// 
			this.name.BackColor = System.Drawing.Color.GreenYellow;
			this.name.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.name.ConsoleFontStyle = ElveZa.FontStyleType.Default;
			this.name.DecimalPlaces = -1;
			this.name.Exclusive = false;
			this.name.Font = new System.Drawing.Font("Courier New", 12F);
			this.name.ForeColor = System.Drawing.Color.Red;
			this.name.Location = new System.Drawing.Point(0, 0);
			this.name.Name = "name";
			this.name.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.name.Offline = false;
			this.name.Size = new System.Drawing.Size(100, 23);
			this.name.TabIndex = 0;
			this.name.WordWrap = false;
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.ionModeLabel);
			this.statusPanel.Controls.Add(this.modeLabel);
			this.statusPanel.Controls.Add(this.modeTitleLabel);
			this.statusPanel.Controls.Add(this.FlowPathLabel);
			this.statusPanel.Controls.Add(this.valvePositionLabel);
			this.statusPanel.Controls.Add(this.desolvationTempUnitsLabel);
			this.statusPanel.Controls.Add(this.sourceTempUnitsLabel);
			this.statusPanel.Controls.Add(this.coneGasFlowUnitsLabel);
			this.statusPanel.Controls.Add(this.desolvationGasFlowUnitsLabel);
			this.statusPanel.Controls.Add(this.desolvationGasFlowLabel);
			this.statusPanel.Controls.Add(this.coneGasFlowReadbackLabel);
			this.statusPanel.Controls.Add(this.coneGasFlowLabel);
			this.statusPanel.Controls.Add(this.desolvationTempReadbackLabel);
			this.statusPanel.Controls.Add(this.sourceTempReadbackLabel);
			this.statusPanel.Controls.Add(this.desolvationTempLabel);
			this.statusPanel.Controls.Add(this.sourceTempLabel);
			this.statusPanel.Controls.Add(this.desolvationGasFlowReadbackLabel);
			this.statusPanel.Location = new System.Drawing.Point(0, 15);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(306, 185);
			this.statusPanel.TabIndex = 199;
			// 
			// ionModeLabel
			// 
			this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Setpoint;
			this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ionModeLabel.DecimalPlaces = 1;
			this.ionModeLabel.Exclusive = false;
			this.ionModeLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F, System.Drawing.FontStyle.Underline);
			this.ionModeLabel.ForeColor = System.Drawing.Color.Blue;
			this.ionModeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ionModeLabel.Location = new System.Drawing.Point(5, 4);
			this.ionModeLabel.Name = "ionModeLabel";
			this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.ionModeLabel.Offline = false;
			this.ionModeLabel.Size = new System.Drawing.Size(284, 25);
			this.ionModeLabel.TabIndex = 250;
			this.ionModeLabel.Text = "ES+";
			this.ionModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ionModeLabel.WordWrap = false;
			this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
			// 
			// modeLabel
			// 
			this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.modeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.modeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Setpoint;
			this.modeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.modeLabel.DecimalPlaces = 1;
			this.modeLabel.Exclusive = false;
			this.modeLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.modeLabel.ForeColor = System.Drawing.Color.Silver;
			this.modeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.modeLabel.Location = new System.Drawing.Point(89, 33);
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.modeLabel.Offline = true;
			this.modeLabel.Size = new System.Drawing.Size(200, 23);
			this.modeLabel.TabIndex = 249;
			this.modeLabel.Tag = "";
			this.modeLabel.Text = "Current";
			this.modeLabel.WordWrap = false;
			// 
			// modeTitleLabel
			// 
			this.modeTitleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.modeTitleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.modeTitleLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelTitle;
			this.modeTitleLabel.DecimalPlaces = -1;
			this.modeTitleLabel.Exclusive = false;
			this.modeTitleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.modeTitleLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.modeTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.modeTitleLabel.Location = new System.Drawing.Point(3, 34);
			this.modeTitleLabel.Name = "modeTitleLabel";
			this.modeTitleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.modeTitleLabel.Offline = false;
			this.modeTitleLabel.Size = new System.Drawing.Size(80, 16);
			this.modeTitleLabel.TabIndex = 248;
			this.modeTitleLabel.Text = "Mode";
			this.modeTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.modeTitleLabel.WordWrap = false;
			// 
			// FlowPathLabel
			// 
			this.FlowPathLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.FlowPathLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.FlowPathLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.FlowPathLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.FlowPathLabel.DecimalPlaces = -1;
			this.FlowPathLabel.Exclusive = false;
			this.FlowPathLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.FlowPathLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.FlowPathLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.FlowPathLabel.Location = new System.Drawing.Point(3, 60);
			this.FlowPathLabel.Name = "FlowPathLabel";
			this.FlowPathLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.FlowPathLabel.Offline = false;
			this.FlowPathLabel.Size = new System.Drawing.Size(105, 21);
			this.FlowPathLabel.TabIndex = 247;
			this.FlowPathLabel.Text = "Flow Path";
			this.FlowPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.FlowPathLabel.WordWrap = true;
			// 
			// valvePositionLabel
			// 
			this.valvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.valvePositionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.valvePositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.valvePositionLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.valvePositionLabel.DecimalPlaces = -1;
			this.valvePositionLabel.Exclusive = false;
			this.valvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.valvePositionLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.valvePositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.valvePositionLabel.Location = new System.Drawing.Point(186, 60);
			this.valvePositionLabel.Name = "valvePositionLabel";
			this.valvePositionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.valvePositionLabel.Offline = false;
			this.valvePositionLabel.Size = new System.Drawing.Size(98, 21);
			this.valvePositionLabel.TabIndex = 246;
			this.valvePositionLabel.Text = "Valve Position";
			this.valvePositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.valvePositionLabel.WordWrap = true;
			// 
			// desolvationTempUnitsLabel
			// 
			this.desolvationTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationTempUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationTempUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.desolvationTempUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationTempUnitsLabel.DecimalPlaces = -1;
			this.desolvationTempUnitsLabel.Exclusive = false;
			this.desolvationTempUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.desolvationTempUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.desolvationTempUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationTempUnitsLabel.Location = new System.Drawing.Point(235, 111);
			this.desolvationTempUnitsLabel.Name = "desolvationTempUnitsLabel";
			this.desolvationTempUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationTempUnitsLabel.Offline = false;
			this.desolvationTempUnitsLabel.Size = new System.Drawing.Size(61, 21);
			this.desolvationTempUnitsLabel.TabIndex = 245;
			this.desolvationTempUnitsLabel.Text = "°C";
			this.desolvationTempUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.desolvationTempUnitsLabel.WordWrap = true;
			// 
			// sourceTempUnitsLabel
			// 
			this.sourceTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sourceTempUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.sourceTempUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.sourceTempUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.sourceTempUnitsLabel.DecimalPlaces = -1;
			this.sourceTempUnitsLabel.Exclusive = false;
			this.sourceTempUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.sourceTempUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTempUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sourceTempUnitsLabel.Location = new System.Drawing.Point(235, 90);
			this.sourceTempUnitsLabel.Name = "sourceTempUnitsLabel";
			this.sourceTempUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.sourceTempUnitsLabel.Offline = false;
			this.sourceTempUnitsLabel.Size = new System.Drawing.Size(61, 21);
			this.sourceTempUnitsLabel.TabIndex = 244;
			this.sourceTempUnitsLabel.Text = "°C";
			this.sourceTempUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sourceTempUnitsLabel.WordWrap = true;
			// 
			// coneGasFlowUnitsLabel
			// 
			this.coneGasFlowUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.coneGasFlowUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.coneGasFlowUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.coneGasFlowUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.coneGasFlowUnitsLabel.DecimalPlaces = -1;
			this.coneGasFlowUnitsLabel.Exclusive = false;
			this.coneGasFlowUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.coneGasFlowUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.coneGasFlowUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.coneGasFlowUnitsLabel.Location = new System.Drawing.Point(235, 132);
			this.coneGasFlowUnitsLabel.Name = "coneGasFlowUnitsLabel";
			this.coneGasFlowUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.coneGasFlowUnitsLabel.Offline = false;
			this.coneGasFlowUnitsLabel.Size = new System.Drawing.Size(61, 21);
			this.coneGasFlowUnitsLabel.TabIndex = 243;
			this.coneGasFlowUnitsLabel.Text = "L/hr";
			this.coneGasFlowUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.coneGasFlowUnitsLabel.WordWrap = true;
			// 
			// desolvationGasFlowUnitsLabel
			// 
			this.desolvationGasFlowUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationGasFlowUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationGasFlowUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.desolvationGasFlowUnitsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationGasFlowUnitsLabel.DecimalPlaces = -1;
			this.desolvationGasFlowUnitsLabel.Exclusive = false;
			this.desolvationGasFlowUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.desolvationGasFlowUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.desolvationGasFlowUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationGasFlowUnitsLabel.Location = new System.Drawing.Point(235, 153);
			this.desolvationGasFlowUnitsLabel.Name = "desolvationGasFlowUnitsLabel";
			this.desolvationGasFlowUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationGasFlowUnitsLabel.Offline = false;
			this.desolvationGasFlowUnitsLabel.Size = new System.Drawing.Size(61, 21);
			this.desolvationGasFlowUnitsLabel.TabIndex = 242;
			this.desolvationGasFlowUnitsLabel.Text = "L/hr";
			this.desolvationGasFlowUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.desolvationGasFlowUnitsLabel.WordWrap = true;
			// 
			// desolvationGasFlowLabel
			// 
			this.desolvationGasFlowLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationGasFlowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationGasFlowLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.desolvationGasFlowLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationGasFlowLabel.DecimalPlaces = -1;
			this.desolvationGasFlowLabel.Exclusive = false;
			this.desolvationGasFlowLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.desolvationGasFlowLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.desolvationGasFlowLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationGasFlowLabel.Location = new System.Drawing.Point(3, 153);
			this.desolvationGasFlowLabel.Name = "desolvationGasFlowLabel";
			this.desolvationGasFlowLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationGasFlowLabel.Offline = false;
			this.desolvationGasFlowLabel.Size = new System.Drawing.Size(173, 21);
			this.desolvationGasFlowLabel.TabIndex = 241;
			this.desolvationGasFlowLabel.Text = "Desolvation Gas";
			this.desolvationGasFlowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.desolvationGasFlowLabel.WordWrap = true;
			// 
			// coneGasFlowReadbackLabel
			// 
			this.coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.coneGasFlowReadbackLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
			this.coneGasFlowReadbackLabel.Exclusive = false;
			this.coneGasFlowReadbackLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.coneGasFlowReadbackLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.coneGasFlowReadbackLabel.Location = new System.Drawing.Point(182, 132);
			this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
			this.coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.coneGasFlowReadbackLabel.Offline = false;
			this.coneGasFlowReadbackLabel.Size = new System.Drawing.Size(47, 21);
			this.coneGasFlowReadbackLabel.TabIndex = 240;
			this.coneGasFlowReadbackLabel.Tag = "DESOLVATION_TEMPERATURE_RB";
			this.coneGasFlowReadbackLabel.Text = "0";
			this.coneGasFlowReadbackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.coneGasFlowReadbackLabel.WordWrap = false;
			// 
			// coneGasFlowLabel
			// 
			this.coneGasFlowLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.coneGasFlowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.coneGasFlowLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.coneGasFlowLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.coneGasFlowLabel.DecimalPlaces = -1;
			this.coneGasFlowLabel.Exclusive = false;
			this.coneGasFlowLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.coneGasFlowLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.coneGasFlowLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.coneGasFlowLabel.Location = new System.Drawing.Point(3, 132);
			this.coneGasFlowLabel.Name = "coneGasFlowLabel";
			this.coneGasFlowLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.coneGasFlowLabel.Offline = false;
			this.coneGasFlowLabel.Size = new System.Drawing.Size(173, 21);
			this.coneGasFlowLabel.TabIndex = 239;
			this.coneGasFlowLabel.Text = "Cone Gas";
			this.coneGasFlowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.coneGasFlowLabel.WordWrap = true;
			// 
			// desolvationTempReadbackLabel
			// 
			this.desolvationTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.desolvationTempReadbackLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationTempReadbackLabel.DecimalPlaces = 0;
			this.desolvationTempReadbackLabel.Exclusive = false;
			this.desolvationTempReadbackLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.desolvationTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.desolvationTempReadbackLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationTempReadbackLabel.Location = new System.Drawing.Point(182, 111);
			this.desolvationTempReadbackLabel.Name = "desolvationTempReadbackLabel";
			this.desolvationTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationTempReadbackLabel.Offline = false;
			this.desolvationTempReadbackLabel.Size = new System.Drawing.Size(47, 21);
			this.desolvationTempReadbackLabel.TabIndex = 238;
			this.desolvationTempReadbackLabel.Tag = "SAMPLE_CONE_VOLTAGE_RB";
			this.desolvationTempReadbackLabel.Text = "0";
			this.desolvationTempReadbackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.desolvationTempReadbackLabel.WordWrap = false;
			// 
			// sourceTempReadbackLabel
			// 
			this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.sourceTempReadbackLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.sourceTempReadbackLabel.DecimalPlaces = 0;
			this.sourceTempReadbackLabel.Exclusive = false;
			this.sourceTempReadbackLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.sourceTempReadbackLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sourceTempReadbackLabel.Location = new System.Drawing.Point(182, 90);
			this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
			this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.sourceTempReadbackLabel.Offline = false;
			this.sourceTempReadbackLabel.Size = new System.Drawing.Size(47, 21);
			this.sourceTempReadbackLabel.TabIndex = 237;
			this.sourceTempReadbackLabel.Tag = "DESOLVATION_TEMPERATURE_RB";
			this.sourceTempReadbackLabel.Text = "0";
			this.sourceTempReadbackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.sourceTempReadbackLabel.WordWrap = false;
			// 
			// desolvationTempLabel
			// 
			this.desolvationTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.desolvationTempLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationTempLabel.DecimalPlaces = 0;
			this.desolvationTempLabel.Exclusive = false;
			this.desolvationTempLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.desolvationTempLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.desolvationTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationTempLabel.Location = new System.Drawing.Point(3, 111);
			this.desolvationTempLabel.Name = "desolvationTempLabel";
			this.desolvationTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationTempLabel.Offline = false;
			this.desolvationTempLabel.Size = new System.Drawing.Size(173, 21);
			this.desolvationTempLabel.TabIndex = 236;
			this.desolvationTempLabel.Text = "Desolvation Temperature";
			this.desolvationTempLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.desolvationTempLabel.WordWrap = true;
			// 
			// sourceTempLabel
			// 
			this.sourceTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sourceTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.sourceTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.sourceTempLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.sourceTempLabel.DecimalPlaces = -1;
			this.sourceTempLabel.Exclusive = false;
			this.sourceTempLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.sourceTempLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.sourceTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.sourceTempLabel.Location = new System.Drawing.Point(3, 90);
			this.sourceTempLabel.Name = "sourceTempLabel";
			this.sourceTempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.sourceTempLabel.Offline = false;
			this.sourceTempLabel.Size = new System.Drawing.Size(173, 21);
			this.sourceTempLabel.TabIndex = 235;
			this.sourceTempLabel.Text = "Source Temperature";
			this.sourceTempLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sourceTempLabel.WordWrap = true;
			// 
			// desolvationGasFlowReadbackLabel
			// 
			this.desolvationGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.desolvationGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.desolvationGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
			this.desolvationGasFlowReadbackLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.desolvationGasFlowReadbackLabel.DecimalPlaces = 0;
			this.desolvationGasFlowReadbackLabel.Exclusive = false;
			this.desolvationGasFlowReadbackLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.desolvationGasFlowReadbackLabel.ForeColor = System.Drawing.Color.Navy;
			this.desolvationGasFlowReadbackLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.desolvationGasFlowReadbackLabel.Location = new System.Drawing.Point(182, 153);
			this.desolvationGasFlowReadbackLabel.Name = "desolvationGasFlowReadbackLabel";
			this.desolvationGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
			this.desolvationGasFlowReadbackLabel.Offline = false;
			this.desolvationGasFlowReadbackLabel.Size = new System.Drawing.Size(47, 21);
			this.desolvationGasFlowReadbackLabel.TabIndex = 234;
			this.desolvationGasFlowReadbackLabel.Tag = "CAPILLARY_VOLTAGE_RB";
			this.desolvationGasFlowReadbackLabel.Text = "0";
			this.desolvationGasFlowReadbackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.desolvationGasFlowReadbackLabel.WordWrap = false;
			// 
			// kestrelMSStatusControl
			// 
			this.kestrelMSStatusControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.kestrelMSStatusControl.Location = new System.Drawing.Point(0, 18);
			this.kestrelMSStatusControl.Name = "kestrelMSStatusControl";
			this.kestrelMSStatusControl.Size = new System.Drawing.Size(306, 182);
			this.kestrelMSStatusControl.TabIndex = 200;
			// 
			// MSStatusControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.statusPanel);
			this.Controls.Add(this.title);
			this.Controls.Add(this.kestrelMSStatusControl);
			this.Name = "MSStatusControl";
			this.Size = new System.Drawing.Size(306, 200);
			this.Load += new System.EventHandler(this.MSStatusControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.title)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name)).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeTitleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlowPathLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coneGasFlowLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sourceTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadbackLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
