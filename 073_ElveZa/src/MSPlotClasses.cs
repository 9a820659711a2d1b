using System;


namespace ElveZa
{
	/// <summary>
	/// Plot classes for mass spec control form.
	/// </summary>
	public class MSPlots
	{
		// shared data useful for each plot
		protected bool arePlotsSetup = false;
		/// <summary>
		/// The number of plots, the array lengths and the channel count are all set together in
		/// Initialize and must agree.
		/// </summary>
		protected int numberOfPlots = 0;
		protected float[][] channelData;
		protected string[] plotNames;
		protected string[] plotIds;
		protected int[] plotResolutions;
		protected string[] plotUnits;

		// locking object for thread-safe access to plot data
		protected Object lockObject = new Object();

		// the mass spec we're driving plots for
		protected string msType = "unknown";

		// default resolution for plots
		protected int defaultResolution = 1000;

		/// <summary>
		/// The type of the MS.
		/// </summary>
		public string MSType
		{
			get { return msType; }
			// Setting the type rebuilds names, IDs, resolutions and units but does not resize the
			// arrays. Switching between SQD2 and another type after construction keeps the old
			// plot count.
			set
			{
				msType = value;
				SetupPlotInformation();
			}
		}

		/// <summary>
		/// Returns <C>true</C> if the plot data has been setup.
		/// </summary>
		public bool ArePlotsSetup
		{
			get { return arePlotsSetup; }
		}

		/// <summary>
		///  The number of plot instances for the plot type.
		/// </summary>
		public int NumberOfPlots
		{
			get { return numberOfPlots; }
		}


		/// <summary>
		/// Return the channelData array for the plots.
		/// </summary>
		/// <returns>array of channel data (float[][])</returns>
		public float[][] GetChannelData()
		{
			float[][] channelDataCopy;
			lock (lockObject)
			{
				// Returns the same array reference, so callers see later writes made through the
				// data setters.
				channelDataCopy = channelData;
			}

			return channelDataCopy;
		}

		/// <summary>
		/// Return the plotNames array for the plots.
		/// </summary>
		/// <returns>array of plot names (string[])</returns>
		public string[] GetPlotNames()
		{
			string[] plotNamesCopy;
			lock (lockObject)
			{
				plotNamesCopy = plotNames;
			}

			return plotNamesCopy;
		}

		/// <summary>
		/// Return the plotIds for the plots.
		/// </summary>
		/// <returns>array of plot ids (string[])</returns>
		public string[] GetPlotIds()
		{
			string[] plotIdsCopy;
			lock (lockObject)
			{
				plotIdsCopy = plotIds;
			}

			return plotIdsCopy;
		}

		/// <summary>
		/// Return the plotResolutions array for the plots.
		/// </summary>
		/// <returns>array of plot resolutions (int[])</returns>
		public int[] GetPlotResolutions()
		{
			int[] plotResolutionsCopy;
			lock (lockObject)
			{
				plotResolutionsCopy = plotResolutions;
			}

			return plotResolutionsCopy;
		}

		/// <summary>
		/// Return the plotUnits array for the plots.
		/// </summary>
		/// <returns>array of plot units (string[])</returns>
		public string[] GetPlotUnits()
		{
			string[] plotUnitsCopy;
			lock (lockObject)
			{
				plotUnitsCopy = plotUnits;
			}

			return plotUnitsCopy;
		}

		/// <summary>
		/// Specify the plot names, resolutions and units.
		/// </summary>
		protected virtual void SetupPlotInformation()
		{
		}

	}


	/// <summary>
	/// MS Harrier plot set.
	/// </summary>
	public class MSHarrierPlots : MSPlots
	{
		private const int indexTIC = 0;
		private const int indexAnalyserVacuum = 1;
		private const int indexSourceTemp = 2;
		private const int indexDesolvationTemp = 3;
		private const int indexConeGasFlow = 4;
		private const int indexDesolvationGasFlow = 5;
		private const int indexExtractorLens = 6;
		private const int indexAPcIProbeTemp = 7;
		private const int indexTurboSpeed = 8;
		private const int indexInstrumentTemp = 9;
		private const int indexCoronaCurrent = 10;
		private const int indexCoronaVoltage = 11;
		private const int indexNanoflowGasFlow = 12;
		private const int indexCollisionCellPressure = 13;

