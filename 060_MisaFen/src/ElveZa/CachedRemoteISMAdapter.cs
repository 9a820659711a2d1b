/*
 * Exposes a pump's remote interface through the cached base adapter. Status properties read
 * through GetValue, and setters and most void commands go through TriggerPropertySet or
 * TriggerMethodCall. Calls that return a value or fill out parameters go straight to interface
 * references captured in OnInitialize. Those direct calls depend on OnInitialize having run with
 * an object that implements the matching interface. Before that, or when the cast fails, the
 * reference is null and the call throws. SetSerialNumber is the one method that combines a direct
 * call with a request for the base to refresh a property.
 */
namespace ElveZa
{
    using INSTRUMENTIFCLib;
    using ElveZa.Remote;
    using static ElveZa.Remote.ServerLibEnum;
    using MisaFen;

    /// <summary>
    /// Properties are tagged either RegularUpdate or SingleUpdateAttribute. The single-update group
    /// holds fixed hardware facts, the pump name and config, and interface handles. The regular
    /// group holds flow and status values.
    /// </summary>
    public class CachedRemoteISMAdapter : CachedRemoteAdapter2, IRemoteISM
    {
        #region IInstrumentBase3 References
        /// <summary>
        /// These four fields hold the same remote object viewed through different interfaces. Each
        /// stays null until OnInitialize, and stays null after it if the object lacks that
        /// interface.
        /// </summary>
        protected IRemoteISM iRemoteISM = null;
        protected IPumpBase3 iPumpBase3 = null;
        protected ILeakDetector iLeakDetector = null;
        protected IInstrumentInterfaces iInstrumentInterfaces = null;
        #endregion

        #region IInstrumentBase Overrides
        /// <summary />        
        protected override void OnInitialize(IInstrumentBase remote)
        {
            // Handle case of when the remote-object comes back now because the system is online
            base.OnInitialize(remote);
            // The base is initialized first, then each view is taken with "as". A missing
            // interface yields null instead of an exception.
            this.iRemoteISM = remote as IRemoteISM;
            this.iPumpBase3 = remote as IPumpBase3;
            this.iLeakDetector = remote as ILeakDetector;
            this.iInstrumentInterfaces = remote as IInstrumentInterfaces;
        }
        #endregion

        #region IPumpBase3 Data

        #region IPumpBase2 Data
        #region IPumpBase Data
        /// <summary />
        [RegularUpdate]
        public bool IsPrimaryFlow
        {
            // Every getter here calls GetValue with only a type argument. The base adapter
            // supplies the value.
            get { return GetValue<bool>(); }
            // Writes pass only the new value to TriggerPropertySet. No result reaches the caller.
            set { TriggerPropertySet(value); }
        }
        #endregion

        /// <summary />
        [RegularUpdate]
        public string FlowXml
        {
            get { return GetValue<string>(); }
            set { TriggerPropertySet(value); }
        }
        #endregion

