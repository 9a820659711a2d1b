/*
 * Holds the latest single reading for ten instrument channels, along with the display metadata for
 * a plot of each. Each channel has a fixed index that ties its data setter to the same slot in the
 * channel-data, name, id, resolution and unit arrays. Names and units come from resource lookups
 * keyed partly by the instrument type and are rebuilt whenever MSType is set. The getters return
 * the internal arrays themselves, so a caller holding one sees later readings.
 */
using System.Text;

namespace ElveZa.OldMSDetector  // the resource class ElveZa.MSDetector holds the name
{
    public class MSPlots
    {
        /// <summary>
        /// Default type; it becomes part of the resource key for the plot name prefix, here
        /// "PlotNamePrefix_ACQ-SQD".
        /// </summary>
        private string msType = "ACQ-SQD";
        /// <summary>
        /// Must equal the ten rows built for channelData and exceed every index constant, since the
        /// constructor loop indexes channelData up to this count.
        /// </summary>
        private int numberOfPlots = 10;
        /// <summary>
        /// Resolution given to every plot.
        /// </summary>
        private int defaultResolution = 1000;
        
        private float[][] channelData;
        private string[] plotNames;
        private string[] plotIds;
        private int[] plotResolutions;
        private string[] plotUnits;

        /// <summary>
        /// Each index is a slot shared by channelData and all four metadata arrays, so the values
        /// must be distinct and below numberOfPlots.
        /// </summary>
        private int indexTIC = 0;
        private int indexAnalyserVacuum = 1;
        private int indexSourceTemp = 2;
        private int indexDesolvationTemp = 3;
        private int indexConeGasFlow = 4;
        private int indexDesolvationGasFlow = 5;
        private int indexExtractorLens = 6;
        private int indexTurboSpeed = 7;
        private int indexInstrumentTemp = 8;
        private int indexAPcIProbeTemp = 9;

        public MSPlots()
        {
            // Each channel holds one float, the latest reading, not a series.
            channelData = new float[10][] { 
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1],
                new float[1]};

            plotNames = new string[numberOfPlots];
            plotIds = new string[numberOfPlots];
            plotResolutions = new int[numberOfPlots];
            plotUnits = new string[numberOfPlots];

            // Blanks every slot so each starts from a known value before SetupPlotInformation
            // fills the metadata; readings start at zero.
            for (int idx = 0; idx < numberOfPlots; idx++)
            {
                channelData[idx][0] = 0.0f;
                plotNames[idx] = "";
                plotIds[idx] = "";
                plotResolutions[idx] = 0;
                plotUnits[idx] = "";
            }

            SetupPlotInformation();
        }

        public string MSType 
        { 
            get { return msType; }

            // Setting the type rebuilds every name and unit from resources; ids, resolutions and
            // stored readings stay as they are.
            set
            {
                msType = value;
                SetupPlotInformation();
            }
        }

        public int NumberOfPlots { get { return numberOfPlots; } }
        /// <summary>
        /// Each setter narrows the double to float, keeping about seven significant digits, and
        /// writes slot 0 of its channel.
        /// </summary>
        public double TIC { set { channelData[indexTIC][0] = (float)value; } }
        public double AnalyserVacuumData { set { channelData[indexAnalyserVacuum][0] = (float)value; } }
        public double SourceTemperatureData { set { channelData[indexSourceTemp][0] = (float)value; } }
        public double DesolvationTemperatureData { set { channelData[indexDesolvationTemp][0] = (float)value; } }
        public double APcIProbeTemperatureData { set { channelData[indexAPcIProbeTemp][0] = (float)value; } }
        public double ConeGasFlowData { set { channelData[indexConeGasFlow][0] = (float)value; } }
        public double DesolvationGasFlowData { set { channelData[indexDesolvationGasFlow][0] = (float)value; } }
        public double ExtractorLensData { set { channelData[indexExtractorLens][0] = (float)value; } }
        public double TurboSpeedData { set { channelData[indexTurboSpeed][0] = (float)value; } }
        public double InstrumentTemperatureData { set { channelData[indexInstrumentTemp][0] = (float)value; } }

        /// <summary>
        /// Returns the internal jagged array, so writes through it change the stored readings.
        /// </summary>
        public float[][] GetChannelData() { return channelData; }
        public string[] GetPlotNames() { return plotNames; }
        public string[] GetPlotIds() { return plotIds; }
        public int[] GetPlotResolutions() { return plotResolutions; }
        public string[] GetPlotUnits() { return plotUnits; }