		/// <summary>
		/// SQD2 has no collision cell, so its last index is 12. Index 13 exists only for the other
		/// models.
		/// </summary>
		private const int numberOfSQD2Plots = 13;
		private const int numberOfTQD2Plots = 14;

		/// <summary>
		/// Default constructor
		/// </summary>
		public MSHarrierPlots()
		{
			// msType is still "unknown" here, so this builds the 14-channel arrays, but
			// SetupPlotInformation returns early and the plots stay not set up until MSType is
			// assigned.
			Initialize(msType);
		}

		/// <summary>
		/// Constructor to specify plot information
		/// </summary>
		/// <param name="msInstType">the type of the instrument</param>
		public MSHarrierPlots(string msInstType)
		{
			msType = msInstType;
			Initialize(msType);
		}

		/// <summary>
		/// Total Ion Current in the analyzer.
		/// </summary>
		public double TIC
		{
			set { channelData[indexTIC][0] = (float) value; }
		}

		/// <summary>
		/// The Analyzer Vacuum Pressure.
		/// </summary>
		public double AnalyserVacuumData
		{
			set { channelData[indexAnalyserVacuum][0] = (float) value; }
		}

		/// <summary>
		/// The Source Temperature.
		/// </summary>
		public double SourceTemperatureData
		{
			set { channelData[indexSourceTemp][0] = (float) value; }
		}

		/// <summary>
		/// The Desolvation Temperature.
		/// </summary>
		public double DesolvationTemperatureData
		{
			set { channelData[indexDesolvationTemp][0] = (float) value; }
		}

		/// <summary>
		/// The AP/cI Probe Temperature
		/// </summary>
		public double APcIProbeTemperatureData
		{
			set { channelData[indexAPcIProbeTemp][0] = (float) value; }
		}

		/// <summary>
		/// The Turbo Speed.
		/// </summary>
		public double TurboSpeedData
		{
			set { channelData[indexTurboSpeed][0] = (float) value; }
		}

		/// <summary>
		/// The Instrument Temperature
		/// </summary>
		public double InstrumentTemperatureData
		{
			set { channelData[indexInstrumentTemp][0] = (float) value; }
		}

		/// <summary>
		/// The Cone Gas Flow.
		/// </summary>
		public double ConeGasFlowData
		{
			set { channelData[indexConeGasFlow][0] = (float) value; }
		}

		/// <summary>
		/// The Desolvation Gas Flow.
		/// </summary>
		public double DesolvationGasFlowData
		{
			set { channelData[indexDesolvationGasFlow][0] = (float) value; }
		}

		/// <summary>
		/// The Extractor Lens.
		/// </summary>
		public double ExtractorLensData
		{
			set { channelData[indexExtractorLens][0] = (float) value; }
		}

		/// <summary>
		/// Corona Current.
		/// </summary>
		public double CoronaCurrentData
		{
			set { channelData[indexCoronaCurrent][0] = (float) value; }
		}

		/// <summary>
		/// Corona Voltage.
		/// </summary>
		public double CoronaVoltageData
		{
			set { channelData[indexCoronaVoltage][0] = (float) value; }
		}

		/// <summary>
		/// Collision Cell Pressure.
		/// </summary>
		public double CollisionCellPressure
		{
			// On SQD2 the channel array has only 13 entries, so setting this value throws
			// IndexOutOfRangeException.
			set { channelData[indexCollisionCellPressure][0] = (float) value; }
		}

		/// <summary>
		/// Nanoflow Gas Flow Pressure.
		/// </summary>
		public double NanoflowGasFlowData
		{
			set { channelData[indexNanoflowGasFlow][0] = (float) value; }
		}

