using System;
using System.Text;
using ElveZa;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ElveZa
{
    /// <summary>
    /// A simple, view-oriented class for updating plot data
    /// </summary>
    public class TICPlots
    {
        // Describes the number of MS plots displayed
        private int numberOfPlots         = 4; 
        private int numberOfPointsPerSecond;
        private int defaultResolution     = 60;              
        private float[][] channelData;
        private string[] plotNames;
        private string[] plotIds;
        private int[] plotResolutions;
        private string[] plotUnits;    

        private char[] splitter = new char[] { ',' };
        private string[] TicBuffer;
        private string msType = "ACQ-SQD"; // variable with default value

        #region construction and initialization
        public TICPlots()
        {
            channelData = new float[numberOfPlots][];
            plotNames = new string[numberOfPlots];
            plotIds = new string[numberOfPlots];
            plotResolutions = new int[numberOfPlots];
            plotUnits = new string[numberOfPlots];
            // With the default resolution of 60 this is Math.Ceiling(1000 / 60) =
            // Math.Ceiling(16.67) = 17 points per channel, and every channel array below is sized
            // to match.
            this.numberOfPointsPerSecond = (int)Math.Ceiling((1000.0 / defaultResolution));

            for (int i = 0; i < numberOfPlots; i++)
            {
                // TIC_Buffer always writes exactly numberOfPointsPerSecond entries, so this length
                // must stay equal to that count.
                this.channelData[i] = new float[this.numberOfPointsPerSecond];
                this.plotNames[i] = "";
                this.plotIds[i] = "";
                this.plotResolutions[i] = 0;
                this.plotUnits[i] = "";
            }

            // This runs last because it writes into the name, id, resolution and units arrays
            // allocated just above.
            SetupPlotInformation();
        }
        #endregion construction and initialization

        #region PublicAPI
        /// <summary>
        /// Setting the type rebuilds every plot name, so a new prefix resource is applied at once.
        /// </summary>
        public string MSType
        {
            get { return msType; }
            set
            {
                msType = value;
                // Plot names are built from msType, so they are refreshed only after the new value
                // is stored.
                SetupPlotInformation();
            }
        }
        /// <summary>
        /// Gets the number of plots contained within this class.
        /// </summary>
        public int NumberOfPlots
        {
            get { return numberOfPlots; }
        }
        /// <summary>
        ///  Gets the channel data for TIC plots
        /// </summary>
        /// <returns></returns>
        public float[][] GetChannelData() { return channelData; }
        /// <summary>
        ///  Gets the plot Names for TIC
        /// </summary>
        /// <returns></returns>
        public string[] GetPlotNames() { return plotNames; }
        /// <summary>
        ///  Gets the plot Ids for TIC 
        /// </summary>
        /// <returns></returns>
        public string[] GetPlotIds() { return plotIds; }
        /// <summary>
        ///  Gets the plot Resolutions for TIC
        /// </summary>
        /// <returns></returns>
        public int[] GetPlotResolutions() { return plotResolutions; }
        /// <summary>
        ///  Gets the plot Units for TIC
        /// </summary>
        /// <returns></returns>
        public string[] GetPlotUnits() { return plotUnits; }
        /// <summary>
        /// update the TIC plot with the information passed in the buffer
        /// </summary>
        /// <param name="ticIndex"></param>
        /// <param name="ticBuffer"></param>
        public void TIC_Buffer(int ticIndex, string ticBuffer)
        {
            // Only the empty string is skipped here; a null buffer makes Regex.Matches throw, and
            // the catch below logs it.
            if (String.Empty != ticBuffer)
            {
                try
                {
                    int length = Regex.Matches(ticBuffer, ",").Count + 1;
                    this.TicBuffer = new string[length];
                    this.TicBuffer = ticBuffer.Split(splitter);

                    // A buffer with no more fields than points is copied one to one, and any
                    // missing tail is padded.
                    if (this.TicBuffer.Length <= this.numberOfPointsPerSecond)
                    {
                        int j = 0;

                        for (int i = 0; i < this.numberOfPointsPerSecond; i++)
                        {
                            // Indexes past the end reuse the last field; for example, 10 values
                            // fill points 9 to 16 with the tenth value.
                            j = i >= this.TicBuffer.Length - 1 ? this.TicBuffer.Length - 1 : i;
                            this.channelData[ticIndex][i] = (float)Convert.ToDouble(this.TicBuffer[j], System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                    }
                    else
                    {
                        // This is how many fields exceed the point count; for example, 20 fields
                        // against 17 points gives 3.
                        int bufferOffset = this.TicBuffer.Length - this.numberOfPointsPerSecond;
                        int extraPointsPerBuffer = 0;
                        // after truncating the buffer , we may end up loosing a few points from the buffer.
                        if (bufferOffset < this.numberOfPointsPerSecond)
                        {
                            // Averaging starts just after this index; for 20 fields it is 14, so
                            // averaged reads begin at field 15.
                            extraPointsPerBuffer = this.numberOfPointsPerSecond - bufferOffset;
                        }

                        float avgValue = 0;
                        // calculation number of distinct values from the buffer so that those are to be averaged.
                        int distinctValueCount = 0;

                        // This is the number of fields folded into each averaged point; for
                        // example, Math.Ceiling(20 / 17.0) gives 2.
                        distinctValueCount = (int)Math.Ceiling((double)this.TicBuffer.Length / this.numberOfPointsPerSecond);

                        for (int i = 0; i < this.numberOfPointsPerSecond; i++)
                        {
                            // The first numberOfPointsPerSecond - bufferOffset points are copied
                            // directly and only the last bufferOffset points are averaged; once
                            // bufferOffset reaches the point count, every point is averaged.
                            if (i > (this.numberOfPointsPerSecond - bufferOffset - 1))
                            {
                                avgValue = 0;

                                // work on the excessive points 
                                for (int x = 0; x < distinctValueCount; x++)
                                {
                                    // The read index advances across points and is clamped to the
                                    // last field; with 20 fields, point 14 averages fields 15 and
                                    // 16, point 15 averages 17 and 18, and point 16 averages field
                                    // 19 twice.
                                    extraPointsPerBuffer = extraPointsPerBuffer + 1 < this.TicBuffer.Length ?
                                        extraPointsPerBuffer + 1 : this.TicBuffer.Length - 1;

                                    avgValue += (float)Convert.ToDouble(this.TicBuffer[extraPointsPerBuffer], System.Globalization.NumberFormatInfo.InvariantInfo);
                                }
                                // The divisor is always distinctValueCount, even when clamping
                                // made the same last field count more than once.
                                avgValue /= distinctValueCount;
                            }
                            else
                            {
                                avgValue = (float)Convert.ToDouble(this.TicBuffer[i], System.Globalization.NumberFormatInfo.InvariantInfo);
                            }

                            this.channelData[ticIndex][i] = avgValue;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged rather than rethrown, so a bad buffer or an out-of-range
                    // ticIndex never stops the caller and the channel keeps whatever was written
                    // before the failure.
                    TraceLog.Write(TraceLevel.Error, "Exception :" + e.Message, "TicPlots.TIC_Buffer");
                    TraceLog.Write(TraceLevel.Error, "Exception Data - tickIndex: " + ticIndex
                        + "; ticBuffer string: " + ticBuffer, "TicPlots.TIC_Buffer");
                }
            }
        }
        #endregion PublicAPI

        #region private methods
        /// <summary>
        /// Setup the user interface specific to the detector type
        /// </summary>
        private void SetupPlotInformation()
        {
            // Prefix all plot Names with manufacturer's name
            string PlotNamePrefix = Resources.GetString("PlotNamePrefix_" + this.msType) + " ";

            // Set the graph with the appropriate names
            this.plotNames[0] = PlotNamePrefix + Resources.GetString("PlotTitle_TIC");
            // These ids, together with the four-entry arrays above, fix the number of TIC channels
            // at four; ticIndex must be between 0 and 3.
            this.plotIds[0] = "TIC1";
            this.plotResolutions[0] = defaultResolution;
            this.plotUnits[0] = Resources.GetString("PlotUnits_TIC");

            this.plotNames[1] = PlotNamePrefix + Resources.GetString("PlotTitle_TIC2");
            this.plotIds[1] = "TIC2";
            this.plotResolutions[1] = defaultResolution;
            this.plotUnits[1] = Resources.GetString("PlotUnits_TIC");

            this.plotNames[2] = PlotNamePrefix + Resources.GetString("PlotTitle_TIC3");
            this.plotIds[2] = "TIC3";
            this.plotResolutions[2] = defaultResolution;
            this.plotUnits[2] = Resources.GetString("PlotUnits_TIC");

            this.plotNames[3] = PlotNamePrefix + Resources.GetString("PlotTitle_TIC4");
            this.plotIds[3] = "TIC4";
            this.plotResolutions[3] = defaultResolution;
            this.plotUnits[3] = Resources.GetString("PlotUnits_TIC");
        }
        #endregion private methods
    }
}
