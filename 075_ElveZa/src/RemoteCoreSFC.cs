using System;
using System.Xml;
using System.Text;
using System.Diagnostics;

using AcquityCCMServerLib;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// This code is an intermediate layer for the communication between the remote (which is the managed C#
	/// code) and the server. This layer is unmanaged code (VC++) and the ATL object talks to the Remote
	/// through COM. Remote is the channel and the channel sync's are used here. This class inherits from
	/// MarshalByRefObject in order to communicate successfully through the channel. The properties contained
	/// in this class are what the actual remote code needs. They are used as an abstraction for using the 
	/// parts of the server code that the remote needs. The Remote classes (RemoteSFC and RemoteCoreSFC) 
	/// act as the the managed code representation of the Server classes
	/// </summary>
	public class RemoteCoreSFC:MarshalByRefObject, IRemoteSFC, IInstrumentBase3,
		IInstrumentBase2, IInstrumentBase, IInstrumentInterfaces, IEditorManager, ILeakDetector
	{
		// CM object ID
		protected string cmID;
		//	cmStatus is cached each time UpdateStatus is called (once per second)
		protected INSTRUMENTIFCLib.IInstrument iSFCInstr = null;
		/// <summary>
		/// Must be assigned before Initialize runs, because Initialize reads IInstr and IDiag from
		/// it. RemoteSFC sets it in its constructor for this reason.
		/// </summary>
		protected ICCMServerLib serverLib = null;
		protected AcquityCCMServerLib.ICCMDiagnostics iSFCDiag;
		protected string cmStatusXml;
		protected string cmIcsStatus;
		protected string productName;
		protected int cmHardware = -1;//hardware not found
		protected int rank;
		protected string roleRoot = "CCM";
		protected string roleID = "CCM";
		protected string _roleName = "";
		protected int roleIndex = 0;
		protected int roleCount = 0;
		protected IdentityInfo identityInfo = Identity.Info();
		private	bool isExclusive = false;
		private	bool isOnLine = true;
		private bool isSFCInitialized = false;
		private bool isInjectionRunning = false;
		private bool isIdle = true;
		private bool isInitializing = false;
		private bool isWaitingForTemperature = false;
		private string _SFCManagerConfig = string.Empty;
		
		/// <summary>
		/// These are filled only by a successful Initialize. Until then they are null, so State and
		/// Config match nothing and return their defaults.
		/// </summary>
		private string leakDetectorLeak; 
		private string leakDetectorNoLeak;
		private string leakDetectorNotPresent; 
		private string leakDetectorDisabled;
		private string leakDetectorEnabled;


		/// <summary>
		/// This is the constructor for the class, and is called by the creator object with the correct
		/// arguments that this object is expecting
		/// </summary>
		public RemoteCoreSFC()
		{
		}

		/// <summary>
		/// This method is used to initialize the class with the device type and ID. The TDCPG
		/// information such as Event IDs and ChannelBufferGroups are all set in this method
		/// </summary>
		/// <param name="temp">Unused</param>
		/// <param name="id">Instrument ID</param>
		protected void Initialize(object temp, string id)
		{
			// The id is stored even when setup is skipped, so Name and InstrumentType still
			// reflect it.
			cmID = id;
			try
			{
				// An empty id or a second call skips setup. With an empty id, iSFCInstr and
				// iSFCDiag stay null, and the guarded calls such as RequestExclusive become
				// no-ops.
				if(cmID != "" && !isSFCInitialized)
				{
					iSFCInstr = serverLib.IInstr;
					iSFCDiag = serverLib.IDiag;

					iSFCInstr.Identify(cmID, -1);
					// The instrument is identified and registered with the collator before the
					// status handler is attached. Status events can only arrive once this buffer
					// exists.
					ChannelBuffer cmBuffer = StatusCollator.TheCollator.AddInstrument(cmID);

					cmBuffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(cmServer_OnStatusDetail);

					// The flag is set only after the subscription succeeds. An exception before
					// this point leaves it false.
					this.isSFCInitialized = true;
					string filenameRoot = this.identityInfo.FilenameRoot;
					leakDetectorLeak = AcquityResources.GetICSEnumeration(filenameRoot, "tLeakDetectorState", "LeakDetectorState_1");
					leakDetectorNoLeak = AcquityResources.GetICSEnumeration(filenameRoot, "tLeakDetectorState", "LeakDetectorState_2");
					leakDetectorNotPresent = AcquityResources.GetICSEnumeration(filenameRoot, "tLeakDetectorState", "LeakDetectorState_3");
					leakDetectorDisabled = AcquityResources.GetICSEnumeration(filenameRoot, "tLeakDetectorConfig", "LeakDetectorConfig_1");
					leakDetectorEnabled = AcquityResources.GetICSEnumeration(filenameRoot, "tLeakDetectorConfig", "LeakDetectorConfig_2");
				}
			}
			catch(Exception ex)
			{
				// Failures are only logged, so the object still constructs but may be left without
				// instrument or diagnostics interfaces.
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteCoreSFC.Initialize");
			}
		}

		/// <summary>
		/// Keeps the remoted object alive for the lifetime of the process.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// A null lease means .NET Remoting never expires this object. It lives as long as the
			// hosting process.
			return null;
		}

		#region IRemoteCM Interface Functions
        /// <summary>
        /// This method is used to get the control of the CM.
        /// </summary>
        /// <returns>True if it gets a thumbs up</returns>
		public void RequestExclusive(out sbyte granted)
		{
			// With no instrument interface the request is reported as not granted (0).
			granted = 0;
			if(this.iSFCInstr != null)
				this.iSFCInstr.RequestExclusive("Console", out granted);
		}

		/// <summary>
		/// This method is used to release control of the CM.
		/// </summary>
		public void ReleaseExclusive()
		{
			if(this.iSFCInstr != null)
				this.iSFCInstr.ReleaseExclusive();
		}

		/// <summary>
		/// This method is not implemented yet.
		/// </summary>
		/// <returns></returns>
		public string GetContext()
		{
			return string.Empty;
		}

		/// <summary>
		/// This method is implemented in order to satisfy interface contracts.
		/// </summary>
		public void UpdateStatus()
		{
		}
		 
		#endregion
		#region IInstrumentInterfaces Interface functions
		/// <summary>
		/// Sets the serial number of the CCM for the machine.
		/// This is the serial number that WAS is going to use as its 
		/// session identifier. The operation will fail if no serial number
		/// is set.
		/// </summary>
		public bool SetSerialNumber(string serialNumber)
		{
			// This has no try/catch, so server exceptions reach the remote caller. When no
			// exception occurs it always returns true.
			this.iSFCDiag.SetSerialNumber(serialNumber);
			return true;
		}
		#endregion

		/// <summary>
		/// This method is used to make a call into the diagnostics interface to blink the LED
		/// on the machine.
		/// </summary>
		/// <param name="seconds">The number of seconds to blink the LED</param>
		public void VisualID(int seconds)
		{
			try
			{
				this.iSFCDiag.VisualID(seconds);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSM.VisualID");
			}
		}

		#region IRemoteDevice Implementation
		/// <summary>
		/// Set the RoleID (typically by the ExperimentManager)
		/// Will be a pseudonym-formatted name if there are more than one TC and they are in CCM mode
		///		eg	"CCM" "CCM-1", "CCM-2",...
		///     this value cannot be changed by the end-user
		/// </summary>
		public string RoleID
		{
			// The getter returns the value stored through the setter or ApplyRole, "CCM" until one
			// is assigned.
			get{ return roleID; }
			set{ roleID = value; }
		}

		/// <summary>
		/// Set the friendly name, used in web screens to help with identifying the specific instrument
		///  in the system. This defaults to the Model name (productName) of the temperature controller
		/// maker control. This value can be changed by the end-user
		/// </summary>
		public string RoleName
		{
			get{ return _roleName; }
			// Null is stored as an empty string, so RoleName never returns null.
			set{ _roleName = (value==null)?"":value; }
		}

		/// <summary>
		/// Get/set the base of the role-id value (typically by the App-specific methods)
		/// this is used to "helper" the Experiment Engine in distrubution-decisions.  For example,
		/// a per-instrument method will be ditributed to any CCM that has a RoleRoot of "CCM" (essentially,
		/// all CCMs)
		/// this value cannot be changed by the end-user
		/// </summary>
		public string RoleRoot {get{return roleRoot;} set{roleRoot = value;}	}

		/// <summary>
		/// Get/set the index value for a Role (typically by the App-specific methods)
		/// this is used to "helper" the Experiment Engine in distrubution-decisions.  For example,
		/// a per-data-collection-instrument  method will be ditributed to one of the LMD based
		/// ont hte RoleIndex value
		/// this value cannot be changed by the end-user
		/// </summary>
		public int RoleIndex {get{return roleIndex;} set{roleIndex = value;}	}

		/// <summary>
		/// Get/set the total number of TCs in a CCM mode for assignment role-id
		/// (typically by the ExperimentManager POST Configview)
		/// this is used to "helper" the Experiment Engine in distrubution-decisions.  
		/// this value cannot be changed by the end-user
		/// </summary>
		public int RoleCount {get{return roleCount;} set{roleCount = value;}	}
		#endregion

		#region IRemoteCM Implementation

		/// <summary>
		/// Given a total number of TC in CCM roles, this method will apply the
		/// appropriate Role-ID based on the incremental-number passed.
		///	returns the new number of roles
		/// and set the  RoleRoot/RoleID/RoleIndex values for this TC
		/// </summary>
		public void ApplyRole(int roleNumber)
		{
			RoleRoot = "CCM";
			// For example, 0 or 1 gives "CCM" with index 0, and 3 gives "CCM-3" with index 2.
			if(roleNumber <= 1)
			{
				RoleIndex = 0;
				RoleID = RoleRoot;
			}
			else
			{
				RoleIndex = roleNumber-1;
				RoleID = String.Format("{0}-{1}",RoleRoot,roleNumber);
			}
		}

		/// <summary>
		/// Provide a default role name
		/// </summary>
		public String DefaultRoleName
		{
			get
			{
				string SN="";
				String roleName="";
				SN = SerialNumber;
					
				// SerialNumber yields "" on any failure, which falls back to the bare product
				// name. For example, with product P and serial 123 this gives "P [123]".
				if (SN.Length > 0)
					roleName = String.Format("{0} [{1}]",ProductName,SN);
				else
					roleName = ProductName;

				return roleName;
			}
		}

		/// <summary>
		/// This version of applyRole does not have to worry about the custom RoleIDs (CM vs. SampleCM)
		/// It will instead only set the RoleID of the TC to be used by WAS for data validation purposes.
		/// </summary>
		public void ApplyRole(string roleString)
		{
			RoleID = roleString;
		}


		/// <summary>
		/// This is the SFCManager's object device ID (ie SFCManagerType#SN)
		/// </summary>
		public string SFCManagerName
		{
			get	{ return cmID; } 
		}

		/// <summary>
		/// This is the 'device name'(ie what user sees and interacts with)
		/// </summary>
		public string Name
		{
			get	{ return cmID; } 
		}

		/// <summary>
		/// This is a property used to get the "ProductNameAbbreviated" or
		/// "Temperature Controller"
		/// </summary>
		public string ProductName
		{
			get
			{
				return productName;
			}
			set
			{
				productName =value;
			}
		}
		 
		/// <summary>
		/// This is a property used to get the Serial number of the machine
		/// </summary>
		public string SerialNumber
		{
			get
			{
				string strSerialNumber="";

				try
				{
					XmlDocument xrd = new XmlDocument();
					// Every read fetches the configuration from the server again through
					// SFCManagerConfig. Nothing cached is used here.
					xrd.LoadXml(SFCManagerConfig);

					XmlNode idSerialNum = xrd.DocumentElement;
					// A missing SerialNumber element raises an exception that the catch below
					// turns into "".
					strSerialNumber = idSerialNum["SerialNumber"].InnerText;
				}
				catch(Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SerialNumber");
				}
				return strSerialNumber;
			}
		}

		/// <summary>
		/// This is a property used to get the Software version of the machine
		/// </summary>
		public string SoftwareVersion
		{
			get
			{
				string strSWVersion="";

				try
				{
					XmlDocument xrd = new XmlDocument();
					xrd.LoadXml(SFCManagerConfig);

					XmlNode id = xrd.DocumentElement;
					strSWVersion = id["FirmwareVersion"].InnerText;
				}
				catch(Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SoftwareVersion");
				}
				return strSWVersion;
			}
		}

		/// <summary>
		/// This is a property used to get the instrument type of the machine
		/// </summary>
		public string InstrumentType
		{
			get
			{
				// For example, "TYPE#123" gives "TYPE". No '#', or a '#' in the first position,
				// gives null.
				int index = cmID.IndexOf('#');
				if(index > 0)
					return cmID.Substring(0, index);	
				return null;
			}
		}

		/// <summary>
		/// Get/set the relative priority if multiple CMs are in a system
		/// </summary>
		public int Rank
		{
			get{return rank;} 
			set{rank = value;}
		}

		/// <summary>
		/// This is a function used to decompress the values supplied in order to get the Status
		/// </summary>
		/// <param name="compressedString">The string which needs to be decompressed for the Status, so that it can be sent over RPC</param>
		/// <returns>The decompressed string which has the Status</returns>
		private string Decompress(string compressedString)
		{
			string strLocalString = "";

			try
			{
				// UTF-16 gives two bytes per char, and each byte is then read back as one ASCII
				// char, so the output is twice as long as the input. For example, 2 chars become 4
				// bytes and then 4 chars.
				int iParamLen = compressedString.Length * 2;
				UnicodeEncoding unicode = new UnicodeEncoding();
				byte[] cacheBytes = unicode.GetBytes(compressedString);

				Exception e = new Exception("Byte count mismatch");
												
				// On this first mismatch nothing has been assigned yet, so the method returns "".
				if (cacheBytes.Length != iParamLen)
					throw e;
						
				ASCIIEncoding ascii = new ASCIIEncoding();
				strLocalString = ascii.GetString(cacheBytes,0,cacheBytes.Length);
				// This check runs after the assignment, so a mismatch here is logged but the
				// converted string is still returned.
				if (strLocalString.Length != iParamLen)
					throw e;

			}
			catch(Exception ex)
			{
				// Null input also lands here and returns "".
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"Decompress()");

			}
			return strLocalString;
		}

		/// <summary>
		/// This is a function used to get the CM data status XML string.
		/// The string is compressed because the Instrument interface implementation
		/// only sends strings or byte and so the server compresses and sends the string over.
		/// RPC sends a BSTR and hence a byte count mismatch exception is caught in Decompress()
		/// </summary>
		public string SFCManagerConfig
		{
			get
			{
				string statusXml="";
				string strConfigXml="";

				try
				{
					// Errors while fetching or parsing are only logged.
					this.iSFCInstr.GetConfiguration(out statusXml);
					strConfigXml = Decompress(statusXml);
					//Actual Data
					XmlDocument xrd = new XmlDocument();
					xrd.LoadXml(strConfigXml);

					XmlNode id = xrd.DocumentElement;
					string strSWVersion = id["FirmwareVersion"].InnerText;
					strSWVersion = strSWVersion.Substring(0,4);
				}
				catch(Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SFCManagerConfig");
				}
				// This runs outside the try. If the fetch failed, statusXml is still "", so the
				// cache is reset to "" and ConfigurationXml will try again later.
				_SFCManagerConfig = Decompress(statusXml);
				return _SFCManagerConfig;
			}
		}

		/// <summary>
		/// This is a function used to get the SM runtime status.
		/// The string is compressed because the Instrument interface implementation
		/// only sends strings or byte and so the server compresses and sends the string over.
		/// RPC sends a BSTR and hence a byte count mismatch exception is caught in Decompress()
		/// </summary>
		public string SFCManagerStatusXml
		{
			get
			{
				//if the status hasn't been set, get it in this case it is usually a threading issue
				if(this.cmStatusXml == null)
				{
					sbyte tempDisableLog;
					INSTRUMENTIFCLib._InstrStatus tempStatus = INSTRUMENTIFCLib._InstrStatus.INSTRSTAT_NOTCFGD;
					this.iSFCInstr.GetStatusDetail(out tempStatus, out tempDisableLog, out this.cmStatusXml);
				}
				return this.cmStatusXml;
			}
			set
			{
				this.cmStatusXml = value;
			}
		}

		/// <summary>
		/// This is a property used to get the ICS status of the machine
		/// </summary>
		public string IcsStatus
		{
			get
			{
				return this.cmIcsStatus;
			}
		}
		#endregion

		#region IRemoteCommonSFC Implementation

		/// <summary>
		/// This method is used to abort the SFCManager
		/// </summary>
		public void AbortSFCManager()
		{
			try
			{
				// Abort is the stop type passed to the server. Failures are only logged, so the
				// caller gets no indication of them.
				this.iSFCInstr.Stop(INSTRUMENTIFCLib._InstrStopType.INSTRSTOP_ABORT);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.AbortSFCManager");
			}
		}

		/// <summary>
		/// This method is used to reset the NVRam of the machine for testing purposes.
		/// </summary>
		public void ResetNVRam()
		{
			try
			{
				this.iSFCDiag.ResetNVRam();
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.ResetNVRam");
			}
		}

		/// <summary>
		/// This method is used to Reset the SFCManager for testing purposes.
		/// </summary>
		public void ResetSFCManager()
		{
			try
			{
				this.iSFCDiag.ResetInstrument();
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.ResetSFCManager");
			}
		}

		/// <summary>
		/// This method simply calls into the SM to set the diag mode.
		/// </summary>
		public void SetSFCDiagMode()
		{
			try
			{
				this.iSFCDiag.SetSFCDiagMode();
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetSFCDiagMode");
			}
		}

		/// <summary>
		/// These two methods as a pair set the injection valve and main control
		/// valve positions respectively to any value specified in the MainValvePC and InjectorValvePC files.
		/// They perform no checking of the result state, but do return success or failure if the valves
		/// didnt move. This operation requires the MCD to be in diag mode and disabled.
		/// This opertaion is essentially a debug/tuning one.
		/// </summary>
		public void SetPressure(float param1, float param2)
		{
			try
			{
				this.iSFCDiag.SetPressure(param1, param2);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetPressure");
			}
		}

		/// <summary>
		/// These two methods as a pair set the injection valve and main control
		/// valve positions respectively to any value specified in the MainValvePC and InjectorValvePC files.
		/// They perform no checking of the result state, but do return success or failure if the valves
		/// didnt move. This operation requires the MCD to be in diag mode and disabled.
		/// This opertaion is essentially a debug/tuning one.
		/// </summary>
		public void SetVentValveState(ServerLibEnum.VentValveStatesEnum position)
		{
			try
			{
				this.iSFCDiag.SetVentValveState(position);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetVentValveState");
			}
		}

		/// <summary>
		/// This operation sets the position of the CO2 shut off valve it can be called from any state.
		/// The operation will return success if the valve moved (is in the correct state), and failure
		/// if the valve is already in that state (or didnt move).
		/// </summary>
		public void SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum position)
		{
			try
			{
				this.iSFCDiag.SetCO2ShutoffValvePosition(position);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetCO2ShutoffValvePosition");
			}
		}

		/// <summary>
		/// These two methods as a pair set the injection valve and main control
		/// valve positions respectively to any value specified in the MainValvePC and InjectorValvePC files.
		/// They perform no checking of the result state, but do return success or failure if the valves
		/// didnt move. This operation requires the MCD to be in diag mode and disabled.
		/// This opertaion is essentially a debug/tuning one.
		/// </summary>
		public void SetInjectorValvePosition(ServerLibEnum.AuxValvePositionEnum position)
		{
			try
			{
				this.iSFCDiag.SetInjectorValvePosition(position);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetInjectorValvePosition");
			}
		}

		/// <summary>
		/// This operation can enable or disable the oven heater
		/// regardless of state though this is usually used in the 'ready' state
		/// to allow more direct control over the temperature controller, typically
		/// used for manually turning the heater off to free some power for other
		/// systems.
		/// </summary>
		public void SetHeaterControl(bool enable)
		{ 
			try
			{
				// The bool is converted to sbyte 1 or 0 for the COM call.
				this.iSFCDiag.SetHeaterControl(Convert.ToSByte(enable));
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetHeaterControl");
			}
		}

		/// <summary>
		/// This operation sets the BPR heater power to the value specified. It can
		/// be called anytime. Diag mode is not required, nor is calibration.
		/// The MCD itself requires some flow of CO2 and make-up solvent to be in progress
		/// for any bpr heater action to occur. Leaving the MCD in any state with no MC effects
		/// the BPR Heater Power value, and the MCD re-applies the BPR heater power when
		/// it returns to a system-controlled-flow state.
		/// </summary>
		public void SetBPRPower(float power)
		{
			try
			{
				this.iSFCDiag.SetBPRPower(power);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SetBPRPower");
			}
		}

		/// <summary>
		/// This operation is called by the QC subsystems post-release (CM upgrade etc.) to test
		/// the systems internal communication, and cached power/temp state.
		/// this is a post-remote-config diagnostic that should only be used by QC/diag
		/// modules.
		/// </summary>
		public bool HealthTest()
		{
			bool tempResult = true;

			try 
			{
				// Success here means only that the call did not throw. Results are fetched
				// separately with GetHealthTestResults.
				this.serverLib.IDiag.HealthTest();
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.HealthTest");
				tempResult = false;
			}
			return tempResult;
		}

		/// <summary>
		/// This is a secondary function to be used with the HealthTest function, to get the XML formatted
		/// results back.
		/// </summary>
		/// <param name="resultsXml">The xml string which has the results</param>
		/// <returns>A bool, depending on success or failure</returns>
		public bool GetHealthTestResults(out string resultsXml)
		{
			bool tempResult = true;

			try
			{
				this.serverLib.IDiag.GetHealthTestResults(out resultsXml);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.GetHealthTestResults");
				// The out parameter must be assigned on every path, so it is null on failure.
				resultsXml = null;
				tempResult = false;
			}
			return tempResult;
		}

		/// <summary>
		/// This method resets the SFCManager.
		/// </summary>
		public void ResetInstrument()
		{
			this.ResetSFCManager();
		}
		
		/// <summary>
		/// This method is not used as of now. It is not needed as of now
		/// </summary>
		public void MinimizeInitialization()
		{
			try 
			{
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteCM.MinimizeInitialization");
			}
		}

		/// <summary>
		/// This method is used for diagnostics server side methods
		/// </summary>
		/// <param name="resultsXml">The string result from the remote side to display in the editor</param>
		/// <returns>A bool, if it was successful or not</returns>
		public bool GetDiagnosticData(out string resultsXml)
		{
			bool tempResult = true;

			try
			{
				this.iSFCDiag.GetDiagnosticData(out resultsXml);
			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.GetDiagnosticData");
				resultsXml = null;
				tempResult = false;
			}
			return tempResult;
		}

		/// <summary>
		/// This method is used to pass the instrument side diagnostic data (bootlog, etc) to the remote.
		/// It is not part of the CCMDiagnostics2 interface and simply forwards to GetDiagnosticData,
		/// so that no additional call to the server is required.
		/// </summary>
		/// <param name="resultsXml"></param>
		/// <returns></returns>
		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			// This reuses the same server call, so both methods return identical data.
			return GetDiagnosticData(out resultsXml);
		}
		#endregion

		#region IInstrumentInterface implementations
		public bool DoCommand(string commandXml)
		{
			XmlDocument xrd = new XmlDocument();
			// No resolver is set, so external entities and DTDs in the command XML are not
			// fetched.
			xrd.XmlResolver = null;
			xrd.LoadXml(commandXml);
			XmlNode command = xrd.DocumentElement;
			return false;
		}

		public bool DoCommand(string commandXml, out string resultXml)
		{
			resultXml = "";
			return false;
		}
		#endregion

		public LeakDetectorState State(int index)
		{
			LeakDetectorState leakDetectorState = LeakDetectorState.NotPresent;
			XmlDocument xrd = new XmlDocument();
			// Neither method has a catch. Null or malformed status XML, or a missing element,
			// throws to the caller.
			xrd.LoadXml(this.SFCManagerStatusXml); //Get the statusExtended values
			XmlElement idlel = xrd.DocumentElement;
			string val = idlel["LeakDetectorState"].InnerText;

			if (val == this.leakDetectorLeak)
				leakDetectorState = LeakDetectorState.Leak;
			else if (val == this.leakDetectorNoLeak)
				leakDetectorState = LeakDetectorState.NoLeak;
			else if (val == this.leakDetectorNotPresent)
				leakDetectorState = LeakDetectorState.NotPresent;

			// A value that matches none of the enumerations falls back to NotPresent.
			return leakDetectorState;
		}
		public LeakDetectorConfig Config(int index)
		{
			LeakDetectorConfig leakDetectorConfig = LeakDetectorConfig.Disable;
			XmlDocument xrd = new XmlDocument();
			xrd.LoadXml(this.SFCManagerStatusXml); //Get the statusExtended values
			XmlElement idlel = xrd.DocumentElement;
			string val = idlel["LeakDetectorConfig"].InnerText;

			if (val == this.leakDetectorDisabled)
				leakDetectorConfig = LeakDetectorConfig.Disable;
			else if (val == this.leakDetectorEnabled)
				leakDetectorConfig = LeakDetectorConfig.Enable;

			// A value that matches neither enumeration falls back to Disable.
			return leakDetectorConfig; //This indicates if it is Enabled or Disabled.
		}

		public void EnableConfig(bool enable, int index)
		{
			// The bool is converted to sbyte 1 or 0 before the server call. This call has no
			// try/catch.
			this.iSFCDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
		}
		public bool IsOnLine
		{
			get { return this.isOnLine; }
		}

		public bool IsExclusive
		{
			get { return this.isExclusive; }
		}

		public bool IsAvailable
		{
			// The device counts as available only when it is online, not held exclusively, and not
			// initializing or calibrating.
			get { return this.isOnLine && !this.isExclusive && !this.isInitializing; }
		}

		public bool IsIdle
		{
			get { return this.isIdle; }
		}

		public bool IsWaitingForTemperature
		{
			get { return this.isWaitingForTemperature; }
		}

		public string StatusXml
		{
			get { return this.SFCManagerStatusXml; }
		}

		public string ConfigurationXml
		{
			get 
			{ 
				// An empty value means the configuration was never fetched or the last fetch
				// failed, so it is fetched again.
				if (this._SFCManagerConfig == string.Empty)
					this._SFCManagerConfig = this.SFCManagerConfig;
				return this._SFCManagerConfig; 
			}
		}

		public SystemRole Role 
		{
			get 
			{
				// default to diagnostics only 
				// the experiement manager will reassign this if necessary
				return SystemRole.DiagnosticsOnly;
			}
		}

		public bool IsInjectionRunning 
		{ 
			get { return this.isInjectionRunning;}
		}

		//So that the editor time lag is avoided for the most important status updates
		private void cmServer_OnStatusDetail(string currentState, string statusDetail)
		{
			// The raw state and XML are stored before parsing. StatusXml and IcsStatus therefore
			// update even when parsing fails, while the flags below keep their previous values.
			this.cmIcsStatus = currentState;
			// Only this exact status string marks the device as offline. Every other state counts
			// as online.
			this.isOnLine = (this.cmIcsStatus != "InstrStatus_NOTFOUND");
			this.SFCManagerStatusXml = statusDetail;
			//update IsIdle every time we get the status
			try
			{
				XmlDocument xrd = new XmlDocument();
				xrd.LoadXml(statusDetail);
				XmlNode statusInfo = xrd.DocumentElement;
				string filenameRoot = this.identityInfo.FilenameRoot;
				this.isIdle = statusInfo["State"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tSystemState", "SystemStateIdle_1");
				// A running calibrate function also counts as initializing, which makes
				// IsAvailable false.
				this.isInitializing =
					(statusInfo["State"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tSystemState", "SystemStateInitializing_0")) ||
					(statusInfo["Function"].InnerText==AcquityResources.GetICSEnumeration(filenameRoot, "tFunction", "Fid_Calibrate_1004") );

				// This is an exact, case-sensitive comparison. Any text other than "true" means
				// not exclusive.
				this.isExclusive = statusInfo["IsExclusive"].InnerText == "true";
				
				// An injection counts as running only when the system is in the running state and
				// the chromatogram function is active.
				this.isInjectionRunning =
					(statusInfo["State"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tSystemState", "SystemStateRunning_4")) &&
					(statusInfo["Function"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tFunction", "Fid_LcChromatogram_1001"));


				//TC-specific
				this.isWaitingForTemperature =
						(statusInfo["State"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tSystemState", "SystemStateReady_3"))
					&&	(statusInfo["FunctionTextID"].InnerText == AcquityResources.GetICSEnumeration(filenameRoot, "tFunctionTextID", "FidState_" + "Initialize_InitiateHeating_3"));

			}
			catch(Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :"+ ex.Message,"RemoteSFC.SFCServer_OnStatusDetail");
			}

		}

		public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
		{
			// This module has no autosampler interface, so this is always null.
			get{ return null; }
		}

		public INSTRUMENTIFCLib.IDetector DetectorInterface
		{
			get{ return this.iSFCInstr as INSTRUMENTIFCLib.IDetector; }
		}

		public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
		{
			get{ return this.iSFCInstr as INSTRUMENTIFCLib.IInstrument2; }
		}
		public string ProgID
		{
			get
			{
				return identityInfo.EditorExtName;
			}
		}

		public string RootXmlElement
		{
			get
			{
				return identityInfo.RootElement("Method");
			}
		}

		public string ShortName
		{
			get
			{
				return identityInfo.InstrumentType;
			}
		}
	}	

}