		/// <summary>
		/// Specify the MS Harrier plot information.
		/// </summary>
		protected override void SetupPlotInformation()
		{
			lock (lockObject)
			{
				// With an unknown type, the names stay empty and arePlotsSetup stays false.
				if ("unknown" == msType)
				{
					return;
				}
				// The prefix comes from the resource keyed by instrument type, e.g.
				// "PlotNamePrefix_ACQ-SQD2", followed by a space.
				string plotNamePrefix = Resources.GetString("PlotNamePrefix_" + msType) + " ";

				// total ion count
				plotNames[indexTIC] = plotNamePrefix + Resources.GetString("PlotTitle_TIC");
				plotIds[indexTIC] = "TIC";
				plotResolutions[indexTIC] = defaultResolution;
				plotUnits[indexTIC] = Resources.GetString("PlotUnits_TIC");

				// MS Analyser Vacuum
				plotNames[indexAnalyserVacuum] = plotNamePrefix + Resources.GetString("PlotTitle_AnalyserVacuum");
				plotIds[indexAnalyserVacuum] = "AnalyserVacuum";
				plotResolutions[indexAnalyserVacuum] = defaultResolution;
				plotUnits[indexAnalyserVacuum] = Resources.GetString("PlotUnits_AnalyserVacuum");

				// Source Temperature
				plotNames[indexSourceTemp] = plotNamePrefix + Resources.GetString("PlotTitle_SourceTemp");
				plotIds[indexSourceTemp] = "SourceTemp";
				plotResolutions[indexSourceTemp] = defaultResolution;
				plotUnits[indexSourceTemp] = Resources.GetString("PlotUnits_SourceTemp");

				// Desolvation Temperature
				plotNames[indexDesolvationTemp] = plotNamePrefix + Resources.GetString("PlotTitle_DesolvationTemp");
				plotIds[indexDesolvationTemp] = "DesolvationTemp";
				plotResolutions[indexDesolvationTemp] = defaultResolution;
				plotUnits[indexDesolvationTemp] = Resources.GetString("PlotUnits_DesolvationTemp");

				// Cone Gas Flow
				plotNames[indexConeGasFlow] = plotNamePrefix + Resources.GetString("PlotTitle_ConeGasFlow");
				plotIds[indexConeGasFlow] = "ConeGasFlow";
				plotResolutions[indexConeGasFlow] = defaultResolution;
				plotUnits[indexConeGasFlow] = Resources.GetString("PlotUnits_ConeGasFlow");

				// Desolvation Gas Flow
				plotNames[indexDesolvationGasFlow] = plotNamePrefix + Resources.GetString("PlotTitle_DesolvationGasFlow");
				plotIds[indexDesolvationGasFlow] = "DesolvationGasFlow";
				plotResolutions[indexDesolvationGasFlow] = defaultResolution;
				plotUnits[indexDesolvationGasFlow] = Resources.GetString("PlotUnits_DesolvationGasFlow");

				// Extractor Lens
				plotNames[indexExtractorLens] = plotNamePrefix + Resources.GetString("PlotTitle_ExtractorLens");
				plotIds[indexExtractorLens] = "ExtractorLens";
				plotResolutions[indexExtractorLens] = defaultResolution;
				plotUnits[indexExtractorLens] = Resources.GetString("PlotUnits_ExtractorLens");

				// APcIProbe
				plotNames[indexAPcIProbeTemp] = plotNamePrefix + Resources.GetString("PlotTitle_APcIProbeTemp");
				plotIds[indexAPcIProbeTemp] = "APcIProbeTemp";
				plotResolutions[indexAPcIProbeTemp] = defaultResolution;
				plotUnits[indexAPcIProbeTemp] = Resources.GetString("PlotUnits_APcIProbeTemp");

				// Turbo Speed
				plotNames[indexTurboSpeed] = plotNamePrefix + Resources.GetString("PlotTitle_TurboSpeed");
				plotIds[indexTurboSpeed] = "TurboSpeed";
				plotResolutions[indexTurboSpeed] = defaultResolution;
				plotUnits[indexTurboSpeed] = Resources.GetString("PlotUnits_TurboSpeed");

				// Instrument Temperature
				plotNames[indexInstrumentTemp] = plotNamePrefix + Resources.GetString("PlotTitle_InstrumentTemp");
				plotIds[indexInstrumentTemp] = "InstrumentTemp";
				plotResolutions[indexInstrumentTemp] = defaultResolution;
				plotUnits[indexInstrumentTemp] = Resources.GetString("PlotUnits_InstrumentTemp");

				// CoronaCurrent
				plotNames[indexCoronaCurrent] = plotNamePrefix + Resources.GetString("PlotTitle_CoronaCurrent");
				// Unlike the other IDs, the two corona IDs contain a space. Consumers matching on
				// the ID must use them exactly as written.
				plotIds[indexCoronaCurrent] = "Corona Current";
				plotResolutions[indexCoronaCurrent] = defaultResolution;
				plotUnits[indexCoronaCurrent] = Resources.GetString("PlotUnits_CoronaCurrent");

				// CoronaVoltage
				plotNames[indexCoronaVoltage] = plotNamePrefix + Resources.GetString("PlotTitle_CoronaVoltage");
				plotIds[indexCoronaVoltage] = "Corona Voltage";
				plotResolutions[indexCoronaVoltage] = defaultResolution;
				plotUnits[indexCoronaVoltage] = Resources.GetString("PlotUnits_CoronaVoltage");

				// NanoflowGasFlow
				plotNames[indexNanoflowGasFlow] = plotNamePrefix + Resources.GetString("PlotTitle_NanoflowGasFlow");
				plotIds[indexNanoflowGasFlow] = "NanoflowGasFlow";
				plotResolutions[indexNanoflowGasFlow] = defaultResolution;
				plotUnits[indexNanoflowGasFlow] = Resources.GetString("PlotUnits_NanoflowGasFlow");

				// Skipped for SQD2, and whenever the arrays have no slot at index 13.
				if ("ACQ-SQD2" != msType && indexCollisionCellPressure < plotNames.Length)
				{
					// CollisionCellPressure
					plotNames[indexCollisionCellPressure] = plotNamePrefix + Resources.GetString("PlotTitle_CollisionCellPressure");
					plotIds[indexCollisionCellPressure] = "CollisionCellPressure";
					plotResolutions[indexCollisionCellPressure] = defaultResolution;
					plotUnits[indexCollisionCellPressure] = Resources.GetString("PlotUnits_CollisionCellPressure");
				}

				// Set only after every slot for this type has been filled.
				arePlotsSetup = true;
			}
		}

