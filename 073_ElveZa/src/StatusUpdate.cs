using System;
using System.Diagnostics;
using System.Xml;
using System.Globalization;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Represents a single update of MS status.
	/// </summary>
	public class StatusUpdate
	{

		/// <summary>
		/// The remote object that the status update came from.
		/// </summary>
		private ElveZa.Remote.IRemoteMS remoteMS;

		/// <summary>
		/// XMLNode containing the status details.
		/// </summary>
		private XmlNode status;

		private bool isOnline;
		private bool isEPCConnected;
		private bool isInOperate;
		private bool isAcquiring;
		private bool isEmpowerBatchAcquiring;
		private bool isLCFlowOn;
		private bool sourcePressureTestActive;
		private bool canOverrideSourcePressureTest;
		private bool canRunResolutionCheck;
		private bool canResetGasFail;
		private bool startupBeamCheck;
		private bool stopFlowActive;
		private string alternativeCalRefFile;
		private string calibCreatedDate;
		private string calibCheckDate;
		private string resCheckDate;
		private string stopFlowStatus;

		private string statusTextTranslated;
		private string statusText;

		private string healthCheckTranslationID;
		private string healthMessageTextTranslated;
		private string healthConsoleTextTranslated;

		private string healthResolverMessageTextTranslated;
		private string healthResolverMessageExtraTextTranslated;
		private int healthResolverProgress;
		private bool isHealthResolverAbortable;

		private string calibrationState;
		private bool isHealthResolverActionInProgress;

		private string ionMode;
		private LED.Mode statusLED;

		private double coneVoltage;
		private string coneVoltageFormatted;
		private double esiVoltage;
		private string esiVoltageFormatted;
		private double probeTemperature;
		private string probeTemperatureFormatted;
		private double sourceTemperature;
		private string sourceTemperatureFormatted;
		private double turboSpeed;
		private string turboSpeedFormatted;
		private double turboPower;
		private string turboPowerFormatted;
		private double turboTemperature;
		private string turboTemperatureFormatted;

		#region Public Properties

		/// <summary>
		/// IsOnline. Return <c>true</c> if the MS is online.
		/// </summary>
		public bool IsOnline
		{
			get { return isOnline; }
			private set { isOnline = value; }
		}

		/// <summary>
		/// IsEPCConnected. Return <c>true</c> if the EPC is connected.
		/// </summary>
		public bool IsEPCConnected
		{
			get { return isEPCConnected; }
			private set { isEPCConnected = value; }
		}

		/// <summary>
		/// IsInOperate. Return <c>true</c> if the MS is in Operate mode.
		/// </summary>
		public bool IsInOperate
		{
			// Operate, like acquiring below, is reported only while the EPC is connected and the
			// MS is online, whatever the XML says.
			get { return IsEPCConnected && IsOnline && isInOperate; }
			private set { isInOperate = value; }
		}

		/// <summary>
		/// IsAcquiring. Return <c>true</c> if acquiring.
		/// </summary>
		public bool IsAcquiring
		{
			get { return IsEPCConnected && IsOnline && isAcquiring; }
			private set { isAcquiring = value; }
		}

		/// <summary>
		/// IsLCFlowOn. Return <c>true</c> if the LC flow is on.
		/// </summary>
		public bool IsLCFlowOn
		{
			get { return isLCFlowOn; }
			private set { isLCFlowOn = value; }
		}

		public bool SourcePressureTestActive
		{
			get { return sourcePressureTestActive; }
			private set { sourcePressureTestActive = value; }
		}

		public bool CanOverrideSourcePressureTest
		{
			get { return canOverrideSourcePressureTest; }
			private set { canOverrideSourcePressureTest = value; }
		}

		public bool CanRunResolutionCheck
		{
			get { return canRunResolutionCheck; }
			private set { canRunResolutionCheck = value; }
		}

		public bool CanResetGasFail
		{
			get { return canResetGasFail; }
			private set { canResetGasFail = value; }
		}


		public bool StartupBeamCheck
		{
			get { return startupBeamCheck; }
			private set { startupBeamCheck = value; }
		}


		public bool StopFlowActive
		{
			get { return stopFlowActive; }
			private set { stopFlowActive = value; }
		}

		public string AlternativeCalRefFile
		{
			get { return alternativeCalRefFile; }
			private set { alternativeCalRefFile = value; }
		}

		public string CalibCreatedDate
		{
			get { return calibCreatedDate; }
			private set { calibCreatedDate = value; }
		}

		public string CalibCheckDate
		{
			get { return calibCheckDate; }
			private set { calibCheckDate = value; }
		}

		public string ResCheckDate
		{
			get { return resCheckDate; }
			private set { resCheckDate = value; }
		}

		public string StopFlowStatus
		{
			get { return stopFlowStatus; }
			private set { stopFlowStatus = value; }
		}

		/// <summary>
		/// PowerLED. Get the Power LED state.
		/// </summary>
		public LED.Mode PowerLED
		{
			get
			{
				if (!IsEPCConnected || !IsOnline)
				{
					return LED.Mode.Off;
				}
				else
				{
					return LED.Mode.Green;
				}
			}
		}

		/// <summary>
		/// StatusLED. Get the Status LED state.
		/// </summary>
		public LED.Mode StatusLED
		{
			get
			{
				// A missing EPC connection takes priority over the online state: without it the
				// light is red even if the MS is online.
				if (IsEPCConnected)
				{
					if (!IsOnline)
					{
						return LED.Mode.Off;
					}
					return statusLED;
				}
				else
				{
					return LED.Mode.Red;
				}
			}
			private set { statusLED = value; }
		}

		/// <summary>
		/// StatusTextTranslated. Get the Status Text state.
		/// </summary>
		public string StatusTextTranslated
		{
			get
			{
				if (IsEPCConnected)
				{
					if (!IsOnline)
					{
						return Resources.GetString("targetOffline");
					}
					return statusTextTranslated;
				}
				else
				{
					return Resources.GetString("EPCTargetOffline");
				}
			}
			private set { statusTextTranslated = value; }
		}

		/// <summary>
		/// StatusText. Get the Status Text state.
		/// </summary>
		public string StatusText
		{
			get
			{
				if (IsEPCConnected)
				{
					if (!IsOnline)
					{
						return Resources.GetString("targetOffline");
					}
					return statusText;
				}
				else
				{
					return Resources.GetString("EPCTargetOffline");
				}
			}
			private set { statusText = value; }
		}


		/// <summary>
		/// Localized Alarm Text based on current state.
		/// </summary>
		public string AlarmTextTranslated
		{
			get
			{
				if (IsEPCConnected)
				{
					if (!IsOnline)
					{
						return Resources.GetString("alarmCommsErrorText");
					}
					else
					{
						// Stop flow is the only alarm raised while the MS is online and connected;
						// otherwise the alarm text is empty.
						if (StopFlowActive)
						{
							return Resources.GetString("alarmStopFlowActiveText");
						}
						else
						{
							return string.Empty;
						}
					}
				}
				else
				{
					return Resources.GetString("alarmEPCCommsErrorText");
				}
			}
		}


		/// <summary>
		/// Status Message, including from the translaton id.
		/// </summary>
		public string HealthMessageTextTranslated
		{
			get { return healthMessageTextTranslated; }
			private set { healthMessageTextTranslated = value; }
		}

		/// <summary>
		/// Status Message, including from the translaton id, for the console (rather than the graph on the control panel).
		/// </summary>
		public string HealthConsoleTextTranslated
		{
			get { return healthConsoleTextTranslated; }
			private set { healthConsoleTextTranslated = value; }
		}

		public string HealthCheckTranslationID
		{
			get { return healthCheckTranslationID; }
			private set { healthCheckTranslationID = value; }
		}

		/// <summary>
		/// True when a Health Check Resolver Action is being performed. i.e. 
		/// 1) = (healthResolverProgress > 0)
		/// </summary>
		public bool IsHealthResolverActionInProgress
		{
			get { return isHealthResolverActionInProgress; }
			private set { isHealthResolverActionInProgress = value; }
		}

		/// <summary>
		/// For interruptible Actions, this is when the Abort button should be available.
		/// </summary>
		public bool IsHealthResolverAbortable
		{
			get { return isHealthResolverAbortable; }
			private set { isHealthResolverAbortable = value; }
		}

		/// <summary>
		/// Message received from MassLynx for Resolver progress, if one is in progress
		/// </summary>
		public string HealthResolverMessageTextTranslated
		{
			get { return healthResolverMessageTextTranslated; }
			private set { healthResolverMessageTextTranslated = value; }
		}


		/// <summary>
		/// Translated string from the additional, optional translation id, if eg a Resolver status message is in progress
		/// </summary>
		public string HealthResolverMessageExtraTextTranslated
		{
			get { return healthResolverMessageExtraTextTranslated; }
			private set { healthResolverMessageExtraTextTranslated = value; }
		}


		/// <summary>
		/// IonMode. Get the IonMode state.
		/// </summary>
		public string IonMode
		{
			get { return ionMode; }
			private set { ionMode = value; }
		}

		/// <summary>
		/// Get formatted IonMode for display.
		/// </summary>
		public string IonModeFormatted
		{
			// An absent ion mode looks up "IonMode_None".
			get { return Resources.GetString("IonMode_" + (IonMode ?? "None")); }
		}

		/// <summary>
		/// ConeVoltage. Get Cone Voltage present.
		/// </summary>
		public double ConeVoltage
		{
			get { return coneVoltage; }
			private set
			{
				coneVoltage = value;
				if (value > 0)
				{
					coneVoltage -= 4.0;
				}
				else
				{
					coneVoltage += 4.0;
				}
			}
		}

		public int HealthResolverProgress
		{
			get { return healthResolverProgress; }
			private set { healthResolverProgress = value; }
		}

		public string CalibrationState
		{
			get { return calibrationState; }
			private set { calibrationState = value; }
		}

		/// <summary>
		/// ConeVoltageFormatted. Get Formatted Cone Voltage present.
		/// </summary>
		public string ConeVoltageFormatted
		{
			get
			{
				// Each formatted string is built once, on first read, and cached. This works
				// because the values never change after construction.
				if (coneVoltageFormatted == null)
				{
					// The "{0:0}" format rounds to whole volts, e.g. 25.6 shows as "26", and uses
					// the current culture.
					coneVoltageFormatted =
						string.Format("{0:0} {1}", ConeVoltage,
					              Resources.GetString("MSDisplay_ConeVoltage_Units"));
				}
				return coneVoltageFormatted;
			}
		}

		/// <summary>
		/// ESIVoltage. Get Impactor Voltage present.
		/// </summary>
		public double ESIVoltage
		{
			get { return esiVoltage; }
			private set { esiVoltage = value; }
		}

		/// <summary>
		/// ESIVoltageFormatted. Get Formatted Impactor Voltage present.
		/// </summary>
		public string ESIVoltageFormatted
		{
			get
			{
				if (esiVoltageFormatted == null)
				{
					esiVoltageFormatted =
						string.Format("{0:0.00} {1}", ESIVoltage, Resources.GetString("MSDisplay_ESIVoltage_Units"));
				}
				return esiVoltageFormatted;
			}
		}

		/// <summary>
		/// ProbeTemperature. Get Probe Temperature present.
		/// </summary>
		public double ProbeTemperature
		{
			get { return probeTemperature; }
			private set { probeTemperature = value; }
		}

		/// <summary>
		/// ProbeTemperatureFormatted. Get Formatted Probe Temperature present.
		/// </summary>
		public string ProbeTemperatureFormatted
		{
			get
			{
				if (probeTemperatureFormatted == null)
				{
					probeTemperatureFormatted =
						string.Format("{0:0} {1}", ProbeTemperature, Resources.GetString("MSDisplay_DesolvTemp_Units"));
				}
				return probeTemperatureFormatted;
			}
		}

		/// <summary>
		/// SourceTemperature. Get Source Temperature present.
		/// </summary>
		public double SourceTemperature
		{
			get { return sourceTemperature; }
			private set { sourceTemperature = value; }
		}

		/// <summary>
		/// SourceTemperatureFormatted. Get Formatted Source Temperature present.
		/// </summary>
		public string SourceTemperatureFormatted
		{
			get
			{
				if (sourceTemperatureFormatted == null)
				{
					sourceTemperatureFormatted =
						string.Format("{0:0} {1}", SourceTemperature, Resources.GetString("MSDisplay_SourceTemp_Units"));
				}
				return sourceTemperatureFormatted;
			}
		}

		/// <summary>
		/// TurboSpeed. Get Turbo Speed present.
		/// </summary>
		public double TurboSpeed
		{
			get { return turboSpeed; }
			private set { turboSpeed = value; }
		}

		/// <summary>
		/// TurboSpeedFormatted. Get Formatted Turbo Speed present.
		/// </summary>
		public string TurboSpeedFormatted
		{
			get
			{
				if (turboSpeedFormatted == null)
				{
					// One decimal place with a literal percent sign, e.g. 87.25 shows as "87.3 %".
					turboSpeedFormatted = string.Format("{0:0.0} %", TurboSpeed);
				}
				return turboSpeedFormatted;
			}
		}

		/// <summary>
		/// TurboPower. Get Turbo Power present.
		/// </summary>
		public double TurboPower
		{
			get { return turboPower; }
			private set { turboPower = value; }
		}

		/// <summary>
		/// TurboPowerFormatted. Get Formatted Turbo Power present.
		/// </summary>
		public string TurboPowerFormatted
		{
			get
			{
				if (turboPowerFormatted == null)
				{
					turboPowerFormatted = string.Format("{0:0}", TurboPower);
				}
				return turboPowerFormatted;
			}
		}

		/// <summary>
		/// TurboTemperature. Get Turbo Temperature present.
		/// </summary>
		public double TurboTemperature
		{
			get { return turboTemperature; }
			private set { turboTemperature = value; }
		}

		/// <summary>
		/// TurboTemperatureFormatted. Get Formatted Turbo Temperature present.
		/// </summary>
		public string TurboTemperatureFormatted
		{
			get
			{
				if (turboTemperatureFormatted == null)
				{
					turboTemperatureFormatted =
						string.Format("{0:0} {1}", TurboTemperature, Resources.GetString("MSDisplay_DesolvTemp_Units"));
				}
				return turboTemperatureFormatted;
			}
		}

		#endregion

		/// <summary>
		/// StatusUpdate Constructor.
		/// </summary>
		/// <param name="remoteMS">IRemoteMS</param>
		/// <param name="statusXML">Status XML</param>
		public StatusUpdate(IRemoteMS remoteMS, string statusXML)
		{
			// The constructor never throws on bad input: a load failure leaves the status node
			// null, so every property reads as absent (false, null or zero). A parse failure
			// inside UpdateStatus is logged and leaves the fields set so far, with the rest at
			// their defaults.
			this.remoteMS = remoteMS;
			// Must run before UpdateStatus, since every property lookup reads the status node set
			// here.
			GetStatusNode(statusXML);

			try
			{
				UpdateStatus();
				// Runs only if UpdateStatus finished without throwing, so the shared acquiring
				// flags are not overwritten from a half-parsed update.
				UpdateGlobalStatus();
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Could not parse status XML.", "MS Status");
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// GetStatusNode. Get the status XML.
		/// </summary>
		/// <param name="statusXML">Status XML</param>
		private void GetStatusNode(string statusXML)
		{
			XmlDocument statusXML1 = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities named in the
			// incoming text.
			statusXML1.XmlResolver = null;

			// A null or empty string leaves the status node null; no exception is raised or logged
			// for it.
			if (!string.IsNullOrEmpty(statusXML))
			{
				try
				{
					statusXML1.LoadXml(statusXML);
					status = statusXML1.DocumentElement;
				}
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Could not load status XML.", "MS Status");
					TraceLog.WriteException(ex);
				}
			}
		}

		/// <summary>
		/// UpdateStatus. Update the status based on status xml.
		/// </summary>
		private void UpdateStatus()
		{
			// Online needs all three: a remote object, its own online flag and the shared flag. A
			// null remote object therefore always reads as offline.
			IsOnline = remoteMS != null && remoteMS.IsOnLine && MSGlobals.isOnLine;
			IsEPCConnected = DoesPropertyExistWithValue("EPC_CONNECTED", "true");
			IsInOperate = DoesPropertyExistWithValue("OPERATE", "true");
			IsAcquiring = DoesPropertyExistWithValue("ACQUIRING", "true");
			// Under Empower the LC flow state comes from the shared system flow flag, not from the
			// status XML, and only then is the batch acquiring flag read.
			if (DataSystemCheck.IsEmpower())
			{
				isEmpowerBatchAcquiring = DoesPropertyExistWithValue("EMPOWER_BATCH_ACQUIRING", "true");
				IsLCFlowOn = Globals.HasSystemFlow;
			}
			else
			{
				IsLCFlowOn = DoesPropertyExistWithValue("LC_PUMP_STATE", "true");
			}
			SourcePressureTestActive = DoesPropertyExistWithValue("SourcePressureTestActive", "true");
			CanOverrideSourcePressureTest = DoesPropertyExistWithValue("CanOverrideSourcePressureTest", "true");
			CanRunResolutionCheck = DoesPropertyExistWithValue("CanRunResolutionCheck", "true");
			
			AlternativeCalRefFile = GetPropertyStringOrNull("AlternativeCalRefFile");
			CalibCreatedDate = GetPropertyStringOrNull("CalibrationCreatedDate");
			// Absent dates become empty strings, so these three properties are never null after a
			// successful parse.
			if (CalibCreatedDate == null)
				CalibCreatedDate = "";
			CalibCheckDate = GetPropertyStringOrNull("CalibrationCheckDate");
			if (CalibCheckDate == null)
				CalibCheckDate = "";
			ResCheckDate = GetPropertyStringOrNull("ResolutionCheckDate");
			if (ResCheckDate == null)
				ResCheckDate = "";
			// An absent CalibrationState reads as 0 and so shows as uncalibrated. A non-numeric
			// value throws and ends parsing here.
			CalibrationState = GetCalibrationStatus(GetPropertyInt("CalibrationState"));
			// Gas fail can be reset only when the state text is "tripped", compared without regard
			// to case.
			CanResetGasFail = DoesPropertyExistWithValue("GAS_FAILED_STATE", "tripped");
			StartupBeamCheck = DoesPropertyExistWithValue("StartupBeamCheck", "true");
			StopFlowActive = DoesPropertyExistWithValue("QDaStopFlowActive", "true");


			StatusLED = GetLEDModeFromString(GetPropertyStringOrNull("LedState"));
			StatusText = GetPropertyStringOrNull("State");
			// The resource key is built from the raw state with spaces turned into underscores,
			// e.g. "Ready To Run" gives "MSState_Ready_To_Run". An absent state gives
			// "MSState_Unknown".
			StatusTextTranslated =
				Resources.GetString(string.Format("MSState_{0}", GetPropertyStringOrNull("State") ?? "Unknown").Replace(" ", "_"));
			
			HealthCheckTranslationID = GetPropertyStringOrNull("MS_HEALTH_TRANSLATION_ID");

			// This first lookup decides only whether a health message exists. An empty result
			// picks the ready or running label below.
			HealthMessageTextTranslated = GetTranslatedString("MS_HEALTH_TRANSLATION_ID", "message");
			// The branches run in priority order: offline or no EPC first, then an aborted state,
			// then no health message, then the translated health message and console text.
			if (!IsOnline || !IsEPCConnected)
			{
				HealthMessageTextTranslated = "";
				HealthConsoleTextTranslated = "";
			}
			else if (StatusText == "Aborted")
			{
				HealthMessageTextTranslated = Resources.GetString("SystemAbortedLabel");
				HealthConsoleTextTranslated = Resources.GetString("SystemAbortedInfoLabel");
			}
			else if (HealthMessageTextTranslated == "")
			{
				if (IsAcquiring)
				{
					HealthMessageTextTranslated = Resources.GetString("SystemRunningLabel");
				}
				else
				{
					HealthMessageTextTranslated = Resources.GetString("SystemReadyLabel");
				}
				HealthConsoleTextTranslated = "";
			}
			else
			{
				// Looked up again so that the message and console text come from the same
				// translation ID.
				HealthMessageTextTranslated = GetTranslatedString("MS_HEALTH_TRANSLATION_ID", "message");
				HealthConsoleTextTranslated = GetTranslatedString("MS_HEALTH_TRANSLATION_ID", "consoletext");
			}
			HealthResolverMessageExtraTextTranslated = GetPropertyStringOrNull("RESOLVER_EXTRA_STATUS_INFO");
			HealthResolverProgress = GetPropertyInt("RESOLVER_PROGRESS_COUNT");
			IsHealthResolverActionInProgress = HealthResolverProgress > 0;
			// Compared without regard to case, so "true" and "TRUE" both allow an abort.
			IsHealthResolverAbortable = DoesPropertyExistWithValue("RESOLVER_ABORT_ALLOWED", "TRUE");
			if (IsHealthResolverActionInProgress)
			{
				// While a resolver runs, messages containing "Check" or "Startup" stay on the
				// panel. Any other message is cleared and moved to the console as a generic
				// in-progress label. The match is by substring on translated text, so it depends
				// on the wording of the current language.
				if (!HealthMessageTextTranslated.Contains("Check") && !HealthMessageTextTranslated.Contains("Startup"))
				{
					HealthConsoleTextTranslated = Resources.GetString("ResolverInProgressLabel");
					HealthMessageTextTranslated = "";
				}
				if (string.IsNullOrEmpty(HealthResolverMessageExtraTextTranslated))
				{
					HealthResolverMessageTextTranslated = GetTranslatedString("RESOLVER_STATUS_TRANSLATION_ID", "message");
				}
				else
				{
					// The extra info is added after a " :: " separator, e.g. "Pumping :: 3 of 5".
					HealthResolverMessageTextTranslated = GetTranslatedString("RESOLVER_STATUS_TRANSLATION_ID", "message") + " :: " +
					                               HealthResolverMessageExtraTextTranslated;
				}
			}
			else
			{
				HealthResolverMessageTextTranslated = "";
			}

			IonMode = GetPropertyStringOrNull("ION_MODE");
			// The setter moves the readback 4 V toward zero: 30 is stored as 26 and -30 as -26. An
			// input of exactly 0 becomes 4.
			ConeVoltage = GetPropertyDouble("SAMPLE_CONE_VOLTAGE_RB");
			ESIVoltage = GetPropertyDouble("IMPACTOR_RB");
			ProbeTemperature = GetPropertyDouble("PROBE_TEMPERATURE_RB");
			SourceTemperature = GetPropertyDouble("SOURCE_TEMPERATURE_RB");
			TurboSpeed = GetPropertyDouble("TURBO_SPEED_PERCENTAGE_RB");
			// Each readback that is absent reads as 0. A present value must parse with en-US rules
			// or the whole update stops.
			TurboPower = GetPropertyDouble("VACUUM_POWER_RB");
			TurboTemperature = GetPropertyDouble("TEMPERATURE_PUMP_BOTTOM_RB");
		}

		private string GetTranslatedString(string property, string type)
		{
			if(DoesPropertyExist(property))
			return Resources.GetICSEnumeration(status[property].InnerText, type);

			return string.Empty;
		}

		/// <summary>
		/// GetLEDMode. Reads led state of XML and returns as <see cref="LED.Mode"/>.
		/// </summary>
		/// <param name="ledStatus">LED state text</param>
		/// <returns><see cref="LED.Mode"/></returns>
		private static LED.Mode GetLEDModeFromString(string ledStatus)
		{
			// Null, empty and unrecognised LED text all map to Off. Matching is exact and depends
			// on case.
			ledStatus = string.IsNullOrEmpty(ledStatus) ? "Off" : ledStatus;
			switch (ledStatus)
			{
				case "Off":
					return LED.Mode.Off;
				case "Green":
					return LED.Mode.Green;
				case "Green Flashing":
					return LED.Mode.FlashingGreen;
				case "Red":
					return LED.Mode.Red;
				case "Red Flashing":
					return LED.Mode.FlashingRed;
				case "Visual Identify":
					return LED.Mode.VisualIdentification;
				case "Yellow":
					return LED.Mode.Yellow;
				default:
					return LED.Mode.Off;
			}
		}

		private string GetCalibrationStatus(int status)
		{
			switch (status)
			{
				case 0:
					return Resources.GetString("InstrumentUnCalibrated");

				case 1:
					return Resources.GetString("InstrumentInternalCalibrant");

				case 2:
					return Resources.GetString("InstrumentAlternativeCalibrant");

				// State 3 and any value outside 0 to 2 both show as unknown.
				case 3:
				default:
					return Resources.GetString("InstrumentUnCalibrationUnknown");
			}
		}


		/// <summary>
		/// UpdateGlobalStatus. Update state based on globals.
		/// </summary>
		private void UpdateGlobalStatus()
		{
			// These shared flags are read back by other code, so this update writes them after its
			// own values are set.
			MSGlobals.isEmpowerBatchAcquiring = isEmpowerBatchAcquiring;
			MSGlobals.isAcquiring = IsAcquiring;
		}

		/// <summary>
		/// Returns <c>true</c> if the given <paramref name="property"/> exists in the status XML.
		/// </summary>
		/// <param name="property">Property name</param>
		/// <returns><c>true</c> if the <paramref name="property"/> exists.</returns>
		private bool DoesPropertyExist(string property)
		{
			// Safe to call when the status node is null. Only the first child element with this
			// name is looked at.
			return status != null && status[property] != null;
		}

		private string GetPropertyStringOrNull(string property)
		{
			if (!DoesPropertyExist(property))
			{
				return null;
			}
			return status[property].InnerText;
		}

		private double GetPropertyDouble(string property)
		{
			if (!DoesPropertyExist(property))
			{
				return 0;
			}
			return double.Parse(status[property].InnerText, CultureInfo.GetCultureInfo("en-US"));
		}

		private int GetPropertyInt(string property)
		{
			if (!DoesPropertyExist(property))
			{
				return 0;
			}
			// Parsed with the current culture, unlike the doubles, which use en-US.
			return int.Parse(status[property].InnerText);
		}

		/// <summary>
		/// Returns <c>true</c> if the given <paramref name="property" /> exists in the status XML and it's equal to the given <paramref name="value" />.
		/// </summary>
		/// <param name="property">Property name.</param>
		/// <param name="value">Property value.</param>
		/// <returns><c>true</c> if the <paramref name="property" /> exists in the status XML and it's equal to the given <paramref name="value" />.</returns>
		private bool DoesPropertyExistWithValue(string property, string value)
		{
			// Both sides are lowercased with the current culture before the comparison.
			return DoesPropertyExist(property) && (status[property].InnerText.ToLower() == value.ToLower());
		}

	}
}