        /// <summary />
        [RegularUpdate]
        public float[] Composition
        {
            // Read-only; the adapter offers no setter for composition.
            get { return GetValue<float[]>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsFlowing
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public float Rate
        {
            get { return GetValue<float>(); }
        }

        /// <summary />
        public IMobilePhase InitialFlowFromMethod(string methodXml)
        {
            // Bypasses the cache and calls iPumpBase3 directly each time. This throws if the
            // remote object does not implement IPumpBase3.
            return iPumpBase3.InitialFlowFromMethod(methodXml);
        }

        /// <summary />
        public void StopFlow()
        {
            // Void command routed through TriggerMethodCall with no arguments. The caller gets no
            // status back.
            TriggerMethodCall();
        }

        /// <summary />
        public void FlowRate(bool on)
        {
            // The flag is passed through as the only argument.
            TriggerMethodCall(on);
        }
        #endregion

        #region ILeakDetector Members

        /// <summary />
        public void EnableConfig(bool enable, int index)
        {
            // Arguments are forwarded in declaration order, enable then index.
            TriggerMethodCall(enable, index);
        }

        /// <summary />
        public LeakDetectorConfig Config(int index)
        {
            // Read live from iLeakDetector on each call rather than from cached values.
            return iLeakDetector.Config(index);
        }

        /// <summary />
        public LeakDetectorState State(int index)
        {
            // Same direct path as Config, for the detector state at the given index.
            return iLeakDetector.State(index);
        }

        #endregion

        #region IRemoteISM Members

        /// <summary />
        [SingleUpdateAttribute]
        public bool HasIntelligentIntakeValve
        {
            // A single-update value: a fixed hardware fact, unlike the regularly updated status
            // below.
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [SingleUpdateAttribute]
        public bool HasDegasser
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [SingleUpdateAttribute]
        public string PumpName
        {
            get { return GetValue<string>(); }
        }

        /// <summary />
        [SingleUpdateAttribute]
        public string PumpConfig
        {
            get { return GetValue<string>(); }
        }

        /// <summary />
        [RegularUpdate]
        public string PumpStatusXml
        {
            // The status XML string is returned as delivered by GetValue. Nothing here parses it.
            get { return GetValue<string>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsPumpPriming
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsSealWashPumpPriming
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsInterruptableFunction
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public string PumpIcsStatus
        {
            get { return GetValue<string>(); }
        }

        /// <summary />
        [RegularUpdate]
        public string DefaultRoleName
        {
            get { return GetValue<string>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsError
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public bool IsInitializing
        {
            get { return GetValue<bool>(); }
        }

        /// <summary />
        [RegularUpdate]
        public float HighPressureLimit
        {
            get { return GetValue<float>(); }
            // This setter goes through TriggerPropertySet. SetHighPressureLimit calls the remote
            // directly and returns its bool result.
            set { TriggerPropertySet(value); }
        }

        /// <summary />
        [RegularUpdate]
        public float FlowRampRate
        {
            get { return GetValue<float>(); }
            // FlowRampRate has the same two paths: this setter, or SetFlowRampRate with a returned
            // result.
            set { TriggerPropertySet(value); }
        }

        /// <summary />
        [RegularUpdate]
        public string IcsStatus
        {
            get { return GetValue<string>(); }
        }

        /// <summary />
        public bool StopPump()
        {
            // Direct call with a result. StopFlow instead goes through TriggerMethodCall with no
            // result.
            return this.iRemoteISM.StopPump();
        }

        /// <summary />
        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            // Five-value overload: flow and four solvent percentages. The seven-value overload
            // further down also passes ramp rate and maximum pressure.
            TriggerMethodCall(flow, percentA, percentB, percentC, percentD);
        }

        /// <summary />
        public void SetVentValvePosition(ISM_VENT_VALVE_STATES position)
        {
            TriggerMethodCall(position);
        }

        /// <summary />
        public void PrimePump(float duration, bool[] solventA, bool primeSealWash)
        {
            TriggerMethodCall(duration, solventA, primeSealWash);
        }

        /// <summary />
        public bool SupportsSystemLeakTest()
        {
            return this.iRemoteISM.SupportsSystemLeakTest();
        }

        /// <summary />
        public bool PerformLeakTest(float accTargetPressure, ISM_SOLVENTS solvent, ISM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition, float primeMinutes, ISM_LEAK_TEST_END_POINTS endPoint, int testRetriesMax)
        {
            // All six test settings are forwarded unchanged, in signature order, and the remote's
            // bool is returned.
            return this.iRemoteISM.PerformLeakTest(accTargetPressure, solvent, ssvPosition, primeMinutes, endPoint, testRetriesMax);
        }

        /// <summary />
        public bool GetLeakTestResults(out string resultsXml)
        {
            // resultsXml is filled by the remote call. The bool comes from the same call.
            return this.iRemoteISM.GetLeakTestResults(out resultsXml);
        }

        /// <summary />
        public bool TellSMToExitDiagnosticMode()
        {
            return this.iRemoteISM.TellSMToExitDiagnosticMode();
        }

        /// <summary />
        public bool RunWashPlungersDiagnostic()
        {
            return this.iRemoteISM.RunWashPlungersDiagnostic();
        }

        /// <summary />
        public bool GetNoFlowShutdownConfiguration(out int timeLimit)
        {
            // timeLimit is assigned by the remote. This pairs with SetNoFlowShutdownConfiguration
            // below.
            return this.iRemoteISM.GetNoFlowShutdownConfiguration(out timeLimit);
        }

        /// <summary />
        public bool SetNoFlowShutdownConfiguration(int timeLimit)
        {
            return this.iRemoteISM.SetNoFlowShutdownConfiguration(timeLimit);
        }

        /// <summary />
        public bool GetAutomaticPrimeConfiguration(out float flowRate, out float timePerSolvent)
        {
            // Both out values come from the remote in one call. The setter below takes them in the
            // same order.
            return this.iRemoteISM.GetAutomaticPrimeConfiguration(out flowRate, out timePerSolvent);
        }

        /// <summary />
        public bool SetAutomaticPrimeConfiguration(float flowRate, float timePerSolvent)
        {
            return this.iRemoteISM.SetAutomaticPrimeConfiguration(flowRate, timePerSolvent);
        }

        /// <summary />
        public bool SetGPV(ISM_SOLVENTS valveToOpen)
        {
            return this.iRemoteISM.SetGPV(valveToOpen);
        }

        /// <summary />
        public bool SetClockTime(uint time)
        {
            // The uint time value is passed through unconverted.
            return this.iRemoteISM.SetClockTime(time);
        }

        /// <summary />
        public bool SetSolventSelectionValvePosition(ISM_SOLVENTS valve, int position)
        {
            return this.iRemoteISM.SetSolventSelectionValvePosition(valve, position);
        }

        /// <summary />
        public bool PerformSystemLeakTest(float setPressure, bool pumpChecked)
        {
            return this.iRemoteISM.PerformSystemLeakTest(setPressure, pumpChecked);
        }

        /// <summary />
        public void MovePlunger(ISM_PLUNGERS plunger, ISM_PLUNGER_DIRECTIONS plungerDirection)
        {
            // Plunger and direction go through TriggerMethodCall, so no success flag is returned.
            TriggerMethodCall(plunger, plungerDirection);
        }

        /// <summary />
        public void EnableLeakDetector(bool enable)
        {
            TriggerMethodCall(enable);
        }

        /// <summary />
        public void ResetPump()
        {
            TriggerMethodCall();
        }

        /// <summary />
        public void AbortPump()
        {
            TriggerMethodCall();
        }

        /// <summary />
        public void SetLitersPumpedThreshold(float threshold)
        {
            TriggerMethodCall(threshold);
        }

        /// <summary />
        public void SetLitersPumped(float liters)
        {
            TriggerMethodCall(liters);
        }

        /// <summary />
        public void SetSealWash(bool bOn)
        {
            TriggerMethodCall(bOn);
        }

        /// <summary />
        public bool GetDiagnosticData(out string resultsXml)
        {
            return this.iRemoteISM.GetDiagnosticData(out resultsXml);
        }

        /// <summary />
        public bool SetSerialNumber(string serialNumber)
        {
            // Order matters: the remote call runs first, so the refresh below follows the serial
            // number change.
            bool returnValue = this.iRemoteISM.SetSerialNumber(serialNumber);
            // Asks the base to refresh the single-update PumpConfig, naming both the property and
            // its protected field. This runs even when the remote call returned false.
            this.TriggerSingleUpdate("PumpConfig", "pumpConfig");
            return returnValue;
        }

        /// <summary />
        public void ResetNVRam()
        {
            // Routed like the other void commands, with no arguments and no result.
            TriggerMethodCall();
        }

        /// <summary />
        public string WPCRoleName(int roleNumber)
        {
            // Role names are read directly from the remote, but SetWPCRoleName below goes through
            // TriggerMethodCall.
            return this.iRemoteISM.WPCRoleName(roleNumber);
        }

        /// <summary />
        public void SetWPCRoleName(int roleNumber, string roleName)
        {
            TriggerMethodCall(roleNumber, roleName);
        }

        /// <summary />
        public bool SetRole(ISM_ROLES role)
        {
            // Direct call; the remote's bool result is returned as is.
            return this.iRemoteISM.SetRole(role);
        }

        /// <summary />
        public bool SetFlowRampRate(float flowRampRate)
        {
            return this.iRemoteISM.SetFlowRampRate(flowRampRate);
        }

        /// <summary />
        public bool SetHighPressureLimit(float highPressureLimit)
        {
            return this.iRemoteISM.SetHighPressureLimit(highPressureLimit);
        }

        /// <summary />
        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
        {
            // Seven-value overload: the five flow values, then ramp rate and maximum pressure,
            // forwarded in that order.
            TriggerMethodCall(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
        }

        #endregion

        #region IInstrumentInterfaces Members
        /// <summary />
        [SingleUpdateAttribute]
        public IInstrument2 InstrumentInterface
        {
            // Interface handles are single-update values read through GetValue like the other
            // properties.
            get { return GetValue<IInstrument2>(); }
        }

        /// <summary />
        [SingleUpdateAttribute]
        public IDetector DetectorInterface
        {
            get { return GetValue<IDetector>(); }
        }

        /// <summary />
        [SingleUpdateAttribute]
        public IAutoSampler AutosamplerInterface
        {
            get { return GetValue<IAutoSampler>(); }
        }
        #endregion

        #region Data Members
        /// <summary />
        protected string flowXml;
        /// <summary />
        protected bool isPrimaryFlow;

        /// <summary />
        protected float[] composition;
        /// <summary />
        protected bool isFlowing;
        /// <summary />
        protected float rate;

        /// <summary />
        protected bool hasIntelligentIntakeValve;
        /// <summary />
        protected bool hasDegasser;
        /// <summary />
        protected string pumpName;
        /// <summary />
        protected string pumpConfig;
        /// <summary />
        protected string pumpStatusXml;
        /// <summary />
        protected bool isPumpPriming;
        /// <summary />
        protected bool isSealWashPumpPriming;
        /// <summary />
        protected bool isInterruptableFunction;
        /// <summary />
        protected string pumpIcsStatus;
        /// <summary />
        protected string defaultRoleName;
        /// <summary />
        protected bool isError;
        /// <summary />
        protected bool isInitializing;
        /// <summary />
        protected float highPressureLimit;
        /// <summary />
        protected float flowRampRate;
        /// <summary />
        protected string icsStatus;
        /// <summary />
        protected IInstrument2 instrumentInterface;
        /// <summary />
        protected IDetector detectorInterface;
        /// <summary />
        protected IAutoSampler autosamplerInterface;
        #endregion
    }
}