		/// <summary>
		/// Initialize arrays based on which instrument it is
		/// </summary>
		protected void Initialize(string msInstType)
		{
			// Any type other than exactly "ACQ-SQD2", including "unknown", gets all 14 channels.
			if ("ACQ-SQD2" != msInstType)
			{
				numberOfPlots = numberOfTQD2Plots;
				// Each channel holds a single value in slot 0, the latest reading.
				channelData = new float[][] {new float[1], new float[1], new float[1], new float[1], new float[1]
				                             	, new float[1], new float[1], new float[1], new float[1], new float[1]
				                             	, new float[1], new float[1], new float[1], new float[1]};
			}
			else
			{
				numberOfPlots = numberOfSQD2Plots;
				channelData = new float[][] {new float[1], new float[1], new float[1], new float[1], new float[1]
				                             	, new float[1], new float[1], new float[1], new float[1], new float[1]
				                             	, new float[1], new float[1], new float[1]};
			}
			plotNames = new string[numberOfPlots];
			plotIds = new string[numberOfPlots];
			plotResolutions = new int[numberOfPlots];
			plotUnits = new string[numberOfPlots];
			// Clears every slot to empty so that unnamed channels never show a null name, ID or
			// unit.
			for (int i = 0; i < numberOfPlots; ++i)
			{
				channelData[i][0] = (float) 0.0;
				plotNames[i] = "";
				plotIds[i] = "";
				plotResolutions[i] = 0;
				plotUnits[i] = "";
			}
			// Called last, once the arrays exist, because the setup writes into them by index.
			SetupPlotInformation();
		}

	}
}
