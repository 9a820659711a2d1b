/*
 * Wraps one remote ELSD instrument for .NET remoting and forwards calls to the COM interfaces held
 * by serverLib: IInstr for identification, exclusive access, configuration, method and status, and
 * IDiag for diagnostics and hardware settings. Initialize must run first with a non-empty id. It
 * binds the interfaces, registers the instrument with StatusCollator and subscribes to its
 * detailed-status events, whose handler keeps the online, exclusive, idle, initializing and
 * injection flags current. Configuration-derived properties fetch and parse the configuration XML
 * again on every read, and status reads poll the instrument and pass through TrapError. Most
 * wrappers log exceptions to TraceLog and return zero, false or empty values instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Xml;
using ElveZa.Remote;
using System.Security.Principal;
using Microsoft.Win32;

using INSTRUMENTIFCLib;

namespace ElveZa
{
	public class RemoteCoreELSD : MarshalByRefObject, IRemoteELSD, IInstrumentBase2, IInstrumentBase, IConsolePlots, IInstrumentInterfaces, IEditorManager, IDetectorBase, ILeakDetector
	{
		/// <summary>
		/// Source of IInstr, IDetector and IDiag. Initialize reads it, so it has to be set
		/// beforehand; if it is null there, the exception is swallowed and the object stays
		/// uninitialized.
		/// </summary>
		protected IServerLib	serverLib;
		private INSTRUMENTIFCLib.IInstrument iELSDInstr = null;
		private INSTRUMENTIFCLib.IDetector iELSDDetector = null;
		/// <summary>
		/// Lazy tri-state cache for ELSDHasNoHardware: -1 not yet read, 0 no hardware, 1 hardware
		/// present.
		/// </summary>
		private int	ELSDHardware = -1;
		private string	ELSDID;
		/// <summary>
		/// Last status XML. Both the status callback and every read of ELSDStatusXml overwrite it.
		/// </summary>
		private string	elsdStatusXml;
		/// <summary>
		/// Raw state string from the last status event. Only the exact text "InstrStatus_NOTFOUND"
		/// marks the instrument offline.
		/// </summary>
		private string	elsdIcsStatus;
		private string	productName;
		private int		rank;

		private string roleRoot = "ELS";
		private string roleID = "";
		private string _roleName = "";
		/// <summary>
		/// Zero-based. RoleID's getter uses RoleIndex + 1 as the role number when it builds an ID
		/// lazily.
		/// </summary>
		private int roleIndex = 0;
		private int roleCount = 0;
		/// <summary>
		/// Read once at construction. Many members check IsValid before using it and fall back to
		/// empty strings or skip work when it is invalid.
		/// </summary>
		protected IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// The next three flags feed IsAvailable. Only ELSDServer_OnStatusDetail updates them, so
		/// they keep their initial values until the first status event arrives.
		/// </summary>
		private bool isExclusive = false;
		private bool isOnLine = true;
		private bool isIdle = true;
		private bool isInitializing = false;
		private bool isELSDInitialized = false;
		private	bool isInjectionRunning = false;
		/// <summary>
		/// Latch for TrapError. It is true while a stop-flow has already been issued for the
		/// current Error episode.
		/// </summary>
		private	bool flowStopped = false;

		protected string icsName = null;
		/// <summary>
		/// These six hold the ICS enumeration texts that State and Config compare against status
		/// XML. Initialize fills them only when the identity is valid and reports a leak detector;
		/// otherwise they stay null and no status text matches them.
		/// </summary>
		private	string	leakDetectorLeak; 
		private	string	leakDetectorNoLeak; 
		private	string	leakDetectorNotPresent; 
		private	string	leakDetectorHWNotSupported; 
		private	string	leakDetectorDisabled; 
		private	string	leakDetectorEnabled; 
		// Used to communicate with the remote instrument
		public RemoteCoreELSD()
		{
		}

		// Initialize the remote instrument
		protected void Initialize(Object temp, string id)
		{
			// The id is stored even when initialization is skipped, so ELSDName and Name return it
			// either way.
			ELSDID = id;
			try
			{
				// Runs only once per instance and only for a non-empty id. Any exception in the
				// block is swallowed, and isELSDInitialized then stays false.
				if( ELSDID != "" && !isELSDInitialized )
				{
					iELSDInstr = serverLib.IInstr;
					iELSDDetector = serverLib.IDetector;

					// Identification comes before registering with the collator and subscribing,
					// so status events are wired only to an identified instrument.
					iELSDInstr.Identify(ELSDID, -1);
                    ChannelBuffer buffer = StatusCollator.TheCollator.AddInstrument(ELSDID);
                    buffer.DetailedStatusArrived +=new ChannelBuffer.DetailedStatusEventHandler(ELSDServer_OnStatusDetail);
					
					// Set after the event subscription. A later call therefore cannot add a second
					// handler.
					isELSDInitialized = true;

					if( identityInfo != null && identityInfo.IsValid==true )
					{
						icsName = identityInfo.FilenameRoot;

						if (identityInfo.HasLeakDetector == true)
						{
							leakDetectorLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_1");
							leakDetectorNoLeak = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_2");
							leakDetectorNotPresent = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_3");
							leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorState", "LeakDetectorState_4");

							leakDetectorDisabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_1");
							leakDetectorEnabled = AcquityResources.GetICSEnumeration(icsName, "tLeakDetectorConfig", "LeakDetectorConfig_2");
						}
					}
				}
			} 
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// A null lease in .NET remoting keeps this remoted object alive for as long as the host
		/// process runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
		public void RequestExclusive(out sbyte granted)
		{
			// Reports 0 (not granted) when Initialize has not bound the instrument.
			granted = 0;
			if (iELSDInstr != null)
				iELSDInstr.RequestExclusive("Console", out granted);
		}

		public void ReleaseExclusive()
		{
			if (iELSDInstr != null)
				iELSDInstr.ReleaseExclusive();
		}
		public string GetContext()
		{
			string statusString = string.Empty;
			// Returns an empty string when IDiag is null or the call throws.
			if (serverLib.IDiag != null)
			{
				try
				{
					statusString = serverLib.IDiag.GetContext();
				}
				catch (Exception)
				{

				}
			}
			return statusString;
		}
		public void UpdateStatus()
		{

		}
		#region IRemoteELSD properties
		public string ELSDName
		{
			get
			{
				return ELSDID;
			}
		}
		
		public string Name
		{
			get
			{
				return ELSDID;
			}
		}

		/// <summary>
		/// Encodes the input as UTF-16 little-endian bytes, checks that there are exactly two bytes
		/// per character, then decodes those bytes one-for-one as ASCII. Each input character
		/// becomes two output characters. For example, "A" (0x0041) yields "A" followed by a NUL
		/// character, with length 2. Bytes above 0x7F decode to '?'. On a length mismatch or any
		/// exception, it logs and returns "".
		/// </summary>
		private string Decompress(string compressedString)
		{
			string decompressedString = "";
			try
			{  
				int size = compressedString.Length*2;
				Encoding encoding = Encoding.Unicode;
				byte[] inputBytes = encoding.GetBytes(compressedString);
				Exception e = new Exception("Byte count mismatch");
				if (size != inputBytes.Length)
					throw e;
				ASCIIEncoding enc = new ASCIIEncoding();
				decompressedString = enc.GetString(inputBytes, 0, inputBytes.Length); 
				if (size != decompressedString.Length)
					throw e;
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "Decompress()");
			}
			return decompressedString;
		}

		public string ELSDConfig
		{
			get
			{
				string configString = "";
				// Queries the instrument on every access; nothing is cached. It throws if
				// iELSDInstr has not been bound.
				iELSDInstr.GetConfiguration(out configString);
				return Decompress(configString);
			}
		}

		public string ELSDStatusXml
		{
			get
			{
				try
				{
					sbyte dummyInt;
					// Only a placeholder before the out call. The returned state itself is
					// discarded.
					_InstrStatus currentState = (_InstrStatus)9; // InstrStatus_debug
					// Overwrites the cached field before parsing. On an exception, the getter
					// returns whatever the field holds at that point.
					iELSDInstr.GetStatusDetail(out currentState, out dummyInt, out  elsdStatusXml);

					XmlDocument statusDoc = new XmlDocument();
					statusDoc.LoadXml(elsdStatusXml);
					XmlElement statusRoot = statusDoc.DocumentElement;

					// Every read of this property can trigger a stop-flow through TrapError when
					// the state is "Error".
					TrapError(statusRoot);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ELSDStatusXml");
				}
				return elsdStatusXml;

			}
			set
			{
				// Written by the status callback with the event's XML.
				elsdStatusXml = value;
			}
		}


		public string ProductName
		{
			get
			{
				return productName;
			}
			set
			{
				productName = value;
			}
		}

		public string SerialNumber
		{
			get
			{
				string number = "";
				try 
				{ 
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(ELSDConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					// A missing SerialNumber element throws NullReferenceException, which is
					// caught, so the result is "" rather than null. DefaultRoleName relies on
					// this.
					number = configRoot["SerialNumber"].InnerText;
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteTUV.SerialNumber");
				}
				return number;
			}
		}

		public string SoftwareVersion
		{
			get
			{
				string ESDVersion = "";
				try 
				{ 
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(ELSDConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					// Same pattern as SerialNumber: it fetches and parses the configuration again
					// and returns "" when FirmwareVersion is absent or the fetch fails.
					ESDVersion = configRoot["FirmwareVersion"].InnerText;
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteTUV.SoftwareVersion");
				}
				return ESDVersion;
			}
		}

		public string InstrumentType
		{
			get
			{
				// device ID of the type "xxxxx#yyyyy" where xxxxx is an instrument's type.
				int index = ELSDID.IndexOf('#');
				// Needs at least one character before the first '#'. "ABC#42" yields "ABC", while
				// "#42" or an id without '#' yields null.
				if (index > 0)
					return ELSDID.Substring(0, index);
				else
					return null;
			}
		}

		public int Rank
		{
			get
			{
				return rank;
			}
			set
			{
				rank = value;
			}
		}

		public string ELSDMethodXml
		{
			get
			{
				string elsdMethodXML = "";
				iELSDInstr.RetrieveMethod(out elsdMethodXML);
				return elsdMethodXML;
			}
			set
			{
				// The method XML is sent with the fixed arguments 1, 0 and "" on every set.
				iELSDInstr.SetupMethod(value, (sbyte)1,(sbyte)0,"");
			}
		}

		public string ELSDIcsStatus
		{
			get
			{
				return elsdIcsStatus;
			}
			set
			{
				elsdIcsStatus = value;
			}
		}

		public bool ColumnHeaterPresent
		{
			get
			{
				bool columnHeaterPresent = false;
				try 
				{ 
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(ELSDConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					// Only the exact lowercase text "true" counts as present. ShowConsolePlot uses
					// this to decide whether the column heater plot is shown.
					columnHeaterPresent = (configRoot["ColumnHeaterPresent"].InnerText=="true");
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ColumnHeaterPresent");
				}
				return columnHeaterPresent;
			}
		}

		public string ElsdType
		{
			get
			{
				string strType = "Unknown";
				try 
				{ 
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(ELSDConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					string strICSInstrType = configRoot["InstrumentType"].InnerText;
					// Translates the raw InstrumentType code through the ICS enumeration. It stays
					// "Unknown" if the config cannot be read or the element is missing.
					strType = AcquityResources.GetICSEnumeration(icsName, "tInstrumentType", strICSInstrType);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ElsdType");
				}
				return strType;
			}
		}

		#endregion

		#region IRemoteELSD functions

		/// <summary>
		/// The diagnostic wrappers below all follow one pattern: forward to serverLib.IDiag, and on
		/// an exception write an error to TraceLog without rethrowing.
		/// </summary>
		public void VisualID(int seconds)
		{
			try
			{
				serverLib.IDiag.VisualID(seconds);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.VisualID");
			}
		}
		 
		public void ResetFlowAndDiagnostics()
		{
			try
			{
				serverLib.IDiag.ResetFlowAndDiagnostics();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ResetFlowAndDiagnostics");
			}
		}
		 
		public float Gain 
		{
			get
			{
				float fGain = 0f;
				try 
				{ 
					serverLib.IDiag.GetGain(out fGain);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetGain");
				}
				return fGain;
			}
			set
			{
				try 
				{ 
					serverLib.IDiag.SetGain(value);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetGain");
				}
			}
		}
		public float GasPressure
		{
			get
			{
				float fPressure = 0f;
				try 
				{ 
					serverLib.IDiag.GetGasPressure(out fPressure);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetGasPressure");
				}
				return fPressure;
			}
			set
			{
				try 
				{ 
					serverLib.IDiag.SetGasPressure(value);
				} 
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetGasPressure");
				}
			}
		}

		public void GetNebulizerTemperature(out float temperature, out float limit)
		{
			// Outputs are zeroed first, so a failed call reports 0 for both values. The same holds
			// for the drift-tube and column-heater getters.
			temperature = 0f;
			limit = 0f;
			try 
			{ 
				serverLib.IDiag.GetNebulizerTemperature(out temperature, out limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetNebulizerTemperature");
			}
		}
		public void SetNebulizerTemperature(float temperature, float limit)
		{
			try 
			{ 
				serverLib.IDiag.SetNebulizerTemperature(temperature, limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetNebulizerTemperature");
			}
		}

		public void GetDriftTubeTemperature(out float temperature, out float limit)
		{
			temperature = 0f;
			limit = 0f;
			try 
			{ 
				serverLib.IDiag.GetDriftTubeTemperature(out temperature, out limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetDriftTubeTemperature");
			}
		}
		public void SetDriftTubeTemperature(float temperature, float limit)
		{
			try 
			{ 
				serverLib.IDiag.SetDriftTubeTemperature(temperature, limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetDriftTubeTemperature");
			}
		}
		public void GetColumnHeaterTemperature(out float temperature, out float limit)
		{
			temperature = 0f;
			limit = 0f;
			try 
			{ 
				serverLib.IDiag.GetColumnHeaterTemperature(out temperature, out limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetColumnHeaterTemperature");
			}
		}
		public void SetColumnHeaterTemperature(float temperature, float limit)
		{
			try 
			{ 
				serverLib.IDiag.SetColumnHeaterTemperature(temperature, limit);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetColumnHeaterTemperature");
			}
		}
		public void SetSwitchState( ELSDSwitches switchNumber, bool bOn)
		{
			try 
			{ 
				// Convert.ToSByte maps true to 1 and false to 0. The enum is passed as its
				// underlying integer.
				serverLib.IDiag.SetSwitchState((int)switchNumber, Convert.ToSByte(bOn));
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetSwitchState");
			}
		}

		public bool GetSwitchState( ELSDSwitches switchNumber)
		{
			bool bOn = false;
			try 
			{ 
				sbyte onOff;
				serverLib.IDiag.GetSwitchState((int)switchNumber, out onOff);
				// Only a strictly positive sbyte counts as on. Zero, negative values and a failed
				// call all give false.
				if (onOff>0)
					bOn = true;
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetSwitchState");
			}
			return bOn;
		}

		public bool GetInputState(ELSDInputs inputNumber)
		{
			bool bOn = false;
			try 
			{ 
				sbyte onOff;
				serverLib.IDiag.GetInputState((int)inputNumber, out onOff);
				if (onOff>0)
					bOn = true;
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetInputState");
			}
			return bOn;
		}

		public void SetLamp(bool bOn)
		{
			try
			{
				sbyte onOff = Convert.ToSByte(bOn);
				serverLib.IDiag.SetLamp(onOff);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "Error in RemoteELSD.SetLamp");
			}
		}

		public void SetLampHoursThreshold(float threshold)
		{
			try 
			{ 
				serverLib.IDiag.SetLampHoursThreshold(threshold);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetLampHoursThreshold");
			}
		}

		public bool GetLampHistory(out string[] installDates, out string[] serialNumbers, out float[] hours)
		{
			installDates = null;
			serialNumbers = null;
			hours = null;
			bool bSuccess = true;
			try 
			{ 
				Array localInstallDates, localSerialNumbers, localHours;
				serverLib.IDiag.GetLampHistory( out localInstallDates, out localSerialNumbers, out localHours);

				// Each cast throws InvalidCastException if the element type differs. Outputs
				// assigned before a failing cast keep their values while the method returns false.
				installDates = (string [])localInstallDates;
				serialNumbers = (string [])localSerialNumbers;
				hours = (float [])localHours;

			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetLampHistory");
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool ChangeLamp(string  serialNumber, float month, float day, float year)
		{
			bool bSuccess = true;
			try 
			{ 
				// The serial number goes by ref to a local copy, so any change made by the callee
				// is not passed back to the caller.
				serverLib.IDiag.ChangeLamp(ref serialNumber, month, day, year);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ChangeLamp");
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool PerformNoiseTest()
		{
			bool bSuccess = true;
			try 
			{ 
				serverLib.IDiag.PerformNoiseTest();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.PerformNoiseTest");
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool GetNoiseTestResults(out string resultsXml)
		{
			bool bSuccess = true;
			try 
			{ 
				// On an exception the XML output is forced to null along with the false result.
				// The other result getters below do the same.
				serverLib.IDiag.GetNoiseTestResults(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetNoiseTestResults");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool PerformDriftTest()
		{
			bool bSuccess = true;
			try 
			{ 
				serverLib.IDiag.PerformDriftTest();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.PerformDriftTest");
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool GetDriftTestResults(out string resultsXml)
		{
			bool bSuccess = true;
			try 
			{ 
				serverLib.IDiag.GetDriftTestResults(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetDriftTestResults");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}

		public void GetPmtCalibration(out float a0, out float a1, out float a2, out float a3, out float a4, out float n, out float f)
		{
			a0 = 0f;
			a1 = 0f;
			a2 = 0f;
			a3 = 0f;
			a4 = 0f;
			n = 0f;
			f = 0f;
			try 
			{ 
				serverLib.IDiag.GetPmtCalibration(out a0, out a1, out a2, out a3, out a4, out n, out f);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetPmtCalibration");
			}
		}

		public void SetPmtCalibration(float a0, float a1, float a2, float a3, float a4, float n, float f)
		{
			try 
			{ 
				serverLib.IDiag.SetPmtCalibration(a0, a1, a2, a3, a4, n, f);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetPmtCalibration");
			}
		}

		public void CalibratePmt()
		{
			try 
			{ 
				serverLib.IDiag.CalibratePmt();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.CalibratePmt");
			}
		}

		public void GetPmtCalibrationResults(out string resultsXml)
		{
			try 
			{ 
                resultsXml = String.Empty;
				serverLib.IDiag.GetPmtCalibrationResults(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetPmtCalibrationResults");
				resultsXml = null;
			}
		}

		public bool SetSerialNumber(string serialNumber)
		{
			try 
			{ 
				serverLib.IDiag.SetSerialNumber(serialNumber);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetSerialNumber");
			}
			// Returns true even when the call threw; the failure shows only in the log.
			return true;
		}

		public void NormalizeLamp()
		{
			try 
			{ 
				serverLib.IDiag.NormalizeLamp();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.NormalizeLamp");
			}
		}

		public bool GetLampNormalizationResults(out string resultsXml)
		{
			bool bSuccess = true;
			try 
			{ 
                resultsXml = String.Empty;
				serverLib.IDiag.GetLampNormalizationResults(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetLampNormalizationResults");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}

		public void EnableLeakDetector(bool enable)
		{
			try 
			{ 
				serverLib.IDiag.EnableLeakDetector(Convert.ToSByte(enable));
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.EnableLeakDetector");
			}
		}

		public bool CalibrateLeakDetector()
		{
			bool bSuccess = true;
			try 
			{ 
				serverLib.IDiag.CalibrateLeakDetector();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.CalibrateLeakDetector");
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool GetLeakDetectorCalibrationResults(out string resultsXml)
		{
			bool bSuccess = true;
			try 
			{ 
                resultsXml = String.Empty;
				serverLib.IDiag.GetLeakDetectorCalibrationResults(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetLeakDetectorCalibResults");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool ResetNvMemory(ELSDNvMemoryParameter parameter)
		{
			bool bSuccess = true;
			try 
			{ 
				// The enum is forwarded as its integer value. A thrown exception turns into false.
				serverLib.IDiag.ResetNvMemory((int)parameter);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ResetNvMemory");
				bSuccess = false;
			}
			return bSuccess;
		}

		public void Autozero()
		{
			try
			{
				serverLib.IDiag.AutoZero();
			}
			catch ( Exception ex )
			{
				TraceLog.WriteException(ex, "Error in RemoteELSD.Autozero");
			}
		}

		public void GetAutozeroOffset(out float offset)
		{
			// Left at 0 if the call throws.
			offset = 0;
			
			try
			{
				serverLib.IDiag.GetAutoZeroOffset( out offset );
			}
			catch ( Exception ex )
			{
				TraceLog.WriteException(ex, "Error in RemoteELSD.GetAutozeroOffset");
			}
		}

		public void CancelAutoZero()
		{
			try 
			{ 
				serverLib.IDiag.CancelAutoZero();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.CancelAutoZero");
			}
		}

		public void SetLampHours(float hours)
		{
			try 
			{ 
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.SetLampHours");
			}
		}

		public void ResetELSD()
		{
			try 
			{ 
				serverLib.IDiag.ResetInstrument();
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ResetELSD");
			}
		}
		/// <summary>
		/// Same behavior as ResetELSD, which issues the instrument reset through IDiag.
		/// </summary>
		public void ResetInstrument()
		{
			ResetELSD();
		}

		public bool GetDiagnosticData(out string resultsXml)
		{
			bool bSuccess = true;
			try 
			{ 
				serverLib.IDiag.GetDiagnosticData(out resultsXml);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.GetDiagnosticData");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}

		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			// Identical result to GetDiagnosticData. Both names return the same XML and success
			// flag.
			return GetDiagnosticData(out resultsXml);
		}

		public void AbortELSD()
		{
			try 
			{ 
				// Sends Stop with stop type 0 and logs any failure, including an unbound
				// instrument.
				iELSDInstr.Stop((INSTRUMENTIFCLib._InstrStopType)0);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.AbortELSD");
			}
		}

		#endregion

		#region IRemoteELSDKeepAlive interface implementation
		
		public bool IsOnLine
		{ get { return isOnLine; } }
		
		public bool IsExclusive
		{ get { return isExclusive; } }
		
		/// <summary>
		/// True only while the instrument is online, not held exclusively and not initializing, as
		/// last reported by a status event.
		/// </summary>
		public bool IsAvailable
		{ get { return isOnLine && !isExclusive && !isInitializing; } }

		public bool IsIdle
		{ get { return isIdle; } }

		public bool DoCommand(string commandXml)
		{
			XmlDocument commandDoc = new XmlDocument();
			// With a null XmlResolver, LoadXml does not fetch external DTDs or entities. Malformed
			// XML still throws to the caller, because this method has no catch.
			commandDoc.XmlResolver = null;
			commandDoc.LoadXml(commandXml);
			XmlNode commandRoot = commandDoc.DocumentElement;

			// Only the root element name picks the action. "SysPrep" always turns the lamp on.
			if (commandRoot.Name == "SysPrep")
			{
				SetLamp(true);
				return true;
			}
			if (commandRoot.Name == "Lamp")
			{
				// Exactly "true" turns the lamp on; any other text turns it off. Unknown root
				// names return false without acting.
				SetLamp(commandRoot.InnerText == "true" );
				return true;
			}
			return false;
		}

		public bool DoCommand(string commandXml, out string resultXml)
		{
			// This overload recognizes no command: the result is always "" and the return value
			// false.
			resultXml = "";
			return false;
		}

		public string StatusXml
		{
			get 
			{
				// Each read polls the instrument through ELSDStatusXml, with the same TrapError
				// side effect.
				return ELSDStatusXml;
			}
		}
		public string ConfigurationXml
		{
			get
			{
				return ELSDConfig; 
			}
		}
		#endregion

		#region Remote.AuditTrailAuthority support
		public ElveZa.Remote.SystemRole Role
		{
			get
			{
				return SystemRole.Hybrid;
			}
		}
		public bool IsInjectionRunning
		{ get { return isInjectionRunning; } }
		#endregion

		#region privates
		/// <summary>
		/// Reads the registry at most once per instance while an instrument is bound. With no
		/// instrument it returns false without touching the cache.
		/// </summary>
		private bool ELSDHasNoHardware
		{
			get
			{
				if (iELSDInstr == null)
					return false;
				if (ELSDHardware == -1)
				{
					// Preset to 1 so that a missing key, a non-integer value or any exception
					// leaves the result at "hardware present".
					ELSDHardware = 1;
					try
					{
						string instrumentKey = @"Software\Talrelor\Instruments\AcquityELSD\Configurations\" + ELSDID;
						RegistryKey RKInstrConfigKey = 	Registry.LocalMachine.OpenSubKey(instrumentKey, false);
						try
						{
							if (RKInstrConfigKey != null)
							{
								int hardware = (int)RKInstrConfigKey.GetValue("Hardware",1);
								// Any stored value other than 0 is treated as hardware present.
								// For example, 2 becomes 1.
								ELSDHardware = (hardware==0)? 0 : 1;
							}
						}
						finally
						{
							// The key is released even when GetValue or the cast throws.
							if (RKInstrConfigKey != null)
								RKInstrConfigKey.Dispose();
						}
					}
					catch (Exception)
					{
					}
				}
				return ELSDHardware == 0;
			}
		}

		// Callbacks

		void ELSDServer_OnStatusDetail(string currentState, string statusDetail)
		{
			// Runs for each DetailedStatusArrived event of the channel buffer registered in
			// Initialize. The online flag and stored XML update even if parsing fails below.
			ELSDIcsStatus = currentState;
			isOnLine = (ELSDIcsStatus != "InstrStatus_NOTFOUND");
			ELSDStatusXml = statusDetail;

			// register/announce the new status
			try
			{
				XmlDocument statusDoc = new XmlDocument();
				statusDoc.LoadXml(statusDetail);
				XmlElement statusRoot = statusDoc.DocumentElement;

				if( identityInfo != null && identityInfo.IsValid==true )
				{
					// The flags are assigned in order. If a required element is missing, the flags
					// set before it keep their new values and the ones after it keep their old
					// values.
					isExclusive = (statusRoot["IsExclusive"].InnerText=="true");
					
					// Injection counts as running only when the state equals the running
					// enumeration and the function equals the no-function enumeration. Running
					// with any other function gives false.
					isInjectionRunning = 
						(statusRoot["State"].InnerText==AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4")
						&& statusRoot["Function"].InnerText==AcquityResources.GetICSEnumeration(icsName, "tFunction", "ComRmtStatus_NoFunction_0"));

					// Any state other than idle clears isIdle, including initializing.
					isIdle = statusRoot["State"].InnerText==AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1");
					isInitializing = statusRoot["State"].InnerText==AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0");
				}

				// Skipped if an element lookup above threw, so stop-flow depends on the XML having
				// State, IsExclusive and Function.
				TrapError(statusRoot);
			} 
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteELSD.ELSDServer_OnStatusDetail");
			}
			
		}

		/// <summary>
		/// Issues one stop-flow per Error episode. For example, Error, Error, Idle, Error stops
		/// flow on the first and the fourth report only. A missing State element throws; both
		/// callers catch that.
		/// </summary>
		private void TrapError(XmlNode statusRoot)
		{
			if (statusRoot["State"].InnerText=="Error")
			{
				if (flowStopped==false)
				{
					Globals.StopFlow_click(null, null);
					flowStopped = true;
				}
			}
			else
			{
				// Any non-Error state re-arms the latch so that the next Error stops flow again.
				flowStopped = false;
			}
		}
		#endregion
		#region IEditorManager
		public string RoleID
		{
			get
			{
				// An empty ID is built lazily from the current index. roleIndex 0 gives "ELS", and
				// roleIndex 2 gives "ELS-3".
				if (roleID == string.Empty)
					ApplyRole(RoleIndex + 1);
				return roleID;
			}
			set
			{
				roleID = value;
			}
		}
		public string RoleName
		{
			get
			{
				return _roleName;
			}
			set
			{
				// Null is stored as "", so RoleName never returns null.
				_roleName = (value == null) ? "" : value;
			}
		}
		public string RoleRoot
		{
			get
			{
				return roleRoot;
			}
			set
			{
				roleRoot = value;
			}
		}

		public int RoleIndex
		{
			get
			{
				return roleIndex;
			}
			set
			{
				roleIndex = value;
			}
		}
		public int RoleCount
		{
			get
			{
				return roleCount;
			}
			set
			{
				roleCount = value;
			}
		}
		/// <summary>
		/// Always resets RoleRoot to "ELS", discarding any root set earlier. Numbers up to 1,
		/// including 0 and negatives, give index 0 and ID "ELS". Number 4 gives index 3 and ID
		/// "ELS-4".
		/// </summary>
		public void ApplyRole(int roleNumber)
		{
			RoleRoot = "ELS";
			if (roleNumber <= 1)
			{
				RoleIndex = 0;
				RoleID = RoleRoot;
			}
			else
			{
				RoleIndex = roleNumber -1;
				RoleID = String.Format("{0}-{1}", RoleRoot, roleNumber);
			}

		}
		public string DefaultRoleName
		{
			get
			{
				//Get the default Name
				string ELSDName = "";
				// Queries and parses the instrument configuration. SerialNumber returns "" rather
				// than null on failure, so the Length check is safe.
				string serialN = SerialNumber;
				// Product "X" with serial "123" gives "X [123]". With no serial, only ProductName
				// is returned, which may be null.
				if (serialN.Length > 0)
					ELSDName = String.Format("{0} [{1}]", ProductName, serialN);
				else
					ELSDName = ProductName;

				return ELSDName;
			}
		}

		public void ApplyRole(string roleString)
		{
			// Sets only the ID and leaves RoleIndex unchanged. Passing "" makes the next RoleID
			// read rebuild the ID from RoleIndex.
			this.RoleID =  roleString;
		}

		public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
		{
			get
			{
				return null;
			}
		}
		public INSTRUMENTIFCLib.IDetector DetectorInterface
		{
			get
			{
				// Both interface getters use `as` on iELSDInstr, so they return null before
				// Initialize or when the COM object lacks that interface.
				return this.iELSDInstr as INSTRUMENTIFCLib.IDetector;
			}
		}
		public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
		{
			get
			{
				return this.iELSDInstr as INSTRUMENTIFCLib.IInstrument2;
			}
		}
		public string ProgID
		{
			get
			{
				if ((identityInfo != null) && (identityInfo.IsValid))
                    return identityInfo.EditorExtName;
				else
					return String.Empty;
			}
		}
		public string RootXmlElement
		{
			get
			{
				// FilenameRoot with "Method" appended. Empty when the identity is invalid.
				if((identityInfo != null) && (identityInfo.IsValid))
					return String.Format(identityInfo.FilenameRoot + "Method");
				else
					return String.Empty;
			}
		}
		public string ShortName
		{
			get
			{
				if((identityInfo != null) && (identityInfo.IsValid))
					return identityInfo.InstrumentType;
				else
					return String.Empty;
			}
		}
		#endregion
		#region ILeakDetector
		public LeakDetectorState State(int index)
		{
			LeakDetectorState leakDetectorState= LeakDetectorState.NotPresent;

			XmlDocument statusDoc = new XmlDocument();
			// Polls the instrument with no catch. Parse errors or a missing LeakDetectorState
			// element propagate to the caller.
			statusDoc.LoadXml(ELSDStatusXml);
			XmlElement statusRoot = statusDoc.DocumentElement;

			string leakDetectorStatus = statusRoot["LeakDetectorState"].InnerText;

			// Compares against the ICS texts loaded in Initialize. An unmatched value, or fields
			// never loaded, leaves the default NotPresent.
			if (leakDetectorStatus == leakDetectorLeak)
				leakDetectorState = LeakDetectorState.Leak; 
			else if (leakDetectorStatus == leakDetectorNoLeak)
				leakDetectorState = LeakDetectorState.NoLeak; 
			else if (leakDetectorStatus == leakDetectorNotPresent)
				leakDetectorState = LeakDetectorState.NotPresent; 
			else if (leakDetectorStatus == leakDetectorHWNotSupported)
				leakDetectorState = LeakDetectorState.HWNotSupported; 

			return leakDetectorState;
		}

		public LeakDetectorConfig Config(int index)
		{
			LeakDetectorConfig leakDetectorConfig = LeakDetectorConfig.Disabled;

			XmlDocument statusDoc = new XmlDocument();
			statusDoc.LoadXml(ELSDStatusXml);
			XmlElement statusRoot = statusDoc.DocumentElement;

			string leakDetectorConfigStatus = statusRoot["LeakDetectorConfig"].InnerText;

			// Falls back to Disabled unless the text equals the enabled enumeration.
			if (leakDetectorConfigStatus == leakDetectorDisabled) 
				leakDetectorConfig = LeakDetectorConfig.Disabled; 
			else if (leakDetectorConfigStatus == leakDetectorEnabled) 
				leakDetectorConfig = LeakDetectorConfig.Enabled; 

			return leakDetectorConfig;
		}

		public void EnableConfig(bool enable, int index)
		{
			// Does nothing unless the identity is valid and reports a leak detector. IDiag
			// exceptions are not caught here.
			if( identityInfo != null && identityInfo.IsValid==true )
			{
				if ( identityInfo.HasLeakDetector == true)
					serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
			}
		}
		#endregion

		public bool ShowConsolePlot(string channelID)
		{
			bool bVisible = true;
			// Only the "ColumnHeater" channel depends on configuration. Every other channel is
			// shown, and a null channelID throws.
			if (channelID.CompareTo("ColumnHeater") == 0)
				bVisible = ColumnHeaterPresent;

			return bVisible;
		}
	}
}
