/*
 * Runs a wavelength calibration for a photodiode-array detector reached through a remote
 * interface. The constructor picks per-detector calibration lines, search windows, nominal
 * wavelengths and pass limits, and registry values can only tighten those limits. ErbiumCal drives
 * the shutter through its dark, open and erbium positions and reads three energy spectra. It turns
 * them into a bunched absorbance spectrum, finds each line's peak inside its pixel window, and
 * passes the locations to Analyze for lambda1 and lambda512, which it checks against the limits in
 * a CalDataTransport. OptimizeExposureTime searches for an exposure giving a maximum energy near
 * 200000 but stores nothing, while ErbiumCal reads ExposureTime, so a caller sets it first. Every
 * device call is made while holding a lock on the remote object.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    public class WavelengthErbiumCalUtility : WavelengthCalUtility
    {
        /// <summary>
        /// Line counts for the two detector ranges; each layout uses only the first five or first
        /// three entries of the per-line arrays below.
        /// </summary>
        public const int NUM_ERBIUM_CAL_LINES_800NM = 5;
        public const int NUM_ERBIUM_CAL_LINES_500NM = 3;
                

        /// <summary>
        /// Reference wavelengths in nm, one per calibration line and in the same order as
        /// ErbiumPeaks and the search-window arrays.
        /// </summary>
        private static float[] ErbiumAbs_DeuteriumPeaks = 
        {
            256.46f, 378.914f, 486.14f, 521.4f, 656.1f
        };

        /// <summary>
        /// True lines are located in the bunched absorbance spectrum; false lines (indices 2 and 4)
        /// are located in the dark-corrected deuterium energy spectrum instead. The three-line
        /// layout therefore has one deuterium-only line, index 2.
        /// </summary>
        private bool[] ErbiumPeaks = { true, true, false, true, false };

        /// <summary>
        /// Starting pixel of each line's peak search; every window is 25 pixels wide.
        /// </summary>
        private int[] ErbiumCalSearchStart_800NM = { 49, 154, 241, 270, 380 };
        private int[] ErbiumCalSearchWidth_800NM = { 25, 25, 25, 25, 25 };

        /// <summary>
        /// Search windows for the three-line layout, which places the same first three reference
        /// wavelengths at different pixels.
        /// </summary>
        private int[] ErbiumCalSearchStart_500NM = { 100, 300, 472 };
        private int[] ErbiumCalSearchWidth_500NM = { 25, 25, 25 };

        /// <summary>
        /// Pass limits: ErbiumCal reports lambda1 within spec when it is at or below lambda1Limit,
        /// and lambda512 within spec when it is at or above lambda512Limit.
        /// </summary>
        public float lambda1Limit;
        public float lambda512Limit;
        public int numCalLines;
        public LineData[] lineData;
        public double[] nominalWavelengths;
        /// <summary>
        /// Allocated in the constructor with one entry per calibration line, once numCalLines is
        /// known.
        /// </summary>
        public double[] corrErrArray;
        public float corrIntcp;
        public float corrSlope;

        /// <summary>
        /// Set after the first dark read; while true, later ErbiumCal calls reuse darkTemp, and
        /// clearing it forces a new shuttered read.
        /// </summary>
        public bool DarkTaken = false;  
            
            // intrinsic deuterium data corrected by dark
        private float[] energyDeutSpecTemp = new float[NUM_DIODES];
            
            // total spectal data (with Erbium source) corrected by dark
        private float[] energyErbSpecTemp = new float[NUM_DIODES];

        /// <summary>
        /// Zeroed and then replaced through ReadEnergy's out parameter, so the length is checked
        /// after the read.
        /// </summary>
        private float[] darkTemp = new float[NUM_DIODES];
        private float[] absorbTemp = new float[NUM_DIODES];
        /// <summary>
        /// Kept at NUM_DIODES entries; after a successful bunch it holds bunched absorbance inside
        /// the bunch range and zeros outside it.
        /// </summary>
        private float[] absorbBunched = new float[NUM_DIODES];

        /// <summary>
        /// Refers to the same object ErbiumCal hands out, so that CalculateWidthAndLocation and the
        /// final checks write into the caller's result.
        /// </summary>
        private CalDataTransport refTransportData;

        /// <summary>
        /// Whether the dark current is subtracted from the energy spectra.
        /// Default is set to True
        /// </summary>
        public bool SubractDarkCurrent
        {
            get { return subDarkCurrent; }
            set { subDarkCurrent = value; }
        }
        /// <summary>
        /// When true, ErbiumCal subtracts the dark spectrum and raises any non-positive result to 1
        /// so the later log ratio has positive operands.
        /// </summary>
        private bool subDarkCurrent = true;

        private ElveZa.Remote.IRemotePDA iRemotePDA;
        /// <summary>
        /// Passed to every ReadEnergy in ErbiumCal; it stays 0 until set.
        /// </summary>
        private float exposureTime;
        public float ExposureTime
        {
            get { return exposureTime; }
            set { exposureTime = value; }
        }
                
        /////////////////////////////////////////////////////////////////
        // Construction
        public WavelengthErbiumCalUtility(ElveZa.Remote.IRemotePDA remote)
        {
            iRemotePDA = remote;
            // The detector type chooses everything below. The two 800 nm types differ only in
            // their nominal wavelength table, and any other type falls back to the 500 nm layout.
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case ServerLibEnum.PDADetType.HPLC_2998_800NM:

                    lambda1Limit = 188.75f;
                    lambda512Limit = 801.25f;

                    numCalLines = NUM_ERBIUM_CAL_LINES_800NM;
                    nominalWavelengths = PdaDataTypes.PDAConstants.lambdaNom_HPLC800NM;

                    // Each LineData pairs a reference wavelength with its search start pixel and
                    // width, taken from the same index of the three arrays.
                    lineData = new LineData[]
                    {
                        new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_800NM[0], ErbiumCalSearchWidth_800NM[0]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_800NM[1], ErbiumCalSearchWidth_800NM[1]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_800NM[2], ErbiumCalSearchWidth_800NM[2]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[3], ErbiumCalSearchStart_800NM[3], ErbiumCalSearchWidth_800NM[3]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[4], ErbiumCalSearchStart_800NM[4], ErbiumCalSearchWidth_800NM[4])
                    };
                    break;

                case ServerLibEnum.PDADetType.UPLC_LG_500NM:

                    lambda1Limit = 188.75f;
                    lambda512Limit = 501.25f;

                    numCalLines = NUM_ERBIUM_CAL_LINES_500NM;
                    nominalWavelengths = PdaDataTypes.PDAConstants.lambdaNom_UPLC500NM;

                    lineData = new LineData[]
                    {
                        new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_500NM[0], ErbiumCalSearchWidth_500NM[0]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_500NM[1], ErbiumCalSearchWidth_500NM[1]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_500NM[2], ErbiumCalSearchWidth_500NM[2])
                    };
                    break;

                case ServerLibEnum.PDADetType.UPLC_EWPDA_800NM:

                    lambda1Limit = 188.75f;
                    lambda512Limit = 801.25f;

                    numCalLines = NUM_ERBIUM_CAL_LINES_800NM;
                    nominalWavelengths = PdaDataTypes.PDAConstants.lambdaNom_UPLC800NM;

                    lineData = new LineData[]
                    {
                        new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_800NM[0], ErbiumCalSearchWidth_800NM[0]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_800NM[1], ErbiumCalSearchWidth_800NM[1]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_800NM[2], ErbiumCalSearchWidth_800NM[2]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[3], ErbiumCalSearchStart_800NM[3], ErbiumCalSearchWidth_800NM[3]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[4], ErbiumCalSearchStart_800NM[4], ErbiumCalSearchWidth_800NM[4])
                    };
                    break;
                default:

                    // Assume 500 nm
                    lambda1Limit = 188.75f;
                    lambda512Limit = 501.25f;

                    numCalLines = NUM_ERBIUM_CAL_LINES_500NM;
                    nominalWavelengths = PdaDataTypes.PDAConstants.lambdaNom_UPLC500NM;

                    lineData = new LineData[]
                    {
                        new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_500NM[0], ErbiumCalSearchWidth_500NM[0]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_500NM[1], ErbiumCalSearchWidth_500NM[1]),
                        new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_500NM[2], ErbiumCalSearchWidth_500NM[2])
                    };
                    break;
            }

            // see if there are any registry overrides
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
            // Optional overrides are read from a subkey named after the instrument type under the
            // local machine hive.
            string location = @"SOFTWARE\Talrelor\Instruments\";
            string instrType = iRemotePDA.InstrumentType;
            location = location + instrType;
            // OpenSubKey returns null when the subkey is absent, and the defaults chosen above
            // then stand.
            key = key.OpenSubKey(location);
            if (key != null)
            {
                // The value is cast to string, so it must be stored as a string value rather than
                // a number.
                string lamLimitVal = (string)key.GetValue("Lambda1MaxLimitNm");
                if (lamLimitVal != null)
                {
                    float newVal = (float)(Convert.ToDouble(lamLimitVal));
                    // A new value is taken only when it is lower, which can only make the lambda1
                    // check stricter: 188.0 replaces 188.75, while 190 is ignored.
                    if (newVal < lambda1Limit)
                    {
                        lambda1Limit = newVal;
                    }
                }
                string lam512LimitVal = (string)key.GetValue("Lambda512MinLimitNm");
                if (lam512LimitVal != null)
                {
                    float newVal = (float)(Convert.ToDouble(lam512LimitVal));
                    // Accepted only when higher, so this check too can only become stricter: 805
                    // replaces 801.25, while 790 is ignored.
                    if (newVal > lambda512Limit)
                    {
                        lambda512Limit = newVal;
                    }
                }
            }


            corrErrArray = new double[numCalLines];
        }

        /////////////////////////////////////////////////////////////////
        // Calibration
        public void ErbiumCal(out CalDataTransport transportData, bool displayDataEnergy, bool displayBunchedAbsorbData)
        {
            // A new transport is made on each call, sized for this detector's line count and diode
            // count.
            transportData = new CalDataTransport(numCalLines, NUM_DIODES);
            refTransportData = transportData;

                /////////////////
                // 1) Acuire Dark and Deuterium data for Erbium calibration
                ///////////////////
            if (!DarkTaken)
            {
                // Dark calibration occurs only once
                for (int i = 0; i < NUM_DIODES; i++) 
                {
                    darkTemp[i] = 0;
                }

                // shutter
                lock (iRemotePDA)
                {
                    // The shutter is closed so the reading holds only the detector's dark signal.
                    PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.SHUTTER);
                }
                // A half-second wait after each shutter move lets it settle before the next
                // reading.
                Thread.Sleep(500); // relax

                // read shuttered spectrum
                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out darkTemp, exposureTime, ServerLibEnum.PDAShutterPosition.SHUTTER);
                }
                DarkTaken = true;
                if (darkTemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. darkTemp", darkTemp.Length));
            }
            
                // open shutter
            lock (iRemotePDA)
            {
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.OPEN);
            }
            Thread.Sleep(500); // relax

                // read energy spectrum with only deuterium lamp
            lock (iRemotePDA)
            {
                // The shutter moves to the erbium position inside the same lock, right after the
                // deuterium-only reading.
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energyDeutSpecTemp, exposureTime, ServerLibEnum.PDAShutterPosition.OPEN);

                    // shutter erbium lamp
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.ERBIUM);
            }
            if (energyDeutSpecTemp.Length != NUM_DIODES)
                throw new Exception(string.Format("ReadEnergy returned {0} results. energyDeutSpecTemp", energyDeutSpecTemp.Length));
            Thread.Sleep(500); // relax

                // read current energy spectrum with both Erbium lamp and deuterium lamp
            lock (iRemotePDA)
            {
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energyErbSpecTemp, exposureTime, ServerLibEnum.PDAShutterPosition.ERBIUM);
            }
            if (energyErbSpecTemp.Length != NUM_DIODES)
                throw new Exception(string.Format("ReadEnergy returned {0} results. energyErbSpecTemp", energyErbSpecTemp.Length));

                // perform background corrections
            if (SubractDarkCurrent)
            {
                for (int i = 0; i < NUM_DIODES; i++) 
                {
                    // Example: a raw value of 50 with a dark value of 60 gives -10, which is
                    // raised to 1.
                    energyDeutSpecTemp[i] -= darkTemp[i];
                    if (energyDeutSpecTemp[i] <= 0.0f) energyDeutSpecTemp[i] = 1.0f;
                    energyErbSpecTemp[i] -= darkTemp[i];
                    if (energyErbSpecTemp[i] <= 0.0f) energyErbSpecTemp[i] = 1.0f;
                }
            }

                /////////////////
                // 2) Absorb is determined by ratio of two energy values
            for (int i = 0; i < NUM_DIODES; i++) 
            {
                // Absorbance is log10 of deuterium-only energy over combined energy, scaled by one
                // million. For example, 1000 and 500 give log10(2) ≈ 0.30103, stored as about
                // 301030.
                absorbTemp[i] = Convert.ToSingle(Math.Log10(Convert.ToDouble(energyDeutSpecTemp[i]) / Convert.ToDouble(energyErbSpecTemp[i])) * 1000000.0f);
            }

                // 3) apply bunching on absorbance before doing peak analysis
            int bunchTimes = PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800 ? 4 : 9;
            int bunchBeg = SafeZeroBasedStartForBunching(bunchTimes);
            int bunchEnd = SafeZeroBasedEndForBunching(bunchTimes, NUM_DIODES);
            // The bunch range is inclusive, so bunchNum counts both ends; a range of 2 to 509
            // would give 508 values.
            int bunchNum = bunchEnd - bunchBeg + 1;

            float[] bunchedArray;
            // Bunched values are copied into place over the same pixel range, and the edges are
            // zeroed so peak searches never read values left over from an earlier call.
            if (BunchArray(out bunchedArray, bunchNum, bunchBeg, absorbTemp, bunchTimes))
            {
                for (int i = 0; i < bunchBeg; i++)
                {
                    absorbBunched[i] = 0.0f;
                }
                Array.Copy(bunchedArray, 0, absorbBunched, bunchBeg, bunchNum);
                for (int i = bunchEnd + 1; i < NUM_DIODES; i++)
                {
                    absorbBunched[i] = 0.0f;
                }
            }
            
                // 4) Update global data for spectrum display
            float[] displayData;
            // The energy flag takes precedence, and the bunched flag only matters when energy is
            // not requested.
            if (!displayDataEnergy)
            {
                if (!displayBunchedAbsorbData)
                {
                    // global data essentially points to absorbtemp
                    displayData = absorbTemp;
                }
                else
                {
                    // global data essentially points to absorbBunched
                    displayData = absorbBunched;
                }
            }
            else
            {
                // global data essentially points to energyDeutSpecTemp
                displayData = energyDeutSpecTemp;
            }
            for (int i = 0; i < NUM_DIODES; i++) 
            {
                // Values are copied so the transport does not share the work arrays that the next
                // ErbiumCal call overwrites.
                refTransportData.displayData[i] = displayData[i];
            }

                // 3) Determine location for each Erbium line
            CalculateWidthAndLocation(transportData);

                // 5) Analyze for F0,F1,lam1,lam512 using new style analyze
            bool[] peakHits1 = new bool[5] { true, true, true, true, true };
            // Every line is marked as hit; the two arrays are sized for the five-line and
            // three-line layouts.
            bool[] peakHits2 = new bool[3] { true, true, true};

            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
            {
                // Analyze writes lambda1 and lambda512 straight into the transport through ref.
                Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray,
                    lineData, numCalLines, peakHits1, nominalWavelengths);
            }
            else
            {
                Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray,
                    lineData, numCalLines, peakHits2, nominalWavelengths);
            }

            // Example: a lambda1 of 188.5 against the default 188.75 limit is within spec.
            refTransportData.lambda1WithinSpec = refTransportData.lambda1 <= lambda1Limit;
            refTransportData.lambda512WithinSpec = refTransportData.lambda512 >= lambda512Limit;
            refTransportData.time = DateTime.Now;
        }

        /////////////////////////////////////////////////////////////////
        // Calculation of Locations
        private bool CalculateWidthAndLocation(CalDataTransport transportData)
        {
            // The loop indexes ErbiumPeaks and lineData by line, so numCalLines must not exceed
            // either length.
            for (int i = 0; i < numCalLines; i++)
            {
                if (ErbiumPeaks[i])
                {
                    // Use full bunch array, non-zero background subtracted, to calc locations
                    var polyFitSize = PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800 ?
                        POLYFITSIZE.THREEPOINT : POLYFITSIZE.SEVENPOINT;
                    // PeakFinderPoly searches the line's window in the chosen spectrum and returns
                    // the fitted peak location, which is stored in the transport.
                    refTransportData.locationArray[i] = 
                        PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref absorbBunched, polyFitSize, 100.0f);
                }
                else
                {
                    //   Use the deuterium energy values for a 3-point
                    //   fit on the deuterium peak
               
                    refTransportData.locationArray[i] =
                        PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref energyDeutSpecTemp, POLYFITSIZE.THREEPOINT, 100.0f);
                }
            }
            // It returns true unconditionally, and ErbiumCal ignores the result.
            return true;
        }

        /////////////////////////////////////////////////////////////////
        // Exposure Time Optimization
        public float OptimizeExposureTime()
        {
            // A trial reading is taken at 5 ms, and this value is also returned when the trial
            // gives no usable energy.
            float exposureDefault = 5.0f;
            float retVal = exposureDefault;
                // arbitrary 5.0 ms
            float[] data;

            float minExposure;
            // The lowest allowed exposure depends on the detector type, and unknown types take the
            // 500 nm value.
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case ServerLibEnum.PDADetType.HPLC_2998_800NM:
                    minExposure = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case ServerLibEnum.PDADetType.UPLC_EWPDA_800NM:
                    minExposure = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case ServerLibEnum.PDADetType.UPLC_LG_500NM:
                    minExposure = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    // Default to 500 NM
                    minExposure = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            lock (iRemotePDA)
            {
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.OPEN);
            }
                // open shutter
            Thread.Sleep(500);

            lock (iRemotePDA)
            {
                // The trial reading is taken with the shutter open.
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out data, retVal, ServerLibEnum.PDAShutterPosition.OPEN);
            }
                // make trial exposure time reading
            float maxEnergy = MaxEnergy(0, NUM_DIODES, data);

            // A non-positive maximum gives no scale to work from, so the default is returned.
            if (maxEnergy <= 0) return exposureDefault;
            // degenerate case, assume 5 ms in this case

            retVal = retVal * 200000.0f / maxEnergy;

            // The estimate scales linearly toward a peak of 200000: a trial peak of 50000 at 5 ms
            // gives 20 ms. Below the minimum it is clamped, and the method returns without further
            // reads.
            if (retVal < minExposure)
            {
                retVal = minExposure;
            }
            else
            {
                // The estimate is checked with a second reading; a peak strictly between 160000
                // and 240000 is accepted unchanged.
                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out data, retVal, ServerLibEnum.PDAShutterPosition.OPEN);
                } // read energy
                maxEnergy = MaxEnergy(0, NUM_DIODES, data);

                    // adjust exposure time evenly across detector array

                if (240000.0f > maxEnergy && 160000.0f < maxEnergy)
                {
                    // we are already done!
                }
                else if (200000.0f > maxEnergy)
                {
                    // increase by 20% until either targetEnergy or 1000ms is reached
                    do
                    {
                        // A peak at or below 160000 means the exposure is too short, so it grows
                        // in 20% steps: 20, 24, 28.8 ms. It stops once EnergyTresholdReached
                        // reports 200000, or once the exposure reaches 1000.
                        retVal = retVal * 1.2f;
                        lock (iRemotePDA)
                        {
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out data, retVal, ServerLibEnum.PDAShutterPosition.OPEN);
                        } // read energy
                        if (EnergyTresholdReached(0, NUM_DIODES, data, 200000.0f)) break;
                    }
                    while (retVal < 1000.0f);
                }
                else
                {
                    // restart from the minimum and increase by 20% until the 200000 target is reached
                    retVal = (minExposure / 1.2f);	// just to defeat the check!
                    // A peak at or above 240000 restarts the search from the minimum. Starting
                    // from the minimum divided by 1.2 makes the first reading of the loop fall
                    // exactly at the minimum.
                    do
                    {
                        retVal = retVal * 1.2f;
                        lock (iRemotePDA)
                        {
                            PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out data, retVal, ServerLibEnum.PDAShutterPosition.OPEN);
                        } // read energy
                    }
                    while ((!EnergyTresholdReached(0, NUM_DIODES, data, 200000.0f)) && retVal < 1000.0f);
                }
                // -1 signals failure when the time reaches or passes 1000. Repeated
                // multiplication by 1.2 can overshoot 1000 without ever matching it, so the
                // comparison includes larger values.
                if (retVal >= 1000.0f)
                {
                    return -1.0f;
                }
            }
            // On the clamped-minimum path the 1000 ms test is never reached, so the minimum itself
            // is returned.
            return retVal;
        }


        // Calculate difference of Erbium peak from deuterium peaks

        public static float[] CalculateDiffFromPeak(float[] testPeakList)
        {
            // Each entry is subtracted from the reference wavelength at the same index, so the
            // input may hold at most five values. For example, 257.0 at index 0 gives 0.54.
            float[] results = new float[testPeakList.Length];

            for (int i = 0; i < testPeakList.Length; i++)
            {
                results[i] = testPeakList[i] - ErbiumAbs_DeuteriumPeaks[i];
            }
            return results;
        }

    }
}
