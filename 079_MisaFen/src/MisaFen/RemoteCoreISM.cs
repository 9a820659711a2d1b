using System;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using ElveZa.Remote;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;
using ElveZa;
using Microsoft.Win32;

namespace MisaFen
{
	/// <summary>
	/// RemoteCoreISM communicates with an intelligent solvent manager pump.
	/// </summary>
	public class RemoteCoreISM : RemoteCommon, IRemoteISM, IInstrumentBase3, IInstrumentBase2, IInstrumentBase, IRemoteISM2, IRemoteISM3, IInstrumentInterfaces, IEditorManager, IPumpBase3, IPumpBase2, IPumpBase, ICommand, ILeakDetector
	{
		#region Fields

		protected string instConfigId;
		protected string pumpStatusXml;
		protected string pumpIcsStatus;
		protected string productName;
		protected string leakDetectorLeak;
		protected string leakDetectorNoLeak;
		protected string leakDetectorNotPresent;
		protected string leakDetectorHWNotSupported;
		protected string leakDetectorDisabled;
		protected string leakDetectorEnabled;
		/// <summary>
		/// The document stays empty until a configuration loads. Until then the configuration
		/// accessors log an error and return their defaults.
		/// </summary>
		private XmlDocument configXmlDoc = new XmlDocument();
		protected string cachedConfigXml = "";
		protected string roleRoot = null;
		protected ServerLibClass serverLib = new ServerLibClass();
		protected INSTRUMENTIFCLib.IInstrument iInstr = null;
		/// <summary>
		/// -1 means not read yet, 0 means no hardware, and 1 means hardware is present.
		/// </summary>
		protected int pumpHardware = -1;
		protected string roleID = "";
		protected string roleName = "";
		protected int roleIndex = 0;
		protected int roleCount = 0;
		protected int rank = 0;
		protected IdentityInfo identityInfo = Identity.Info();
		protected bool isPrimaryFlow = true;
		protected bool isExclusive = false;
		protected bool isInitialized = false;
		protected bool isInjectionRunning = false;
		protected bool isIdle = true;
		protected bool isError = false;
		protected bool isInitializing = false;
		protected bool isPriming = false;
		protected bool isSealWashPumpPriming = false;
		protected bool isInterruptableFunction = false;

		#endregion

		#region Constructor/Initialization

		/// <summary>
		/// Default (and only) constructor for RemoteCoreISM.
		/// </summary>
		public RemoteCoreISM()
		{
		}


		/// <summary>
		/// Method that performs the main initialization.  Lets a remote object initialize itself with its identifier, which is essentially its configuration type/name.
		/// </summary>
		/// <param name="temp">Object temporary tag data.</param>
		/// <param name="id">Configuration type/name.</param>
		public void Initialize(object temp, string id)
		{
			instConfigId = id;
			try
			{
				if ((instConfigId != "") && (!isInitialized))
				{
					iInstr = serverLib.IInstr;
					iInstr.Identify(instConfigId, -1);

					// Status events are subscribed before the configuration is loaded, so status
					// can arrive while SerialNumber and the other configuration accessors still
					// return defaults.
					ElveZa.ChannelBuffer channelBuffer = ElveZa.StatusCollator.TheCollator.AddInstrument(instConfigId);
					channelBuffer.DetailedStatusArrived += new ElveZa.ChannelBuffer.DetailedStatusEventHandler(BRADERELServer_OnStatusDetail);

					string icsRoot = identityInfo.FilenameRoot;	//ics file name without the .ics part;

					// The leak sensor texts are resolved once from the ICS file and later compared
					// with the status text in State and Config. Until this runs they are null and
					// match nothing.
					leakDetectorLeak			= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorState", "LeakSensorStateLeak_0");
					leakDetectorNoLeak			= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorState", "LeakSensorStateNoLeak_1");
					leakDetectorNotPresent		= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorState", "LeakSensorStateNotPresent_2");
					leakDetectorHWNotSupported	= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorState", "LeakSensorStateNotSupported_3");
					leakDetectorDisabled		= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorConfiguration", "LeakSensorConfigurationDisabled_0");
					leakDetectorEnabled			= AcquityResources.GetICSEnumeration(icsRoot, "tLeakSensorConfiguration", "LeakSensorConfigurationEnabled_1");

                    GetPumpConfigAndLoadXml();

                    // This flag is set last. A failure in any step above leaves it false, so a
                    // later Initialize call runs every step again.
                    isInitialized = true;
				}
			}
			catch (Exception ee)
			{
				ElveZa.TraceLog.WriteException(ee, "RemoteISM CTOR");
			}
		}
		#endregion

		/// <summary>
		/// gets the lifetime service so the object doesn't get collected when removed from a remoting route
		/// </summary>
		/// <returns>See description.</returns>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.Infrastructure)]
		public override object InitializeLifetimeService()
		{
		    // Returning null gives the remoting object an unlimited lease, so it is not
		    // disconnected when a lease would otherwise expire.
		    return null;
		}

		/// <summary>
		/// Requests exclusive access to the pump.
		/// </summary>
		/// <param name="granted">Set true if we got exclusive.</param>
		public void RequestExclusive(out sbyte granted)
		{
			// When there is no instrument, the result stays 0, which means not granted.
			granted = 0;

			if (iInstr != null)
				iInstr.RequestExclusive("Console", out granted);
		}

		/// <summary>
		/// Release exclusive access to pump.
		/// </summary>
		public void ReleaseExclusive()
		{
			if (iInstr != null)
				iInstr.ReleaseExclusive();
		}

        /// <summary>
        /// Returns XML detailing the state of the diagnostic state machine in the ISM firmware.
        /// </summary>
        /// <returns>State machines state string</returns>
		public string GetContext()
        {
            string xml = string.Empty;

            try
            {
                if (serverLib.IDiag != null)
                {
                    xml = serverLib.IDiag.GetContext();
                }
            }
            catch (Exception exc)
            {
                ElveZa.TraceLog.WriteException(exc, "RemoteISM.GetContext");
            }

            return xml;
        }

        /// <summary>
        /// Does nothing; status arrives through the status collator.
        /// </summary>
        public void UpdateStatus()
		{
		}


		#region Accessors.

		/// <summary>
		/// Get the name that is unique to this instance of the pump.
		/// </summary>
		public string PumpName
		{
			get {return instConfigId;}
		}

		/// <summary>
		/// Get the name that is unique to this instance of the pump.
		/// </summary>
		public string Name
		{
			get {return instConfigId;}
		}
		/// <summary>
		/// Get or set the pump product name.
		/// </summary>
		public string ProductName
		{
			get {return productName;}
			set {productName = value;}
		}
		
		/// <summary>
		/// Gets or sets the identifier of the pump, used to differentiate this instance from any other.
		/// </summary>
		public string RoleID
		{
			// The role is applied lazily on first read. With RoleIndex 0 this gives the bare
			// channel prefix; with RoleIndex 2 it gives "<prefix>-3". An empty prefix leaves
			// roleID empty, so the role is applied again on every read.
			get
			{
				if (roleID == string.Empty)
					ApplyRole(RoleIndex+1);
				return roleID;
			}
			set { roleID = value; }
		}
		/// <summary>
		/// Gets or sets the role name, such as Primary/A or Aux/D.
		/// </summary>
		public string RoleName
		{
			get {return roleName;}
			// Null is stored as an empty string, so RoleName never returns null.
			set {roleName = (value == null) ? "" : value;}
		}
		/// <summary>
		/// Gets or sets the role root.
		/// </summary>
		public string RoleRoot
		{
			get {return roleRoot;}
			set {roleRoot = value;}
		}
		/// <summary>
		/// Gets or sets the role index.  This is ordinally equivalent to the letter A, B, C, and D (a fourth pump).
		/// </summary>
		public int RoleIndex
		{
			get {return roleIndex;}
			set {roleIndex = value;}
		}
		/// <summary>
		/// Gets or sets the quantity of pumps.
		/// </summary>
		public int RoleCount
		{
			get {return roleCount;}
			set {roleCount = value;}
		}

