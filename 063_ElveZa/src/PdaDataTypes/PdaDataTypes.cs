namespace PdaDataTypes
{
  /// <summary>
  /// Results of the PDA confidence tests.
  /// </summary>
  public struct PDA_ConfidenceTests
  {
    public bool CPU_DRAM;
    public bool EPROM;
    public bool Timer;
    public bool DSP;
    public bool ADC;
    public bool Lamp;
    public bool Shutter;
    public bool WavelengthAccuracy;
  }

  /// <summary>
  /// PDA error codes.
  /// </summary>
  public enum PDA_ErrorCode : int
  {
    /// <summary>
    /// Unknown = -1 is outside the hardware's numbering and is used when a code can't be mapped.
    /// </summary>
    Unknown = -1,
    NoError = 0,
    OperatingSoftwareDownloadFails = 2,
    NoLightOnPDA = 3,
    ShutterDoesNotClose = 4,
    PDACannotEscapeSaturation = 5,
    ElectronicsFailure = 6,
    SoftwareFailure = 7,
    DataBufferOverflow = 8,
    /// <summary>
    /// 258 is kept separate from the small device codes and must match the server's value.
    /// </summary>
    LastGPIBCommandInError = 258,
  }

  /// <summary>
  /// Types of spectral data.
  /// </summary>
  public enum SpectralType : int
  {
    D2Energy = 0,
    LightRef = 1,
    Absorbance = 2,
    Energy = 3,
    ErbiumEnergy = 4,
  }

  /// <summary>
  /// Conditions that start an acquisition.
  /// </summary>
  public enum TriggerCondition : int
  {
    StartImmediate = 0,
    StartOnGet = 1,
    StartOnInject = 2,
  }
}
