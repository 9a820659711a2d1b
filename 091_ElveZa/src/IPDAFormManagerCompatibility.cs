/*
 * Declares the contracts used for PDA form management and server access, plus plain data types in
 * the PdaDataTypes namespace. IPDAFormManagerCompatibility combines server and client version
 * queries with PDA status, leak-detector, shutter, calibration and Client API 1.60 members. Many
 * of these have the same signatures as members of CachedRemotePDAAdapter. IServerLib gives access
 * to the server's diagnostics object, server class and instrument COM interfaces.
 */
using ElveZa.ClientServices;
using ElveZa.Diagnostics;
using ElveZa.Instruments.CommInterfaceIIFC;
using ElveZa.Remote;
using W2998ServerLib;
using PdaDataTypes;

namespace ElveZa
{
    #region -- Interfaces --

    public interface IPDAFormManagerCompatibility
    {
        /// <summary>
        /// IsServer130 takes no argument, while the checks for 1.40, 1.50 and 1.60 each take an
        /// orLater flag.
        /// </summary>
        bool IsServer130      { get; }
        bool IsServer140(bool orLater);
        bool IsServer150(bool orLater);
        bool IsServer160(bool orLater);
        string ClientVersion  { get; }
        string ServerVersion  { get; }

        string PDAName        { get; }
        string PDAConfig      { get; }
        string PDAStatusXml   { get; }

        void   AbortPDA();
        void   ResetPDA();

        bool   CalibratePDALeakDetector();
        void   EnablePDALeakDetector(bool enable);
        bool   GetPDALeakDetectorCalibResults(out string resultsXml);

        string ProductName    { get; set; }

        /// <summary>
        /// CachedRemotePDAAdapter marks its own ShutterIdleEnabled obsolete as an error, so code
        /// filling this member cannot read that one directly.
        /// </summary>
        bool ShutterIdleEnabled { get; }

        // Client API 1.60 additions
        bool SupportsReducedIO { get; }
        bool SupportsTempControl { get; }
        bool SupportsLampMemDevice { get; }
        bool SupportsFlowCellMemDevice { get; }
        bool SupportCoolerHardware { get; }

        /// <summary>
        /// The only settable member besides ProductName; on the adapter, the matching setter goes
        /// through TriggerPropertySet.
        /// </summary>
        ServerLibEnum.PDAShutterPosition ShutterPosition { get; set; }

        string ShutterPositionStatusText { get; }

        void SetTemperatureControllerSetting(int a);
        bool GetTemperatureControllerSetting(out int b);
        void SetLampMemDevRequired(bool a);
        bool GetLampMemDevRequired(out bool a);
        void SetFlowCellMemDevRequired(bool c);
        bool GetFlowCellMemDevRequired(out bool a);
        /// <summary>
        /// The adapter's method of this name takes the same types in the same order, named type,
        /// description, partNumber, serialNumber, pathLength and volume.
        /// </summary>
        void SetFlowCellData(int a, string b, string c, string d, float e, float f);

        // End Client API 1.6 additions

        ServerLibEnum.PDADetType DetectorType { get; }
        bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos);
        bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos);
        /// <summary>
        /// Getter and setter use the same three values, lambda1, lambda512 and calType, so
        /// constants read out can be written back as they are.
        /// </summary>
        bool GetCalibrationConstants(out float lambda1, out float lambda512, out ServerLibEnum.PDACalType calType);
        bool SetCalibrationConstants(float lambda1, float lambda512, ServerLibEnum.PDACalType calType);
        void SetSwitchState(int sw, bool bOn);
        void ResetAllDiagnostics();
        int MaxInstrumentWavelength { get; }
    }

    /// <summary>
    /// Exposes two instrument interface versions, IInstrument and IInstrument3, side by side with
    /// the detector interface.
    /// </summary>
    public interface IServerLib
    {
        IPDADiagnostics IDiag { get; }
        W2998ServerLib.PDAServerClass PDAServerClass { get; }
        INSTRUMENTIFCLib.IInstrument IInstr { get; }
        INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
        INSTRUMENTIFCLib.IDetector IDetector { get; }
    }

    #endregion // -- Interfaces--
}

#region -- Structs - these are copies of the interface returns from W2998.IFC. We copy 
 //rather than returning the actual ones so we can use them in a MarshalBy reference 
 // (no embedded references in a MBR object) class.--

namespace PdaDataTypes
{
    /// <summary>Server backward compatibility</summary>
    public struct PDA_ConfidenceTests
    {
        /// <summary>
        /// A default PDA_ConfidenceTests has every flag false.
        /// </summary>
        public bool CPU_DRAM;
        public bool EPROM;
        public bool Timer;
        public bool DSP;
        public bool ADC;
        public bool Lamp;
        public bool Shutter;
        public bool WavelengthAccuracy;
    }

    #region  -- Enums --

    /// <summary>
    /// The values skip 1, and Unknown is -1. LastGPIBCommandInError is 0x100 + 2, which is 258,
    /// well apart from the 2 to 8 range above it.
    /// </summary>
    public enum PDA_ErrorCode
    {
        Unknown = -1,
        NoError = 0,
        OperatingSoftwareDownloadFails = 2,
        NoLightOnPDA = 3,
        ShutterDoesNotClose = 4,
        PDACannotEscapeSaturation = 5,
        ElectronicsFailure = 6,
        SoftwareFailure = 7,
        DataBufferOverflow = 8,
        LastGPIBCommandInError = 0x100 + 2
    }

    /// <summary>
    /// The values are explicit, so casting an int from 0 to 4 gives these members, while any other
    /// int gives an unnamed SpectralType without an error.
    /// </summary>
    public enum SpectralType
    {
        D2Energy = 0,
        LightRef = 1,
        Absorbance = 2,
        Energy = 3,
        ErbiumEnergy = 4
    }

    /// <summary>
    /// Because StartImmediate is 0, it is the value of default(TriggerCondition) and of an unset
    /// field of this type.
    /// </summary>
    public enum TriggerCondition
    {
        StartImmediate = 0,
        StartOnGet = 1,
        StartOnInject = 2
    }
    #endregion //  -- Enums --
}

#endregion // -- Structs --
