using System.Runtime.Remoting.Messaging;
using ElveZa.Remote;

namespace ElveZa.Remote
{
	#region Deprecated enums

	/// <summary>
	/// Same numbers as ServerLibEnum.PDACalType, but keep the two separate types distinct when
	/// passing values across the interface.
	/// </summary>
	public enum CalibrationType : int
	{
		CalibrationTypeUnknown	 		= 0,
		CalibrationTypeMercury			= 1,
		CalibrationTypeErbium			= 2,

		// The calibration sources the UPLC driver (081) names.
		Holmium						= 3,
		Deuterium					= 4,
		Tungsten					= 5,

		// The W2998 driver's (092) names: no constants, the factory's, others.
		CalConsEmpty				= CalibrationTypeUnknown,
		CalConsInitial				= 6,
		CalConsUnknown				= 7
	};

	public enum PDAType : int
	{
		/// <summary>
		/// Numbering differs from ServerLibEnum.PDADetType: here Unknown is 2, while in PDADetType
		/// the value 2 is UPLC_EWPDA_800NM.
		/// </summary>
		PDATypeUPLC500   			= 0,
		PDATypeHPLC800				= 1,
		PDATypeUnknown				= 2,
		PDATypeUPLC800				= 3,

		// The W2998 driver's (092) names: a W2998 detector, or a detector of the data system.
		W2998PDA					= PDATypeHPLC800,
		EmpowerPDA					= PDATypeUnknown,
	};

	public enum ShutterPosition : int
	{
		/// <summary>
		/// These values differ from ServerLibEnum.PDAShutterPosition, where ERBIUM is 0 and OPEN is
		/// 2, so never cast between the two enums by number.
		/// </summary>
		ShutterPosOpen				= 0,
		ShutterPosClosed			= 1,
		ShutterPosErbium			= 2,
		ShutterPosProtein			= 3,

		// The names the UPLC driver (081) gives the same positions (None: no filter in the light path).
		None						= ShutterPosOpen,
		Shutter						= ShutterPosClosed,
		Erbium						= ShutterPosErbium,
		Order						= ShutterPosProtein,

		// The W2998 driver's (092) names: the light through the solvent (open), the source's erbium
		// filter, the position left unknown (closed).
		PositionSolvent				= ShutterPosOpen,
		PositionSource				= ShutterPosErbium,
		PositionUnknown				= ShutterPosClosed
	};

	public enum PDASwitches : int
	{
		Switch1  					= 1,
		Switch2						= 2,
	};

	#endregion
		
	/// <summary>
	/// This class is a simple wrapper around all the PDA enumerations, 
	/// since .NET doesn't (yet) permit enums to be defined in an interface.
	/// Client code should refer to these enums as ServerLibEnum.PDAxyz as
	/// defined below.
    /// </summary>
	public class ServerLibEnum
	{
		public enum PDADetType : int
		{
			UPLC_LG_500NM		= 0,
			HPLC_2998_800NM		= 1,
			UPLC_EWPDA_800NM	= 2,
			Type_Unknown		= 3,

			// The names the UPLC driver (081) gives the types, read from the configuration's
			// DetectorType_0..2 (a 500 nm, a dual 800 nm and a full 800 nm detector).
			TUV					= UPLC_LG_500NM,
			DUV					= HPLC_2998_800NM,
			PDA					= UPLC_EWPDA_800NM,
			Unknown				= Type_Unknown,

			// The names the console plug-ins (062, 063, 091) give the same types: 500 nm detectors that read
			// all diodes, dual 800 nm and full (selective-access) 800 nm detectors.
			pDA500				= UPLC_LG_500NM,
			pDA990				= HPLC_2998_800NM,
			pDASelectiveAccess	= UPLC_EWPDA_800NM,
			PATLC				= UPLC_LG_500NM,
			PDA8				= HPLC_2998_800NM,
			PAMU				= UPLC_EWPDA_800NM,
			dgt500nm			= UPLC_LG_500NM,
			dgt800nm			= HPLC_2998_800NM,
			dgt800nm_sa			= UPLC_EWPDA_800NM,
			PDA1DMikroMasterArch	= UPLC_LG_500NM,
			PDA1DClassicArch	= HPLC_2998_800NM,
			PDA2DReadSelectedRows	= UPLC_EWPDA_800NM,
			Aurora				= UPLC_LG_500NM,
			Continuum			= HPLC_2998_800NM,
			Magellan			= UPLC_EWPDA_800NM,
			Undefined			= Type_Unknown,
			pdaUndetected		= Type_Unknown
		};

        public enum PDACalType : int
        {
            Unknown = 0,
            Mercury = 1,
            Erbium  = 2,

