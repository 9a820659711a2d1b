
namespace ElveZa
{
	/// <summary>
	/// An object of MSTrinityPlots type manages plot data for either TQD or SQD
	/// </summary>
	public class MSTrinityPlots : MSPlots
	{
		/// <summary>
		/// Each index is the slot of one channel in channelData, plotNames, plotIds,
		/// plotResolutions and plotUnits, so one constant must name the same channel in every
		/// array.
		/// </summary>
		const int indexTIC = 0;
		const int indexAnalyserVacuum = 1;
		const int indexSourceTemp = 2;
		const int indexDesolvationTemp = 3;
		const int indexConeGasFlow = 4;
		const int indexDesolvationGasFlow = 5;
		const int indexExtractorLens = 6;
		const int indexAPcIProbeTemp = 7;
		const int indexCollisionCellPressure = 8;
		/// <summary>
		/// An SQD has slots 0 to 7 only; slot 8 (collision cell pressure) exists only in the
		/// nine-slot layout.
		/// </summary>
		const int numberOfSQDPlots = 8;
		const int numberOfTQDPlots = 9;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Initializes object.
		/// </remarks>
		public MSTrinityPlots()
		{
			// Sets up from whatever msType the base class already holds.
			Initialize(msType);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="msInstType">MS instrument type</param>
		public MSTrinityPlots(string msInstType)
		{
			// msType must be set before Initialize, because both the array sizes and
			// SetupPlotInformation read it.
			msType = msInstType;
			Initialize(msType);
		}

		/// <summary>
		/// Sets new data point value for the TIC channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double TIC
		{
			// Each channel keeps one sample at [0], overwritten by every set and narrowed from
			// double to float.
			set { channelData[indexTIC][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for the Analyser Vacuum channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double AnalyserVacuumData
		{
			set { channelData[indexAnalyserVacuum][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for the Source Temperature channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double SourceTemperatureData
		{
			set { channelData[indexSourceTemp][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for the Desolvation Temperature channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double DesolvationTemperatureData
		{
			set { channelData[indexDesolvationTemp][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for the APcI Probe Temperature channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double APcIProbeTemperatureData
		{
			set { channelData[indexAPcIProbeTemp][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for Cone Gas Flow channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double ConeGasFlowData
		{
			set { channelData[indexConeGasFlow][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for Desolvation Gas Flow channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double DesolvationGasFlowData
		{
			set { channelData[indexDesolvationGasFlow][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for Extractor Lens channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double ExtractorLensData
		{
			set { channelData[indexExtractorLens][0] = (float)value; }
		}

		/// <summary>
		/// Sets new data point value for Collision Cell Pressure channel.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Data is saved to the cache in channelData[] array
		/// </remarks>
		public double CollisionCellPressure
		{
			// On an SQD channelData has eight entries, so setting this throws
			// IndexOutOfRangeException.
			set { channelData[indexCollisionCellPressure][0] = (float)value; }
		}

		/// <summary>
		/// Abstract method that sets up the names, ids and units for the data
		/// that will be captured by the object.
		/// </summary>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// This is an over-ridden virtual method of the base class
		/// </remarks>
		protected override void SetupPlotInformation()
		{
			// Holds lockObject while filling, so code taking the same lock never sees the arrays
			// half filled.
			lock (lockObject)
			{
				// For an "unknown" type the names, ids and units stay empty from Initialize, and
				// arePlotsSetup is not set.
				if ("unknown" == msType)
					return;

				// Use prefix to identify this instrument instance.
				string p = Resources.GetString("PlotNamePrefix_" + msType) + " ";

				// Retrieve TIC plot name/id/units
				plotNames[indexTIC] = p + Resources.GetString("PlotTitle_TIC");
				plotIds[indexTIC] = "TIC";
				plotResolutions[indexTIC] = defaultResolution;
				plotUnits[indexTIC] = Resources.GetString("PlotUnits_TIC");

				// Retrieve Analyser Vacuum plot name/id/units
				plotNames[indexAnalyserVacuum] = p + Resources.GetString("PlotTitle_AnalyserVacuum");
				plotIds[indexAnalyserVacuum] = "AnalyserVacuum";
				plotResolutions[indexAnalyserVacuum] = defaultResolution;
				plotUnits[indexAnalyserVacuum] = Resources.GetString("PlotUnits_AnalyserVacuum");

				// Retrieve Source Temperature plot name/id/units
				plotNames[indexSourceTemp] = p + Resources.GetString("PlotTitle_SourceTemp");
				plotIds[indexSourceTemp] = "SourceTemp";
				plotResolutions[indexSourceTemp] = defaultResolution;
				plotUnits[indexSourceTemp] = Resources.GetString("PlotUnits_SourceTemp");

				// Retrieve Desolvation Temperature plot name/id/units
				plotNames[indexDesolvationTemp] = p + Resources.GetString("PlotTitle_DesolvationTemp");
				plotIds[indexDesolvationTemp] = "DesolvationTemp";
				plotResolutions[indexDesolvationTemp] = defaultResolution;
				plotUnits[indexDesolvationTemp] = Resources.GetString("PlotUnits_DesolvationTemp");

				// Retrieve Cone Gas Flow plot name/id/units
				plotNames[indexConeGasFlow] = p + Resources.GetString("PlotTitle_ConeGasFlow");
				plotIds[indexConeGasFlow] = "ConeGasFlow";
				plotResolutions[indexConeGasFlow] = defaultResolution;
				plotUnits[indexConeGasFlow] = Resources.GetString("PlotUnits_ConeGasFlow");

				// Retrieve Desolvation Gas Flow plot name/id/units
				plotNames[indexDesolvationGasFlow] = p + Resources.GetString("PlotTitle_DesolvationGasFlow");
				plotIds[indexDesolvationGasFlow] = "DesolvationGasFlow";
				plotResolutions[indexDesolvationGasFlow] = defaultResolution;
				plotUnits[indexDesolvationGasFlow] = Resources.GetString("PlotUnits_DesolvationGasFlow");

				// Retrieve Extractor Lens plot name/id/units
				plotNames[indexExtractorLens] = p + Resources.GetString("PlotTitle_ExtractorLens");
				plotIds[indexExtractorLens] = "ExtractorLens";
				plotResolutions[indexExtractorLens] = defaultResolution;
				plotUnits[indexExtractorLens] = Resources.GetString("PlotUnits_ExtractorLens");

				// Retrieve APcI Probe Temperature plot name/id/units
				plotNames[indexAPcIProbeTemp] = p + Resources.GetString("PlotTitle_APcIProbeTemp");
				plotIds[indexAPcIProbeTemp] = "APcIProbeTemp";
				plotResolutions[indexAPcIProbeTemp] = defaultResolution;
				plotUnits[indexAPcIProbeTemp] = Resources.GetString("PlotUnits_APcIProbeTemp");

				// Retrieve Collision Cell Pressure plot name/id/units.
				// Only do if not SQD, and only when the arrays have its slot.
				if ("ACQ-SQD" != msType && indexCollisionCellPressure < plotNames.Length)
				{
					plotNames[indexCollisionCellPressure] = p + Resources.GetString("PlotTitle_CollisionCellPressure");
					plotIds[indexCollisionCellPressure] = "CollisionCellPressure";
					plotResolutions[indexCollisionCellPressure] = defaultResolution;
					plotUnits[indexCollisionCellPressure] = Resources.GetString("PlotUnits_CollisionCellPressure");
				}

				// Set only after every slot for this type has been filled.
				arePlotsSetup = true;
			}
		}

		/// <summary>
		/// "Constructor" method.
		/// </summary>
		/// <param name="msInstType">MS Instrument Type</param>
		/// <returns>
		/// None
		/// </returns>
		/// <remarks>
		/// Initializes object.
		/// </remarks>
		protected void Initialize(string msInstType)
		{
			// Any type other than exactly "ACQ-SQD", including "unknown", gets the nine-channel
			// layout; the comparison is case-sensitive.
			if ("ACQ-SQD" != msInstType)
			{
				numberOfPlots = numberOfTQDPlots;
				channelData = new float[][] {
					new float[1],	// TIC
					new float[1],	// Analyser Vacuum
					new float[1],	// Source Temperature
					new float[1],	// Desolvation Temperature
					new float[1],	// Cone Gas Flow
					new float[1],	// Desolvation Gas Flow
					new float[1],	// Extractor Lens
					new float[1],	// APcI Probe Temperature
					new float[1],	// Collision Cell Pressure
				};
			}
			else
			{
				numberOfPlots = numberOfSQDPlots;
				channelData = new float[][] {
					new float[1],	// TIC
					new float[1],	// Analyser Vacuum
					new float[1],	// Source Temperature
					new float[1],	// Desolvation Temperature
					new float[1],	// Cone Gas Flow
					new float[1],	// Desolvation Gas Flow
					new float[1],	// Extractor Lens
					new float[1],	// APcI Probe Temperature
				};
			}

			// All four arrays take the same length as channelData, so every index constant is
			// valid in each.
			plotNames = new string[numberOfPlots];
			plotIds = new string[numberOfPlots];
			plotResolutions = new int[numberOfPlots];
			plotUnits = new string[numberOfPlots];

			// Fill in default values
			for (int i = 0; i < numberOfPlots; i++)
			{
				// Empty strings rather than nulls, so a type that SetupPlotInformation skips still
				// leaves readable entries.
				channelData[i][0] = 0.0f;
				plotNames[i] = "";
				plotIds[i] = "";
				plotResolutions[i] = 0;
				plotUnits[i] = "";
			}

			// Must run last, once all arrays have been allocated at their final length.
			SetupPlotInformation();
		}
	}
}
