using System;

namespace PdaDataTypes
{
	/// <summary>
	/// The PDA's fixed values the console's dialogs offer and check: the noise and drift test's choice lists
	/// (resolution, sampling rate, exposure, filter time constant with its rules per sampling rate), the
	/// shortest exposures of the two diode read-outs and the nominal wavelength of each of the 512 diodes
	/// that the wavelength calibrations fit their lines against.
	/// </summary>
	public class PDAConstants
	{
		/// <summary>Shortest exposure (ms) a selective-access (800 nm) detector reads.</summary>
		public const float MIN_EXPOSURE_TIME_SELECTIVE_ACCESS = 1.0f;
		/// <summary>Shortest exposure (ms) a detector that reads all diodes (500 nm) takes.</summary>
		public const float MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL = 5.0f;

		/// <summary>Spectral resolutions (nm), in the order of the resolution box.</summary>
		public static readonly float[] UI_RESOLUTION_LIST = { 1.2f, 2.4f, 3.6f, 4.8f, 6.0f, 7.2f, 8.4f, 9.6f, 10.8f, 12.0f };

		/// <summary>Sampling rates (spectra per second), in the order of the sampling rate box.</summary>
		public static readonly float[] UI_SAMPLINGRATE_LIST = { 1.0f, 2.0f, 5.0f, 10.0f, 20.0f, 40.0f, 80.0f };

		/// <summary>The exposure box: index 0 automatic exposure, index 1 a value the user types (ms).</summary>
		public static readonly string[] UI_EXPOSURETIME_LIST = { "Auto", "Enter Value" };

		/// <summary>The filter time constant box's entries, in the order of UI_FILTERTIMECONST_LIST.</summary>
		public enum UI_FILTERTIMECONST_ENUM
		{
			Fast,
			Normal,
			Slow,
			None,
			EnterValue
		}

		public static readonly string[] UI_FILTERTIMECONST_LIST = { "Fast", "Normal", "Slow", "None", "Enter Value" };

		/// <summary>
		/// The filter time constants (s) for each sampling rate of UI_SAMPLINGRATE_LIST (same index): the presets
		/// Slow/Normal/Fast and the range and step of a typed value.
		/// </summary>
		public static readonly UIFilterTimeConstantRules[] UI_FILTERTIMECONST_RULES_LIST =
		{
			new UIFilterTimeConstantRules(1, 4.0f, 2.0f, 1.0f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(2, 2.0f, 1.0f, 0.5f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(5, 0.8f, 0.4f, 0.2f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(10, 0.4f, 0.2f, 0.1f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(20, 0.2f, 0.1f, 0.05f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(40, 0.1f, 0.05f, 0.025f, 0.0f, 5.0f, 0.0001f),
			new UIFilterTimeConstantRules(80, 0.05f, 0.025f, 0.0125f, 0.0f, 5.0f, 0.0001f),
		};

		/// <summary>Nominal wavelength (nm) of each diode: 190 to 800 nm (HPLC and UPLC 800 nm detectors), 190 to 500 nm.</summary>
		public static readonly double[] lambdaNom_HPLC800NM = Nominal(190.0, 800.0);
		public static readonly double[] lambdaNom_UPLC800NM = Nominal(190.0, 800.0);
		public static readonly double[] lambdaNom_UPLC500NM = Nominal(190.0, 500.0);

		static double[] Nominal(double lambda1, double lambda512)
		{
			double[] table = new double[512];
			for (int i = 0; i < table.Length; i++)
				table[i] = lambda1 + i * (lambda512 - lambda1) / (table.Length - 1);
			return table;
		}
	}
}
