/*
 * Wraps a remote PDA detector object behind IRemotePDA, IRemotePDA2 and ILeakDetector.
 * OnInitialize runs the base setup and then stores one typed reference per interface, all pointing
 * at the same remote object. Properties tagged SingleUpdate or RegularUpdate return GetValue<T>()
 * from the base class rather than calling the remote object. The IRemotePDA2 name variants reuse
 * those same properties. Methods that return nothing go through TriggerMethodCall with their
 * arguments, while methods with a return or out value call a stored interface reference directly,
 * so OnInitialize must have run before any of those.
 */
using System;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Each direct call below is routed to the reference for the interface section it sits in:
    /// iRemotePDA, iRemotePDA2 or leakDetector.
    /// </summary>
    public class CachedRemotePDAAdapter : CachedRemoteAdapter2, 
        IRemotePDA, IRemotePDA2, ILeakDetector
    {
        //////////////////////////////////////
        // Cached values we need to expose
        //////////////////////////////////////

        protected string pdaName;
        /// <summary>
        /// Each of these fields matches a property below by name and type, for example pdaStatusXml
        /// with PDAStatusXml and detectorType with DetectorType.
        /// </summary>
        protected string pdaConfig;
        protected string pdaStatusXml;
        protected string pdaIcsStatus;
        protected ServerLibEnum.PDADetType detectorType;
        protected int maxInstrumentWavelength;
        protected bool supportsReducedIO = false;
        protected bool supportsTempControl;
        protected bool supportsLampMemDevice;
        protected bool supportsFlowCellMemDevice;
        protected bool supportCoolerHardware;
        protected ServerLibEnum.PDAShutterPosition shutterPosition;
        protected string shutterPositionStatusText;
        /// <summary>
        /// The three INSTRUMENTIFCLib fields pair with InstrumentInterface, DetectorInterface and
        /// AutosamplerInterface, which are tagged RegularUpdate rather than SingleUpdate.
        /// </summary>
        protected INSTRUMENTIFCLib.IInstrument2 instrumentInterface;
        protected INSTRUMENTIFCLib.IDetector detectorInterface;
        protected INSTRUMENTIFCLib.IAutoSampler autosamplerInterface;

        //////////////////////////////////////
        // IRemote
        //////////////////////////////////////
        protected override void OnInitialize(IInstrumentBase iRemote)
        {
            base.OnInitialize(iRemote);
            // An as-cast yields null instead of throwing when the remote object lacks that
            // interface. Any method below that calls the matching field would then fail with a
            // NullReferenceException on its first call.
            iRemotePDA  = iRemote as IRemotePDA;
            iRemotePDA2 = iRemote as IRemotePDA2;
            leakDetector = iRemote as ILeakDetector;
        }

        //////////////////////////////////////
        // IRemotePDA
        //////////////////////////////////////

        [SingleUpdate()] public string PDAName { get { return this.GetValue<string>();                   } }

        /// <summary>
        /// PDAName and DetectorType are tagged SingleUpdate, while the configuration, status and
        /// wavelength values are tagged RegularUpdate.
        /// </summary>
        [RegularUpdate] public string PDAConfig { get { return this.GetValue<string>();                 } }
        [RegularUpdate] public string PDAStatusXml { get { return this.GetValue<string>();              } }
        [RegularUpdate] public string PDAIcsStatus { get { return this.GetValue<string>();              } }
        [SingleUpdate()] public ServerLibEnum.PDADetType DetectorType { get { return GetValue<ServerLibEnum.PDADetType>(); } }

        [RegularUpdate] public int MaxInstrumentWavelength { get { return this.GetValue<int>();       } }

        //////////////////////////////////////
        // IPDA Methods - just pass these through since there 
        // are not cached values. Server status values are cached since 
        // they are returned all together in the status string.
        //////////////////////////////////////

        public void    SetLamp(bool bOn) { TriggerMethodCall(bOn); }
        public void    Autozero() { TriggerMethodCall(); }
        /// <summary>
        /// In this section every call with a bool result or an out or ref argument goes straight to
        /// iRemotePDA and returns its answer unchanged, while every void call uses
        /// TriggerMethodCall instead.
        /// </summary>
        public bool    PerformCalibration() { return iRemotePDA.PerformCalibration(); }
        public bool    PerformVerifyCalibration() { return iRemotePDA.PerformVerifyCalibration(); }
        public bool    GetCalibrationResults(out string resultsXml) { return iRemotePDA.GetCalibrationResults(out resultsXml); }
        public bool    GetVerifyCalibrationResults(out string resultsXml) { return iRemotePDA.GetVerifyCalibrationResults(out resultsXml); }
        public bool    PerformZeroScan(float startWaveLen, float endWavelen, float scanRate) 
                        { return iRemotePDA.PerformZeroScan(startWaveLen, endWavelen, scanRate); }
        public bool    PerformSampleScan(float startWaveLen, float endWavelen, float scanRate) 
                        { return iRemotePDA.PerformSampleScan(startWaveLen, endWavelen, scanRate); }
        public bool    PerformNoiseAndDriftDiagnostic() { return iRemotePDA.PerformNoiseAndDriftDiagnostic(); }
        public bool    SetMethod(string method, bool applyInitCond, bool doNotRunEvents) { return iRemotePDA.SetMethod(method, applyInitCond, doNotRunEvents); }
        public bool    EnableRun(bool waitForExtTrigger, float runTime) { return iRemotePDA.EnableRun(waitForExtTrigger, runTime); }
        public bool    TriggerMethod() { return iRemotePDA.TriggerMethod(); }
        public bool    WaitForReadyToTrigger(out int count) { return iRemotePDA.WaitForReadyToTrigger(out count); }
        public bool    GetChannelData(out int count) { return iRemotePDA.GetChannelData(out count); }
        public bool    Specify3DChannel(float runTime) { return iRemotePDA.Specify3DChannel(runTime); }
        /// <summary>
        /// numberOfBytes and bytes are passed by ref, so the remote call can replace the caller's
        /// array and count; the adapter neither checks nor copies them.
        /// </summary>
        public bool    GetPDAData(int channel, ref int numberOfBytes, ref byte[] bytes) { return iRemotePDA.GetPDAData(channel, ref numberOfBytes, ref bytes); }
        public bool    GetSampleScanResults(out string resultsXml) { return iRemotePDA.GetSampleScanResults(out resultsXml); }
        public void    MinimizeInitialization() { TriggerMethodCall(); }
        public void    ResetNVRam() { TriggerMethodCall(); }
        public void    ResetPDA() { TriggerMethodCall(); }
        public void    AbortPDA() { TriggerMethodCall(); }
        /// <summary>
        /// The threshold is handed to TriggerMethodCall as the single argument, with no range check
        /// here.
        /// </summary>
        public void    SetLampHoursThreshold(float threshold) { TriggerMethodCall(threshold); }
        public void	   SetLampHours(float hours) { TriggerMethodCall(hours); }

        /// <summary>
        /// The leak-detector enable call is void and so goes through TriggerMethodCall, while its
        /// two partners with results go to iRemotePDA.
        /// </summary>
        public void    EnablePDALeakDetector(bool enable) { TriggerMethodCall(enable); }
        public bool    CalibratePDALeakDetector() { return iRemotePDA.CalibratePDALeakDetector(); }
        public bool    GetPDALeakDetectorCalibResults(out string resultsXml) 
                        { return iRemotePDA.GetPDALeakDetectorCalibResults(out resultsXml); }
        public bool    GetScanData(out float[] wavelength, out float[] absorbance) 
                        { return iRemotePDA.GetScanData(out wavelength, out absorbance); }
        public bool    ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos) { return iRemotePDA.ReadEnergy(out energy, exposureTime, pos); }
        public bool    SetShutterPosition(ServerLibEnum.PDAShutterPosition pos) { return iRemotePDA.SetShutterPosition(pos); }
        public bool    GetFullWavelenList(out float[] wavelengths) { return iRemotePDA.GetFullWavelenList(out wavelengths); }
        /// <summary>
        /// lambda1, lambda512 and calType travel together in both directions: the setter takes them
        /// by value and the getter fills all three out parameters.
        /// </summary>
        public bool    SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType) { return iRemotePDA.SetCalibrationConstants(lambda1,lambda512,calType); }
        public bool    GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType) { return iRemotePDA.GetCalibrationConstants(out lambda1,out lambda512,out calType); }
        public bool    GetLampHistory(out string lampState, out string goodIgnit, out string totalIgnit, out string[] historyStrings) { return iRemotePDA.GetLampHistory(out lampState, out goodIgnit, out totalIgnit, out historyStrings); }
        /// <summary>
        /// The month, day and year floats are passed to the remote object exactly as given, with no
        /// date validation here.
        /// </summary>
        public bool    ChangeLamp(string serialNumber, float month, float day, float year) { return iRemotePDA.ChangeLamp(serialNumber, month, day, year); }
        public bool    GetDiagnosticData(out string resultsXml) { return iRemotePDA.GetDiagnosticData(out resultsXml); }
        public bool    SetSerialNumber(string serialNumber) { return iRemotePDA.SetSerialNumber(serialNumber); }
        public void    CancelAutoZero() { TriggerMethodCall(); }
        /// <summary>
        /// The switch number and its on/off state reach TriggerMethodCall as two arguments in that
        /// order.
        /// </summary>
        public void    SetSwitchState(int sw, bool bOn){ TriggerMethodCall(sw, bOn); }

        //////////////////////////////////////
        // IRemotePDA2

        //////////////////////////////////////

        public string PdaName { get { return PDAName; } }
        /// <summary>
        /// These IRemotePDA2 names read the IRemotePDA properties above, so PdaConfig and PDAConfig
        /// return the same GetValue result, and IcsStatus maps to PDAIcsStatus.
        /// </summary>
        public string PdaConfig { get { return PDAConfig; } }
        public string PdaStatusXml { get { return PDAStatusXml; } }
        public string IcsStatus { get { return PDAIcsStatus; } }

        /// <summary>
        /// AbortPda and ResetPda repeat AbortPDA and ResetPDA under the IRemotePDA2 names, each
        /// with its own TriggerMethodCall.
        /// </summary>
        public void AbortPda() { TriggerMethodCall(); }
        public void ResetPda() { TriggerMethodCall(); }

        /// <summary>
        /// These leak-detector calls with results use iRemotePDA2, not iRemotePDA, so they need the
        /// remote object to implement IRemotePDA2.
        /// </summary>
        public bool CalibratePdaLeakDetector() { return iRemotePDA2.CalibratePdaLeakDetector(); }
        public void EnablePdaLeakDetector(bool enable) { TriggerMethodCall(enable); }
        public bool GetPdaLeakDetectorCalibResults(out string resultsXml) 
                        { return iRemotePDA2.GetPdaLeakDetectorCalibResults(out resultsXml); }

        /// <summary>
        /// With the error flag set to true, any direct use of this member on the class type fails
        /// to compile; the getter itself only returns false.
        /// </summary>
        [Obsolete("ShutterIdleEnabled is not supported by RemotePDA", true)]
        public bool ShutterIdleEnabled { get { return false; } }

        [SingleUpdate()] public bool SupportsReducedIO { get { return this.GetValue<bool>(); } }

        [SingleUpdate()] public bool SupportsTempControl { get { return GetValue<bool>(); } }
        [SingleUpdate()] public bool SupportsLampMemDevice { get { return GetValue<bool>(); } }
        [SingleUpdate()] public bool SupportsFlowCellMemDevice { get { return GetValue<bool>(); } }
        [SingleUpdate()] public bool SupportCoolerHardware { get { return GetValue<bool>(); } }
        /// <summary>
        /// This is the only property with a setter. Writes go to TriggerPropertySet, and reads
        /// still come through GetValue, not from the value last written.
        /// </summary>
        [RegularUpdate()] public ServerLibEnum.PDAShutterPosition ShutterPosition { get { return GetValue<ServerLibEnum.PDAShutterPosition>(); }
            set { TriggerPropertySet(value); } }
        [RegularUpdate()] public string ShutterPositionStatusText { get { return GetValue<string>(); } }

        public void ResetAllDiagnostics() { TriggerMethodCall(); }

        /// <summary>
        /// Each Get call in these pairs reports through an out parameter and a bool from
        /// iRemotePDA2, while its Set partner is void and uses TriggerMethodCall.
        /// </summary>
        public void SetTemperatureControllerSetting(int tempControllerSetting) { TriggerMethodCall(tempControllerSetting); }
        public bool GetTemperatureControllerSetting(out int tempControllerSetting) { return iRemotePDA2.GetTemperatureControllerSetting(out tempControllerSetting); }

        public void SetLampMemDevRequired(bool lampMemDevReq) { TriggerMethodCall(lampMemDevReq); }
        public bool GetLampMemDevRequired(out bool lampMemDevReq) { return iRemotePDA2.GetLampMemDevRequired(out lampMemDevReq); }

        public void SetFlowCellMemDevRequired(bool flowCellMemDevReq) { TriggerMethodCall(flowCellMemDevReq); }
        public bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq) { return iRemotePDA2.GetFlowCellMemDevRequired(out flowCellMemDevReq); }

        /// <summary>
        /// All six flow-cell values go to TriggerMethodCall in declared order: type, description,
        /// part number, serial number, path length, volume.
        /// </summary>
        public void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume) 
                                                { TriggerMethodCall(type, description, partNumber, serialNumber, pathLength, volume); }

        /// <summary>
        /// These three properties hand out INSTRUMENTIFCLib interface references read through
        /// GetValue, not copies.
        /// </summary>
        [RegularUpdate()] public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface { get { return GetValue<INSTRUMENTIFCLib.IInstrument2>(); } }
        [RegularUpdate()] public INSTRUMENTIFCLib.IDetector  DetectorInterface { get { return GetValue<INSTRUMENTIFCLib.IDetector>(); } }
        [RegularUpdate()] public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface { get { return GetValue<INSTRUMENTIFCLib.IAutoSampler>(); } }

        //////////////////////////////////////
        // ILeakDetector
        //////////////////////////////////////        

        public void EnableConfig(bool enable, int index)        { TriggerMethodCall(enable, index); }

        /// <summary>
        /// Config and State pass the index to leakDetector unchanged, so any range check on it is
        /// left to the remote object.
        /// </summary>
        public LeakDetectorConfig Config(int index)             { return leakDetector.Config(index); }
        public LeakDetectorState State(int index)               { return leakDetector.State(index); }

        /// <summary>
        /// These three references are null until OnInitialize runs, and they stay null for any
        /// interface the remote object does not implement.
        /// </summary>
        protected IRemotePDA iRemotePDA = null;
        protected IRemotePDA2 iRemotePDA2 = null;
        protected ILeakDetector leakDetector = null;
    }
}
