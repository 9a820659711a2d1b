/*
 * Supplies the tune page plot layout for two instrument variants. The type string "ACQ-QDA" gets
 * five channels: TIC, source, probe and calibration temperatures, and turbo speed. Every other
 * type string also gets a sixth channel for collision cell pressure. Initialize sizes channelData
 * and the parallel name, id, resolution and unit arrays from that choice, blanks them, then calls
 * SetupPlotInformation to fill the text from resources. Each write-only property stores one live
 * sample in slot 0 of its channel's single-element array.
 */
using System.Text;

namespace ElveZa
{
    public class MSKestrelPlots : MSPlots
    {
        /// <summary>
        /// These are the array sizes for the two layouts. Each must equal the highest index it uses
        /// plus one: five for indices 0-4, and six when indexCollisionCellPressure is added.
        /// </summary>
        private const int numberOfKestrelPlots = 5;
        private const int numberOfKestrelTandemPlots = 6;

        /// <summary>
        /// Only Initialize sets this. It tells SetupPlotInformation whether slot 5 exists to be
        /// filled.
        /// </summary>
        private bool isKestrelTandemInstrument = false;

        /// <summary>
        /// SetupPlotInformation uses these index constants, while the data setters write the same
        /// positions as literal numbers. Reordering them means changing both places.
        /// </summary>
        private const int indexTIC = 0;                 // Item offset for TIC
        private const int indexSourceTemp = 1;          // Item offset for Source Temp
        private const int indexProbeTemp = 2;           // Item offset for Probe Temp
        private const int indexCalibrationTemp = 3;     // Item offset for Calibration Temp
        private const int indexTurboSpeed = 4;          // Item offset for Turbo Speed
        private const int indexCollisionCellPressure = 5; // Item offset for Collision Cell Pressure
        
        /// <summary>
        /// Uses whatever msType the base class already holds and applies the same "ACQ-QDA" test as
        /// the other constructor.
        /// </summary>
        public MSKestrelPlots()
        {         
            Initialize(msType);
        }

        /// <summary>
        /// The type must be stored before Initialize runs. Initialize tests the parameter, but
        /// SetupPlotInformation builds its resource keys from msType.
        /// </summary>
        public MSKestrelPlots (string msInstType)
        {
            msType = msInstType;
            Initialize(msType);
        }

        public double TIC
        {
            set
            {
                channelData[0][0] = (float)value;
            }
        }

        public double SourceTemperatureData
        {
            set
            {
                channelData[1][0] = (float)value;
            }
        }

        public double ProbeTemperatureData
        {
            set
            {
                channelData[2][0] = (float)value;
            }
        }

        public double CalibrationTemperatureData
        {
            set
            {
                channelData[3][0] = (float)value;
            }
        }

        public double TurboSpeedData
        {
            set
            {
                channelData[4][0] = (float)value;
            }
        }

        /// <summary>
        /// Slot 5 exists only in the six-channel layout. With "ACQ-QDA" the array has five
        /// channels, so this index is out of range.
        /// </summary>
        public double CollisionCellPressure
        {
            set
            {
                channelData[5][0] = (float)value;
            }
        }

