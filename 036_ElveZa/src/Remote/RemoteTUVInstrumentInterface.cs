/*
 * Declares the remoting contracts that a client uses to query and drive a TUV detector. IRemoteTUV
 * builds on IInstrumentBase2, and IRemoteTUV2 builds on IInstrumentBase3 and repeats the
 * capability, temperature, memory-device, clock and flow-cell members. Members marked [OneWay] are
 * fire-and-forget under .NET Remoting: the caller does not wait and receives no result or
 * exception. Longer operations come in pairs, a Perform or Calibrate call returning bool and a
 * matching Get...Results call that hands back XML through an out string.
 */
namespace ElveZa.Remote
{
  using System.Runtime.Remoting.Messaging;

  /// <summary>
  /// Full detector contract: status strings, filter position, lamp, wavelength, tests, scans and
  /// settings.
  /// </summary>
  public interface IRemoteTUV : IInstrumentBase2
  {
    string  TuvName             { get; }
    string  TuvConfig           { get; }
    string  TuvStatusXml        { get; }
    string  TuvIcsStatus        { get; }
    bool    ShutterIdleEnabled  { get; }

    ServerLibEnum.TUVFilterPosition FilterPosition
    {
      get;
      set;
    }

    string FilterPositionText { get; }

    //oneway
    [OneWay]
    void SetLamp( bool bOn);

    //oneway
    [OneWay]
    void Autozero();

    //oneway
    [OneWay]
    void SetWavelength( ServerLibEnum.TUVChannel ch, float wavelength);

    //oneway
    [OneWay]
    void SetMode( ServerLibEnum.TUVWavelengthMode mode);

    /// <summary>
    /// Only a bool comes back here; the calibration details are read afterwards with
    /// GetCalibrationResults.
    /// </summary>
    bool PerformCalibration();

    bool GetCalibrationResults( out string resultsXml);

    bool PerformNoiseTest();

    bool GetNoiseTestResults( out string resultsXml);

    bool PerformDriftTest();

    bool GetDriftTestResults( out string resultsXml);

    /// <summary>
    /// Zero and sample scans take the same start, end and rate arguments; no results getter for the
    /// zero scan is declared here.
    /// </summary>
    bool PerformZeroScan( float startWaveLen, float endWavelen, float scanRate);

    bool PerformSampleScan( float startWaveLen, float endWavelen, float scanRate);

    bool GetSampleScanResults( out string resultsXml);

    //oneway
    [OneWay]
    void MinimizeInitialization();

    //oneway
    [OneWay]
    void ResetTuv();

    //oneway
    [OneWay]
    void AbortTuv();

    //oneway
    [OneWay]
    void SetLampHoursThreshold( float threshold);

    //oneway
    [OneWay]
    void SetLampHours( float hours);

    //oneway
    [OneWay]
    void EnableTuvLeakDetector( bool enable);

    bool CalibrateTuvLeakDetector();

    bool GetTuvLeakDetectorCalibResults( out string resultsXml);

    /// <summary>
    /// Because these are out parameters, the implementation must assign both arrays before it
    /// returns normally.
    /// </summary>
    bool  GetScanData( out float[] wavelength, out float[] absorbance);

    bool  GetLampHistory( out string lampState, out string goodIgnit, out string totalIgnit, out string[] historyStrings);

    //oneway
    [OneWay]
    void CancelAutoZero( ServerLibEnum.TUVChannel ch);

    /// <summary>
    /// The lamp date goes in as three separate floats for month, day and year.
    /// </summary>
    bool ChangeLamp( string serialNumber, float month, float day, float year);

    bool GetDiagnosticData( out string resultsXml);

    bool SetSerialNumber( string serialNumber);

    //oneway
    [OneWay]
    void SetSwitchState( ServerLibEnum.TUVSwitches sw, bool bOn);

    //oneway
    [OneWay]
    void ResetNVRam();

    //oneway
    [OneWay]
    void SetFilterConfig( bool shutterIdleEnabled);

    //oneway
    [OneWay]
    void SetFilterPosition( ServerLibEnum.TUVFilterPosition pos);

    /// <summary>
    /// These capability flags are declared again in IRemoteTUV2, so clients of either interface can
    /// query them.
    /// </summary>
    bool  SupportsReducedIO       { get; }
    bool  SupportsTempControl     { get; }
    bool  SupportsLampMemDevice   { get; }
    bool  SupportsFlowCellMemDevice { get; }
    bool  SupportCoolerHardware   { get; }

    //oneway
    [OneWay]
    void SetTemperatureControllerSetting( int tempControllerSetting);

    /// <summary>
    /// The matching setter is one-way and returns nothing, so this call is how a caller reads the
    /// value back.
    /// </summary>
    bool GetTemperatureControllerSetting( out int tempControllerSetting);

    //oneway
    [OneWay]
    void SetLampMemDevRequired( bool lampMemDevReq);

    bool GetLampMemDevRequired( out bool lampMemDevReq);

    //oneway
    [OneWay]
    void SetFlowCellMemDevRequired( bool flowCellMemDevReq );

    bool GetFlowCellMemDevRequired( out bool flowCellMemDevReq );

    /// <summary>
    /// Unlike the other setters here, this call is synchronous, so the caller blocks until the bool
    /// comes back.
    /// </summary>
    bool SetClockTime( uint time );

    //oneway
    [OneWay]
    void SetFlowCellData( int type, string description, string partNumber, string serialNumber,
                          float pathLength, float volume );
  }

  public interface IRemoteTUV2 : IInstrumentBase3
  {
    bool    SupportsReducedIO       { get; }
    bool    SupportsTempControl     { get; }
    bool    SupportsLampMemDevice   { get; }
    bool    SupportsFlowCellMemDevice { get; }
    bool    SupportCoolerHardware   { get; }


    //oneway
    [OneWay]
    void SetTemperatureControllerSetting( int tempControllerSetting);

    bool GetTemperatureControllerSetting( out int tempControllerSetting);

    /// <summary>
    /// This property is named differently from IRemoteTUV.FilterPosition, so a class implementing
    /// both interfaces exposes it as a separate property. The repeated members with identical
    /// signatures can each be met by one implementation.
    /// </summary>
    ServerLibEnum.TUVFilterPosition FilterPosition2
    {
      get;
      set;
    }

    //oneway
    [OneWay]
    void SetLampMemDevRequired( bool lampMemDevReq);

    bool GetLampMemDevRequired( out bool lampMemDevReq);

    //oneway
    [OneWay]
    void SetFlowCellMemDevRequired( bool flowCellMemDevReq );

    bool GetFlowCellMemDevRequired( out bool flowCellMemDevReq );

    bool SetClockTime( uint time );

    //oneway
    [OneWay]
    void SetFlowCellData( int type, string description, string partNumber, string serialNumber,
                          float pathLength, float volume );

  }
}
