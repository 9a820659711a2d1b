/*
 * Exposes one detector instrument, reached through the server library held in serverLib, as a
 * remotable object whose status is both polled and pushed. Initialize identifies the instrument,
 * registers it with the shared status collator and subscribes to its detailed status events. After
 * that, the event handler and the RIStatusXml getter both parse status XML into the same boolean
 * flags that the Is* properties read. Configuration XML is fetched lazily and cached until a reset
 * marks it stale. Diagnostic calls are forwarded to serverLib.IDiag, and most of them log failures
 * instead of throwing. Role properties build a role id such as RI or RI-2 from a role number.
 */
namespace ElveZa
{
	using System;
	using System.Diagnostics;
	using System.Xml;

	using INSTRUMENTIFCLib;

	using ElveZa.Remote;

	/// <summary>
	/// Inheriting MarshalByRefObject means remote clients get a proxy to this single instance
	/// instead of a copy. Every interface it implements reads the same shared fields declared at
	/// the end of the class.
	/// </summary>
	public class RemoteCoreRI : MarshalByRefObject, IRemoteRI, IInstrumentBase2, IInstrumentBase, IInstrumentInterfaces, IEditorManager, ILeakDetector
	{
		public RemoteCoreRI()
		{
		}

		/// <summary>
		/// Returning null gives the remoting lease an unlimited lifetime. The lease manager then
		/// never disconnects this object while clients hold proxies to it, however long they stay
		/// idle.
		/// </summary>
		public override object InitializeLifetimeService() 
		{ 
			return null; // live for ever               
		} 										

		/// <summary>
		/// Does its work only once per instance and only for a non-empty id, because the
		/// isRIInitialized guard turns later calls into no-ops apart from overwriting riID.
		/// serverLib must already be assigned. A null serverLib throws inside the try, the error is
		/// only logged, and the instance stays uninitialized.
		/// </summary>
		protected void Initialize(object temp, string id)
		{
			// riID is stored even when the rest of initialization is skipped, so RIName,
			// SerialNumber and InstrumentType always reflect the latest id.
			riID = id;
			try
			{
                if (riID != "" && !isRIInitialized)
                {
                    iRIInstr = serverLib.IInstr;
                    iRIDetector = serverLib.IDetector;
                    iRIInstr.Identify(riID, -1);
                    // Registers the id with the shared collator and wires its pushed status to
                    // RIServer_OnStatusDetail. This keeps the flags current between polls.
                    ChannelBuffer chan = StatusCollator.TheCollator.AddInstrument(riID);
                    chan.DetailedStatusArrived +=new ChannelBuffer.DetailedStatusEventHandler(RIServer_OnStatusDetail);
                    // The flag is set before the leak resources load. If loading them fails, the
                    // failure is logged and initialization is not retried.
                    isRIInitialized = true;

					// The leak detector strings load only for a valid identity that reports a leak
					// detector. Otherwise they stay null, and State and Config return their
					// defaults.
					if (identityInfo != null && identityInfo.IsValid)
					{
						// icsName is the key that every later GetICSEnumeration lookup in this
						// class uses.
						icsName = identityInfo.FilenameRoot;
						if (identityInfo.HasLeakDetector)
						{
							// get leak detect resources from <AnalyticalInstrument_resx.xml>
							leakDetectorLeak = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorState", "LeakDetectorState_1");
							leakDetectorNoLeak = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorState", "LeakDetectorState_2");
							leakDetectorNotPresent = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorState", "LeakDetectorState_3");
							leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorState", "LeakDetectorState_4");
							leakDetectorDisabled = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorConfig", "LeakDetectorConfig_1");
							leakDetectorEnabled = AcquityResources.GetICSEnumeration(
								icsName, "tLeakDetectorConfig", "LeakDetectorConfig_2");
						}
					}
				}
			}
			catch (Exception e)
			{
				// Failures are logged and swallowed, so the caller continues with a possibly
				// partly initialized object.
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI()");
			}
		}