        protected void Initialize(string msInstType)
        {            
            // Any type other than "ACQ-QDA", including "unknown", takes the six-channel branch.
            // The comparison is exact and case-sensitive.
            if ("ACQ-QDA" != msInstType) //Kestrel Tandem instrument has 6 plots
            {
                isKestrelTandemInstrument = true;
                numberOfPlots = numberOfKestrelTandemPlots;

                // Each channel holds one float, so every property write replaces the previous
                // sample instead of appending.
                channelData = new float[numberOfPlots][];
                channelData[0] = new float[1];
                channelData[1] = new float[1];
                channelData[2] = new float[1];
                channelData[3] = new float[1];
                channelData[4] = new float[1];                          
                channelData[5] = new float[1];
            }
            else // Kestrel instrument has 5 plots
            {
                numberOfPlots = numberOfKestrelPlots;

                channelData = new float[numberOfPlots][];
                channelData[0] = new float[1];
                channelData[1] = new float[1];
                channelData[2] = new float[1];
                channelData[3] = new float[1];
                channelData[4] = new float[1];                               
            }
            
            plotNames = new string[numberOfPlots];
            plotIds = new string[numberOfPlots];
            plotResolutions = new int[numberOfPlots];
            plotUnits = new string[numberOfPlots];

            // These blank defaults are what remain if SetupPlotInformation returns early for an
            // "unknown" type.
            for (int i = 0; i < numberOfPlots; i++)
            {
                channelData[i][0] = 0;
                plotNames[i] = "";
                plotIds[i] = "";
                plotResolutions[i] = 0;
                plotUnits[i] = "";
            }
            SetupPlotInformation();
        }

        /// <summary>
        /// Sets up the names, ids, resolutions and units of the plots for the current instrument type.
        /// </summary>
        protected override void SetupPlotInformation()
        {
            lock (lockObject)
            {
                // For "unknown" the method keeps the blank entries from Initialize and does not
                // set arePlotsSetup.
                if ("unknown" == msType)
                {
                    return;
                }
                // The resource key is built from the type, so "ACQ-QDA" looks up
                // "PlotNamePrefix_ACQ-QDA". A trailing space separates the prefix from each title.
                string prefix = Resources.GetString("PlotNamePrefix_" + msType) + " ";
                plotNames[indexTIC] = prefix + Resources.GetString("PlotTitle_TIC");
                plotIds[indexTIC] = "TIC";
                plotResolutions[indexTIC] = defaultResolution;
                plotUnits[indexTIC] = Resources.GetString("PlotUnits_TIC");

                plotNames[indexSourceTemp] = prefix + Resources.GetString("PlotTitle_SourceTemp");
                plotIds[indexSourceTemp] = "SourceTemp";
                plotResolutions[indexSourceTemp] = defaultResolution;
                plotUnits[indexSourceTemp] = Resources.GetString("PlotUnits_SourceTemp");

                plotNames[indexProbeTemp] = prefix + Resources.GetString("PlotTitle_ProbeTemp");
                plotIds[indexProbeTemp] = "ProbeTemp";
                plotResolutions[indexProbeTemp] = defaultResolution;
                plotUnits[indexProbeTemp] = Resources.GetString("PlotUnits_ProbeTemp");

                plotNames[indexCalibrationTemp] = prefix + Resources.GetString("PlotTitle_CalibrationTemp");
                plotIds[indexCalibrationTemp] = "CalibrationTemp";
                plotResolutions[indexCalibrationTemp] = defaultResolution;
                plotUnits[indexCalibrationTemp] = Resources.GetString("PlotUnits_CalibrationTemp");

                plotNames[indexTurboSpeed] = prefix + Resources.GetString("PlotTitle_TurboSpeed");
                plotIds[indexTurboSpeed] = "TurboSpeed";
                plotResolutions[indexTurboSpeed] = defaultResolution;
                plotUnits[indexTurboSpeed] = Resources.GetString("PlotUnits_TurboSpeed");

                // Guarded because slot 5 is allocated only in the six-channel layout.
                if (isKestrelTandemInstrument)
                {                   
                    plotNames[indexCollisionCellPressure] = prefix + Resources.GetString("PlotTitle_CollisionCellPressure");
                    plotIds[indexCollisionCellPressure] = "CollisionCellPressure";
                    plotResolutions[indexCollisionCellPressure] = defaultResolution;
                    plotUnits[indexCollisionCellPressure] = Resources.GetString("PlotUnits_CollisionCellPressure"); 
                }

                // Set only after every name, id, resolution and unit for the layout is written,
                // while still inside the lock.
                arePlotsSetup = true;
            }
        }
    }
}
