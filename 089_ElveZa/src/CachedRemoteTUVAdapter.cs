/*
 * Adapts a remote TUV detector object to IRemoteTUV and ILeakDetector by sitting on top of
 * CachedRemoteAdapter2. OnInitialize must run first, because it stores the typed references that
 * many methods later use. Read-only status values are properties tagged SingleUpdate or
 * RegularUpdate and read through GetValue<T>(). Commands with no result go through
 * TriggerMethodCall with their arguments. Calls that return a bool or fill out parameters skip
 * that path and go straight to iRemoteTUV or iLeakDetector, handing back whatever the remote
 * object returns.
 */
using INSTRUMENTIFCLib ;

using ElveZa.Remote ;

using ServerLibEnum = ElveZa.Remote.ServerLibEnum ;

namespace ElveZa
    {
		/// <summary>
		/// Has one member for each IRemoteTUV and ILeakDetector operation, and most are single-line
		/// forwards to the base helpers or to the stored remote references.
		/// </summary>
		public class CachedRemoteTUVAdapter : CachedRemoteAdapter2 , IRemoteTUV , ILeakDetector
		{
			///<summary>
            /// method to implement new way of instantiating attributes that works with remoting
			///</summary>
			///<param name="iRemote"> instantiating attributes </param>
			///<returns> nothing </returns>
			protected override void OnInitialize( IInstrumentBase iRemote )
			{
				// Hands the same remote object to the base class before the typed references below
				// are taken from it.
				base.OnInitialize(iRemote);
				// The 'as' cast leaves iRemoteTUV null when the remote object does not implement
				// IRemoteTUV, and every direct call such as PerformCalibration then dereferences
				// null, so such an object is a precondition.
				iRemoteTUV = iRemote as IRemoteTUV;
				// Same rule as above for the leak detector: Config and State use this reference
				// and need it to be non-null.
				iLeakDetector = iRemote as ILeakDetector;
			}


			/// <summary>
			/// SingleUpdate marks the name, capability flags and interface references, and
			/// RegularUpdate marks the status strings, filter values and shutter flag; every one of
			/// these reads goes through GetValue&lt;T&gt;().
			/// </summary>
			[ SingleUpdate ] public string
			TuvName
			{
				get { return GetValue<string>() ; }
			}

			[ RegularUpdate ] public string
			TuvConfig
			{
				get { return GetValue<string>() ; }
			}

			[ RegularUpdate ] public string
			TuvStatusXml
			{
				get { return GetValue<string>() ; }
			}

			[ RegularUpdate ] public string
			TuvIcsStatus
			{
				get { return GetValue<string>() ; }
			}

			[ RegularUpdate ] public bool
			ShutterIdleEnabled
			{
				get { return GetValue<bool>() ; }
			}

			[ RegularUpdate ]
			public ServerLibEnum.TUVFilterPosition FilterPosition
			{
				get { return GetValue<ElveZa.Remote.ServerLibEnum.TUVFilterPosition>() ; }
				// FilterPosition is the only property here with a setter, and it sends the new
				// value through TriggerPropertySet instead of calling the remote object.
				set { TriggerPropertySet(value) ; }
			}

			[ RegularUpdate ] public string
            FilterPositionText
			{
				get { return GetValue<string>() ; }
			}

			public void SetLamp(bool bOn)
			{
				 // Commands with no return value pass their arguments unchanged to
				 // TriggerMethodCall, and here that is the single lamp on/off flag.
				 TriggerMethodCall(bOn);
			}

			public void Autozero()
			{
				 TriggerMethodCall();
			}

			public void SetWavelength(ServerLibEnum.TUVChannel ch, float wavelength)
			{
				TriggerMethodCall(ch, wavelength);
			}

			public void SetMode(ServerLibEnum.TUVWavelengthMode mode)
			{
				TriggerMethodCall(mode);
			}

			public bool PerformCalibration()
			{
				// Calls that report success as a bool go to iRemoteTUV directly, without
				// TriggerMethodCall, so the caller receives the remote result.
				return iRemoteTUV.PerformCalibration();
			}

			public bool GetCalibrationResults(out string resultsXml)
			{
				// Each Perform... test has a matching Get...Results call that returns its outcome
				// as an XML string through the out parameter.
				return iRemoteTUV.GetCalibrationResults(out resultsXml);
			}

			public bool PerformNoiseTest()
			{
				return iRemoteTUV.PerformNoiseTest();
			}

			public bool GetNoiseTestResults(out string resultsXml)
			{
				return iRemoteTUV.GetNoiseTestResults(out resultsXml);
			}

			public bool PerformDriftTest()
			{
				return iRemoteTUV.PerformDriftTest();
			}

			public bool GetDriftTestResults(out string resultsXml)
			{
				return iRemoteTUV.GetDriftTestResults(out resultsXml);
			}

			public bool PerformZeroScan(float startWaveLen, float endWavelen, float scanRate)
			{
				// The start wavelength, end wavelength and scan rate are passed on unchanged, with
				// no range check in this class.
				return iRemoteTUV.PerformZeroScan(startWaveLen, endWavelen, scanRate);
			}

			public bool PerformSampleScan(float startWaveLen, float endWavelen, float scanRate)
			{
				return iRemoteTUV.PerformSampleScan(startWaveLen, endWavelen, scanRate);
			}

			public bool GetSampleScanResults(out string resultsXml)
			{
				return iRemoteTUV.GetSampleScanResults(out resultsXml);
			}

			public void MinimizeInitialization()
			{
				 TriggerMethodCall();
			}

			public void ResetTuv()
			{
				 TriggerMethodCall();
			}

			public void AbortTuv()
			{
				 TriggerMethodCall();
			}

			public void SetLampHoursThreshold(float threshold)
			{
				 TriggerMethodCall(threshold);
			}

			public void SetLampHours(float hours)
			{
				 TriggerMethodCall(hours);
			}

			public void EnableTuvLeakDetector(bool enable)
			{
				 TriggerMethodCall(enable);
			}

			public bool CalibrateTuvLeakDetector()
			{
				return iRemoteTUV.CalibrateTuvLeakDetector();
			}

			public bool GetTuvLeakDetectorCalibResults(out string resultsXml)
			{
				return iRemoteTUV.GetTuvLeakDetectorCalibResults(out resultsXml);
			}

			public bool GetScanData(out float[] wavelength, out float[] absorbance)
			{
				// Fills two separate out arrays, wavelength and absorbance, taken from the remote
				// object.
				return iRemoteTUV.GetScanData(out wavelength, out absorbance);
			}

			public bool GetLampHistory(out string lampState, out string goodIgnit, out string totalIgnit, out string[] historyStrings)
			{
				return iRemoteTUV.GetLampHistory(out lampState, out goodIgnit, out totalIgnit, out historyStrings);
			}

			public bool ChangeLamp(string serialNumber, float month, float day, float year)
			{
				// Month, day and year travel as three float arguments next to the lamp serial
				// number.
				return iRemoteTUV.ChangeLamp(serialNumber, month, day, year);
			}

			public bool GetDiagnosticData(out string resultsXml)
			{
				return iRemoteTUV.GetDiagnosticData(out resultsXml);
			}

			public bool SetSerialNumber(string serialNumber)
			{
				return iRemoteTUV.SetSerialNumber(serialNumber);
			}

			public void CancelAutoZero(ServerLibEnum.TUVChannel ch)
			{
				 TriggerMethodCall(ch);
			}

			public void SetSwitchState(ServerLibEnum.TUVSwitches sw, bool bOn)
			{
				 TriggerMethodCall(sw, bOn);
			}

			public void ResetNVRam()
			{
				 TriggerMethodCall();
			}

			public void SetFilterConfig(bool shutterIdleEnabled)
			{
				 TriggerMethodCall(shutterIdleEnabled);
			}

			public void SetFilterPosition(ServerLibEnum.TUVFilterPosition pos)
			{
				 // Besides the FilterPosition setter, this gives a second way to change the
				 // filter, here as a method call through TriggerMethodCall.
				 TriggerMethodCall(pos);
			}

			[ SingleUpdate ] public bool
			SupportsReducedIO
			{
				get { return GetValue<bool>() ; }
			}

			[ SingleUpdate ] public bool
			SupportsTempControl
			{
				get { return GetValue<bool>() ; }
			}

			[ SingleUpdate ] public bool
			SupportsLampMemDevice
			{
				get { return GetValue<bool>() ; }
			}

			[ SingleUpdate ] public bool
			SupportsFlowCellMemDevice
			{
				get { return GetValue<bool>() ; }
			}

			[ SingleUpdate ] public bool
			SupportCoolerHardware
			{
				get { return GetValue<bool>() ; }
			}

			public void SetTemperatureControllerSetting(int tempControllerSetting)
			{
				 TriggerMethodCall(tempControllerSetting);
			}

			public bool GetTemperatureControllerSetting(out int tempControllerSetting)
			{
				return iRemoteTUV.GetTemperatureControllerSetting(out tempControllerSetting);
			}

			public void SetLampMemDevRequired(bool lampMemDevReq)
			{
				 TriggerMethodCall(lampMemDevReq);
			}

			public bool GetLampMemDevRequired(out bool lampMemDevReq)
			{
				return iRemoteTUV.GetLampMemDevRequired(out lampMemDevReq);
			}

			public void SetFlowCellMemDevRequired(bool flowCellMemDevReq)
			{
				 TriggerMethodCall(flowCellMemDevReq);
			}

			public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq)
			{
				return iRemoteTUV.GetFlowCellMemDevRequired(out flowCellMemDevReq);
			}

			public bool SetClockTime(uint time)
			{
				return iRemoteTUV.SetClockTime(time);
			}

			public void SetFlowCellData(int type, string description, string partNumber, string serialNumber,
				float pathLength, float volume)
			{
                // All six flow-cell values go to TriggerMethodCall in the same order as the
                // parameter list.
                TriggerMethodCall(type, description, partNumber, serialNumber, pathLength, volume);
			}

			[ SingleUpdate ] public IInstrument2
			InstrumentInterface
			{
				// These properties hand out further instrument, detector and autosampler
				// interfaces, which are read once through GetValue<T>() like the other
				// SingleUpdate values.
				get { return GetValue<IInstrument2>() ; }
			}

			[ SingleUpdate ] public IDetector
			DetectorInterface
			{
				get { return GetValue<IDetector>() ; }
			}

			[ SingleUpdate ] public IAutoSampler
			AutosamplerInterface
			{
				get { return GetValue<IAutoSampler>() ; }
			}

			public void EnableConfig(
				bool				enable ,
				int					index )
			{
				 // The leak-detector enable command takes its index together with the flag and
				 // goes through TriggerMethodCall, while Config and State below read through
				 // iLeakDetector.
				 TriggerMethodCall(enable, index);
			}

			public LeakDetectorConfig Config( int index )
			{
				return iLeakDetector.Config(index);
			}

			public LeakDetectorState State( int index )
			{
				return iLeakDetector.State(index);
			}

			/// <summary>
			/// Set only in OnInitialize; protected, so derived adapters can use the same
			/// references.
			/// </summary>
			protected IRemoteTUV iRemoteTUV = null;
			protected ILeakDetector iLeakDetector = null;

			/// <summary>
			/// One protected field for each attributed property above, named after it in camel case
			/// and of the same type.
			/// </summary>
			protected string tuvName ;
			protected string tuvConfig ;
			protected string tuvStatusXml ;
			protected string tuvIcsStatus ;
			protected bool shutterIdleEnabled ;
			protected ServerLibEnum.TUVFilterPosition filterPosition ;
			protected string filterPositionText ;
			protected bool supportsReducedIO ;
			protected bool supportsTempControl ;
			protected bool supportsLampMemDevice ;
			protected bool supportsFlowCellMemDevice ;
			protected bool supportCoolerHardware ;
			protected IInstrument2 instrumentInterface ;
			protected IDetector detectorInterface ;
			protected IAutoSampler autosamplerInterface ;
        }

    } // namespace ElveZa