		/// <summary>
		/// granted carries the instrument's answer. It stays 0 when no instrument interface was
		/// obtained. The requester is always named Console.
		/// </summary>
		public void RequestExclusive(out sbyte granted)
		{
			granted = 0;
            if (iRIInstr != null)
            {
                iRIInstr.RequestExclusive("Console", out granted);
            }
		}
		/// <summary>
		/// Does nothing until Initialize has obtained the instrument interface.
		/// </summary>
		public void ReleaseExclusive()
		{
            if (iRIInstr != null)
            {
                iRIInstr.ReleaseExclusive();
            }
		}
		/// <summary>
		/// Returns an empty string when the diagnostics interface is missing or the call throws. It
		/// never throws itself.
		/// </summary>
		public string GetContext()
		{
			string context = string.Empty;
			try
			{
                if (serverLib.IDiag != null)
				    context = serverLib.IDiag.GetContext();
			}
            catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.GetContext");
			}

			return context;
		}
		/// <summary>
		/// Does nothing. Status is refreshed instead by the RIStatusXml getter and by the pushed
		/// status handler.
		/// </summary>
		public void UpdateStatus()
		{
		}
		/// <summary>
		/// There is no try/catch here, so a failure propagates to the caller. Whenever the method
		/// returns normally, it returns true.
		/// </summary>
		public bool SetSerialNumber(string serialNumber)
		{
			serverLib.IDiag.SetSerialNumber(serialNumber);
			return true;
		}
		public void VisualID(int seconds)
		{
			try
			{
				serverLib.IDiag.VisualID(seconds);
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.VisualID");
			}
		}
		public void CancelAutoZero()
		{
			try
			{
				serverLib.IDiag.CancelAutoZero();
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.CancelAutoZero");
			}
		}
		/// <summary>
		/// RIName and Name both return the id passed to Initialize, and null before that.
		/// </summary>
		public string RIName
		{
			get
			{
				return riID;
			}
		}
        public string Name
        {
            get
            {
                return riID;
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
		/// <summary>
		/// Reads SerialNumber from the cached configuration XML. If that value is missing, empty or
		/// unparsable, it falls back to the text after the first '#' in riID, so ABC#1234 gives
		/// 1234. A '#' at position 0 is ignored and the result stays empty.
		/// </summary>
		public string SerialNumber
		{
			get
			{
				string serialNumber = "";
				try
				{
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(RIConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					serialNumber = configRoot["SerialNumber"].InnerText;
				}
				catch (Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SerialNumber");
				}
				
				if( serialNumber.Length == 0 )
				{
					int index = riID.IndexOf('#');
					if (index > 0)
						serialNumber = riID.Substring(index + 1);
				}
				
				return serialNumber;
			}
        }
		/// <summary>
		/// Returns an empty string when the configuration cannot be fetched or has no
		/// FirmwareVersion element. The failure is logged.
		/// </summary>
		public string SoftwareVersion
		{
			get
			{
				string version = "";
				try
				{
					XmlDocument configDoc = new XmlDocument();
					configDoc.LoadXml(RIConfig);
					XmlNode configRoot = configDoc.DocumentElement;
					version = configRoot["FirmwareVersion"].InnerText;
				}
				catch (Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SoftwareVersion");
				}
				return version;
			}
		}
		/// <summary>
		/// Returns the text before the first '#' of the id, so ABC#1234 gives ABC. Returns null
		/// when there is no '#' or it is the first character.
		/// </summary>
		public string InstrumentType
		{
			get
			{
				int pos = riID.IndexOf('#');
				if (pos > 0)
					return riID.Substring(0, pos);
				else
					return null;
			}
		}
		public int Rank 
		{
			get { return rank; }
			set { rank = value; }
		}
		/// <summary>
		/// Unpacks a string whose UTF-16 code units each carry two single-byte characters. The
		/// little-endian Unicode bytes are reread as ASCII, one character per byte, so the output
		/// is twice as long as the input: 3 units become 6 bytes and 6 characters. Both length
		/// checks enforce that 2:1 ratio. Errors are logged, not thrown, and the caller gets
		/// whatever was assigned so far, possibly the empty string.
		/// </summary>
		private string Decompress(string compressedString)
		{
			//Decompress the stream back to display the xml
			// Convert from unicode string to byte array
			string decompressedString = "";
			try
			{
				int byteCount = compressedString.Length * 2;
				System.Text.Encoding ascii = System.Text.Encoding.Unicode;
				byte[] compressedStream = ascii.GetBytes(compressedString);
				Exception exception = new Exception("Byte count mismatch");
				if (compressedStream.Length != byteCount)
					throw exception;
				// Convert from byte array back to ascii string
				System.Text.ASCIIEncoding embededFlows = new System.Text.ASCIIEncoding();
				// ASCII decoding turns any byte above 0x7F into '?', which still keeps one
				// character per byte.
				decompressedString = embededFlows.GetString(compressedStream, 0, compressedStream.Length);
				// if the string length is same then len is still twice
				if (decompressedString.Length != byteCount)
					throw exception;
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "Decompress()");
			}
			return decompressedString;
		}
		/// <summary>
		/// Fetches the configuration once and caches it. ResetRI and ResetNVRam set
		/// configRescanNeeded so that the next read fetches again. Nothing is caught here, so a
		/// null instrument interface or a failing GetConfiguration throws to the caller, and the
		/// flag stays true for a retry.
		/// </summary>
		public string RIConfig
		{
			get
			{
				if (configRescanNeeded)
				{
					string compressedString = "";
					this.iRIInstr.GetConfiguration(out compressedString);
					cachedConfigXml = Decompress(compressedString);
 					configRescanNeeded = false;
				}
				return cachedConfigXml;
			}
		}
		/// <summary>
		/// Polls the instrument, refreshes riIcsStatus, isOnLine and the state flags, and returns
		/// the raw status XML. If the poll throws, the previously stored XML is returned. If only
		/// the parsing fails, the new XML is returned and the flags keep their old values. Unlike
		/// the pushed handler, this path never updates isError.
		/// </summary>
		public virtual string RIStatusXml
		{
			get
			{
				try
				{
					sbyte pbIdle;
					_InstrStatus instrStatus;
					iRIInstr.GetStatusDetail(out instrStatus, out pbIdle, out riStatusXml);
					riIcsStatus = instrStatus.ToString();
					// Any status other than the not-found value counts as online.
					isOnLine = (riIcsStatus != "InstrStatus_NOTFOUND");
					string statusXml = riStatusXml;
				
					XmlDocument statusDoc = new XmlDocument();
					statusDoc.LoadXml(statusXml);
					XmlNode statusRoot = statusDoc.DocumentElement;
					// Each flag compares the State or Function text with this instrument's ICS
					// enumeration string. Purging and injection running each need the running
					// state together with their own function value.
					if (identityInfo != null && identityInfo.IsValid)
					{
						isIdle = statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1")? true : false;
						isInitializing = statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0")? true : false;
						isExclusive = statusRoot["IsExclusive"].InnerText == "true"? true : false;
						isInjectionRunning = statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && statusRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_RunningFunction_1005") ? true : false;
						isPurging = statusRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && statusRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Purge_1004") ? true : false;
					}
				}
				catch (Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.RIStatusXml");
				}
				return riStatusXml;
			}
			// Stores the XML without parsing it. The pushed status handler uses this setter so
			// that it does not trigger a poll.
			set
			{
				this.riStatusXml = value;
			}
		}
		public string RIIcsStatus
		{
			get
			{
				return this.riIcsStatus;
			}
			set
			{
				this.riIcsStatus = value;
			}
		}
		/// <summary>
		/// Logs through WriteException instead of Write. No result is reported to the caller.
		/// </summary>
		public void Autozero()
		{
			try
			{
				serverLib.IDiag.Autozero();
			}
			catch (Exception exception)
			{
				TraceLog.WriteException(exception,"Error in RemoteRI.Autozero");
			}
		}
		/// <summary>
		/// Reports only whether starting the test threw. The results are read separately through
		/// GetNoiseTestResults.
		/// </summary>
		public bool PerformNoiseTest()
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.PerformNoiseTest();
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.PerformNoiseTest");
				flag = false;
			}
			return flag;
		}
		/// <summary>
		/// resultsXml is set to null when the call throws, so a false return always comes with a
		/// null result.
		/// </summary>
		public bool GetNoiseTestResults(out string resultsXml)
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.GetNoiseTestResults(out resultsXml);
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.GetNoiseTestResults");
				resultsXml = null;
				flag = false;
			}
			return flag;
		}
		/// <summary>
		/// Follows the same pattern as PerformNoiseTest and is paired with GetDriftTestResults.
		/// </summary>
		public bool PerformDriftTest()
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.PerformDriftTest();
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.PerformDriftTest");
				flag = false;
			}
			return flag;
		}
		public bool GetDriftTestResults(out string resultsXml)
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.GetDriftTestResults(out resultsXml);
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.GetDriftTestResults");
				resultsXml = null;
				flag = false;
			}
			return flag;
		}
		public bool OptimizeLamp()
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.OptimizeLamp();
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.OptimizeLamp");
				flag = false;
			}
			return flag;
		}
		public bool GetOptimizeLampResults(out string resultsXml)
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.GetOptimizeLampResults(out resultsXml);
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.GetOptimizeLampResults");
				resultsXml = null;
				flag = false;
			}
			return flag;
		}
		/// <summary>
		/// Convert.ToSByte maps true to 1 and false to 0, the flag form the diagnostics interface
		/// takes. The other bool setters below use the same conversion.
		/// </summary>
		public void EnableLeakDetector(bool enable)
		{
			try
			{
			    serverLib.IDiag.EnableLeakDetector(System.Convert.ToSByte(enable));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.EnableLeakDetector");
			}
		}
		/// <summary>
		/// Passes the default value of _InstrStopType as the stop kind. Failures are logged.
		/// </summary>
		public void AbortRI()
		{
			try
			{
				iRIInstr.Stop(default(_InstrStopType));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.AbortRI");
			}

		}
		/// <summary>
		/// configRescanNeeded is set only when the reset call succeeds, so the next RIConfig read
		/// refetches configuration the reset may have changed.
		/// </summary>
		public void ResetRI()
		{
			try
			{
			    serverLib.IDiag.ResetInstrument();
				configRescanNeeded = true;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.ResetRI");
			}
		}
		public void ResetInstrument()
		{
			// same as ResetRI, but must support both names since both
			// appear in IRemoteRI, use different names because they
			// are invoked at Different times
			this.ResetRI();
		}
		/// <summary>
		/// Both outputs start as null. If a returned array is not a float[], the cast throws and
		/// false is returned; wavelength may already be set when only the absorbance cast fails.
		/// </summary>
		public bool GetScanData(out float[] wavelength, out float[] absorbance)
		{
			wavelength = null;
			absorbance = null;
			bool res = true;
			try
			{
				Array wav, abs;			
				serverLib.IDiag.GetScanData (out wav, out abs);
				wavelength = (float[])wav;
				absorbance = (float[])abs;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetScanData");
				res = false;
			}
			return res;
		}
		public bool GetDiagnosticData(out string resultsXml)
		{
			bool flag = true;
			try
			{
				serverLib.IDiag.GetDiagnosticData(out resultsXml);
			}
			catch (Exception exception)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + exception.Message, "RemoteRI.GetDiagnosticData");
				resultsXml = null;
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Alias of GetDiagnosticData.
		/// </summary>
		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			return GetDiagnosticData (out resultsXml);
		}

		public void SetSwitchState(bool bOn)
		{
			try
			{
			    serverLib.IDiag.SetSwitchState(System.Convert.ToSByte(bOn));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetSwitchState");
			}
		}
		/// <summary>
		/// Marks the configuration stale on success, as ResetRI does.
		/// </summary>
		public void ResetNVRam()
		{
			try
			{
			    serverLib.IDiag.ResetNVRam();
				configRescanNeeded = true;
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.ResetNVRam");
			}
		}
		/// <summary>
		/// Handles only the Startup and SysPrep roots. For Startup, each non-empty temperature
		/// element is parsed with the current culture and sent with an on flag that is 1 only for a
		/// positive value, so 35 sends on=1 with 35 and 0 sends on=0 with 0. SysPrep is accepted
		/// with no action, and any other root returns false. Malformed XML, a missing element or an
		/// unparsable number throws to the caller.
		/// </summary>
		public bool DoCommand(string commandXml)
		{
			// Now check if startup command and handle it there itself
			XmlDocument commandDoc = new XmlDocument();
			commandDoc.LoadXml(commandXml);
			XmlNode commandRoot = commandDoc.DocumentElement;
			if (commandRoot.Name == "Startup")
			{
				float temperature;
				sbyte on;
				if (string.IsNullOrEmpty(commandRoot["FlowCellTemperature"].InnerText) == false)
				{
					temperature = System.Convert.ToSingle(commandRoot["FlowCellTemperature"].InnerText);
					on = (sbyte)(temperature > 0 ? 1 : 0);
					serverLib.IDiag.SetFlowCellTemp(on, temperature);
				}
				if (string.IsNullOrEmpty(commandRoot["ExtColumnTemperature"].InnerText) == false)
				{
					temperature = System.Convert.ToSingle(commandRoot["ExtColumnTemperature"].InnerText);
					on = (sbyte)(temperature > 0 ? 1 : 0);
					serverLib.IDiag.SetExtColumnTemp(on, temperature);
				}
				return true;
			}
			else if (commandRoot.Name == "SysPrep")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Always returns false with an empty result, whatever the command.
		/// </summary>
		public bool DoCommand(string commandXml, out string resultXml)
		{
			resultXml= ""; 
			return false;
		}

		/// <summary>
		/// Returns true only when the diagnostics interface exists and the call does not throw.
		/// </summary>
		public bool SetClockTime(uint time)
		{
			bool f = false;
			try
			{
                if (!(serverLib.IDiag is null))
                {
                    serverLib.IDiag.SetClockTime(time);
                    f = true;
                }
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetClockTime");
			}
			return f;
		}

		/// <summary>
		/// Unlike the Startup command, the on flag here comes from the caller and is independent of
		/// temp.
		/// </summary>
		public void SetFlowCellTemp(bool on, float temp)
		{
			try
			{
				serverLib.IDiag.SetFlowCellTemp(System.Convert.ToSByte (on), temp);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetFlowCellTemp");
			}
		}

		public void StartPurge(float duration)
		{
			try
			{
				serverLib.IDiag.StartPurge(duration);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.StartPurge");
			}
		}

		public void StopPurge()
		{
			try
			{
				serverLib.IDiag.StopPurge();
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.StopPurge");
			}
		}

		public void SetPurgeValve(bool on)
		{
			try
			{
				serverLib.IDiag.SetPurgeValve(System.Convert.ToSByte(on));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetPurgeValve");
			}
		}

		public void SetRecycleValve(bool on)
		{
			try
			{ 
				serverLib.IDiag.SetRecycleValve(System.Convert.ToSByte(on));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetRecycleValve");
			}
		}

		public void SetLampOpticsAdjustPotPosition(float potPosition)
		{
			try
			{ 
				serverLib.IDiag.SetLampOpticsAdjustPotPosition(potPosition);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetLampOpticsAdjustPotPosition");
			}
		}

		/// <summary>
		/// potPosition is 0 when the call fails, because the local default is copied out in every
		/// case.
		/// </summary>
		public void GetLampOpticsAdjustPotPosition(out float potPosition)
		{
			float myPotPosition = 0;
			try
			{ 
				serverLib.IDiag.GetLampOpticsAdjustPotPosition(out myPotPosition);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetLampOpticsAdjustPotPosition");
			}

			potPosition = myPotPosition;
		}

		/// <summary>
		/// Both outputs are 0 on failure, for the same reason.
		/// </summary>
		public void GetOptimizeLampParameters(out int lampType, out float energy)
		{
			int myLampType = 0;
			float myEnergy = 0;
			try
			{ 
				serverLib.IDiag.GetOptimizeLampParameters(out myLampType, out myEnergy);
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.GetOptimizeLampParameters");
			}

			lampType = myLampType;
			energy = myEnergy;;
		}

		public void SetPolarity(bool positive)
		{
			try
			{ 
				serverLib.IDiag.SetPolarity(System.Convert.ToSByte(positive));
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.SetPolarity");
			}
		}

		/// <summary>
		/// These are fixed limits from the field initializers, and nothing in this class changes
		/// them.
		/// </summary>
		public float MinFlowCellTemperature
		{
			get { return minFlowCellTemperature; }
		}
	
		public float MaxFlowCellTemperature
		{
			get { return maxFlowCellTemperature; }
		}

		/// <summary>
		/// Each call polls the instrument through RIStatusXml, then maps the LeakDetectorState text
		/// onto the enum by comparing it with the strings loaded in Initialize. Unmatched text
		/// gives LeakDetector_NotPresent, and when those strings were never loaded every value is
		/// unmatched. Parse errors and a missing element throw, because nothing is caught.
		/// </summary>
		public LeakDetectorState State(int index)
		{
			LeakDetectorState state = LeakDetectorState.LeakDetector_NotPresent;
            XmlDocument statusDoc = new XmlDocument();
            statusDoc.LoadXml(RIStatusXml);
            XmlElement statusRoot = statusDoc.DocumentElement;
            string leakState = statusRoot["LeakDetectorState"].InnerText;
            if (leakState == leakDetectorLeak) 
                state = LeakDetectorState.LeakDetected;
			else if (leakState == leakDetectorNoLeak) 
                state = LeakDetectorState.NoLeak;
			else if (leakState == leakDetectorNotPresent) 
                state = LeakDetectorState.LeakDetector_NotPresent;
			else if (leakState == leakDetectorHWNotSupported) 
                state = LeakDetectorState.LeakDetector_HWNotSupported;
			return state;
		}
		/// <summary>
		/// Uses the same approach for LeakDetectorConfig. Unmatched text gives Disabled.
		/// </summary>
		public LeakDetectorConfig Config(int index) 
		{
			LeakDetectorConfig config = LeakDetectorConfig.Disabled;
            XmlDocument statusDoc = new XmlDocument();
            statusDoc.LoadXml(RIStatusXml);
            XmlElement statusRoot = statusDoc.DocumentElement;
            string leakConfig = statusRoot["LeakDetectorConfig"].InnerText;
            if (leakConfig == leakDetectorDisabled)
                config = LeakDetectorConfig.Disabled;
			else if (leakConfig == leakDetectorEnabled) 
                config = LeakDetectorConfig.Enabled;
			return config;
		}
		/// <summary>
		/// Does nothing unless the identity is valid and reports a leak detector. Exceptions from
		/// the call propagate.
		/// </summary>
		public virtual void EnableConfig(bool enable, int index)
		{
            if (identityInfo != null && identityInfo.IsValid)
			{
				if (identityInfo.HasLeakDetector)
					serverLib.IDiag.SetLeakDetectConfig(System.Convert.ToSByte(enable), index);
			}
		}
		
		public bool IsOnLine 
		{
			get {return isOnLine;}
		}
		public bool IsExclusive 
		{
			get {return isExclusive;}
		}
		/// <summary>
		/// Available means online, not held exclusively and not initializing. All three values come
		/// from the last polled or pushed status.
		/// </summary>
		public bool IsAvailable
		{
			get {return isOnLine && !isExclusive && !isInitializing;}
		}
		public bool IsIdle
		{
			get {return isIdle;}
		}
		public bool IsError
		{
			get {return isError;}
		}
		public bool IsPurging
		{
			get {return isPurging;}
		}
		public string StatusXml
		{
			get {return RIStatusXml;}
		}
		public string ConfigurationXml
		{
			get {return RIConfig;}
		}
		public SystemRole Role 
		{
			get { return SystemRole.Detector;}
		}
		public bool IsInjectionRunning
		{
			get {return isInjectionRunning;}
		}
		/// <summary>
		/// Handles the collator's pushed status and is subscribed in Initialize. A null detail is
		/// ignored. The status string and XML are stored first, so they update even if parsing
		/// fails. The flags are then recomputed from the same enumeration strings the getter uses,
		/// including isError, which only this path sets, and riRoot keeps the parsed root.
		/// </summary>
		private void RIServer_OnStatusDetail(string currentState, string statusDetail)
		{
			if (statusDetail == null)
				return;

			// Current state is something that is sent by RIServer.
			// It indicates the type of message that was send UP from RI Server.
			// In this upcoming code, I will be trying to parse the message.
			// The message is XML and am getting it as string unparsed fromthe  RIServer

			RIIcsStatus = currentState;
			isOnLine = (riIcsStatus != "InstrStatus_NOTFOUND");
			// Uses the setter, which only stores the value. Reading the property instead would
			// poll the instrument.
			RIStatusXml = statusDetail;
			try
			{
				XmlDocument statusDoc = new XmlDocument();
				statusDoc.LoadXml(statusDetail);
				riRoot = statusDoc.DocumentElement;
				if (identityInfo != null && identityInfo.IsValid)
				{
					isIdle = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateIdle_1")? true : false;
					isError = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateError_5")? true : false;
					isInitializing = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateInitializing_0")? true : false;
					isExclusive = riRoot["IsExclusive"].InnerText == "true"? true : false;
					isInjectionRunning = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && riRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_RunningFunction_1005") ? true : false;
					isPurging = riRoot["State"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tSystemState", "SystemStateRunning_4") && riRoot["Function"].InnerText == AcquityResources.GetICSEnumeration(icsName, "tFunction", "Fid_Purge_1004") ? true : false;
				}
			}
			catch (Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemoteRI.RIServer_OnStatusDetail");
			}
		}
        /// <summary>
        /// Always null, because this object exposes no autosampler.
        /// </summary>
        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        { get { return null; } }
        /// <summary>
        /// The as casts return null when the instrument object lacks that interface, and also
        /// before Initialize.
        /// </summary>
        public IDetector DetectorInterface
        { get {return iRIInstr as IDetector; } }
        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        { get {return iRIInstr as IInstrument2; } }

		public string ProgID
		{ 
			get { if (identityInfo != null && identityInfo.IsValid) return identityInfo.EditorExtName; else return string.Empty; } 
		} 
		/// <summary>
		/// Builds FilenameRoot followed by Method, so Foo gives FooMethod. Format ignores the extra
		/// null argument.
		/// </summary>
		public string RootXmlElement
		{ 
			get { if (identityInfo != null && identityInfo.IsValid) return string.Format("{0}Method", identityInfo.FilenameRoot, null); else return string.Empty; } 
		}
        public string ShortName
        {
            get { if (identityInfo != null && identityInfo.IsValid) return identityInfo.InstrumentType; else return string.Empty; }
        }
		/// <summary>
		/// When no role id is set, derives one from RoleIndex. Index 0 calls ApplyRole(1) and gives
		/// RI; index 2 calls ApplyRole(3) and gives RI-3, leaving the index at 2.
		/// </summary>
		public string RoleID
		{ 
			get 
			{ 
				if (roleID == string.Empty)
					ApplyRole(RoleIndex + 1);
				return roleID; 
			} 
			set { roleID = value; }
		}
		public string RoleName
		{ 
			get { return _roleName; } 
			// Null is stored as an empty string, so readers never see null.
			set { _roleName = value == null ? "" : value; }
		}
		public string RoleRoot
		{ 
			get { return roleRoot; } 
			set { roleRoot = value; }
		}
		public int RoleIndex
		{ 
			get { return roleIndex; } 
			set { roleIndex = value; }
		}
		public int RoleCount
		{ 
			get { return roleCount; } 
			set { roleCount = value; }
		}
		/// <summary>
		/// Numbers of 1 and below, including 0 and negatives, map to index 0 and plain RI. Higher
		/// numbers give index n-1 and RI-n, so 2 gives index 1 and RI-2. RoleRoot is reset to RI on
		/// every call.
		/// </summary>
		public virtual void ApplyRole(int roleNumber)
		{	
			RoleRoot = "RI";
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
		/// Combines ProductName with the serial number in brackets, so product P with serial 1234
		/// gives P [1234]. Without a serial number it returns ProductName alone. Reading
		/// SerialNumber may fetch configuration from the instrument.
		/// </summary>
		public string DefaultRoleName
		{
			get
			{
				string defaultName = "";
				string sn = SerialNumber;
				if (sn.Length > 0)
					defaultName = string.Format("{0} [{1}]", ProductName, sn);
				else
					defaultName = ProductName;
				return defaultName;
			}
		}
		/// <summary>
		/// Sets the id directly and leaves RoleIndex unchanged. Setting an empty string makes the
		/// next RoleID read regenerate the id from RoleIndex.
		/// </summary>
		public void ApplyRole(string roleString)
		{
			RoleID = roleString;
		}

		/// <summary>
		/// Every instrument and diagnostics call goes through this field, so it must be assigned
		/// before Initialize.
		/// </summary>
		protected IServerLib serverLib = null;
		protected INSTRUMENTIFCLib.IInstrument iRIInstr = null;
		private bool isRIInitialized = false;
		/// <summary>
		/// Starts as true, so the first RIConfig read fetches the configuration.
		/// </summary>
		private bool configRescanNeeded = true;
		private string cachedConfigXml = "";
		/// <summary>
		/// Captured once at construction. Code that depends on the identity checks it for null and
		/// IsValid before use.
		/// </summary>
		protected IdentityInfo identityInfo = Identity.Info();
		private string riID;
		/// <summary>
		/// These defaults assume online and idle until the first status arrives.
		/// </summary>
		protected bool isOnLine = true;
		private XmlNode riRoot = null;
		protected bool isIdle = true;
		protected bool isError = false;
		protected bool isInitializing = false;
		protected bool isExclusive = false;
		protected bool isInjectionRunning = false;
		protected bool isPurging = false;
		protected string riIcsStatus;
		protected string riStatusXml;
		private INSTRUMENTIFCLib.IDetector iRIDetector = null;
		private string roleRoot = "RI";          
		private string roleID = "";              
		private string _roleName = "";            
		private int roleIndex = 0;               
		private int roleCount = 0;               
		private string productName;
		private int rank;

		// LeakDetect stuff
		private string leakDetectorLeak = null;
		private string leakDetectorNoLeak = null;
		private string leakDetectorNotPresent = null;
		private string leakDetectorHWNotSupported = null;
		private string leakDetectorDisabled = null;
		private string leakDetectorEnabled = null;

		protected string icsName = null;

		private float minFlowCellTemperature = 30;     
		private float maxFlowCellTemperature = 55;     
	}
}
