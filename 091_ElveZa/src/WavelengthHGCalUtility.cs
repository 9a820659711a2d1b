using System;
using Microsoft.Win32;
using System.Windows.Forms;
using ElveZa.Remote;
using PdaDataTypes;
using Talrelor.DataTypes;
using Localize = ElveZa.PDA.Res.Resources;
using ElveZa.PDA.LogWriters;
using PDADetType = ElveZa.Remote.ServerLibEnum.PDADetType;
using PDAShutterPosition = ElveZa.Remote.ServerLibEnum.PDAShutterPosition;

namespace ElveZa
{
    /// <summary>
    /// Performs the mercury line wavelength calibration and the exposure time optimization.
    /// </summary>
    public class WavelengthHGCalUtility : WavelengthCalUtility
    {
        // Exposure times may vary per Acquity UPLC request 26 March 2005.
        public const float SHORT_EXP_TIME = 11.0f;
        public const float LONG_EXP_TIME = 80.0f;
        public const float RAPID_EXP_TIME = 15.0f;

        private float shortExpTime = SHORT_EXP_TIME;
        private float longExpTime = LONG_EXP_TIME;
        private float rapidExpTime = RAPID_EXP_TIME;

        // Define the number of points in the calibration data
        public const int NUM_HG_CAL_LINES_800NM = 5;
        public const int NUM_HG_CAL_LINES_500NM = 4;

        public float corrIntcp;
        public float corrSlope;

        // Specify a width that a peak must be less than in order to be passed
        // These will change along with the breakdown of the three mercury series under investigation
        private float[] HgPeakWidthLim_800NM = { 1.7f, 1.9f, 100.0f, 2.8f, 1.9f };

        private LineData[] MercuryLineData_800NM = 
                { new LineData(253.6517f, 48, 25.0f), //  1
                  new LineData(312.8890f, 97, 25.0f), //  2
                  new LineData(404.6563f, 173, 25.0f), //  3
                  new LineData(435.8328f, 198, 25.0f), //  4
                  new LineData(546.0735f, 291, 25.0f)  //  5
                };

        /********************************************************/
        /*      500NM definition                                */
        /********************************************************/
        // Specify a width that a peak must be less than in order to be passed
        public float[] HgPeakWidthLim_500NM = { 2.05f, 2.6f, 2.6f, 2.15f };
        // 253.6517, 312.889, 404.6563, 435.8328, 
        private LineData[] MercuryLineData_500NM =
                { new LineData(253.6517f, 96, 25.0f),   //  1
                  new LineData(312.8890f, 193, 25.0f),  //  2
                  new LineData(404.6563f, 343, 25.0f),  //  3
                  new LineData(435.8328f, 392, 25.0f),  //  4 
                };

        /********************************************************/
        /*      Arrays for holding data as it's acquired        */
        /*      I use this so that if the calibration fails     */
        /*      or is stopped, I don't have to revert back      */
        /*      to old data.                                    */
        /********************************************************/
        private float[] gstemp = new float[NUM_DIODES];
        private float[] gltemp = new float[NUM_DIODES];
        private float[] grtemp = new float[NUM_DIODES];
        private float[] dstemp = new float[NUM_DIODES];
        private float[] dltemp = new float[NUM_DIODES];
        private float[] drtemp = new float[NUM_DIODES];

        // This is true if we've taken a dark spectrum (shutter closed)
        public bool HgDarkTaken = false;

        private CalDataTransport refTransportData;

        private double[] lambdaNom;
        private int numCalibrationLines;
        private float[] widthLimSpecification; // default is HgPeakWidthLim_800NM;
        private LineData[] lineData; // default is MercuryLineData_800NM;
        private float lambda1Limit; // default is 188.75f, Specification lambda1 <= 198.75f ; lambda1Limit = 198.75f - 10; (calibrationdata range : 188.75~801.25)
        private float lambda512Limit; // default is 801.25f, Specification lambda512 >= 791.25f; lambda512Limit = 791.25f + 10; (calibrationdata range : 188.75~801.25)

