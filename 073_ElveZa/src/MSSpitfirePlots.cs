/*
 * Defines a fixed twelve-channel plot layout for the tune page. The channels are TIC, analyser
 * vacuum, source and desolvation temperatures, cone, desolvation and nanoflow gas flows, extractor
 * lens, turbo speed, instrument temperature, APcI probe temperature and collision cell pressure.
 * The constructor allocates one single-float array per channel plus parallel name, id, resolution
 * and unit arrays, blanks them, and calls SetupPlotInformation. That method fills the text from
 * resources keyed by the instrument type in msType. Live readings arrive through write-only
 * properties that overwrite slot 0 of a channel, so each channel holds only its latest sample as a
 * float.
 */
namespace ElveZa
{
    /// <summary>
    /// The channel count is twelve whatever the instrument type. msType only sets the plot name
    /// prefix and whether setup runs at all.
    /// </summary>
    public class MSSpitfirePlots : MSPlots
    {
        /// <summary>
        /// Class used to store fine tune plot information required for plot control used only on the 
        /// Tune Page.
        /// </summary>

        private const int indexTIC = 0;                    // Item offset for TIC
        /// <summary>
        /// Each index selects one entry in channelData and in all four parallel arrays. The twelve
        /// values must stay distinct and below numberOfPlots.
        /// </summary>
        private const int indexAnalyserVacuum = 1;         // Item offset for AnalyserVacuum
        private const int indexSourceTemp = 2;             // Item offset for Source Temp
        private const int indexDesolvationTemp = 3;        // Item offset for Desolvation Temp
        private const int indexConeGasFlow = 4;            // Item offset for Cone Gas Flow
        private const int indexDesolvationGasFlow = 5;     // Item offset for DesolvationGasFlow
        private const int indexNanoflowGasFlow = 6;        // Item offset for Nanoflow Gas Flow
        private const int indexExtractorLens = 7;          // Item offset for Extractor Lens
        private const int indexTurboSpeed = 8;             // Item offset for Turbo Speed
        private const int indexInstrumentTemp = 9;         // Item offset for Instrument Temp


        #region MassSpec Fields for the Tune Page
        /// <summary>
        /// These two come after the ten general channels. Adding a channel means a new index of 12
        /// and a larger numberOfPlots.
        /// </summary>
        private const int indexAPcIProbeTemp = 10;         // Item offset for APcI Probe Temp
        private const int indexCollisionCellPressure = 11; // Item offset for CollisionCellPressure
        #endregion

        public MSSpitfirePlots()
        {
            // Must be at least the highest index constant plus one; 12 covers indices 0 through
            // 11.
            numberOfPlots = 12;

            // Every channel gets a one-element array because the setters only ever write element
            // 0.
            channelData = new float[numberOfPlots][];
            channelData[0] = new float[1];
            channelData[1] = new float[1];
            channelData[2] = new float[1];
            channelData[3] = new float[1];
            channelData[4] = new float[1];
            channelData[5] = new float[1];
            channelData[6] = new float[1];
            channelData[7] = new float[1];
            channelData[8] = new float[1];
            channelData[9] = new float[1];
            channelData[10] = new float[1];
            channelData[11] = new float[1];

            plotNames = new string[numberOfPlots];
            plotIds = new string[numberOfPlots];
            plotResolutions = new int[numberOfPlots];
            plotUnits = new string[numberOfPlots];
            // These blank defaults remain when SetupPlotInformation returns early for an "unknown"
            // type.
            for (int i = 0; i < numberOfPlots; i++)
            {
                channelData[i][0] = 0;
                plotNames[i] = "";
                plotIds[i] = "";
                plotResolutions[i] = 0;
                plotUnits[i] = "";
            }
            // Runs during construction with whatever msType the base class already holds, since
            // this class never takes a type string.
            SetupPlotInformation();
        }

        #region MassSpec Properties for the Tune Page

        public double TIC
        {
            set
            {
                // Uses the literal 0, which equals indexTIC; every other setter goes through its
                // index constant.
                channelData[0][0] = (float)value;
            }
        }

        public double AnalyserVacuumData
        {
            set
            {
                // Each setter narrows the double to float, so values with more precision than a
                // float are rounded when stored.
                channelData[indexAnalyserVacuum][0] = (float)value;
            }
        }

        public double SourceTemperatureData
        {
            set
            {
                channelData[indexSourceTemp][0] = (float)value;
            }
        }

        public double DesolvationTemperatureData
        {
            set
            {
                channelData[indexDesolvationTemp][0] = (float)value;
            }
        }

        /// <summary>
        /// Writes slot 10, out of sequence with the neighbouring properties, because the APcI index
        /// follows the ten general channels.
        /// </summary>
        public double APcIProbeTemperatureData
        {
            set
            {
                channelData[indexAPcIProbeTemp][0] = (float)value;
            }
        }
        public double ConeGasFlowData
        {
            set
            {
                channelData[indexConeGasFlow][0] = (float)value;
            }
        }

        public double DesolvationGasFlowData
        {
            set
            {
                channelData[indexDesolvationGasFlow][0] = (float)value;
            }
        }

        public double NanoflowGasFlowData
        {
            set
            {
                channelData[indexNanoflowGasFlow][0] = (float)value;
            }
        }

        public double ExtractorLensData
        {
            set
            {
                channelData[indexExtractorLens][0] = (float)value;
            }
        }

        public double TurboSpeedData
        {
            set
            {
                channelData[indexTurboSpeed][0] = (float)value;
            }
        }

        public double InstrumentTemperatureData
        {
            set
            {
                channelData[indexInstrumentTemp][0] = (float)value;
            }
        }