		/// <summary>
		/// Sets a role on the registry to store the role as given
		/// </summary>
		/// <param name="roleName">string - the role name</param>
		/// <param name="roleNumber">int- the selected role number</param>
		public void SetWPCRoleName(int roleNumber, string roleName)
		{
			// This does nothing unless the Globals running check passes. Only role numbers 1 and 2
			// have a registry key.
			if (!Globals.MassLynxIsRunning()) return;
			if (roleNumber == 1 || roleNumber == 2)
			{
				try
				{	//pull the instrument/pump association
					string keyRole = string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\WBGM_1\BGM{0}", roleNumber);
					using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyRole))
					{
						if (rk != null)
						{
							// The default value of the role key names the configuration subkey
							// that holds the pump's Name and Model.
							string configNumber =  (string)rk.GetValue("");			//get the 'default' value
							if (!string.IsNullOrEmpty(configNumber))
							{
								//pull from the corresponding configuration
								string keyConfig = string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\{0}", configNumber);
								using (RegistryKey rkConfig = Registry.LocalMachine.OpenSubKey(keyConfig, true))
								{
									string model = (string)rkConfig.GetValue("Model", "");
									// The name is written only when the configuration's Model
									// equals InstrumentType, so a role that points at another
									// instrument's configuration is left unchanged.
									if(model == InstrumentType) rkConfig.SetValue("Name", roleName);
									rkConfig.Close();
								}
							}
							rk.Close();
						}
					}
				}
				catch (Exception)
				{
				}
			}			
		}

        /// <summary>
        /// Gets the role name from the registry for the instrument type
        /// </summary>
        /// <param name="roleNumber">int - the role number selected</param>
        /// <returns> string - the role name</returns>
		public string WPCRoleName(int roleNumber)
		{
			string roleName = "";
			string configModel = "";
			// When the Globals check fails, the in-memory RoleName is returned instead of the
			// registry value.
			if (!Globals.MassLynxIsRunning())  return RoleName;
			if (roleNumber == 1 || roleNumber == 2)
			{
				try
				{	//pull the instrument/pump association
					string keyRole = string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\WBGM_1\BGM{0}", roleNumber);
					using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyRole))
					{
						if (rk != null)
						{
							string configNumber =  (string)rk.GetValue("");			//get the 'default' value
							if (!string.IsNullOrEmpty(configNumber))
							{
								//pull from the corresponding configuration
								string keyConfig = string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\{0}", configNumber);
								using (RegistryKey rkConfig = Registry.LocalMachine.OpenSubKey(keyConfig, false))
								{
									roleName = (string)rkConfig.GetValue("Name", "");
									configModel = (string)rkConfig.GetValue("Model", "");
									rkConfig.Close();
								}
							}
							rk.Close();
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// An empty string is returned when the role number is not 1 or 2, a key is missing, or
			// the Model differs. A null InstrumentType never matches, even an empty Model.
			if (configModel == InstrumentType) return roleName;
			return string.Empty;
		}

		/// <summary>
		/// Gets the default role name, which is the product name.
		/// </summary>
		public string DefaultRoleName
		{
			get
			{
				if (ProductName == null)  return string.Empty;
				string roleName = "";
				// The result is "ProductName [serial]" when a serial is known, otherwise just the
				// product name.
				string serialNumber = SerialNumber;
				if (serialNumber.Length > 0)
					roleName = string.Format("{0} [{1}]", ProductName, serialNumber);
				else
					roleName = ProductName;
				return roleName;
			}
		}
		/// <summary>
		/// Applies a role. (0 = primary; 1 = Aux1; 2= Aux2; 3 = Aux3)
		/// </summary>
		/// <param name="roleNumber">number representing the role/flow rate</param>
		public void ApplyRole(int roleNumber)
		{
			// The first pump is, by convention, just the channel name prefix.  Further pumps
			//  get a role made by appending a dash character followed by the role number.
			RoleRoot = Identity.Info().GetIdentityString("ChannelNamePrefix");

            // Role numbers 0 and 1 both map to index 0 and the bare prefix. Role number 3 gives
            // index 2 and "<prefix>-3".
            if (roleNumber <= 1)
			{
				RoleIndex = 0;
				RoleID = RoleRoot;
			}
			else
			{
				RoleIndex = roleNumber - 1;
				RoleID = string.Format("{0}-{1}", RoleRoot, roleNumber);
			}
		}

        /// <summary>
        /// Applies the role directly.
        /// </summary>
        /// <param name="roleString">A pre-made role string.</param>
		public void ApplyRole(string roleString)
		{
			this.RoleID = roleString;
		}
		#endregion

		/// <summary>
		/// Gets the instrument type, which is the prefix of the configuration type/name.
		/// </summary>
		public string InstrumentType
		{
			get
			{
				int indexOfHash = instConfigId.IndexOf('#');
				// The part before the first '#' is returned, so "X#123" gives "X". The result is
				// null when there is no '#' or when it is the first character.
				return indexOfHash > 0 ? instConfigId.Substring(0, indexOfHash) : null;
			}
		}
		/// <summary>
		/// Gets the instrument serial ID.
		/// </summary>
		public string SerialNumber
		{
			get
			{
				string serialNumber = "";

				try
				{
					XmlNode configRoot = configXmlDoc.DocumentElement;
					// A missing document or element throws here; the error is logged, and the
					// fallback below is used instead.
					serialNumber = configRoot["SerialNumber"].InnerText;
				}
				catch(Exception exc)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SerialNumber");
				}

				if (serialNumber.Length == 0)
				{	//failed to get it from the configuration; get it from the config name
					// The fallback takes the text after the first '#' in the configuration name,
					// so "X#123" gives "123".
					int indexOfHash = instConfigId.IndexOf('#');
					if (indexOfHash > 0)
						serialNumber = instConfigId.Substring(indexOfHash+1);
				}
				return serialNumber;
			}
		}
		/// <summary>
		/// Gets the firmware version from the configuration.
		/// </summary>
		public string SoftwareVersion
		{
			get
			{
				string firmwareVersion = "";

				try
				{
					XmlNode configRoot = configXmlDoc.DocumentElement;
					firmwareVersion = configRoot["FirmwareVersion"].InnerText;
				}
				catch(Exception exc)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SoftwareVersion");
				}
				
				return firmwareVersion;
			}
		}

		/// <summary>
		/// Gets whether the pump has the intelligent intake valve.
		/// </summary>
		public bool HasIntelligentIntakeValve
		{
			get
			{
				bool hasIntelligentIntakeValve = false;

				try
				{
					XmlNode configRoot = configXmlDoc.DocumentElement;
					// Only the exact lowercase text "true" counts. Any other text, or a missing
					// element, gives false.
					hasIntelligentIntakeValve = (configRoot["HasIntellIntakeValve"].InnerText == "true");
				}
				catch (Exception exc)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.HasIntelligentIntakeValve");
				}
				return hasIntelligentIntakeValve;
			}
		}

		/// <summary>
		/// Gets whether a device has a degasser.
		/// </summary>
		public bool HasDegasser
		{
			get
			{
				bool hasDegasser = false;

				try
				{
					XmlNode configRoot = configXmlDoc.DocumentElement;
					hasDegasser = (configRoot["HasDegasserDev"].InnerText == "true");
				}
				catch(Exception exc)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.HasDegasser");
				}			
				
				return hasDegasser;
			}
		}

        /// <summary>
        /// Gets the rank used for sorting the pump remotes.
        /// </summary>
		public int Rank
		{
			get { return rank; }
			set { rank = value; }
		}

        /// <summary>
        /// Converts a double byte encoded XML document
        /// </summary>
        /// <param name="compressedString">The encoded string</param>
        /// <returns>The decoded string</returns>
		private string Decompress(string compressedString)
        {
            string result = "";
			try
            {
				
				 // Each UTF-16 code unit is taken as two bytes, low byte first, and each byte is
				 // read back as one ASCII character, so n characters become 2n. For example, a
				 // 3-character input gives 6 bytes and a 6-character result. A byte above 0x7F
				 // comes out as '?', which keeps the length the same.
				 int size = compressedString.Length * 2;
				Encoding encoding = Encoding.Unicode;
				byte[] bytes = encoding.GetBytes(compressedString);

				 Exception exception = new Exception("Byte count mismatch");

				 if (bytes.Length != size)
					 throw exception;

				 ASCIIEncoding converter = new ASCIIEncoding();
				 result = converter.GetString(bytes, 0, bytes.Length);

				if (result.Length != size)
					 throw exception;
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "Decompress()");
                // A null input or a failed length check returns null. The caller then stores null
                // as PumpConfig, and its LoadXml throws and is logged.
                return null;
			}
            return result;
		}

		/// <summary>
		/// Gets the cached configuration XML.
		/// </summary>
		public string PumpConfig
		{
            get { return cachedConfigXml; }
            private set { cachedConfigXml = value; }
		}

		#region Accessors/Methods used in the Console.
		/// <summary>
		/// Set the pump's target flow rate and A-D composition, after applying the stored pressure limit and flow ramp rate.
		/// </summary>
		/// <param name="flow">The new flow rate</param>
		/// <param name="percentA">Percent A.</param>
		/// <param name="percentB">Percent B.</param>
		/// <param name="percentC">Percent C.</param>
		/// <param name="percentD">Percent D.</param>
		public virtual void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
		{
			try
			{
				if (serverLib.IDiag != null)
				{
					// The stored limit is converted back to the pump's unit. The limit and ramp
					// are sent before the flow so that the new flow starts under them, and their
					// return values are ignored.
					SetHighPressureLimit(HighPressureLimit / (float)(Globals.PressureConversionFactor));
					SetFlowRampRate(FlowRampRate);
					serverLib.IDiag.SetFlowParameters(flow, percentA, percentB, percentC, percentD);
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetFlow");
			}
		}

		/// <summary>
		/// Set the pump's target flow rate and A-D composition, after applying the given pressure limit and flow ramp rate.
		/// </summary>
		/// <param name="flow">The new flow rate</param>
		/// <param name="percentA">Percent A.</param>
		/// <param name="percentB">Percent B.</param>
		/// <param name="percentC">Percent C.</param>
		/// <param name="percentD">Percent D.</param>
		/// <param name="flowRamp">The new flow ramp rate</param>
		/// <param name="maxPressure">The new maximum pressure</param>
		public virtual void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
		{
			try
			{
				if (serverLib.IDiag != null)
				{
					// maxPressure is taken in display units and divided by the factor, the same as
					// the stored limit above. It is not written to the registry.
					SetHighPressureLimit(maxPressure / (float)(Globals.PressureConversionFactor));
					SetFlowRampRate(flowRamp);
					serverLib.IDiag.SetFlowParameters(flow, percentA, percentB, percentC, percentD);
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetFlow");
			}
		}
		
		/// <summary>
		/// Reads a value from the Configurations node of the registry.
		/// </summary>
		/// <param name="valueName">The name of the value.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <param name="precision">The precision to which to round.</param>
		/// <returns>See description.</returns>
		private float GetRegistryValue(string valueName, float defaultValue, int precision)
		{
            // The default is formatted with the same precision used for writing, so it serves both
            // as the registry fallback and as the parse input. For example, 0.45 at precision 2
            // becomes "0.45", and 15000 at precision 0 becomes "15000".
            string value = String.Format("{0:F" + precision.ToString() + "}", defaultValue);
            string registryValue = value;
			float returnValue;

			try
			{
				string regLoc = string.Format(@"Software\Talrelor\Instruments\{0}\Configurations\{1}", Identity.Info().InstrumentType, instConfigId);
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regLoc, false))
				{
					if (rk != null)
						registryValue = (string)rk.GetValue(valueName, value);
				}
			}
			catch (Exception)
			{
				registryValue = value;
			}

			// Text that does not parse under the current culture also yields the default, so a
			// missing, bad or unreadable value never throws.
			if (!float.TryParse(registryValue, out returnValue))
				returnValue = defaultValue;

			return returnValue;
		}


        /// <summary>
		/// Sets a value in the Configurations node of the registry.
        /// </summary>
        /// <param name="valueName">The name of the value.</param>
        /// <param name="value">The value.</param>
        /// <param name="precision">The decimal precision to which to set.</param>
        private void SetRegistryValue(string valueName, float value, int precision)
        {
			try
			{
                // Values are written as REG_SZ text, rounded to the given precision with the
                // current culture. Any failure, including lacking write access to HKLM, is
                // silently ignored.
                string stringValue = String.Format("{0:F" + precision.ToString() + "}", value);
				string systemPath = string.Format(@"Software\Talrelor\Instruments\{0}\Configurations\{1}", Identity.Info().InstrumentType, instConfigId);
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(systemPath, true))
				{
					if (rk != null)
					{
						rk.SetValue(valueName, stringValue, RegistryValueKind.String);
					}
				}
			}
			catch (Exception)
			{
			}
        }

        /// <summary>
		/// Gets/sets the current high-pressure limit.
        /// </summary>
		public float HighPressureLimit
		{
			get
			{
				// The registry holds the limit before conversion, and 15000 is the default in that
				// unit. The getter multiplies by the conversion factor.
				float returnValue = GetRegistryValue("HighPressureLimit", 15000f, 0);
				returnValue *= (float)(Globals.PressureConversionFactor);
				return returnValue;
			}
			set
			{
				// The value is divided by the factor and stored with no decimals, so fractions are
				// lost. With a factor of 3, setting 1000 stores "333", and reading it back gives
				// 999.
				float registryValue = value / (float)(Globals.PressureConversionFactor);
				SetRegistryValue("HighPressureLimit", registryValue, 0);
			}
		}

        /// <summary>
		/// Gets/sets the current flow-ramp limit.
        /// </summary>
		public float FlowRampRate
		{
			get { return GetRegistryValue("FlowRampRate", 0.45F, 2); }
			set { SetRegistryValue("FlowRampRate", value, 2); }
		}

		/// <summary>
		/// Sets the pump's vent valve position.
		/// </summary>
		/// <param name="position">new position</param>
		public void SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES position)
		{
			try
			{
				bool isServerLibValid = (serverLib.IDiag != null);
								
				if (isServerLibValid)
				{	
					ServerLibEnum.ISM_VENT_VALVE_STATES state;
					
					switch (position)
					{
						case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_CLOSED_POSITION:
							state = ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_CLOSED_POSITION; break;
						case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION:
							state = ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION; break;
						case ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_SYSTEM_POSITION:
							state = ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_SYSTEM_POSITION ; break;
						default:
							state = ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_NO_CHANGE; break;
					}

					// Only Closed, Open and Flush are passed on. Any other value, including
					// NoChange itself, sends nothing.
					bool isNewStateValid = (state != ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_NO_CHANGE);
					
					if (isNewStateValid)
					{
						serverLib.IDiag.SetVentValvePosition(state);
					}
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetVentValvePosition");
			}
		}

		/// <summary>
		/// Stops the pump.
		/// </summary>
		/// <returns>true if successful</returns>
		public bool StopPump()
		{
			bool stateFlag = true;	//proceeds optimistically
			
			try
			{
				// A null iInstr throws here and is reported as false.
				iInstr.Stop(INSTRUMENTIFCLib._InstrStopType.InstrStopType_StopAll);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.StopPump");
				stateFlag = false;
			}


			return stateFlag;
		}
		
		/// <summary>
		/// Purges one or more solvents.
		/// </summary>
		/// <param name="duration">The duration in seconds.</param>
		/// <param name="solventA">Must contain exactly six elements, where each element corresponds to a valve to be primed.</param>
		/// <param name="primeSealWash">true if we should prime the seal wash.</param>
		public void PrimePump(float duration, bool[] solventA, bool primeSealWash)
		{
			try
			{
				if (serverLib.IDiag != null)
				{
					// The selection in solventA fills only the first valve set, and the other
					// three are sent all zero. solventA must have at least six entries; a shorter
					// or null array throws before anything is sent, and extra entries are ignored.
					sbyte[] pack = new sbyte[6];
					sbyte[] zeros = new sbyte[6];
					for (int i=0; i < 6; i++)
					{
						pack[i] = Convert.ToSByte(solventA[i]);
					}
					serverLib.IDiag.PrimePump(duration, pack, zeros, zeros, zeros, Convert.ToSByte(primeSealWash));
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.PrimePump");
			}
		}

		/// <summary>
		/// Does the ISM support the automatic system leak test function?
		/// </summary>
		public bool SupportsSystemLeakTest()
		{
			bool supports = false;
			try
			{
				if (serverLib.IDiag != null)
				{
					sbyte bSupports = 0;
					serverLib.IDiag.SupportsSystemLeakTest(out bSupports);
					supports = Convert.ToBoolean(bSupports);
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SupportsSystemLeakTest");
				supports = false;
			}
			return supports;
		}

		/// <summary>
		/// Perform a leak test.
		/// </summary>
		/// <param name="accTargetPressure">The accumulator target pressure.</param>
		/// <param name="solvent">The solvent to use.</param>
		/// <param name="ssvPosition">The solvent selection valve position.</param>
		/// <param name="primeMinutes">The minutes to prime.</param>
		/// <param name="endPoint">The end point of the test.</param>
		/// <param name="testRetriesMax">Count of retries allowable.</param>
		/// <returns>true on success.</returns>
		public bool PerformLeakTest(float accTargetPressure, 
									ServerLibEnum.ISM_SOLVENTS solvent,
									ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition,
									float primeMinutes,
									ServerLibEnum.ISM_LEAK_TEST_END_POINTS endPoint,
									int testRetriesMax)
		{
			// True means no exception was thrown. It is also returned when IDiag is null and
			// nothing was sent, which is the same for the other diagnostic wrappers below.
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
				{
					serverLib.IDiag.PerformLeakTest(accTargetPressure, solvent, ssvPosition, primeMinutes, endPoint, testRetriesMax);
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.LeakTest");
				bSuccess = false;
			}

			return bSuccess;
		}


		/// <summary>
		/// Gets the results of last leak test.
		/// </summary>
		/// <param name="resultsXml">The Xml record if any; null on error.</param>
		/// <returns>true if there are no errors, otherwise false.</returns>
		public bool GetLeakTestResults(out string resultsXml)
		{
			bool bSuccess = true;
			// With no IDiag the result is an empty string and true. An exception gives null and
			// false.
			resultsXml = "";
			
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.GetLeakTestResults(out resultsXml);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.GetLeakTestResults");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}


		/// <summary>
		/// Tells the ISM firmware to exit diagnostic mode.
		/// </summary>
		public bool TellSMToExitDiagnosticMode()
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
				{
					serverLib.IDiag.TellSMToExitDiagnosticMode();
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.TellSMToExitDiagnosticMode");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Runs diagnostic to find out which plungers may be faulty
		/// </summary>
		public bool RunWashPlungersDiagnostic()
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
				{
					serverLib.IDiag.RunWashPlungersDiagnostic();
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.RunWashPlungersDiagnostic");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Gets the no-flow shutdown configuration.
		/// </summary>
		/// <param name="timeLimit">The duration in minutes.</param>
		/// <returns>true on success, otherwise false.</returns>
		public bool GetNoFlowShutdownConfiguration(out int timeLimit)
		{
			bool bSuccess = true;
			// 5 minutes is returned when IDiag is null. If the call throws, timeLimit may hold
			// whatever it had reached.
			timeLimit = 5;
			try
			{
				if( serverLib.IDiag != null)
					serverLib.IDiag.GetNoFlowShutdownConfiguration(out timeLimit);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.GetNoFlowShutdownConfiguration");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets the no-flow shutdown configuration.
		/// </summary>
		/// <param name="timeLimit">The desired duration in minutes.</param>
		/// <returns>true on success, otherwise false.</returns>
		public bool SetNoFlowShutdownConfiguration(int timeLimit)
		{
			bool bSuccess = true;

			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetNoFlowShutdownConfiguration(timeLimit);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetNoFlowShutdownConfiguration");
				bSuccess = false;
			}
			return bSuccess;
		}


		/// <summary>
		/// Gets the configuration of the automatic prime feature.
		/// </summary>
		/// <param name="flowRate">The flow rate.  Useful units are determined by ISM.</param>
		/// <param name="timePerSolvent">The time in minutes.</param>
		/// <returns>Returns true for success.</returns>
		public bool GetAutomaticPrimeConfiguration(out float flowRate, out float timePerSolvent)
		{
			bool bSuccess = true;
			// 2 and 1 are the values returned when IDiag is null.
			flowRate = 2;
			timePerSolvent = 1;
			
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.GetAutomaticPrimeConfiguration(out flowRate, out timePerSolvent);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.GetAutomaticPrimeConfiguration");
				bSuccess = false;
			}

			return bSuccess;
		}

		/// <summary>
		/// Sets the configuration of the automatic prime feature.
		/// </summary>
		/// <param name="flowRate">The flow rate.  Useful units are determined by ISM.</param>
		/// <param name="timePerSolvent">The time in minutes.</param>
		/// <returns>Returns true for success.</returns>
		public bool SetAutomaticPrimeConfiguration(float flowRate, float timePerSolvent)
		{
			bool bSuccess = true;
			
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetAutomaticPrimeConfiguration(flowRate, timePerSolvent);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetAutomaticPrimeConfiguration");
				bSuccess = false;
			}
			return bSuccess;
		}

        /// <summary>
        /// Sets which gradient proportioning valve is to be open.
        /// </summary>
        /// <param name="valveToOpen">One ISM solvent</param>
        /// <returns>true if successful</returns>
        public bool SetGPV(ServerLibEnum.ISM_SOLVENTS valveToOpen)
        {
            bool bSuccess = true;
            try
            {
                if (serverLib.IDiag != null)
                    serverLib.IDiag.SetGPV(valveToOpen);
            }
            catch (Exception exc)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetGPV");
                bSuccess = false;
            }
            return bSuccess;
        }

		/// <summary>
		/// Sets the clock on the instrument.
		/// </summary>
		/// <param name="time">The time in seconds since January 1st, 1970, which is UTC time.</param>
		/// <returns>true if it is to succeed.</returns>
		public bool SetClockTime(uint time)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetClockTime(time);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetClockTime");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets the role of the pump (primary or secondary).
		/// </summary>
		/// <param name="role">Either SM_ROLE_PRIMARY (= 0) or SM_ROLE_SECONDARY (= 1).</param>
		/// <returns>true if the role is successfully set.</returns>
		public bool SetRole(ServerLibEnum.ISM_ROLES role)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetRole(role);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetRole");
				bSuccess = false;
			}
			return bSuccess;
		}


		/// <summary>
		/// Sets the ramp-rate limit on the pump
		/// </summary>
		/// <param name="flowRampRate">The units are whatever the hardware is.</param>
		/// <returns>true if successful.</returns>
		public bool SetFlowRampRate(float flowRampRate)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetFlowRampRate(flowRampRate);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetFlowRampRate");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets the pressure limit.
		/// </summary>
		/// <param name="highPressureLimit">The pressure limit.</param>
		/// <returns>true if successful.</returns>
		public bool SetHighPressureLimit(float highPressureLimit)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetHighPressureLimit(highPressureLimit);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetHighPressureLimit");
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets the solvent-select state.
		/// </summary>
		/// <param name="valve">The solvent A-D.</param>
		/// <param name="position">New position (1-6).</param>
		/// <returns>true if successful.</returns>
		public bool SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS valve, int position)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetSolventSelectionValvePosition(valve, position);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetSolventSelectionValvePosition");
				bSuccess = false;
			}
			return bSuccess;
		}
		
		/// <summary>
		/// System leak test entry point; performs no action on the pump.
		/// </summary>
		/// <param name="setPressure">Pressure estimate.</param>
		/// <param name="pumpChecked">true if the pump is to be checked.</param>
		/// <returns>true on success.</returns>
		public bool PerformSystemLeakTest(float setPressure, bool pumpChecked)
		{
			bool bSuccess = true;
			try
			{
				if (serverLib.IDiag != null)
				{
				}
			}

			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.PerformSystemLeakTest");
				bSuccess = false;
			}

			return bSuccess;
		}

		/// <summary>
		/// Move the plunger 
		/// </summary>
		/// <param name="plunger">The plunger to move.</param>
		/// <param name="plungerDirection">The direction of the move.</param>
		public void MovePlunger(ServerLibEnum.ISM_PLUNGERS plunger, ServerLibEnum.ISM_PLUNGER_DIRECTIONS plungerDirection)
		{
			try
			{
				if (serverLib.IDiag != null)
				{
					serverLib.IDiag.MovePlunger(plunger, plungerDirection);
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.MovePlunger");
			}
		}
		#endregion

		#region ILeakDetector methods
		/// <summary>
		/// Enables the leak detector.
		/// </summary>
		/// <param name="enable">true if enabled.</param>
		public void EnableLeakDetector(bool enable)
		{
			//nothing to do here for pumps.
		}
		#endregion


		/// <summary>
        /// Resets the pump and reloads its configuration.
		/// </summary>
        public virtual void ResetPump()
		{
			try
			{
				if (serverLib.IDiag != null)
				{
					// The configuration is reloaded after the reset so that the serial number and
					// firmware version reflect the pump's state after it.
					serverLib.IDiag.ResetInstrument();
					GetPumpConfigAndLoadXml();
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.ResetPump");
			}
		}


		/// <summary>
        /// Resets the pump and reloads its configuration.
		/// </summary>
		public void ResetInstrument()
		{
			ResetPump();
		}

		/// <summary>
		/// Abort a pump function.
		/// </summary>
		public void AbortPump()
		{
			try
			{
				iInstr.Stop(INSTRUMENTIFCLib._InstrStopType.InstrStopType_Abort);
			}
			catch (Exception exc)
			{
              TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.AbortPump");
			}
		}
		
		/// <summary>
		/// Sets the liters-pumped threshold.
		/// </summary>
		/// <param name="threshold">New threshold</param>
		public void SetLitersPumpedThreshold(float threshold)
		{
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetLitersPumpedThreshold(threshold);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetLitersPumpedThreshold");
			}
		}

		/// <summary>
		/// Sets the liters-pumped count.
		/// </summary>
		/// <param name="liters">New liter count.</param>
		public void SetLitersPumped(float liters)
		{
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.SetLitersPumped(liters);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetLitersPumped");
			}
		}

		/// <summary>
		/// Gets/sets the pump status XML; fetched from the instrument when not yet known.
		/// </summary>
		public string PumpStatusXml
		{
			get
			{
				try
				{
					// The pump is queried only while nothing is cached. After the first status
					// event, this returns the event's text without asking the pump.
					if (pumpStatusXml == null)
					{
						sbyte	supports;
						INSTRUMENTIFCLib._InstrStatus envelopeFlag;
                        envelopeFlag = INSTRUMENTIFCLib._InstrStatus.InstrStatus_INITIALIZING;
						// If iInstr is null or the call fails, this is logged and the getter
						// returns null.
						iInstr.GetStatusDetail(out envelopeFlag, out supports, out pumpStatusXml);
					}
				}
				catch (Exception exc)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.GetStatusDetail");
				}
				
				return pumpStatusXml;
			}
			set
			{
				pumpStatusXml = value;
			}
		}

		/// <summary>
		/// ICS status accessor, which is the rollup of raw server status.
		/// </summary>
		public string PumpIcsStatus
		{
			get { return pumpIcsStatus; }
			set { pumpIcsStatus = value; }
		}
		/// <summary>
		/// Returns the current ICS status
		/// </summary>
		public string IcsStatus
		{
			get { return pumpIcsStatus; }
		}
		
		/// <summary>
		/// Returns whether we are priming or not.
		/// </summary>
		public bool IsPumpPriming
		{
			get	{return isPriming;}
		}

        /// <summary>
        /// Returns whether we are initializing or not.
        /// </summary>
		public bool IsInitializing
		{
			get { return isInitializing; }
		}

		/// <summary>
		/// Whether the wash pump in seal wash is being primed.
		/// </summary>
		public bool IsSealWashPumpPriming
		{
			get { return isSealWashPumpPriming; }
		}

		/// <summary>
		/// Returns whether we can interrupt this function.
		/// </summary>
		public bool IsInterruptableFunction
		{
			get	{return isInterruptableFunction;}
		}

		/// <summary>
		/// Turns the seal wash pump on or off.
		/// </summary>
		/// <param name="bOn">true to turn it on.</param>
		public void SetSealWash(bool bOn)
		{
            try
            {
                if (serverLib.IDiag != null)
                {
                    ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES nu = bOn ? ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_ON : ServerLibEnum.ISM_SEAL_WASH_PUMP_STATES.ISM_SEAL_WASH_PUMP_STATE_OFF;
                    serverLib.IDiag.SetSealWashPumpState(nu);
                }
            }
            catch (Exception exc)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetSealWash");
            }
		}

		/// <summary>
		/// Gets the raw diagnostic data from the firmware, if any.
		/// </summary>
		/// <param name="resultsXml">The raw output of ISM.</param>
		/// <returns>true if valid</returns>
		public bool GetDiagnosticData(out string resultsXml)
		{
			bool bSuccess = true;
			resultsXml = "";

			try
			{
				if (serverLib.IDiag != null)
                    serverLib.IDiag.GetDiagnosticData(out resultsXml);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.GetDiagnosticData");
				resultsXml = null;
				bSuccess = false;
			}
			return bSuccess;
		}


		/// <summary>
		/// Gets the diagnostic XML data as an XML string returned by an ISM pump.
		/// </summary>
		/// <param name="resultsXml">Result XML string returned by ISM pump.</param>
		/// <returns>Status of the function</returns>
		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			return GetDiagnosticData(out resultsXml);
		}		

		/// <summary>
		/// Sets the serial number of ISM.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <returns>Always true.</returns>
		public bool SetSerialNumber(string serialNumber)
		{					
			try
			{
				if (serverLib.IDiag != null)
				{					
					serverLib.IDiag.SetSerialNumber(serialNumber);	
					// The configuration is reloaded so that SerialNumber returns the new value.
					// Failures are only logged, and the method still returns true.
					GetPumpConfigAndLoadXml();
				}
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.SetSerialNumber");
			}
			
			return true;
		}

		/// <summary>
		/// Runs the visual identification for the given duration.
		/// </summary>
		/// <param name="seconds">The duration.</param>
		public void VisualID(int seconds)
		{
			try
			{
				if (serverLib.IDiag != null)
					serverLib.IDiag.VisualID(seconds);
			}
			catch (Exception exc)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.VisualID");
			}
		}

		#region Status.

		/// <summary>
		/// Returns whether we are online.
		/// </summary>
		public bool IsOnLine
		{
			// The value is false before the first status event, while pumpIcsStatus is still null.
			get	{return pumpIcsStatus != null && pumpIcsStatus != "InstrStatus_NOTFOUND";}
		}

		/// <summary>
		/// Returns whether the system is exclusive or not.
		/// </summary>
		public bool IsExclusive
		{
			get {return isExclusive;}
		}

		/// <summary>
		/// returns whether this system is completely idle and available for use
		/// </summary>
		public bool IsAvailable
		{
		    // Available means online, not held exclusively, and not initializing. Error and idle
		    // state are not considered.
		    get	{return (!IsOnLine || isExclusive || isInitializing) ? false : true;}
		}
		/// <summary>
		/// set to true if the instrument is idle
		/// </summary>
		public bool IsIdle
		{
			get {return isIdle;}
		}
		
        /// <summary>
		/// Returns the pump's status XML.
		/// </summary>
		public string StatusXml
		{
            get { return PumpStatusXml;}
        }
		/// <summary>
		/// Returns the pump's configuration.
		/// </summary>
		public string ConfigurationXml
		{
            get {return PumpConfig;}
        }
		/// <summary>
		/// Gets the instrument role.
		/// </summary>
		public SystemRole Role
		{
            get {return SystemRole.Primary;}
        }

		/// <summary>
		/// Returns whether an injection is running.
		/// </summary>
		public bool IsInjectionRunning
		{
			get{return isInjectionRunning;}
		}
		#endregion

		#region ICommand Methods.

		/// <summary>
		/// Runs a single command, such as "StopPump" or "Startup".
		/// </summary>
		/// <param name="commandXml">A single command.</param>
		/// <returns>True on success.</returns>
		public bool DoCommand(string commandXml)
		{
			// Despite its name, this variable holds success: true only for a handled command that
			// ran without throwing.
			bool nLastError = false;
			try
			{
				if (commandXml != null)
				{
					XmlDocument doc = new XmlDocument();
					// External entities and DTDs are not resolved while the command is parsed.
					doc.XmlResolver = null;
					doc.LoadXml(commandXml);

					XmlNode root = doc.DocumentElement;
					switch (root.Name)
					{
						case "StopPump":
							nLastError = StopPump();
							break;
						case "Startup":
						{
							sbyte[] prime = new sbyte[6];
							// Each PrimeAn element is looked up anywhere in the document, and its
							// presence alone selects that valve, whatever its content.
							prime[0] = Convert.ToSByte(root.SelectSingleNode("//PrimeA1") != null ? 1 : 0);
							prime[1] = Convert.ToSByte(root.SelectSingleNode("//PrimeA2") != null ? 1 : 0);
							prime[2] = Convert.ToSByte(root.SelectSingleNode("//PrimeA3") != null ? 1 : 0);
							prime[3] = Convert.ToSByte(root.SelectSingleNode("//PrimeA4") != null ? 1 : 0);
							prime[4] = Convert.ToSByte(root.SelectSingleNode("//PrimeA5") != null ? 1 : 0);
							prime[5] = Convert.ToSByte(root.SelectSingleNode("//PrimeA6") != null ? 1 : 0);
							sbyte[] noprime			= new sbyte[6];
							bool primeSealWash		= (root.SelectSingleNode("//PrimeSealWash") != null);
							float duration = 0;
							// The time is read with invariant culture. Without a PrimeTime element
							// the duration is 0.
							XmlNode primeTime = root.SelectSingleNode("//PrimeTime");
							if (primeTime != null)
								duration = Convert.ToSingle(primeTime.InnerText, NumberFormatInfo.InvariantInfo);
							
							// A null IDiag throws here, and the command reports false.
							serverLib.IDiag.PrimePump(duration, prime, noprime, noprime, noprime, Convert.ToSByte(primeSealWash));
							nLastError = true;
							break;
						}
						default:
							nLastError = false;
							break;
					}
				}
			}
			catch (Exception)
			{
				nLastError = false;
			}
			return nLastError;
		}

		/// <summary>
		/// Runs the named command (ICommand): its properties become the command's child elements, as DoCommand reads them
		/// (for example "Startup" with PrimeA1 and PrimeTime).
		/// </summary>
		public bool Run(string command, Property[] properties)
		{
			StringWriter sw = new StringWriter();
			XmlTextWriter xml = new XmlTextWriter(sw);
			xml.WriteStartElement(command);
			if (properties != null)
				foreach (Property p in properties)
					xml.WriteElementString(p.name, Convert.ToString(p.value, NumberFormatInfo.InvariantInfo));
			xml.WriteEndElement();
			bool ok = DoCommand(sw.ToString());
			commandResults[command] = ok.ToString();
			return ok;
		}

		/// <summary>
		/// The result of the named command's last Run ("True"/"False"), or an empty string if it never ran.
		/// </summary>
		public string GetResult(string command)
		{
			string result;
			return commandResults.TryGetValue(command, out result) ? result : string.Empty;
		}

		private System.Collections.Generic.Dictionary<string, string> commandResults = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>
		/// Runs a single command and supplies command-specific results.  No command is currently supported.
		/// </summary>
		/// <param name="commandXml">A single command.</param>
		/// <param name="resultXml">An optional XML return, where such exists.  Currently not used.</param>
		/// <returns>True on success.</returns>
		public bool DoCommand(string commandXml, out string resultXml)
		{
			bool nLastError = false;
			resultXml = "";

			try
			{
				if ((commandXml != null) && (commandXml.Length > 0))
				{
					// A bare command name is wrapped as an empty element, so "StopPump" becomes
					// "<StopPump/>". No command is handled, so the result is always false.
					if (commandXml[0] != '<')
						commandXml = string.Format("<{0}/>", commandXml);
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(commandXml);

					XmlNode root = doc.DocumentElement;
					string command = root.Name;
					switch (command)
					{
						default:
							nLastError = false;
							break;
					}
				}
			}
			catch
			{
				nLastError = false;
			}
			return nLastError;
		}

		/// <summary>
		/// Resets the NVRAM.
		/// </summary>
		public void ResetNVRam()
		{
            try
            {
                // There is no IDiag check here. A null interface throws, and the catch logs it.
                serverLib.IDiag.ResetNVRam();
            }
            catch (Exception exc)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.ResetNVRam");
            }
		}

		

		/// <summary>
		/// Returns whether the instrument is in an error state or not.
		/// </summary>
		public bool IsError
		{
			get	{return isError;}
		}
		
		#endregion

       

		
        /// <summary>
        /// Reads the pump configuration and loads it into the configuration document.
        /// </summary>
        private void GetPumpConfigAndLoadXml()
        {
            try
            {
                string configXmlCompressed;
                // The detailed configuration is preferred when the instrument supports
                // IConsoleSupport; otherwise the plain configuration is used. If iInstr is null,
                // the else branch throws and the catch logs it.
                INSTRUMENTIFCLib.IConsoleSupport cs = (iInstr as INSTRUMENTIFCLib.IConsoleSupport);
                if (cs!=null) 
                    cs.GetConfigurationDetail(out configXmlCompressed);
                else
                    iInstr.GetConfiguration(out configXmlCompressed);

                // The string is cached before it is parsed, so ConfigurationXml holds what the
                // pump returned even when LoadXml rejects it.
                PumpConfig = Decompress(configXmlCompressed);
                configXmlDoc.LoadXml(PumpConfig);
            }
            catch (Exception exc)
            {
				TraceLog.Write(TraceLevel.Error, "Exception :" + exc.Message, "RemoteISM.PumpConfig");
            }
        }

        /// <summary>
        /// Accessor trying to determine if the pump has no hardware.
        /// </summary>
        private bool PumpHasNoHardware
        {
            get
            {
                // A null iInstr reports hardware present and does not cache anything.
                if (iInstr == null)
                    return false;
                // -1 means the registry has not been read yet. The value is cached, so the key is
                // read at most once.
                if (pumpHardware == -1)
                { //never done any work before
                    // The value is set to "has hardware" before reading, so a read failure or a
                    // non-integer value also counts as hardware and is not retried.
                    pumpHardware = 1;
                    try
                    {
                        string path = string.Format(@"Software\Talrelor\Instruments\{0}\Configurations\{1}", identityInfo.InstrumentType, instConfigId);
                        using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(path, false))
                        {
                            if (rk != null)
                            {
                                int hdw = (int)rk.GetValue("Hardware", 1);
                                // Only a stored 0 marks the pump as having no hardware. A missing
                                // value defaults to 1.
                                pumpHardware = hdw == 0 ? 0 : 1;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
						TraceLog.WriteException(exc, "PumpHasNoHardware");
                    }
                }
                return pumpHardware == 0;
            }
        }


        #region Status

        /// <summary>
        /// Server status
        /// </summary>
        /// <param name="currentState">current ICS state</param>
        /// <param name="statusDetail">XML string of pump statuses.</param>
        private void BRADERELServer_OnStatusDetail(string currentState, string statusDetail)
        {
            if (statusDetail == null)
                return;
            // The raw detail is stored before parsing, so status that fails to parse is still
            // available through PumpStatusXml. It is replaced with the reparsed text only once
            // every flag below has been read.
            PumpIcsStatus     = currentState;
            PumpStatusXml = statusDetail;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(statusDetail);
                XmlNode root = doc.DocumentElement;

                //this ICS file contains the system state and function
                string root2 = identityInfo.FilenameRoot;	//ics file name without the .ics part;

                // The flags are assigned in order. A missing element throws partway through, which
                // leaves the remaining flags at their previous values.
                this.isIdle = (root["State"].InnerText == AcquityResources.GetICSEnumeration(root2, "tSystemState", "SystemStateIdle_1"));
                this.isError = (root["State"].InnerText == AcquityResources.GetICSEnumeration(root2, "tSystemState", "SystemStateError_5"));
                this.isInitializing = (root["State"].InnerText == AcquityResources.GetICSEnumeration(root2, "tSystemState", "SystemStateInitializing_0")); 
                this.isExclusive = (root["IsExclusive"].InnerText == "true");
                // An injection counts as running only when the state is Running and the function
                // is Inject together.
                this.isInjectionRunning = (root["State"].InnerText == AcquityResources.GetICSEnumeration(root2, "tSystemState", "SystemStateRunning_4")) && (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionInject_1001"));
                // System preparation is reported as priming, as well as Prime itself.
                this.isPriming = (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionPrime_1002")) || (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionSysPrep_1006"));
				this.isSealWashPumpPriming = (root["SealWashPumpState"].InnerText == AcquityResources.GetICSEnumeration(root2, "tSealWashPumpState", "SealWashPumpStatePriming_2"));

                //only let the user abort prime, plunger wash, equilibration and automatic prime
                this.isInterruptableFunction = (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionPrime_1002") || (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionWashPlungers_1008"))
                                             || (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionEquilibration_1009") || (root["Function"].InnerText == AcquityResources.GetICSEnumeration(root2, "tFunction", "FunctionAutomaticPrime_1010"))));

                PumpStatusXml = doc.OuterXml;
            }
            catch (Exception ee)
            {
			    TraceLog.WriteException(ee, "RemoteISM.BRADERELServer_OnStatusDetail");
            }
        }
        #endregion
        #region ICommHost Methods

        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        {
            get
            {
                // This pump never exposes an autosampler interface.
                return null;
            }
        }
        public INSTRUMENTIFCLib.IDetector DetectorInterface
        {
            get
            {
                // The result is null when the instrument does not implement the requested
                // interface.
                return iInstr as INSTRUMENTIFCLib.IDetector;
            }
        }
        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        {
            get
            {
                return iInstr as INSTRUMENTIFCLib.IInstrument2;
            }
        }
        public string ShortName
        {
            get
            {
                return identityInfo.InstrumentType;
            }
        }
        public string RootXmlElement
        {
            get
            {
                return identityInfo.RootElement("Method");
            }
        }
        public string ProgID
        {
            get
            {
                return identityInfo.EditorExtName;
            }
        }
        #endregion

        #region IMobilePhaseSource
        public void FlowRate(bool on)
        {
            string functions = string.Empty;
            if (on)
            {
                functions = "<Functions><Pump><ID>DHCP</ID><Flow>On</Flow></Pump></Functions>";
            }
            else
            {
                functions = "<Functions><Pump><ID>DHCP</ID><Flow>Off</Flow></Pump></Functions>";
            }
            // A null iInstr throws to the caller.
            this.iInstr.RunFunctions(functions);
        }
        public bool IsFlowing
        {
            get
            {
                float flow = 0;
                float pressure = 0;
                // The cached field is used directly, so the pump is never queried here. Parse
                // errors propagate to the caller.
                if (string.IsNullOrEmpty(this.pumpStatusXml) == false)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(this.pumpStatusXml);
                    XmlNode root = xmlDoc.DocumentElement;
                    string strFlow = root["Flow"].InnerText;
                    string strPressure = root["Pressure"].InnerText;

                    flow = Convert.ToSingle(strFlow, NumberFormatInfo.InvariantInfo);
                    pressure = Convert.ToSingle(strPressure, NumberFormatInfo.InvariantInfo);
                }
                // The pump counts as flowing with any positive flow, or with a pressure of 500 or
                // more. For example, a flow of 0 and a pressure of 600 gives true.
                return flow > 0 || pressure >= 500;
            }
        }
        public float Rate
        {
            get
            {
                float flow = 0;
                if (string.IsNullOrEmpty(this.pumpStatusXml) == false)
                {
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(this.pumpStatusXml);
                        XmlNode root = xmlDoc.DocumentElement;
                        string strFlow = root["Flow"].InnerText;
                        flow = Convert.ToSingle(strFlow, NumberFormatInfo.InvariantInfo);
                    }
                    catch(Exception){}
                }
                return flow;
            }
        }
        public void StopFlow()
        {
            this.StopPump();
        }
        public bool IsPrimaryFlow
        {
            get { return this.isPrimaryFlow; }
            set
            {
                // SetRole is sent only when the value changes, but the PrimaryFlow property is
                // sent on every set.
                if (this.isPrimaryFlow != value)
                    this.SetRole(value ? ServerLibEnum.ISM_ROLES.ISM_ROLE_PRIMARY : ServerLibEnum.ISM_ROLES.ISM_ROLE_SECONDARY);
                this.isPrimaryFlow = value;
                this.SetProperty(new Property("PrimaryFlow", value));
            }
        }
        /// <summary>
        /// Gets or sets the flow, composition and solvent selection valve positions.
        /// </summary>
        public string FlowXml
        {
            get
            {
                string flowXml = null;
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(this.StatusXml);
                    XmlNode root = xmlDoc.DocumentElement;
                    flowXml = "<ISMFlow>";
                    // All nine elements must be present; any missing one makes the getter return
                    // null.
                    flowXml += root["Flow"].OuterXml;
                    flowXml += root["CompositionA"].OuterXml;
                    flowXml += root["CompositionB"].OuterXml;
                    flowXml += root["CompositionC"].OuterXml;
                    flowXml += root["CompositionD"].OuterXml;
                    flowXml += root["SolventSelectionValveAPosition"].OuterXml;
                    flowXml += root["SolventSelectionValveBPosition"].OuterXml;
                    flowXml += root["SolventSelectionValveCPosition"].OuterXml;
                    flowXml += root["SolventSelectionValveDPosition"].OuterXml;
                    flowXml += "</ISMFlow>";
                }
                catch (Exception)
                {
                    flowXml = null;
                }
                return flowXml;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(value);
                        XmlNode root = xmlDoc.DocumentElement;
                        float flow   = Convert.ToSingle(root["Flow"].InnerText, NumberFormatInfo.InvariantInfo);
                        float compA  = Convert.ToSingle(root["CompositionA"].InnerText, NumberFormatInfo.InvariantInfo);
                        float compB  = Convert.ToSingle(root["CompositionB"].InnerText, NumberFormatInfo.InvariantInfo);
                        float compC  = Convert.ToSingle(root["CompositionC"].InnerText, NumberFormatInfo.InvariantInfo);
                        float compD  = Convert.ToSingle(root["CompositionD"].InnerText, NumberFormatInfo.InvariantInfo);
                        // The valve positions are parsed with the current culture, and before
                        // SetFlow. A bad position therefore stops the flow from being sent as
                        // well.
                        int selValvA = Convert.ToInt32(root["SolventSelectionValveAPosition"].InnerText);
                        int selValvB = Convert.ToInt32(root["SolventSelectionValveBPosition"].InnerText);
                        int selValvC = Convert.ToInt32(root["SolventSelectionValveCPosition"].InnerText);
                        int selValvD = Convert.ToInt32(root["SolventSelectionValveDPosition"].InnerText);
                        // This uses the stored pressure limit and ramp rate. The valves are set
                        // only after the flow.
                        this.SetFlow(
                                flow, 
                                compA, compB, compC, compD);
                        this.SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_A, selValvA);
                        this.SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_B, selValvB);
                        this.SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_C, selValvC);
                        this.SetSolventSelectionValvePosition(ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_D, selValvD);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public float[] Composition
        {
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                // There is no catch here. Missing or unparseable status throws to the caller.
                xmlDoc.LoadXml(StatusXml);
                XmlNode root = xmlDoc.DocumentElement;
                float[] composition = new float[4];
                composition[0]  = Convert.ToSingle(root["CompositionA"].InnerText, NumberFormatInfo.InvariantInfo);
                composition[1]  = Convert.ToSingle(root["CompositionB"].InnerText, NumberFormatInfo.InvariantInfo);
                composition[2]  = Convert.ToSingle(root["CompositionC"].InnerText, NumberFormatInfo.InvariantInfo);
                composition[3]  = Convert.ToSingle(root["CompositionD"].InnerText, NumberFormatInfo.InvariantInfo);
                return composition;
            }
        }

        public IMobilePhase InitialFlowFromMethod(string methodXml)
        {
            return new ISMMethod(methodXml, this.instConfigId);
        }
        #endregion
        #region ILeakDetect Methods
        public LeakDetectorState State(int index)
        {
            // The index is ignored. Text that matches none of the resolved names reads as
            // NotPresent.
            LeakDetectorState stateFlag = LeakDetectorState.NotPresent;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.PumpStatusXml);
            XmlElement root = xmlDoc.DocumentElement;

            string leakDetector = root["LeakSensorState"].InnerText;
            
            if      (leakDetector == this.leakDetectorLeak)       stateFlag = LeakDetectorState.Leak;
            else if (leakDetector == this.leakDetectorNoLeak)     stateFlag = LeakDetectorState.NoLeak;
            else if (leakDetector == this.leakDetectorNotPresent) stateFlag = LeakDetectorState.NotPresent;
            else if (leakDetector == this.leakDetectorHWNotSupported) stateFlag = LeakDetectorState.NotSupported;
            
            return stateFlag;

        }

        public LeakDetectorConfig Config(int index)
        {
            // The index is ignored. Unrecognised text reads as Disabled.
            LeakDetectorConfig configFlag = ElveZa.Remote.LeakDetectorConfig.Disabled;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.PumpStatusXml);
            XmlElement root = xmlDoc.DocumentElement;

            string leakDetector = root["LeakSensorConfiguration"].InnerText;
            if      (leakDetector == this.leakDetectorDisabled) configFlag = LeakDetectorConfig.Disabled;
            else if (leakDetector == this.leakDetectorEnabled)  configFlag = LeakDetectorConfig.Enabled;

            return configFlag;
        }

        public void EnableConfig(bool enable, int index)
        {
            // The flag is sent as 1 or 0, together with the sensor index.
            this.serverLib.IDiag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
        }
        #endregion

        #region IProperty methods
        public void SetProperty(Property p)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xml = new XmlTextWriter(sw);
            xml.WriteStartElement("SetProperty");
            xml.WriteStartElement("Property");
            xml.WriteAttributeString("name", p.name);
            // A null value throws here, before anything is sent.
            Type type = p.value.GetType();
            string val = "";
            switch (type.ToString())
            {
                case "System.Boolean":
                    // Booleans are written in lowercase, matching the "true" checks used when
                    // status is read.
                    val = (bool)p.value == true ? "true" : "false";
                    break;
                case "System.Single":
                    // This builds "{0:Fn}". For example, a precision of 2 formats 1.5 as "1.50"
                    // with invariant culture.
                    string format = string.Format("{{0:F{0}}}", p.precision);
                    val = string.Format(NumberFormatInfo.InvariantInfo, format, (float)p.value);
                    break;
                case "System.Int32":
                    val = p.value.ToString();
                    break;
                case "System.String":
                default:
                    val = p.value.ToString();
                    break;

            }
            xml.WriteValue(val);
            xml.WriteEndElement(); //Property
            xml.WriteEndElement(); //SetProperty

            // No XML declaration is written, so the result is just the bare element. For example:
            // <SetProperty><Property name="PrimaryFlow">true</Property></SetProperty>.
            string xmlString = sw.ToString();
            this.serverLib.IInstr3.SetProperty(xmlString);
        }

        public void SetPropertyGroup(string groupName, Property[] properties)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xml = new XmlTextWriter(sw);
            xml.WriteStartElement("SetProperty");
            xml.WriteAttributeString("group", groupName);
            // Reading RoleID may apply the role lazily.
            xml.WriteAttributeString("role", this.RoleID);
            foreach (Property p in properties)
            {
                xml.WriteStartElement("Property");
                xml.WriteAttributeString("name", p.name);
                Type type = p.value.GetType();
                string val = "";
                switch (type.ToString())
                {
                    case "System.Boolean":
                        val = (bool)p.value == true ? "true" : "false";
                        break;
                    case "System.Single":
                        string format = string.Format("{{0:F{0}}}", p.precision);
                        val = string.Format(NumberFormatInfo.InvariantInfo, format, (float)p.value);
                        break;
                    case "System.Int32":
                        val = p.value.ToString();
                        break;
                    case "System.String":
                    default:
                        val = p.value.ToString();
                        break;

                }
                xml.WriteValue(val);
                xml.WriteEndElement(); //Property
            }
            xml.WriteEndElement(); //SetProperty

            string xmlString = sw.ToString();
            this.serverLib.IInstr3.SetProperty(xmlString);
        }
        #endregion

    }
}
