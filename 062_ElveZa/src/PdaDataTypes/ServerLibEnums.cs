using System.Linq;

namespace PdaDataTypes
{
    /// <summary>
    /// Values are fixed numeric codes; 1 is unassigned. Existing values must not be renumbered.
    /// </summary>
    public enum PDA_ErrorCode
	{
		Unknown = -1,					// Pretest failed
		NoError=0,						// Pretest passed
		OperatingSoftwareDownloadFails=2,// Not used
		NoLightOnPDA=3,					// All diodes saturated in pixel 0 to 10.
		ShutterDoesNotClose=4,			// Source -- PDA -- Flu I... 
		PDACannotEscapeSaturation=5,	// Source -- Flu -- PDA I....
		ElectronicsFailure=6,			// Time does not update
		SoftwareFailure=7,				// (coming from JavaException)
		/// <summary>
		/// Raised at 32768 counts or more per pixel.
		/// </summary>
		DataBufferOverflow=8,			// 32768 counts per pixel or greater
		LastGPIBCommandInError=258				
	};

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
	};

	/// <summary>
	/// The members are numbered by their order, so new members must be added only at the end.
	/// </summary>
	public enum SpectralType 
	{
		/// <summary>
		/// On 500 nm detectors this member carries erbium energy.
		/// </summary>
		D2Energy,       // ErbiumEnergy for 500nm
		LightRef,       // not used, but it's supported.
		Absorbance,
		Energy,
		ErbiumEnergy     // Always Erbium Energy data.
	};

	public enum TriggerCondition
	{
		StartImmediate, 
		StartOnGet, 
		StartOnInject
	};
}