        // A public parameter that can be set to enable background subtraction of the
        // short, long and rapid reference spectra.
        private bool subDarkCurrent = true;
        private bool rapidAcquisition = false;

        private IRemotePDA iRemotePDA;

        /// <summary>
        /// Behavior for constructor...
        /// </summary>
        public WavelengthHGCalUtility(IRemotePDA remote)
        {
            iRemotePDA = remote;
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {

                case PDADetType.detPDA800: // HPLC 800
                    numCalibrationLines = NUM_HG_CAL_LINES_800NM;
                    widthLimSpecification = HgPeakWidthLim_800NM;
                    lambdaNom = PDAConstants.lambdaNom_HPLC800NM;
                    lineData = MercuryLineData_800NM;
                    lambda1Limit = 188.75f; // Specification lambda1 <= 198.75f; (calibrationdata range : 188.75~801.25)
                    lambda512Limit = 801.25f; // Specification lambda512 >= 791.25f; (calibrationdata range : 188.75~801.25)
                    break;
                case PDADetType.detPDA500: // UPLC 500
                    numCalibrationLines = NUM_HG_CAL_LINES_500NM;
                    widthLimSpecification = HgPeakWidthLim_500NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
                    lineData = MercuryLineData_500NM;
                    lambda1Limit = 188.75f; // Specification lambda1 <= 198.73f; (calibrationdata range : 188.75~501.25)
                    lambda512Limit = 501.25f; // Specification lambda512 >= 491.25f; (calibrationdata range : 188.75~501.25)
                    break;
                case PDADetType.detPDA_2998_UPLC:
                    numCalibrationLines = NUM_HG_CAL_LINES_800NM;
                    widthLimSpecification = HgPeakWidthLim_800NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC800NM;
                    lineData = MercuryLineData_800NM;
                    lambda1Limit = 188.75f; // Specification lambda1 <= 198.75f;	(calibrationdata range : 188.75~801.25)
                    lambda512Limit = 801.25f; // Specification lambda512 >= 791.25f; (calibrationdata range : 188.75~801.25)
                    break;
                default:
                    numCalibrationLines = NUM_HG_CAL_LINES_500NM;
                    widthLimSpecification = HgPeakWidthLim_500NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
                    lineData = MercuryLineData_500NM;
                    lambda1Limit = 188.75f; // Specification lambda1 <= 198.75f; (calibrationdata range : 188.75~501.25)
                    lambda512Limit = 501.25f; // Specification lambda512 >= 491.25f; (calibrationdata range : 188.75~501.25)
                    break;
            }

            RegistryKey rk = Registry.LocalMachine;
            String subKey = @"SOFTWARE\Talrelor\Instruments\";
            // The registry key is read per instrument type, so each instrument family can carry
            // its own limit overrides under its own subkey.
            String instName = iRemotePDA.InstrumentType;
            subKey = subKey + instName;
            rk = Registry.LocalMachine.OpenSubKey(subKey);

            if (rk != null)
            {
                String l1Value = (String)rk.GetValue("Lambda1MaxLimitNm");
                // Nanometers lower than this value pass lambda1 test.
                if (l1Value != null)
                {
                    float lambda1 = (float)Convert.ToDouble(l1Value);
                    // A registry value can only tighten the lambda1 limit, never loosen it: 185.0
                    // replaces 188.75, but 195.0 is ignored.
                    if (lambda1 < lambda1Limit)
                        lambda1Limit = lambda1;
                }

                String l512Value = (String)rk.GetValue("Lambda512MinLimitNm");
                // Nanometers higher than this value pass lambda512 test.
                if (l512Value != null)
                {
                    float lambda512 = (float)Convert.ToDouble(l512Value);
                    // Likewise lambda512 can only be raised: 805.0 replaces 801.25, while 795.0
                    // leaves 801.25 in place.
                    if (lambda512 > lambda512Limit)
                        lambda512Limit = lambda512;
                }
            }
        }