        public double CollisionCellPressure
        {
            set
            {
                channelData[indexCollisionCellPressure][0] = (float)value;
            }
        }
        #endregion


        /// <summary>
        /// Sets up the names, ids, resolutions and units of the plots for the current instrument type.
        /// </summary>
        protected override void SetupPlotInformation()
        {
            // lockObject serialises this rewrite of the shared name, id, resolution and unit
            // arrays with any other code that locks the same object.
            lock (lockObject)
            {
                // An "unknown" type leaves every entry blank and does not touch arePlotsSetup.
                if ("unknown" == msType)
                {
                    return;
                }
                // The prefix is the resource string for "PlotNamePrefix_" plus the type, followed
                // by a space. For example, msType "X" reads key "PlotNamePrefix_X", and each name
                // becomes that text, a space, then the plot title.
                string prefix = Resources.GetString("PlotNamePrefix_" + msType) + " ";
                // Each block sets the four parallel entries at one index: display name, fixed id
                // string, defaultResolution and a unit string from resources.
                plotNames[indexTIC] = prefix + Resources.GetString("PlotTitle_TIC");
                plotIds[indexTIC] = "TIC";
                plotResolutions[indexTIC] = defaultResolution;
                plotUnits[indexTIC] = Resources.GetString("PlotUnits_TIC");
                plotNames[indexAnalyserVacuum] = prefix + Resources.GetString("PlotTitle_AnalyserVacuum");
                plotIds[indexAnalyserVacuum] = "AnalyserVacuum";
                plotResolutions[indexAnalyserVacuum] = defaultResolution;
                plotUnits[indexAnalyserVacuum] = Resources.GetString("PlotUnits_AnalyserVacuum");
                plotNames[indexSourceTemp] = prefix + Resources.GetString("PlotTitle_SourceTemp");
                plotIds[indexSourceTemp] = "SourceTemp";
                plotResolutions[indexSourceTemp] = defaultResolution;
                plotUnits[indexSourceTemp] = Resources.GetString("PlotUnits_SourceTemp");
                plotNames[indexDesolvationTemp] = prefix + Resources.GetString("PlotTitle_DesolvationTemp");
                plotIds[indexDesolvationTemp] = "DesolvationTemp";
                plotResolutions[indexDesolvationTemp] = defaultResolution;
                plotUnits[indexDesolvationTemp] = Resources.GetString("PlotUnits_DesolvationTemp");

                plotNames[indexConeGasFlow] = prefix + Resources.GetString("PlotTitle_ConeGasFlow");
                plotIds[indexConeGasFlow] = "ConeGasFlow";
                plotResolutions[indexConeGasFlow] = defaultResolution;
                plotUnits[indexConeGasFlow] = Resources.GetString("PlotUnits_ConeGasFlow");
                
                plotNames[indexDesolvationGasFlow] = prefix + Resources.GetString("PlotTitle_DesolvationGasFlow");
                plotIds[indexDesolvationGasFlow] = "DesolvationGasFlow";
                plotResolutions[indexDesolvationGasFlow] = defaultResolution;
                plotUnits[indexDesolvationGasFlow] = Resources.GetString("PlotUnits_DesolvationGasFlow");

                plotNames[indexNanoflowGasFlow] = prefix + Resources.GetString("PlotTitle_NanoflowGasFlow");
                plotIds[indexNanoflowGasFlow] = "NanoflowGasFlow";
                plotResolutions[indexNanoflowGasFlow] = defaultResolution;
                plotUnits[indexNanoflowGasFlow] = Resources.GetString("PlotUnits_NanoflowGasFlow");

                plotNames[indexExtractorLens] = prefix + Resources.GetString("PlotTitle_ExtractorLens");
                plotIds[indexExtractorLens] = "ExtractorLens";
                plotResolutions[indexExtractorLens] = defaultResolution;
                plotUnits[indexExtractorLens] = Resources.GetString("PlotUnits_ExtractorLens");
                
                plotNames[indexTurboSpeed] = prefix + Resources.GetString("PlotTitle_TurboSpeed");
                plotIds[indexTurboSpeed] = "TurboSpeed";
                plotResolutions[indexTurboSpeed] = defaultResolution;
                plotUnits[indexTurboSpeed] = Resources.GetString("PlotUnits_TurboSpeed");
                
                plotNames[indexInstrumentTemp] = prefix + Resources.GetString("PlotTitle_InstrumentTemp");
                plotIds[indexInstrumentTemp] = "InstrumentTemp";
                plotResolutions[indexInstrumentTemp] = defaultResolution;
                plotUnits[indexInstrumentTemp] = Resources.GetString("PlotUnits_InstrumentTemp");

                #region MassSpec Fields for the Tune Page
                // Filled without a check, since this layout always allocates slots 10 and 11.
                plotNames[indexAPcIProbeTemp] = prefix + Resources.GetString("PlotTitle_APcIProbeTemp");
                plotIds[indexAPcIProbeTemp] = "APcIProbeTemp";
                plotResolutions[indexAPcIProbeTemp] = defaultResolution;
                plotUnits[indexAPcIProbeTemp] = Resources.GetString("PlotUnits_APcIProbeTemp");

                plotNames[indexCollisionCellPressure] = prefix + Resources.GetString("PlotTitle_CollisionCellPressure");
                plotIds[indexCollisionCellPressure] = "CollisionCellPressure";
                plotResolutions[indexCollisionCellPressure] = defaultResolution;
                plotUnits[indexCollisionCellPressure] = Resources.GetString("PlotUnits_CollisionCellPressure");

                #endregion

                // Set last, so it becomes true only once all twelve entries are written.
                arePlotsSetup = true;
            }
        }
    }
}
