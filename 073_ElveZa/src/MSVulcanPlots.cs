/*
 * Holds the latest reading of twelve instrument channels for display, together with each channel's
 * label, id, resolution and units. It extends MSPlots and uses the fields it inherits from it:
 * numberOfPlots, channelData, the label arrays, msType, lockObject, defaultResolution and
 * arePlotsSetup. The constructor sizes and blanks the arrays and then fills in the labels. Each
 * write-only property overwrites one channel's single value, so the most recent set wins.
 * SetupPlotInformation writes the labels while holding lockObject, and sets arePlotsSetup only
 * once all twelve slots are written.
 */
namespace ElveZa
{
    /// <summary>
    /// Simple data class for holding small amounts of data sent from the detector to the GUI.
    /// </summary>
    public class MSVulcanPlots : MSPlots
    {
        // The indices of the floating point arrays
        const int indexTIC             = 0;
        /// <summary>
        /// Each constant is a slot in channelData and in the four label arrays. The first ten
        /// labels in SetupPlotInformation are written by literal index, so these values must keep
        /// matching slots 0 to 9.
        /// </summary>
        const int indexAnalyserVacuum  = 1;
        const int indexSourceTemp      = 2;
        const int indexDesolvationTemp = 3;
        const int indexConeGasFlow     = 4;
        const int indexDesolvationGasFlow  = 5;
        const int indexNanoflowGasFlow = 6;
        const int indexExtractorLens   = 7;
        const int indexTurboSpeed      = 8;
        const int indexInstrumentTemp  = 9;
        const int indexAPcIProbeTemp   = 10;
        const int indexCollisionCellPressure = 11;

        /// <summary>
        /// Runs the base constructor first, then replaces the arrays with twelve-slot versions
        /// before any labels are written.
        /// </summary>
        public MSVulcanPlots() :
            base()
        {
            // Must equal the twelve channel arrays and the twelve-slot label arrays below, because
            // the blanking loop indexes all of them up to this count.
            numberOfPlots = 12;
            // Each channel is a one-element array holding only the latest value, not a history;
            // the setters always write element 0.
            channelData = new float[][] { new float[1],   //TIC              
                                          new float[1],   //Analyser Vacuum  
                                          new float[1],   //Source Temperature
                                          new float[1],   //Desolvation Temperature
                                          new float[1],   //Cone Gas Flow     
                                          new float[1],   //Desolvation Gas Flow
                                          new float[1],   //Nanoflow Gas Flow  
                                          new float[1],   //Extractor Lens
                                          new float[1],   //Turbo Speed
                                          new float[1],   //Instrument Temperature
                                          new float[1],   //APcI Probe Temperature  
                                          new float[1]    //Collision Cell Pressure 
                                        };
            plotNames = new string[12];
            plotIds = new string[12];
            plotResolutions = new int[12];
            plotUnits = new string[12];


            // Gives every slot a zero value and empty strings, so the arrays hold no nulls if
            // SetupPlotInformation returns early for an "unknown" type.
            for (int i = 0; i < numberOfPlots; i++)
            {
                this.channelData[i][0] = 0;
                this.plotNames[i] = "";
                this.plotIds[i] = "";
                this.plotResolutions[i] = 0;
                this.plotUnits[i] = "";
            }

            // Must come after the arrays are allocated, because it indexes into them.
            SetupPlotInformation();
        }

        /// <summary>
        /// Every setter narrows the double to float, so precision beyond float is lost; for
        /// example, 0.1 is stored as the nearest float, 0.1f.
        /// </summary>
        public double TIC
        {
            set { channelData[indexTIC][0] = (float)value; }
        }
        public double AnalyserVacuumData
        {
            set { channelData[indexAnalyserVacuum][0] = (float)value; }
        }
        public double SourceTemperatureData
        {
            set { channelData[indexSourceTemp][0] = (float)value; }
        }
        public double DesolvationTemperatureData
        {
            set { channelData[indexDesolvationTemp][0] = (float)value; }
        }
        /// <summary>
        /// Writes slot 10 even though it is declared between the temperature and gas-flow
        /// properties; the order of declaration has no effect on storage.
        /// </summary>
        public double APcIProbeTemperatureData
        {
            set {channelData[indexAPcIProbeTemp][0] = (float)value;}
        }
        public double ConeGasFlowData
        {
            set { channelData[indexConeGasFlow][0] = (float)value; }
        }
        public double DesolvationGasFlowData
        {
            set { channelData[indexDesolvationGasFlow][0] = (float)value; }
        }
        public double NanoflowGasFlowData
        {
            set { channelData[indexNanoflowGasFlow][0] = (float)value; }
        }
        public double ExtractorLensData
        {
            set { channelData[indexExtractorLens][0] = (float)value; }
        }
        public double TurboSpeedData
        {
            set { channelData[indexTurboSpeed][0] = (float)value; }
        }
        public double InstrumentTemperatureData
        {
            set { channelData[indexInstrumentTemp][0] = (float)value; }
        }
        public double CollisionCellPressure
        {
            set { channelData[indexCollisionCellPressure][0] = (float)value; }
        }