            // The calibration sources the UPLC driver (081) names.
            Holmium = 3,
            Deuterium = 4,
            Tungsten = 5,

            // The names the console plug-ins give them; a calibration entered by hand is its own type.
            pdaUvCoef = Unknown,
            MercurylampCal = Mercury,
            ErbiumCal = Erbium,
            ctManual = 6,
        }

        public enum PDAShutterPosition : int
        {
            /// <summary>
            /// Members after ERBIUM are numbered implicitly (SHUTTER 1, OPEN 2, PROTEIN 3), so
            /// reordering or inserting a member changes the values sent over remoting.
            /// </summary>
            ERBIUM = 0,
            SHUTTER,   
			OPEN,
			PROTEIN,

            // The names the UPLC driver (081) gives the same positions (None: no filter in the light path).
            None = OPEN,
            Shutter = SHUTTER,
            Erbium = ERBIUM,
            Order = PROTEIN,

            // The names the console plug-ins give them (the light path open to the deuterium lamp, or
            // blocked: dark).
            PDAErbium = ERBIUM,
            pdaShutterA = ERBIUM,
            PDABlocked = SHUTTER,
            LP_Closed = SHUTTER,
            Dark = SHUTTER,
            PDAOpen = OPEN,
            LP_Open = OPEN,
            Deuterium = OPEN,
            PDAProtein = PROTEIN
        }

		public enum PDAFlowCellType : int
		{
			/// <summary>
			/// Members are numbered implicitly from 0, so new types go before OTHER only if callers
			/// accept renumbering; otherwise append them.
			/// </summary>
			UNKNOWN_FLOWCELL = 0,
			ANALYTICAL_LG,
			HIGH_SENSITIVITY_LG,
			ANALYTICAL_FUSED_SILICA_LG,
			HIGH_SENSITIVITY_FUSED_SILICA_LG,
			STAINLESS_STEEL,
			TITANIUM,
			HIGH_THROUGHPUT_LG,
			LOW_DISPERSION_MICROBORE_LG,
			MICRO_SCALE_CAPILLARY_LG,
			UPC2_ANALYTICAL,
			UPC2_SEMI_PREPARATIVE,
			LOW_DISPERSION_ANALYTICAL_LG,
			ANALYTICAL_TS,
			ANALYTICAL_INERT_TS,
			OTHER
		};

	}

	public interface IRemotePDA : IInstrumentBase2
	{
		string PDAName
		{
			get;
		}

		string PDAConfig
		{
			get;
		}

		string PDAStatusXml
		{
			get;
		}

		string PDAIcsStatus
		{
			get;
		}

		ServerLibEnum.PDADetType DetectorType
		{
			get;
		}

		int MaxInstrumentWavelength
		{
			get;
		}

		/// <summary>
		/// OneWay calls return to the caller at once, and the caller sees no result or exception
		/// from the server.
		/// </summary>
		[OneWay]
		void SetLamp(bool bOn);

		[OneWay]
		void Autozero();

		bool PerformCalibration();

		bool PerformVerifyCalibration();

		bool GetCalibrationResults(out string resultsXml);

		bool GetVerifyCalibrationResults(out string resultsXml);

		bool PerformZeroScan(float startWaveLen, float endWavelen, float scanRate);

		bool PerformSampleScan(float startWaveLen, float endWavelen, float scanRate);

		bool PerformNoiseAndDriftDiagnostic();

		bool SetMethod(string method, bool applyInitCond, bool doNotRunEvents);

		bool EnableRun(bool waitForExtTrigger, float runTime);

		bool TriggerMethod();

		bool WaitForReadyToTrigger(out int count);

		bool GetChannelData(out int count);

		bool Specify3DChannel(float runTime);

		/// <summary>
		/// Both arguments are ref, so the server can replace the buffer and report how many of its
		/// bytes are valid.
		/// </summary>
		bool GetPDAData(int channel, ref int numberOfBytes, ref byte[] bytes);

		bool GetSampleScanResults(out string resultsXml);

		[OneWay]
		void MinimizeInitialization();

		[OneWay]
		void ResetNVRam();

		[OneWay]
		void ResetPDA(); 

		[OneWay]
		void AbortPDA(); 

		[OneWay]
        void SetLampHoursThreshold(float threshold);

        [OneWay]
        void SetLampHours(float hours);

		[OneWay]
		void EnablePDALeakDetector(bool enable);
		
		bool CalibratePDALeakDetector();
		
		bool GetPDALeakDetectorCalibResults(out string resultsXml);