        /// <summary>
        /// On May 9 2002, we revised the hg calibration.  We now want this server to report
        /// FOUR different sets of fluorescent lamp data: 
        /// 1. Nominally closed-shutter (dark) values taken at the short gain setting
        /// 2. Nominally closed shutter (dark) values taken at the long gain setting
        /// 3. Nominally closed-shutter (dark) values taken at the rapid gain setting
        /// 3. Reference fluorescent lamp values taken at the short gain setting with shutter open
        /// 4. Reference fluorescent lamp values taken at the long gain setting with shutter open
        /// 5. Reference fluorescent lamp values taken at the rapid gain setting with shutter open
        /// 6. either ref short or long, subtraction may apply
        /// 
        /// These values must all be recorded by HgCal before it finally calculates any of the new
        /// parameters.  The last two parameters are of type refDataTransport and the output of the first
        /// four arrays (long and short) will hold raw reference spectra MINUS nominally closed-shutter (dark) values.
        /// </summary>
        /// <param name="rapid">True to calibrate with the rapid exposure time.</param>
        /// <param name="transportData">Receives the calibration results.</param>
        /// <param name="outputShortExp">True to display the short exposure reference spectrum.</param>
        public void HgCal(bool rapid, out CalDataTransport transportData, bool outputShortExp)
        {

            rapidAcquisition = rapid;
            transportData = new CalDataTransport(numCalibrationLines, NUM_DIODES);
            refTransportData = transportData;
            float[] returnData;


            //Officially record that the read Hg spectra were taken with the shutter closed
            if (!HgDarkTaken)
            {
                // The dark arrays are cleared before the closed-shutter reads; the out parameters
                // below then replace them with whatever arrays ReadEnergy returns.
                for (int i = 0; i < NUM_DIODES; i++)
                    dstemp[i] = drtemp[i] = dltemp[i] = 0.0f;

                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(PDAShutterPosition.Closed);
                // The pause lets the shutter settle before the dark spectra are read.
                System.Threading.Thread.Sleep(500);

                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dstemp, ShortExposureTime, PDAShutterPosition.Closed);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dltemp, LongExposureTime, PDAShutterPosition.Closed);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out drtemp, RapidExposureTime, PDAShutterPosition.Closed);
                }


                if (!(dstemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. dstemp",
                            "ReadEnergy", dstemp.Length));


                if (!(dltemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. dltemp",
                            "ReadEnergy", dltemp.Length));


                if (!(drtemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. drtemp",
                            "ReadEnergy", drtemp.Length));

                // The flag is set only after all length checks pass, so later calls reuse valid darks only.
                HgDarkTaken = true;
            }


            // Change to OPEN shutter position in anticipation of the upcoming reference spectra.
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(PDAShutterPosition.Open);
            // The shutter needs time to settle open before the lamp spectra are read, or the first
            // read can still see a partly closed shutter.
            System.Threading.Thread.Sleep(500);


            // Normal mode reads both the short and the long spectrum; rapid mode reads only the
            // rapid spectrum, and the later steps use the matching arrays.
            if (!rapidAcquisition)
            {
                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gstemp, shortExpTime, PDAShutterPosition.Open);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gltemp, longExpTime, PDAShutterPosition.Open);
                }

                // which would you like to show the user for the raw reference data?
                if (outputShortExp)
                    returnData = gstemp;
                else
                    returnData = gltemp;


                if (!(gstemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. gstemp",
                            "ReadEnergy", gstemp.Length));


                if (!(gltemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. gltemp",
                            "ReadEnergy", gltemp.Length));
            }
            else
            {
                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out grtemp, RapidExposureTime, PDAShutterPosition.Open);
                }
                returnData = grtemp;

                if (!(grtemp.Length == NUM_DIODES))
                    throw new Exception(
                        String.Format("{0} returned {1} results. grtemp",
                            "ReadEnergy", grtemp.Length));
            }

            // which would you like to show the user for the raw reference data?
            for (int i = 0; i < NUM_DIODES; i++)
                refTransportData.displayData[i] = returnData[i];

            // After dark subtraction a negative diode value is set to 1 rather than 0, so every
            // diode stays strictly positive for the peak search and width calculation.
            if (subDarkCurrent)
            {
                if (!rapidAcquisition)
                {
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        // The long spectrum is corrected with the long dark and the short spectrum
                        // with the short dark; each pair shares an exposure time, so the dark
                        // levels match.
                        gltemp[i] -= dltemp[i];
                        if (gltemp[i] < 0.0f)
                            gltemp[i] = 1.0f;
                    }
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        gstemp[i] -= dstemp[i];
                        if (gstemp[i] < 0.0f)
                            gstemp[i] = 1.0f;
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        grtemp[i] -= drtemp[i];
                        if (grtemp[i] < 0.0f)
                            grtemp[i] = 1.0f;
                    }


                }
            }


            // The spectra must already be dark-subtracted here, because peak location and width
            // are measured on the corrected arrays.
            CalculateWidthAndLocation(transportData);

            // indicates which line is used to calibrate lambda1(index of line) ////indicates which line are used to widthLimLamda1 and widthLimLamdaLast
            bool[] lambda1Calibrated = { true, true, false, true, true };
            // The 500 nm table holds four lines, so its flag array has four entries; the
            // five-entry array belongs to the 800 nm line table.
            bool[] lambda1Calibrated500 = { true, true, true, true };

            // In calibration, we are going to measure the locations of several Hg lines and fit them to the new
            // nominal spectrum that we have stored in lambdaNom.
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
            {
                // The flag array is chosen by maximum wavelength, while lineData and
                // numCalibrationLines come from the detector type, so both must describe the same
                // line count.
                Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray,
                    lineData, numCalibrationLines, lambda1Calibrated, lambdaNom);

            }
            else
            {
                Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray,
                    lineData, numCalibrationLines, lambda1Calibrated500, lambdaNom);

            }


            // Calculate whether or not to set the flags to indicate whether the width of the peak
            // is within the specification.
            for (int i = 0; i < numCalibrationLines; i++)
                refTransportData.widthWithinSpec[i] = (refTransportData.widthArray[i] <= widthLimSpecification[i]);


            // Also set flags for whether or not lambda1 and lambda512 are within specification
            refTransportData.lambda1WithinSpec = (refTransportData.lambda1 <= lambda1Limit);
            refTransportData.lambda512WithinSpec = (refTransportData.lambda512 >= lambda512Limit);


            //Log time of calibration
            refTransportData.time = DateTime.Now;
        }

        private void CalculateWidthAndLocation(CalDataTransport transportData)
        {
            // Find all the peaks and their relative widths and positions.  The peakFinder function
            // works such that if it does not return -1, then the returned value indicates the 
            // peak's location or diode position.  The arrays, "line_data", and, "widthLimSpecification",  
            // are set up to correspond with indeces of: 253.76 nm, 312.89 nm, 404.66 nm, 435.83 nm, and 546.07 nm.
            // Also, the calculation of the width occurs at three times the peakHightResolution.  Every calibration
            // operation will use STF, which interpolates between the three points of the center of the peak.
            if (!rapidAcquisition)
            {
                // The first line, 253.65 nm, is located on the short-exposure spectrum and all
                // later lines on the long one, so the short spectrum must be the one that keeps
                // the first peak in range.
                refTransportData.locationArray[0] = PeakFinderPoly(lineData[0].Pixel, lineData[0].Width, ref gstemp, 
                    POLYFITSIZE.THREEPOINT, 100.0f);

                for (int i = 1; i < numCalibrationLines; i++)
                    refTransportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref gltemp, 
                        POLYFITSIZE.THREEPOINT, 100.0f);

                // Each width is measured at the location just found, so the locations must be
                // computed before the widths.
                refTransportData.widthArray[0] = (float)PeakSizer(refTransportData.locationArray[0], ref gstemp);
                for (int i = 1; i < numCalibrationLines; i++)
                    refTransportData.widthArray[i] = (float)PeakSizer(refTransportData.locationArray[i], ref gltemp);
            }
            else
            {
                for (int i = 0; i < numCalibrationLines; i++)
                    refTransportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref grtemp, 
                        POLYFITSIZE.THREEPOINT, 100.0f);
                for (int i = 0; i < numCalibrationLines; i++)
                    refTransportData.widthArray[i] = (float)PeakSizer(refTransportData.locationArray[i], ref grtemp);
            }
        }

        /// <summary>
        /// Determines the rapid, short and long exposure times from the lamp energy.
        /// </summary>
        /// <param name="rapidExpTime">use form out</param>
        /// <param name="shortExpTime">use form out</param>
        /// <param name="longExpTime">use form out</param>
        public void OptimizeExposureTime(out float rapidExpTime, out float shortExpTime, out float longExpTime)
        {
            float[] energies;
            float startExpTime,   // exposure time in milliseconds to investigate first
            endExpTime,       // ending exposure time in ms to test
            minExpTime,       // shortest exposure time allowed by the detector
            maxEnergy;

            // first diode evaluated for the long exposure time
            int overlap = PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800 ? 78 : 156;

            // The target is 200,000 counts for the short exposure time and 60,000 for the long one.
            // the units of startExpTime and expTime are in units milliseconds.  

            rapidExpTime = -1.0f;
            shortExpTime = -1.0f;
            longExpTime = -1.0f;

            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {

                case PDADetType.detPDA800: // PDA_2998_HPLC
                case PDADetType.detPDA_2998_UPLC: //PDA_2998_UPLC
                    minExpTime = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case PDADetType.detPDA500: // PDA_2998_UPLC 500
                    minExpTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minExpTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }


            // take spectra on the high-resolution end

            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(PDAShutterPosition.Open);

            System.Threading.Thread.Sleep(500);

            startExpTime = 5.0f;
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, startExpTime, PDAShutterPosition.Open);

            // calculate the maximum energy
            maxEnergy = MaxEnergy(0, NUM_DIODES, energies);
            // With no positive signal the exposure times cannot be scaled, so all three outputs
            // stay at -1.
            if (maxEnergy <= 0.0f)
            {
                return;
            }

            // Energy is assumed linear in exposure time. For example, 50,000 counts at 5 ms gives
            // 5 × 200000 / 50000 = 20 ms.
            endExpTime = startExpTime * 200000.0f / maxEnergy;

            bool repeatTest;
            // An estimate below the detector minimum is clamped to that minimum and not checked by
            // a further read.
            if (endExpTime < minExpTime)
                endExpTime = minExpTime;
            else
            {
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                // calculate the maximum energy
                maxEnergy = MaxEnergy(0, NUM_DIODES, energies);
                if (maxEnergy < 0.0f)
                    return;

                // A peak between 160,000 and 240,000 counts (within 20 % of the target) is
                // accepted as is.
                if ((240000.0f > maxEnergy) &&
                    (160000.0f < maxEnergy))
                {
                }
                else if (200000.0f > maxEnergy)
                {
                    do
                    {
                        // Each pass lengthens the exposure by 20 % until the threshold is reached
                        // or the time reaches 1000 ms.
                        endExpTime *= 1.2f;
                        lock (iRemotePDA)
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                        if (EnergyTresholdReached(0, NUM_DIODES, energies, 200000.0f))
                            repeatTest = false;
                        else if (endExpTime >= 1000.0f)
                            repeatTest = false;
                        else
                            repeatTest = true;
                    } while (repeatTest);
                }
                else
                {
                    // When the signal is too strong, the search restarts from the minimum
                    // exposure; dividing by 1.2 first makes the first read happen exactly at the
                    // minimum.
                    endExpTime = minExpTime / 1.2f;

                    do
                    {
                        endExpTime *= 1.2f;
                        lock (iRemotePDA)
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                        if (EnergyTresholdReached(0, NUM_DIODES, energies, 200000.0f))
                            repeatTest = false;

                        else if (endExpTime >= 1000.0f)
                            repeatTest = false;
                        else
                            repeatTest = true;
                    } while (repeatTest);
                }
                // A loop that stops at or above 1000 ms without reaching the threshold
                // is marked as failed.
                if (endExpTime >= 1000f) // min exp time not found in limits
                    endExpTime = -1f;
            }

            // Rapid and short exposures share the same result, and that value may be -1.
            rapidExpTime = shortExpTime = endExpTime;
            // on to long exposure time
            startExpTime = 10.0f;
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, startExpTime, PDAShutterPosition.Open);

            maxEnergy = MaxEnergy(overlap, NUM_DIODES, energies);
            if (maxEnergy <= 0.0f)
            {
                return;
            }

            // Same linear estimate with a 60,000 count target: 20,000 counts at 10 ms gives 10 ×
            // 60000 / 20000 = 30 ms.
            endExpTime = startExpTime * 60000.0f / maxEnergy;
            if (endExpTime < minExpTime)
                endExpTime = minExpTime;
            else
            {
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                // calculate the maximum energy
                maxEnergy = MaxEnergy(overlap, NUM_DIODES, energies);
                if (maxEnergy < 0.0f)
                    return;

                // Accepted when the peak lies between 48,000 and 72,000 counts, within 20 % of the
                // target.
                if ((72000.0f > maxEnergy) &&
                    (48000.0f < maxEnergy))
                {
                }
                else if (60000.0f > maxEnergy)
                {
                    do
                    {
                        endExpTime *= 1.2f;
                        lock (iRemotePDA)
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                        if (EnergyTresholdReached(overlap, NUM_DIODES, energies, 60000.0f))
                            repeatTest = false;
                        else if (endExpTime >= 1000.0f)
                            repeatTest = false;
                        else
                            repeatTest = true;
                    } while (repeatTest);
                }
                else
                {
                    endExpTime = minExpTime / 1.2f;

                    do
                    {
                        endExpTime *= 1.2f;
                        lock (iRemotePDA)
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energies, endExpTime, PDAShutterPosition.Open);

                        if (EnergyTresholdReached(overlap, NUM_DIODES, energies, 60000.0f))
                            repeatTest = false;

                        else if (endExpTime >= 1000.0f)
                            repeatTest = false;
                        else
                            repeatTest = true;
                    } while (repeatTest);
                }
                if (endExpTime >= 1000f) // min exp time not found in limits
                    endExpTime = -1f;
            }

            // If the short search returned early, this line is never reached and the long exposure
            // time stays at -1.
            longExpTime = endExpTime;
        }

        #region Parameters
        /// <summary>
        /// The set/ get property for ShortExposureTime.
        /// </summary>
        public float ShortExposureTime
        {
            get { return shortExpTime; }
            // Setters only store the value; HgCal reads these fields when it acquires the dark and
            // lamp spectra.
            set { shortExpTime = value; }
        }

        /// <summary>
        /// The set/ get property for LongExposureTime.
        /// </summary>
        public float LongExposureTime
        {
            get { return longExpTime; }
            set { longExpTime = value; }
        }

        /// <summary>
        /// The set/ get property for RapidExposureTime.
        /// </summary>
        public float RapidExposureTime
        {
            get { return rapidExpTime; }
            set { rapidExpTime = value; }
        }

        /// <summary>
        /// The set/ get property for SubDarkCurrent.
        /// </summary>
        public bool SubractDarkCurrent
        {
            get { return subDarkCurrent; }
            set { subDarkCurrent = value; }
        }
        #endregion
    }
}
