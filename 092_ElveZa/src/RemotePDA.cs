/*
 * Wraps one detector's COM server object in a remotable object, so callers in other application
 * domains can drive it through instrument, detector, editor and leak-detector interfaces. The
 * constructor binds a single W2998ServerClass instance under three interfaces (diagnostics,
 * instrument, detector), identifies it by the id string, and subscribes to that id's status
 * channel in the shared StatusCollator. Most public methods forward one call to one of these
 * interfaces, map local enums and bools to the server's types, and turn exceptions into a logged
 * false, null or empty result. The isOnLine, isIdle, isExclusive, isInitializing and
 * isInjectionRunning flags are written only by the status event handler, while configuration and
 * status XML are fetched from the server on each read and parsed on demand.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Threading;
using System.Xml;

using ElveZa.Remote;

using ElveZa;
using W2998ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	public partial class RemotePDA : MarshalByRefObject, 
		IRemotePDA, IInstrumentBase, IInstrumentInterfaces, IEditorManager, IDetectorBase, ILeakDetector
	{
		private int PDAHardware = -1;
		private string PDAID;

		private IW2998Diagnostics iW2998Diag;

		private IInstrument iPDAInstr;
		private IDetector iPDADetector;
		private bool isOnLine = true;
		/// <summary>
		/// Cache of the last status XML, filled both by the status event and by each read of
		/// PDAStatusXml; it is what that getter returns when polling the server fails.
		/// </summary>
		private string pdaStatusXml;
		private string pdaIcsStatus;
		private string productName;
		private int rank;
		private bool isPDAInitialized;
		private bool isExclusive;
		private bool isInjectionRunning;
		private bool isIdle;
		private bool isInitializing;

		private string leakDetectorLeak = null;
		private string leakDetectorNoLeak = null;
		private string leakDetectorNotPresent = null;
		private string leakDetectorHWNotSupported = null;
		private string leakDetectorDisabled = null;
		private string leakDetectorEnabled = null;

		/// <summary>
		/// The first argument is not read. If setup throws, the error is logged and the interface
		/// fields keep whatever was assigned before the failure, possibly null.
		/// </summary>
		public RemotePDA(object temp, string id)
		{
			PDAID = id;

			try
			{
				// Setup runs only for a non-empty id.
				if ((PDAID != "") && (!isPDAInitialized))
				{
					// One server object serves as diagnostics, instrument and detector interface,
					// so all three fields refer to the same COM instance.
					W2998ServerClass PdaServerObj = new W2998ServerClass();
					this.iW2998Diag = PdaServerObj;
					iPDAInstr = (IInstrument)PdaServerObj;
					iPDADetector = (IDetector)PdaServerObj;
					iPDAInstr.Identify(PDAID, -1);
                    // The collator hands back this id's buffer; its DetailedStatusArrived event
                    // feeds PDAServer_OnStatusDetail, which keeps the state flags current.
                    ChannelBuffer channelBuffer = StatusCollator.TheCollator.AddInstrument(PDAID);
					channelBuffer.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(this.PDAServer_OnStatusDetail);

					// Leak detector state and config texts are resolved once here and compared
					// against status XML text in State and Config; if this block fails they stay
					// null.
					leakDetectorLeak = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorState", "LeakDetectorState_1");
					leakDetectorNoLeak = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorState", "LeakDetectorState_2");
					leakDetectorNotPresent = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorState", "LeakDetectorState_3");
					leakDetectorHWNotSupported = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorState", "LeakDetectorState_4");
					leakDetectorDisabled = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorConfig", "LeakDetectorConfig_1");
					leakDetectorEnabled = AcquityResources.GetICSEnumeration("AcquityPDA", "tLeakDetectorConfig", "LeakDetectorConfig_2");

					isPDAInitialized = true;
				}
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA constructor");
			}
		}

		/// <summary>
		/// Returning null gives the remoting object an infinite lease, so it is not collected while
		/// the host domain runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void RequestExclusive(out sbyte granted)
		{
			// granted stays 0 when no instrument interface was bound.
			granted = 0;
			if(iPDAInstr != null)
			{
				// The server receives "Console" as the requester name.
				iPDAInstr.RequestExclusive("Console", out granted);
			}
		}

		public void ReleaseExclusive()
		{
			if(iPDAInstr != null)
			{
				iPDAInstr.ReleaseExclusive();
			}
		}

		public string GetContext()
		{
			// Returns an empty string when the diagnostics interface is null or the call throws.
			string context = string.Empty;
			try 
			{
				if(iW2998Diag != null) 
				{
					context = iW2998Diag.GetContext();
				}
			} 
			catch (Exception){}
			return context;
		}

		public void UpdateStatus()
		{
		}

		public bool SetSerialNumber(string serialNumber)
		{
			iW2998Diag.SetSerialNumber(serialNumber);
			return true;
		}

		public void VisualID(int seconds)
		{
			try
			{
				iW2998Diag.VisualID(seconds);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.VisualID");
			}
		}

		public void CancelAutoZero()
		{
			try
			{
				iW2998Diag.CancelAutoZero(0);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.CancelAutoZero");
			}			
		}

		public string PDAName {get{return PDAID;}}

		public string Name {get{return PDAID;}}

		public string ProductName 
		{
			get {return productName;}
			set {productName = value;}
		}

		/// <summary>
		/// Parses the decoded configuration XML and returns the text of the root's SerialNumber
		/// child; a missing element, bad XML or a failed server call is logged and yields an empty
		/// string.
		/// </summary>
		public string SerialNumber
		{
			get 
			{
				string serialNum = "";
				try
				{
					XmlDocument xDoc = new XmlDocument();
					// With no resolver, LoadXml does not fetch external DTDs or entities.
					xDoc.XmlResolver = null;
					xDoc.LoadXml(PDAConfig);
					XmlNode xRoot = xDoc.DocumentElement;
					serialNum = xRoot["SerialNumber"].InnerText;
				}
				catch(Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SerialNumber");
				}
				return serialNum;
			}
		}

		/// <summary>
		/// Same path as SerialNumber, reading the FirmwareVersion child instead.
		/// </summary>
		public string SoftwareVersion
		{
			get 
			{
				string versionStr = "";
				try
				{
					XmlDocument xDoc = new XmlDocument();
					xDoc.XmlResolver = null;
					xDoc.LoadXml(PDAConfig);
					XmlNode xRoot = xDoc.DocumentElement;
					versionStr = xRoot["FirmwareVersion"].InnerText;
				}
				catch(Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.SoftwareVersion");
				}
				return versionStr;
			}
		}
		
		/// <summary>
		/// Returns the id text before the first '#', e.g. "W2998#12" gives "W2998"; with no '#', or
		/// one at index 0, it returns null, and every comparison with "W2998" then fails.
		/// </summary>
		public string InstrumentType
		{
			get {
				int whereUpperCase = PDAID.IndexOf("#");
				if(whereUpperCase > 0)
				{
					return PDAID.Substring(0, whereUpperCase);
				}
				else
				{
					return null;
				}	
			}
		}

		public int Rank
		{
			get {return rank;}
			set {rank = value;}
		}

		/// <summary>
		/// Each UTF-16 character carries two 8-bit characters: Unicode encoding emits the low byte
		/// first, and each byte becomes one ASCII character. Example: the character 0x4241 gives
		/// bytes 0x41 0x42 and so the text "AB".
		/// </summary>
		private string Decompress(string compressedString)
		{
			string theString = "";

			try
			{
				// A string of n characters must yield 2n bytes and then 2n decoded characters.
				int expectedStringLen = compressedString.Length * 2;
				System.Text.Encoding theEncoder = System.Text.Encoding.Unicode;
				byte[] rawByteArray = theEncoder.GetBytes(compressedString);
				Exception byteCntMismatch = new Exception("Byte count mismatch");

				if(rawByteArray.Length != expectedStringLen)
				{
					throw byteCntMismatch;
				}

				System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();
				// The ASCII decoder turns bytes above 0x7F into '?'.
				theString = asciiEncoder.GetString(rawByteArray, 0, rawByteArray.Length);
				if(theString.Length != expectedStringLen)
				{
					throw byteCntMismatch;
				}
			}
			catch(Exception e)
			{
				// After a failed byte check theString is still empty; after a failed length check
				// the decoded text is already assigned and is returned anyway. Null input also
				// ends here and returns an empty string.
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "Decompress()");
			}
			return theString;
		}

		/// <summary>
		/// Queries the server on every read and has no try block, so a failing GetConfiguration
		/// call reaches the caller; SerialNumber and SoftwareVersion catch it.
		/// </summary>
		public string PDAConfig
		{
			get {
				string configXml = "";

				iPDAInstr.GetConfiguration(out configXml);

				return Decompress(configXml);
			}
		}
		
		/// <summary>
		/// Each read polls the server for fresh status detail and overwrites the cache; if the call
		/// throws, the last cached value from the event or an earlier poll is returned.
		/// </summary>
		public string PDAStatusXml
		{
			get 
			{
				try
				{
					sbyte progress;
					// Placeholder value; the out parameter replaces it.
					_InstrStatus state = (_InstrStatus)(_InstrStatus.InstrStatus_NOTFOUND + 1);
                    iPDAInstr.GetStatusDetail(out state, out progress, out this.pdaStatusXml);
				}
				catch(Exception e)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.PDAStatusXml");
				}

				return pdaStatusXml;
			}
			set
			{
				pdaStatusXml = value;
			}
		}

		public string PDAIcsStatus
		{
			get {return pdaIcsStatus;}
			set {pdaIcsStatus = value;}
		}

		public void SetLamp(bool bOn)
		{
			try 
			{
				// Convert.ToSByte maps true to 1 and false to 0, the server's flag form.
				sbyte lampOn = Convert.ToSByte(bOn);
				iW2998Diag.SetLamp(lampOn);
			}	
			catch(Exception e)
			{
				TraceLog.WriteException(e, "Error in RemotePDA.SetLamp");
			}
		}

		public void Autozero()
		{
			try 
			{
				iW2998Diag.Autozero();
			}	
			catch(Exception e)
			{
				TraceLog.WriteException(e, "Error in RemotePDA.Autozero");
			}
		}

		public bool PerformCalibration()
		{
			// Returns false only when the call throws; results are read separately through
			// GetCalibrationResults.
			bool bRetVal = true;
			try
			{
				iW2998Diag.PerformCalibration();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.PerformCalibration");
				bRetVal = false;
			}

			return bRetVal;
		}

		public bool PerformVerifyCalibration()
		{
			bool bRetVal = true;
			try
			{
				iW2998Diag.PerformVerifyCalibration();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.PerformVerifyCalibration");
				bRetVal = false;
			}

			return bRetVal;
		}

		/// <summary>
		/// On failure resultsXml is set to null before returning false; the other result getters
		/// follow the same pattern.
		/// </summary>
		public bool GetCalibrationResults(out string resultsXml)
		{
			bool bRetVal = true;
			try
			{
				iW2998Diag.GetCalibrationResults(out resultsXml);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetCalibrationResults");
				resultsXml = null;
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetVerifyCalibrationResults(out string resultsXml)
		{
			bool bRetVal = true;
			try
			{
				iW2998Diag.GetVerifyCalibrationResults(out resultsXml);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetVerifyCalibrationResults");
				resultsXml = null;
				bRetVal = false;
			}
			return bRetVal;
		}

		public void SetLampHoursThreshold(float threshold)
		{
			try 
			{
				iW2998Diag.SetLampHoursThreshold(threshold);
			}	
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.SetLampHoursThreshold");
			}
		}

		public void SetLampHours(float hours)
		{
			return;
		}

		public bool PerformZeroScan(float startWaveLen, float endWavelen, float
			scanRate) 
		{
			bool bRetVal = true;
			try 
			{
				iW2998Diag.PerformZeroScan(startWaveLen,endWavelen,scanRate);
			}	
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.PerformZeroScan");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool PerformSampleScan(float startWaveLen, float endWavelen, float
			scanRate)
		{
			bool bRetVal = true;
			try 
			{
				iW2998Diag.PerformSampleScan(startWaveLen,endWavelen,scanRate);
			}	
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.PerformSampleScan");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetSampleScanResults(out string resultsXml)
		{
			bool bRetVal = true;
			try 
			{
				iW2998Diag.GetSampleScanResults(out resultsXml);
			}	
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetSampleScanResults");
				resultsXml = null;
				bRetVal = false;
			}
			return bRetVal;
		}

		public void EnablePDALeakDetector(bool enable)
		{
			return;
		}

		public bool CalibratePDALeakDetector()
		{
			return true;
		}

		public bool GetPDALeakDetectorCalibResults(out string resultsXml)
		{
			bool bRetVal = true;
			try 
			{
				resultsXml = string.Empty;
			}	
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetPDALeakDetectorCalibResults");
				resultsXml = null;
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool PerformNoiseAndDriftDiagnostic()
		{
			bool bRetVal = true;
			try
			{
				iW2998Diag.PerformNoiseAndDriftDiagnostic();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.PerformNoiseAndDriftDiagnostic");
				bRetVal = false;
			}
			return bRetVal;
		}


		public bool SetMethod(string method, bool applyInitCond, bool doNotRunEvents)
		{
			bool bRetVal = true;
			try 
			{
				// Both flags become the 1/0 sbyte values the COM method takes; the last argument
				// is passed as null.
				sbyte applyInitConds = applyInitCond ? (sbyte)1 : (sbyte)0;
				sbyte doNotRun = doNotRunEvents ? (sbyte)1 : (sbyte)0;
                iPDAInstr.SetupMethod(method, applyInitConds, doNotRun, null);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.SetMethod");
				bRetVal = false;
			}
			
			return bRetVal;
		}

		public bool EnableRun(bool waitForExtTrigger, float runTime)
		{
			bool bRetVal = true;
			try 
			{
				sbyte waitExtTrig = waitForExtTrigger ? (sbyte)1 : (sbyte)0;
				iPDAInstr.EnableRun(waitExtTrig, runTime);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.EnableRun");
				bRetVal = false;
			}
			
			return bRetVal;
		}

		public bool TriggerMethod()
		{
			bool bRetVal = true;
			try 
			{
				iPDAInstr.TriggerMethod();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.TriggerMethod");
				bRetVal = false;
			}
			return bRetVal;
		}

		/// <summary>
		/// Polls status up to 10 times, sleeping 200 ms after each, so about two seconds at most.
		/// count returns the number of polls; example: ready on the third poll gives count 3 and
		/// true.
		/// </summary>
		public bool WaitForReadyToTrigger(out int count)
		{
			bool bRetVal = true;
			count = 0;
			try
			{
				sbyte progress = 0;
				_InstrStatus state = (_InstrStatus)(_InstrStatus.InstrStatus_NOTFOUND + 1);
				count = 0;
				do
				{
					iPDAInstr.GetStatus(out state, out progress);
					count++;
					System.Threading.Thread.Sleep(200);
				}
				while((state != _InstrStatus.InstrStatus_READYTOTRIGGER) && count < 10);

				// count reaching 10 means the loop ran out of polls, and false is returned.
				if(count >= 10) // couldn't get to ready state.
				{
					bRetVal = false;
				}
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.WaitForReadyToTrigger");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetChannelData(out int count)
		{
			bool bRetVal = true;
			count = 0;
			try 
			{
				string dummyChannelName = null;
				int numChannels = 0;
				IntPtr channelInfo = new IntPtr(0);

				// A null channel name is passed; only the channel count is kept, and channelInfo
				// is not read.
				iPDADetector.GetChannels(dummyChannelName, out numChannels, out channelInfo);

				// now I have numChannels and an IntPtr array channelInfo. (Don't really want the channelInfo...)
				count = numChannels;
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetChannelData");
				bRetVal = false;
			}
			
			return bRetVal;
		}

		public bool Specify3DChannel(float runTime)
		{
			bool bRetVal = true;
			try 
			{
				// Requests one range: channel 0 from time 0 to runTime.
				_InstrChannelEnableRange reqInfo;
				reqInfo.channel = 0;
				reqInfo.dataStart = 0;
				reqInfo.dataEnd = runTime;

			    // The count of 1 tells the server reqInfo holds a single entry.
			    iPDADetector.SpecifyChannels(1, ref reqInfo);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.Specify3DChannel");
				bRetVal = false;
			}
			
			return bRetVal;
		}

		public void AbortPDA()
		{
			try
			{
				iPDAInstr.Stop(_InstrStopType.InstrStop_ABORT);
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.AbortPDA");
			}
		}

		public void ResetPDA()
		{
			try
			{
				iW2998Diag.ResetInstrument();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.ResetPDA");
			}
		}

		/// <summary>
		/// Alias used by the instrument interface; same behavior as ResetPDA.
		/// </summary>
		public void ResetInstrument() {
			ResetPDA();
		}

		public void MinimizeInitialization()
		{
			try
			{
				iW2998Diag.MinimizeInitialization();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.MinimizeInitialization");
			}
		}

		public void ResetNVRam()
		{
			try
			{
				iW2998Diag.ResetNVRam();
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.ResetNVRam");
			}
		}

		public bool GetScanData( out float[] wavelength, out float[] absorbance )
		{
			bool bRetVal = true;
			wavelength = null;
			absorbance = null;
		    try
		    {
				Array wavelengths;
				Array absorbs;
				// The COM call returns untyped arrays; the casts below throw if the element type
				// is not float, which is logged and leaves both outputs null.
				iW2998Diag.GetScanData(out wavelengths, out absorbs);
				wavelength = (float[])wavelengths;
				absorbance = (float[])absorbs;
		    }
		    catch( Exception e )
		    {
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetScanData");
				bRetVal = false;
		    }
		    return bRetVal;
		}

		public bool ReadEnergy( out float[] energy, float exposureTime, ShutterPosition pos )
		{
			bool bRetVal = true;
			energy = null;
			try
			{
				Array tmp_energy;
				// Local shutter positions map to server constants by name; any other value,
				// including undefined enum values, uses SHUTPOSITIONLOGIC.
				switch(pos)
				{
					case ShutterPosition.PositionSolvent:
						iW2998Diag.ReadEnergy(out tmp_energy, exposureTime, W2998ServerLib._ShutterPosition.SHUTPOSITIONSOLVENT);
						break;
					case ShutterPosition.PositionSource:
						iW2998Diag.ReadEnergy(out tmp_energy, exposureTime, W2998ServerLib._ShutterPosition.SHUTPOSITIONSOURCE);
						break;
					case ShutterPosition.PositionUnknown:
						iW2998Diag.ReadEnergy(out tmp_energy, exposureTime, W2998ServerLib._ShutterPosition.SHUTPOSITIONUNKNOWN);
						break;
					default:
						iW2998Diag.ReadEnergy(out tmp_energy, exposureTime, W2998ServerLib._ShutterPosition.SHUTPOSITIONLOGIC);
						break;
				}
				energy = (float[])tmp_energy;
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.ReadEnergy");
				bRetVal = false;
			}
			return bRetVal;
		}

		/// <summary>
		/// Always returns true; the type is W2998PDA only when InstrumentType is exactly "W2998",
		/// otherwise EmpowerPDA.
		/// </summary>
		public bool GetPDAType(out PDAType typePDA)
		{
			typePDA = PDAType.EmpowerPDA;

			if(this.InstrumentType == "W2998")
			{
				typePDA = PDAType.W2998PDA;
			}
			else
			{
				typePDA = PDAType.EmpowerPDA;
			}

			return true;
		}

		public bool SetShutterPosition(ShutterPosition pos)
		{
			bool bRetVal = true;
			try
			{
				switch(pos)
				{
					case ShutterPosition.PositionSolvent:
						iW2998Diag.SetShutterPosition(W2998ServerLib._ShutterPosition.SHUTPOSITIONSOLVENT);
						break;
					case ShutterPosition.PositionSource:
						iW2998Diag.SetShutterPosition(W2998ServerLib._ShutterPosition.SHUTPOSITIONSOURCE);
						break;
					case ShutterPosition.PositionUnknown:
						iW2998Diag.SetShutterPosition(W2998ServerLib._ShutterPosition.SHUTPOSITIONUNKNOWN);
						break;
					default:
						iW2998Diag.SetShutterPosition(W2998ServerLib._ShutterPosition.SHUTPOSITIONLOGIC);
						break;
				}
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.SetShutterPosition");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetFullWavelenList( out float[] wavelengths )
		{
			bool bRetVal = true;
			wavelengths = null;
			try
			{
				Array wl;
				iW2998Diag.GetFullWavelenList(out wl);
				wavelengths = (float[])wl;
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetFullWavelenList");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool SetCalibrationConstants( float lambda1, float lambda512,
			CalibrationType calType )
		{
			bool bRetVal = true;
			try
			{
				// CalConsEmpty, CalConsInitial and CalConsUnknown map to their server constants;
				// any other value is sent as CALUNKNOWN.
				switch(calType )
				{
					case CalibrationType.CalConsEmpty:
						iW2998Diag.SetCalibrationConstants(lambda1, lambda512, 
							W2998ServerLib._CalibrationType.CALEMPTY);
						break;
					case CalibrationType.CalConsInitial:
						iW2998Diag.SetCalibrationConstants(lambda1, lambda512, 
							W2998ServerLib._CalibrationType.CALINITIAL);
						break;
					case CalibrationType.CalConsUnknown:
						iW2998Diag.SetCalibrationConstants(lambda1, lambda512, 
							W2998ServerLib._CalibrationType.CALUNKNOWN);
						break;
					default:
						iW2998Diag.SetCalibrationConstants(lambda1, lambda512, 
							W2998ServerLib._CalibrationType.CALUNKNOWN);
						break;
				}
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.SetCalibrationConstants");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetCalibrationConstants(out float lambda1, out float
			lambda512, out CalibrationType calType)
		{
			bool bRetVal = true;
			// Outputs are preset so a failed call still returns zeros and CalConsEmpty, unless the
			// server had already written them.
			lambda1 = 0;
			lambda512 = 0;
			calType = CalibrationType.CalConsEmpty;
			try
			{
				_CalibrationType tmpCalType;
				iW2998Diag.GetCalibrationConstants(out lambda1, out lambda512, out tmpCalType);
				// Reverse mapping: CALINITIAL and CALUNKNOWN map directly; CALEMPTY and any other
				// server value become CalConsEmpty.
				switch(tmpCalType)
				{
					case W2998ServerLib._CalibrationType.CALINITIAL:
						calType = CalibrationType.CalConsInitial;
						break;
					case W2998ServerLib._CalibrationType.CALUNKNOWN:
						calType = CalibrationType.CalConsUnknown;
						break;
					default:
						calType = CalibrationType.CalConsEmpty;
						break;
				}
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetCalibrationConstants");
				bRetVal = false;
			}
			return bRetVal;
		}

		/// <summary>
		/// numberOfBytes sizes a temporary buffer and may be updated by the server through ref. The
		/// whole buffer is copied into bytes at offset 0, so bytes must hold at least the original
		/// numberOfBytes; a shorter or null array, a negative size or a negative channel throws
		/// here and returns false.
		/// </summary>
		public bool GetPDAData( int channel, ref int numberOfBytes, ref byte[] bytes )
		{
			bool bRetVal = true;
			try
			{
				byte[] array = new byte[numberOfBytes];
				uint chnnl = Convert.ToUInt32(channel);
				this.iPDADetector.GetData(chnnl, ref numberOfBytes, array);
				array.CopyTo(bytes,0);
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetPDAData");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetLampHistory(out string lampState, out string goodIgnit,
			out string totalIgnit, out string[] historyStrings)
		{
			historyStrings = null;
			lampState = null;
			goodIgnit = null;
			totalIgnit = null;
			bool bRetVal = true;
			try
			{
				Array hStrings;
				// History strings arrive as an untyped array and are cast to string[].
				iW2998Diag.GetLampHistory(out lampState, out goodIgnit, out totalIgnit, out hStrings);
				historyStrings = (string[])hStrings;
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetLampHistory");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool ChangeLamp(string serialNumber, float month, float day, float year)
		{
			bool bRetVal = true;
			try
			{
				// serialNumber is passed by ref, but any value the server writes back stays in the
				// local parameter and is not returned.
				iW2998Diag.ChangeLamp(ref serialNumber, month, day, year);
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.ChangeLamp");
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetDiagnosticData(out string resultsXml)
		{
			bool bRetVal = true;
			try
			{
				iW2998Diag.GetDiagnosticData(out resultsXml);
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.GetDiagnosticData");
				resultsXml = null;
				bRetVal = false;
			}
			return bRetVal;
		}

		public bool GetDiagnosticXmlData(out string resultsXml)
		{
			// Not supported in 2998, do same as GetDiagnosticData
			return GetDiagnosticData(out resultsXml);
		}

		public void SetSwitchState(PDASwitches sw, bool bOn)
		{
			try
			{
				sbyte on = Convert.ToSByte(bOn);
				// The switch enum's integer value is sent as the server's switch index.
				iW2998Diag.SetSwitchState((int)sw,on);
			}
			catch( Exception e )
			{
				TraceLog.Write(TraceLevel.Error,  "Exception :" + e.Message, "RemotePDA.SetSwitchState");
			}
		}

		/// <summary>
		/// Dispatches on the root element name. SysPrep turns the lamp on; Lamp turns it on only
		/// when the inner text is exactly "true" (case-sensitive), otherwise off. Any other root
		/// returns false. LoadXml has no try block, so malformed XML throws to the caller.
		/// </summary>
		public bool DoCommand(string commandXml)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.LoadXml(commandXml);
			XmlNode xRoot = xDoc.DocumentElement;

		    if (xRoot.Name == "SysPrep")
		    {
				SetLamp(true);
				return true;
			}

			if (xRoot.Name == "Lamp")
			{
				SetLamp(xRoot.InnerText == "true");
				return true;
			}
			return false;
		}

		public bool DoCommand(string commandXml, out string resultXml)
		{
			resultXml = "";
			return false;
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
		/// All three flags come from the latest status event, so the result can lag the hardware
		/// until the next event arrives.
		/// </summary>
		public bool IsAvailable
		{
			get {return isOnLine && !isExclusive && !isInitializing;}
		}

		public bool IsIdle
		{
			get {return isIdle;}
		}

		/// <summary>
		/// Polls the server on each read through PDAStatusXml.
		/// </summary>
		public string StatusXml
		{
			get {return PDAStatusXml;}
		}

		public string ConfigurationXml
		{
			get {return PDAConfig;}
		}

		public bool IsInjectionRunning
		{
			get {return isInjectionRunning;}
		}

		public ElveZa.Remote.SystemRole Role
		{
			get {return SystemRole.Detector;} 
		}

		/// <summary>
		/// Runs on each status event from the collator buffer. The raw state string and XML are
		/// stored before parsing, so a parse failure still updates isOnLine and the cache while
		/// leaving the other flags at their previous values.
		/// </summary>
		private void PDAServer_OnStatusDetail(string currentState, string statusDetail)
		{
			this.PDAIcsStatus = currentState;
			// Any state other than "InstrStatus_NOTFOUND" counts as online.
			this.isOnLine = this.PDAIcsStatus != "InstrStatus_NOTFOUND";

			this.PDAStatusXml = statusDetail;
			try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.LoadXml(statusDetail);
				XmlNode xRoot = xDoc.DocumentElement;

				// The enumeration set is chosen by instrument type, so the same State element text
				// is compared against W2998 or AcquityPDA texts.
				if(this.InstrumentType == "W2998")
				{
					isIdle = (xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("W2998", "tSystemState", "SystemStateIdle_1"));
					isInitializing =  (xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("W2998", "tSystemState", "SystemStateInitializing_0"));
					isExclusive = (xRoot["IsExclusive"].InnerText == "true");
					// Injection counts as running only when the state is the running state and the
					// Function element also matches the given function text; either alone is not
					// enough.
					isInjectionRunning = ((xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("W2998", "tSystemState", "SystemStateRunning_4")) && 
						(xRoot["Function"].InnerText == AcquityResources.GetICSEnumeration("W2998", "tFunction", "Fid_Function_1001")));
				}
				else
				{
					isIdle = (xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityPDA", "tSystemState", "SystemStateIdle_1"));
					isInitializing =  (xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityPDA", "tSystemState", "SystemStateInitializing_0"));
					isExclusive = (xRoot["IsExclusive"].InnerText == "true");
					isInjectionRunning = ((xRoot["State"].InnerText == AcquityResources.GetICSEnumeration("AcquityPDA", "tSystemState", "SystemStateRunning_4")) && 
						(xRoot["Function"].InnerText == AcquityResources.GetICSEnumeration("AcquityPDA", "tFunction", "Fid_Function_1001")));
				}
			}
			catch(Exception e)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "RemotePDA.PDAServer_OnStatusDetail");
			}            
		}

		public IAutoSampler AutosamplerInterface
		{
			get {return null;}
		}

		public IDetector DetectorInterface
		{
			// Casts the instrument field; it is the same COM object as iPDADetector.
			get {return this.iPDAInstr as IDetector;} 
		}

		public IInstrument2 InstrumentInterface
		{
			get {return this.iPDAInstr as IInstrument2;} 
		}

		public string ShortName
		{
			get {return this.InstrumentType;}
		}

		public string RootXmlElement
		{
			get 
			{
				// The method root element name and the editor ProgID below both depend on
				// InstrumentType, so an id without a '#' prefix gets the AcquityPDA choices.
				if(this.InstrumentType == "W2998")
				{
					return "W2998Method";
				}
				else
				{
					return "AcquityPDAMethod";
				}
			}
		}

		public string ProgID
		{
			get 
			{
				if(this.InstrumentType == "W2998")
				{
					return "Talrelor.W2998EditMgrCtrl.1";
				}
				else
				{
					return "ElveZaPDAEditMgrCtrl.1";
				}
			}
		}
		
		/// <summary>
		/// index is not used here. Reads LeakDetectorState from freshly polled status XML and
		/// compares it with the texts loaded in the constructor; unmatched text gives NotPresent.
		/// Parse errors or a missing element throw to the caller.
		/// </summary>
		public LeakDetectorState State(int index)
		{
			LeakDetectorState state = LeakDetectorState.NotPresent;

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.LoadXml(this.PDAStatusXml);
			XmlElement root = xDoc.DocumentElement;

			string stateText = root["LeakDetectorState"].InnerText;
			if(stateText == leakDetectorLeak)
			{
				state = LeakDetectorState.Leak;
			}
			else if(stateText == leakDetectorNoLeak)
			{
				state = LeakDetectorState.NoLeak;
			}
			else if(stateText == leakDetectorNotPresent)
			{
				state = LeakDetectorState.NotPresent;
			}
			else if(stateText == leakDetectorHWNotSupported)
			{
				state = LeakDetectorState.HWNotSupported;
			}

			return state;
		}
		
		/// <summary>
		/// Same approach as State, reading LeakDetectorConfig; unmatched text gives Disabled.
		/// </summary>
		public LeakDetectorConfig Config(int index)
		{
			LeakDetectorConfig config = LeakDetectorConfig.Disabled;

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			xDoc.LoadXml(this.PDAStatusXml);
			XmlElement root = xDoc.DocumentElement;

			string configText = root["LeakDetectorConfig"].InnerText;
			if(configText == leakDetectorDisabled)
			{
				config = LeakDetectorConfig.Disabled;
			}
			else if(configText == leakDetectorEnabled)
			{
				config = LeakDetectorConfig.Enabled;
			}

			return config;
		}

		public void EnableConfig(bool enable, int index)
		{
			// The enable flag becomes 1 or 0, and index is passed through to the server unchanged.
			this.iW2998Diag.SetLeakDetectConfig(Convert.ToSByte(enable), index);
		}
	}
}