        /// <summary>
        /// Setup the user interface specific to the detector type
        /// </summary>
        protected override void SetupPlotInformation()
        {
            // Every label write happens inside this lock, so other code that locks the same object
            // does not interleave with a partial update.
            lock (lockObject)
            {
                // With an "unknown" type, nothing is written and arePlotsSetup is left as it was,
                // so the labels stay as they were, such as the blanks from the constructor.
                if ("unknown" == msType)
                {
                    return;
                }

                // Prefix all plot Names with manufacturer's name
                string PlotNamePrefix = Resources.GetString("PlotNamePrefix_" + msType) + " ";

                // Set the graph with the appropriate names
                this.plotNames[0] = PlotNamePrefix + Resources.GetString("PlotTitle_TIC");
                // Ids are fixed, non-localized strings, while names and units come from resources
                // keyed by the same suffix.
                this.plotIds[0] = "TIC";
                // Every channel uses the same inherited defaultResolution; none has its own value.
                this.plotResolutions[0] = defaultResolution;
                this.plotUnits[0] = Resources.GetString("PlotUnits_TIC");

                this.plotNames[1] = PlotNamePrefix + Resources.GetString("PlotTitle_AnalyserVacuum");
                this.plotIds[1] = "AnalyserVacuum";
                this.plotResolutions[1] = defaultResolution;
                this.plotUnits[1] = Resources.GetString("PlotUnits_AnalyserVacuum");

                this.plotNames[2] = PlotNamePrefix + Resources.GetString("PlotTitle_SourceTemp");
                this.plotIds[2] = "SourceTemp";
                this.plotResolutions[2] = defaultResolution;
                this.plotUnits[2] = Resources.GetString("PlotUnits_SourceTemp");

                this.plotNames[3] = PlotNamePrefix + Resources.GetString("PlotTitle_DesolvationTemp");
                this.plotIds[3] = "DesolvationTemp";
                this.plotResolutions[3] = defaultResolution;
                this.plotUnits[3] = Resources.GetString("PlotUnits_DesolvationTemp");

                this.plotNames[4] = PlotNamePrefix + Resources.GetString("PlotTitle_ConeGasFlow");
                this.plotIds[4] = "ConeGasFlow";
                this.plotResolutions[4] = defaultResolution;
                this.plotUnits[4] = Resources.GetString("PlotUnits_ConeGasFlow");

                this.plotNames[5] = PlotNamePrefix + Resources.GetString("PlotTitle_DesolvationGasFlow");
                this.plotIds[5] = "DesolvationGasFlow";
                this.plotResolutions[5] = defaultResolution;
                this.plotUnits[5] = Resources.GetString("PlotUnits_DesolvationGasFlow");

                this.plotNames[6] = PlotNamePrefix + Resources.GetString("PlotTitle_NanoflowGasFlow");
                this.plotIds[6] = "NanoflowGasFlow";
                this.plotResolutions[6] = defaultResolution;
                this.plotUnits[6] = Resources.GetString("PlotUnits_NanoflowGasFlow");

                this.plotNames[7] = PlotNamePrefix + Resources.GetString("PlotTitle_ExtractorLens");
                this.plotIds[7] = "ExtractorLens";
                this.plotResolutions[7] = defaultResolution;
                this.plotUnits[7] = Resources.GetString("PlotUnits_ExtractorLens");

                this.plotNames[8] = PlotNamePrefix + Resources.GetString("PlotTitle_TurboSpeed");
                this.plotIds[8] = "TurboSpeed";
                this.plotResolutions[8] = defaultResolution;
                this.plotUnits[8] = Resources.GetString("PlotUnits_TurboSpeed");

                this.plotNames[9] = PlotNamePrefix + Resources.GetString("PlotTitle_InstrumentTemp");
                this.plotIds[9] = "InstrumentTemp";
                this.plotResolutions[9] = defaultResolution;
                this.plotUnits[9] = Resources.GetString("PlotUnits_InstrumentTemp");

                // From here the named index constants are used instead of literals; both refer to
                // the same slots 10 and 11.
                this.plotNames[indexAPcIProbeTemp] = PlotNamePrefix + Resources.GetString("PlotTitle_APcIProbeTemp");
                this.plotIds[indexAPcIProbeTemp] = "APcIProbeTemp";
                this.plotResolutions[indexAPcIProbeTemp] = defaultResolution;
                this.plotUnits[indexAPcIProbeTemp] = Resources.GetString("PlotUnits_APcIProbeTemp");

                this.plotNames[indexCollisionCellPressure] = PlotNamePrefix + Resources.GetString("PlotTitle_CollisionCellPressure");
                this.plotIds[indexCollisionCellPressure] = "CollisionCellPressure";
                this.plotResolutions[indexCollisionCellPressure] = defaultResolution;
                this.plotUnits[indexCollisionCellPressure] = Resources.GetString("PlotUnits_CollisionCellPressure");

                // Set last, so the flag is true only after all twelve slots have a name, id,
                // resolution and units.
                arePlotsSetup = true;
            }
        }
    }
}