        /// <summary>
        /// Each title is the type prefix, a space, then the plot's own title, so a prefix "X" and
        /// title "TIC" give "X TIC". Ids are fixed strings, not resource lookups, so they stay the
        /// same across types and languages.
        /// </summary>
        private void SetupPlotInformation()
        {
            string plotTitlePrefix = Resources.GetString("PlotNamePrefix_" + msType) + " ";

            plotNames[indexTIC] = plotTitlePrefix + Resources.GetString("PlotTitle_TIC");
            plotIds[indexTIC] = "TIC";
            plotResolutions[indexTIC] = defaultResolution;
            plotUnits[indexTIC] = Resources.GetString("PlotUnits_TIC");

            plotNames[indexAnalyserVacuum] = plotTitlePrefix + Resources.GetString("PlotTitle_AnalyserVacuum");
            plotIds[indexAnalyserVacuum] = "AnalyserVacuum";
            plotResolutions[indexAnalyserVacuum] = defaultResolution;
            plotUnits[indexAnalyserVacuum] = Resources.GetString("PlotUnits_AnalyserVacuum");

            plotNames[indexSourceTemp] = plotTitlePrefix + Resources.GetString("PlotTitle_SourceTemp");
            plotIds[indexSourceTemp] = "SourceTemp";
            plotResolutions[indexSourceTemp] = defaultResolution;
            plotUnits[indexSourceTemp] = Resources.GetString("PlotUnits_SourceTemp");

            plotNames[indexDesolvationTemp] = plotTitlePrefix + Resources.GetString("PlotTitle_DesolvationTemp");
            plotIds[indexDesolvationTemp] = "DesolvationTemp";
            plotResolutions[indexDesolvationTemp] = defaultResolution;
            plotUnits[indexDesolvationTemp] = Resources.GetString("PlotUnits_DesolvationTemp");

            plotNames[indexConeGasFlow] = plotTitlePrefix + Resources.GetString("PlotTitle_ConeGasFlow");
            plotIds[indexConeGasFlow] = "ConeGasFlow";
            plotResolutions[indexConeGasFlow] = defaultResolution;
            plotUnits[indexConeGasFlow] = Resources.GetString("PlotUnits_ConeGasFlow");
            
            plotNames[indexDesolvationGasFlow] = plotTitlePrefix + Resources.GetString("PlotTitle_DesolvationGasFlow");
            plotIds[indexDesolvationGasFlow] = "DesolvationGasFlow";
            plotResolutions[indexDesolvationGasFlow] = defaultResolution;
            plotUnits[indexDesolvationGasFlow] = Resources.GetString("PlotUnits_DesolvationGasFlow");

            plotNames[indexExtractorLens] = plotTitlePrefix + Resources.GetString("PlotTitle_ExtractorLens");
            plotIds[indexExtractorLens] = "ExtractorLens";
            plotResolutions[indexExtractorLens] = defaultResolution;
            plotUnits[indexExtractorLens] = Resources.GetString("PlotUnits_ExtractorLens");

            plotNames[indexTurboSpeed] = plotTitlePrefix + Resources.GetString("PlotTitle_TurboSpeed");
            plotIds[indexTurboSpeed] = "TurboSpeed";
            plotResolutions[indexTurboSpeed] = defaultResolution;
            plotUnits[indexTurboSpeed] = Resources.GetString("PlotUnits_TurboSpeed");
 
            plotNames[indexInstrumentTemp] = plotTitlePrefix + Resources.GetString("PlotTitle_InstrumentTemp");
            plotIds[indexInstrumentTemp] = "InstrumentTemp";
            plotResolutions[indexInstrumentTemp] = defaultResolution;
            plotUnits[indexInstrumentTemp] = Resources.GetString("PlotUnits_InstrumentTemp");

            plotNames[indexAPcIProbeTemp] = plotTitlePrefix + Resources.GetString("PlotTitle_APcIProbeTemp");
            plotIds[indexAPcIProbeTemp] = "APcIProbeTemp";
            plotResolutions[indexAPcIProbeTemp] = defaultResolution;
            plotUnits[indexAPcIProbeTemp] = Resources.GetString("PlotUnits_APcIProbeTemp");
        }
    }
}