        bool GetScanData(out float[] wavelength, out float[] absorbance);
		bool ReadEnergy(out float[] energy, float exposureTime, ServerLibEnum.PDAShutterPosition pos);
		bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos);
		/// <summary>
		/// The result holds 512 wavelengths, matching the lambda1 and lambda512 endpoints used by
		/// the calibration constants.
		/// </summary>
		bool GetFullWavelenList( out float[] wavelengths ); // returns all 512 values

		bool SetCalibrationConstants(
			float lambda1,
			float lambda512,
			ServerLibEnum.PDACalType calType);

        bool GetCalibrationConstants(
            out float lambda1,
            out float lambda512,
            out ServerLibEnum.PDACalType calType);

		bool GetLampHistory(
			out string lampState,
			out string goodIgnit,
			out string totalIgnit,
			out string[] historyStrings);

		bool ChangeLamp(
			string serialNumber,
			float month,
			float day,
			float year);

		bool GetDiagnosticData(out string resultsXml);

        bool SetSerialNumber(string serialNumber);
		
		[OneWay]
		void CancelAutoZero();

		[OneWay]
		void SetSwitchState(int sw, bool bOn);

		/// <summary>
		/// These Pda-cased members sit beside the PDA-cased ones above, so an implementation must
		/// supply both spellings.
		/// </summary>
		string PdaName
		{
			get;
		}

		string PdaConfig
		{
			get;
		}

		string PdaStatusXml
		{
			get;
		}

		/// <summary>
		/// Unlike the OneWay AbortPDA and ResetPDA, these are synchronous, so the caller waits for
		/// completion and sees server exceptions.
		/// </summary>
		void AbortPda();
		void ResetPda(); 
		bool CalibratePdaLeakDetector();
		void EnablePdaLeakDetector(bool enable);
		bool GetPdaLeakDetectorCalibResults(out string resultsXml);

		bool ShutterIdleEnabled { get; }
		bool SupportsReducedIO { get; }
		bool SupportsTempControl { get; }
		bool SupportsLampMemDevice { get; }
		bool SupportsFlowCellMemDevice { get; }
		bool SupportCoolerHardware { get; }

		/// <summary>
		/// The setter duplicates SetShutterPosition, but only the method reports success through
		/// its return value.
		/// </summary>
		ServerLibEnum.PDAShutterPosition ShutterPosition { get; set;}
		string ShutterPositionStatusText { get; }

		[OneWay]
		void ResetAllDiagnostics();
		[OneWay]
		void SetTemperatureControllerSetting(int tempControllerSetting);
		bool GetTemperatureControllerSetting(out int tempControllerSetting);

		[OneWay]
		void SetLampMemDevRequired(bool lampMemDevReq);
		bool GetLampMemDevRequired(out bool lampMemDevReq);

		[OneWay]
		void SetFlowCellMemDevRequired(bool flowCellMemDevReq);
		bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq);

		[OneWay]
		void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume);
	}	

	/// <summary>
	/// This is a new version of the IRemotePDA and should be used by all new app code which will connect
	/// to either an HPLC-PDA or a UPLC-PDA
	/// </summary>
	public interface IRemotePDA2 : IInstrumentBase3
	{
		string PdaName
		{
			get;
		}

		string ProductName
		{
			get;
			set;
		}

		string PdaConfig
		{
			get;
		}

		string PdaStatusXml
		{
			get;
		}

		void AbortPda();
		void ResetPda(); 
		bool CalibratePdaLeakDetector();
		void EnablePdaLeakDetector(bool enable);
		bool GetPdaLeakDetectorCalibResults(out string resultsXml);

		bool ShutterIdleEnabled { get; }
		bool SupportsReducedIO { get; }
		bool SupportsTempControl { get; }
		bool SupportsLampMemDevice { get; }
		bool SupportsFlowCellMemDevice { get; }
		bool SupportCoolerHardware { get; }

		ServerLibEnum.PDAShutterPosition ShutterPosition { get; set;}
		string ShutterPositionStatusText { get; }

		[OneWay]
		void ResetAllDiagnostics();
		[OneWay]
		void SetTemperatureControllerSetting(int tempControllerSetting);
		bool GetTemperatureControllerSetting(out int tempControllerSetting);

		[OneWay]
		void SetLampMemDevRequired(bool lampMemDevReq);
		bool GetLampMemDevRequired(out bool lampMemDevReq);

		[OneWay]
		void SetFlowCellMemDevRequired(bool flowCellMemDevReq);
		bool GetFlowCellMemDevRequired(out bool flowCellMemDevReq);

		[OneWay]
		void SetFlowCellData(int type, string description, string partNumber, string serialNumber, float pathLength, float volume);

		bool SetShutterPosition(ServerLibEnum.PDAShutterPosition pos);
    }	
}
