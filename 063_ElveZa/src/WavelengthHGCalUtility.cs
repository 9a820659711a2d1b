/*----------------------------------------------------------
' ' 'Purpose: Hg Calibration of the PDA
'Updated the Hg calibration times
'31/03/2015 Peak width failing tests - lambda dependent peak width.
'2016/09/23	User requirement change: decrease the peak width criteria for UPLC LG PDAs
'16/11/2018 API should throw an exception instead of just displaying a message box
'-----------------------------------------------------------*/
using PdaDataTypes;
using ElveZa.Remote;

using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Threading;

namespace ElveZa
{
    /// <summary>
    /// Runs a mercury-line wavelength calibration on a remote PDA. The constructor picks line
    /// tables and pass limits. HgCal reads dark and lit spectra and fills a CalDataTransport with
    /// peak locations, widths and pass flags. OptimizeExposureTime searches for exposure times that
    /// bring peak signal into a target band. Device calls sit inside lock on the remote object, so
    /// they don't interleave with other code locking it.
    /// </summary>
    public class WavelengthHGCalUtility : WavelengthCalUtility
    {
        //Exposure Times from the middle in-process Calibration
        float shortExpTime= SHORT_EXP_TIME;
        float longExpTime= LONG_EXP_TIME;
        float rapidExpTime= RAPID_EXP_TIME;

        /// <summary>
        /// Defaults for the three exposure fields above; the properties at the end of the class can
        /// replace them, and HgCal reads with whatever values they hold at call time.
        /// </summary>
        public const float SHORT_EXP_TIME = 11;
        public const float LONG_EXP_TIME = 80;
        public const float RAPID_EXP_TIME = 15;

        /// <summary>
        /// One of these becomes numCalibrationLines, which sizes the per-line arrays in the
        /// transport data and bounds every per-line loop in HgCal.
        /// </summary>
        public const int NUM_HG_CAL_LINES_800NM = 5;
        public const int NUM_HG_CAL_LINES_500NM = 4;
 
        /// <summary>
        /// Lit spectra: s is read with the short time, l with the long time and r with the rapid
        /// time. Each ReadEnergy call assigns these fields through its out parameter, so their
        /// length is only relied on after the NUM_DIODES checks in HgCal.
        /// </summary>
        float[] gstemp = new float[NUM_DIODES];
        float[] gltemp = new float[NUM_DIODES];
        float[] grtemp = new float[NUM_DIODES];

        /// <summary>
        /// Dark spectra, read with the shutter at SHUTTER at the matching exposure time; they carry
        /// over between HgCal calls while HgDarkTaken stays true.
        /// </summary>
        float[] dstemp = new float[NUM_DIODES];
        float[] dltemp = new float[NUM_DIODES];
        float[] drtemp = new float[NUM_DIODES];

        /// <summary>
        /// Backs SubractDarkCurrent; when false, HgCal skips the subtraction but still measures the
        /// dark on its first call.
        /// </summary>
        bool subDarkCurrent = true;

        /// <summary>
        /// Indexed like MercuryLineData_800NM. Entry 2 is 100.0, and that line's detUsed flag in
        /// HgCal is false, so a width up to 100 passes for it.
        /// </summary>
        float[] HgPeakWidthLim_800NM = { 1.7f, 1.9f, 100.0f, 2.8f, 1.9f };

        /// <summary>
        /// Each entry's Pixel and Width are passed to PeakFinderPoly by CalculateWidthAndLocation.
        /// The 500 nm table below repeats the first four wavelengths at about twice these pixels
        /// (48 to 96, 97 to 193).
        /// </summary>
        LineData[] MercuryLineData_800NM = { new LineData(253.6517f, 48, 25),
                                                new LineData(312.889f, 97, 25),
                                                new LineData(404.6563f, 173, 25),
                                                new LineData(435.8328f, 198, 25),
                                                new LineData(546.0735f, 291, 25) };

        /// <summary>
        /// Public, and the constructor stores a reference to this array, not a copy, so changing
        /// its entries after construction affects the next HgCal.
        /// </summary>
        public float[] HgPeakWidthLim_500NM = { 2.05f, 2.6f, 2.6f, 2.15f };

        LineData[] MercuryLineData_500NM = { new LineData(253.6517f, 96, 25),
                                                new LineData(312.889f, 193, 25),
                                                new LineData(404.6563f, 343, 25),
                                                new LineData(435.8328f, 392, 25) };

        public float corrIntcp = 0.0f;
        public float corrSlope = 0.0f;

        /// <summary>
        /// Supplies the Name used to look up PDAGlobals.Compat for every device call, and is the
        /// object every lock in this class is taken on.
        /// </summary>
        ElveZa.Remote.IRemotePDA iRemotePDA = null;
        /// <summary>
        /// Set from the rapid argument at the start of each HgCal so CalculateWidthAndLocation can
        /// pick its spectra.
        /// </summary>
        bool rapidAcquisition = false;

        /// <summary>
        /// Same object HgCal returns through its out parameter; the helper writes its results
        /// through this field.
        /// </summary>
        CalDataTransport refTransportData;

        /// <summary>
        /// Chosen per detector family in the constructor; lambda1Limit and lambda512Limit may then
        /// be tightened from the registry.
        /// </summary>
        double[] lambdaNom;
        int numCalibrationLines;
        float[] widthLimSpecification;
        LineData[] lineData;
        float lambda1Limit;
        float lambda512Limit;

        /// <summary>
        /// Public, so a caller can clear it to make HgCal read the dark again. It only becomes true
        /// once all three dark reads have the expected length. The stored dark belongs to the
        /// exposure times in force when it was read.
        /// </summary>
        public bool HgDarkTaken = false;

        public WavelengthHGCalUtility(ElveZa.Remote.IRemotePDA remote)
            : base()
        {
            // The detector type is queried through PDAGlobals.Compat right away, so construction
            // needs a remote that resolves there.
            iRemotePDA = remote;
            // setup Hg cal constants
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                // Each family pairs a line table with a width table of the same length and the
                // count that loops over them; the 2998 and EWPDA cases differ only in their
                // nominal wavelength array.
                case ServerLibEnum.PDADetType.HPLC_2998_800NM:
                    numCalibrationLines = NUM_HG_CAL_LINES_800NM;
                    widthLimSpecification = HgPeakWidthLim_800NM;
                    lambdaNom = PDAConstants.lambdaNom_HPLC800NM;
                    lineData = MercuryLineData_800NM;
                    lambda1Limit = 188.75f;
                    lambda512Limit = 801.25f;
                    break;
                case ServerLibEnum.PDADetType.UPLC_LG_500NM:
                    numCalibrationLines = NUM_HG_CAL_LINES_500NM;
                    widthLimSpecification = HgPeakWidthLim_500NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
                    lineData = MercuryLineData_500NM;
                    lambda1Limit = 188.75f;
                    lambda512Limit = 501.25f;
                    break;
                case ServerLibEnum.PDADetType.UPLC_EWPDA_800NM:
                    numCalibrationLines = NUM_HG_CAL_LINES_800NM;
                    widthLimSpecification = HgPeakWidthLim_800NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC800NM;
                    lineData = MercuryLineData_800NM;
                    lambda1Limit = 188.75f;
                    lambda512Limit = 801.25f;
                    break;
                // Type_Unknown and any other value get the 500 nm settings.
                default:
                    numCalibrationLines = NUM_HG_CAL_LINES_500NM;
                    widthLimSpecification = HgPeakWidthLim_500NM;
                    lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
                    lineData = MercuryLineData_500NM;
                    lambda1Limit = 188.75f;
                    lambda512Limit = 501.25f;
                    break;
            }
            // Optional overrides come from a key under HKEY_LOCAL_MACHINE whose last part is the
            // remote's InstrumentType; with no such key the defaults above stay.
            RegistryKey key = Registry.LocalMachine;
            string subKey = @"SOFTWARE\Talrelor\Instruments\";
            subKey += iRemotePDA.InstrumentType;

            key = key.OpenSubKey(subKey);

            if (key != null)
            {
                string Lambda1MaxLim = (string)key.GetValue("Lambda1MaxLimitNm");
                if (Lambda1MaxLim != null)
                {
                    float lambda1MaxLimRegistryConfig = (float)Convert.ToDouble((Lambda1MaxLim));

                    // A registry value can only lower lambda1Limit, since HgCal passes when
                    // lambda1 <= lambda1Limit: against the 188.75 default, 188.5 is taken and
                    // 189.0 is ignored.
                    if (lambda1MaxLimRegistryConfig < lambda1Limit)
                    {
                        lambda1Limit = lambda1MaxLimRegistryConfig;
                    }
                }

                string Lambda512MinLim = (string)key.GetValue("Lambda512MinLimitNm");
                if (Lambda512MinLim != null)
                {
                    float lambda512MinLimRegistryConfig = (float)Convert.ToDouble((Lambda512MinLim));

                    // Mirror rule for the upper end: HgCal passes when lambda512 >=
                    // lambda512Limit, so only a larger value is taken. Against 801.25, 802
                    // replaces it and 800 is ignored.
                    if (lambda512MinLimRegistryConfig > lambda512Limit)
                    {
                        lambda512Limit = lambda512MinLimRegistryConfig;
                    }
                }
            }
        }

        /// <summary>
        /// Steps run in a fixed order: dark read (while HgDarkTaken is false), shutter open, lit
        /// read, raw copy for display, optional dark subtraction, peak location and width,
        /// wavelength analysis, then the pass flags. rapid chooses one rapid spectrum over the
        /// short and long pair; outputShortExp only matters when rapid is false and picks which
        /// spectrum is shown.
        /// </summary>
        public void HgCal(bool rapid, out CalDataTransport transportData, bool outputShortExp)
        {
            rapidAcquisition = rapid;

            // A fresh transport object is made on each call, and refTransportData points at it
            // before any helper runs.
            transportData = new CalDataTransport(numCalibrationLines, NUM_DIODES);
            refTransportData = transportData;

            float[] displaySpectrum;

            // Dark spectra are read only while HgDarkTaken is false; later calls reuse dstemp,
            // dltemp and drtemp.
            if (!HgDarkTaken)
            {
                // zero the dark currents
                for (int i = 0; i < NUM_DIODES; i++)
                {
                    dstemp[i] = 0.0f;
                    dltemp[i] = 0.0f;
                    drtemp[i] = 0.0f;
                }
                // move filter to detector
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.SHUTTER); // set to filter

                // wait for filter to reach position
                Thread.Sleep(500);

                // measure the dark current
                lock (iRemotePDA)
                {
                    // All three dark exposures share one lock, so no other caller holding the same
                    // lock can move the shutter between them.
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dstemp, ShortExposureTime, ServerLibEnum.PDAShutterPosition.SHUTTER);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dltemp, LongExposureTime, ServerLibEnum.PDAShutterPosition.SHUTTER);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out drtemp, RapidExposureTime, ServerLibEnum.PDAShutterPosition.SHUTTER);
                }

                // sanity check
                if (dstemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. dstemp",dstemp.Length));

                if (dltemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. dltemp", dltemp.Length));

                if (drtemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. drtemp", drtemp.Length));

                // Set only after the length checks, so a bad dark read is taken again on the next call.
                HgDarkTaken = true;
            }

            // Move filter out of detector light path
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.OPEN);

            // wait for position
            Thread.Sleep(500);

            // get new data
            if (!rapidAcquisition)
            {
                // Standard mode takes two lit spectra: the short one serves the first calibration
                // line and the long one the rest.
                lock (iRemotePDA)
                {
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gstemp, shortExpTime, ServerLibEnum.PDAShutterPosition.OPEN);
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gltemp, longExpTime, ServerLibEnum.PDAShutterPosition.OPEN);
                }
                // displaySpectrum refers to gstemp or gltemp itself, not a copy.
                if (outputShortExp)
                    displaySpectrum = gstemp;
                else
                    displaySpectrum = gltemp;

                // sanity check
                if (gstemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. gstemp", gstemp.Length));

                if (gltemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. gltemp", gltemp.Length));
            }
            else
            {
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out grtemp, RapidExposureTime, ServerLibEnum.PDAShutterPosition.OPEN);

                // In rapid mode grtemp is both shown and used for every line.
                displaySpectrum = grtemp;

                // sanity check
                if (grtemp.Length != NUM_DIODES)
                    throw new Exception(string.Format("ReadEnergy returned {0} results. grtemp", grtemp.Length));
            }

            // copy the raw spectrum for display
            for (int i = 0; i < NUM_DIODES; i++)
            {
                // This copy must come before the subtraction below, since displaySpectrum points
                // at the array changed there in place.
                refTransportData.displayData[i] = displaySpectrum[i];
            }

            // Subtraction is in place, pairing each lit array with the dark read at the same
            // exposure kind.
            if (SubractDarkCurrent)
            {
                // Subtract the current
                if (!rapidAcquisition)
                {
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        gltemp[i] -= dltemp[i];
                        // Negatives are clamped to 1, not 0: a lit value of 500 with a dark of 520
                        // gives -20 and is stored as 1.
                        if (gltemp[i] < 0)
                            gltemp[i] = 1; // error condition in hardware
                    }
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        gstemp[i] -= dstemp[i];
                        if (gstemp[i] < 0)
                            gstemp[i] = 1;// error condition in hardware
                    }
                }
                else
                {
                    for (int i = 0; i < NUM_DIODES; i++)
                    {
                        grtemp[i] -= drtemp[i];
                        if (grtemp[i] < 0)
                            grtemp[i] = 1;// error condition in hardware
                    }
                }
            }

            // Works on the fields and writes locations and widths into refTransportData, which is
            // transportData.
            CalculateWidthAndLocation(transportData);

            bool[] detUsed;
            // Flags which calibration lines Analyze uses; the 800 nm mask leaves out the third
            // line.
            bool[] detUsed_800nm = { true, true, false, true, true };
            bool[] detUsed_500nm = { true, true, true, true };

            // This mask follows MaxInstrumentWavelength, while the line table came from
            // DetectorType in the constructor.
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
                detUsed = detUsed_800nm;
            else
                detUsed = detUsed_500nm;

            // Analyze writes lambda1 and lambda512 back through ref, from the fitted locations,
            // their errors, the line table and lambdaNom.
            Analyze(ref transportData.lambda1, ref transportData.lambda512,
                                     transportData.locationArray,
                                     transportData.locationErrArray,
                                     lineData, numCalibrationLines, detUsed, lambdaNom);

            for (int i = 0; i < numCalibrationLines; i++)
            {
                // Each line has its own limit: on an 800 nm unit a width of 1.8 fails index 0
                // (limit 1.7) but passes index 1 (limit 1.9).
                refTransportData.widthWithinSpec[i] = (refTransportData.widthArray[i] <= widthLimSpecification[i]);
            }
            // A lambda1 of 188.6 passes against 188.75, and a lambda512 of 801.0 fails against
            // 801.25.
            refTransportData.lambda1WithinSpec = (refTransportData.lambda1 <= lambda1Limit);
            refTransportData.lambda512WithinSpec = (refTransportData.lambda512 >= lambda512Limit);

            // Update time stamp.
            refTransportData.time = DateTime.Now;
        }

        #region peak width
        /// <summary>
        /// Relies on HgCal having set rapidAcquisition and refTransportData and filled the lit
        /// spectra first.
        /// </summary>
        private void CalculateWidthAndLocation(CalDataTransport transportData)
        {
            if (!rapidAcquisition)
            {
                // Index 0 is located in the short spectrum and later lines in the long one. Each
                // location then feeds PeakSizer on the same spectrum it came from, so locations
                // must be computed before widths.
                refTransportData.locationArray[0] = PeakFinderPoly(lineData[0].Pixel, lineData[0].Width, ref gstemp, POLYFITSIZE.THREEPOINT, 100.0f);

                for (int i = 1; i < numCalibrationLines; i++)
                {
                    refTransportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref gltemp, POLYFITSIZE.THREEPOINT, 100.0f);
                }

                refTransportData.widthArray[0] = (float)PeakSizer(refTransportData.locationArray[0], ref gstemp);
                for (int i = 1; i < numCalibrationLines; i++)
                {
                    refTransportData.widthArray[i] = (float)PeakSizer(refTransportData.locationArray[i], ref gltemp);
                }
            }
            else //rapid mode
            {
                // Rapid mode runs the same two passes over grtemp for every line.
                for (int i = 0; i < numCalibrationLines; i++)
                {
                    refTransportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel, lineData[i].Width, ref grtemp, POLYFITSIZE.THREEPOINT, 100.0f);
                }


                for (int i = 0; i < numCalibrationLines; i++)
                {
                    refTransportData.widthArray[i] = (float)PeakSizer(refTransportData.locationArray[i], ref grtemp);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads lit spectra with the shutter open and scales toward a target energy. It first
        /// finds a shared rapid/short time over all diodes, then a long time over diodes from
        /// longIndexStart on. A step that gives up reports -1. The out parameters hide the
        /// same-named fields, so HgCal's times change only when a caller sets them through the
        /// properties.
        /// </summary>
        public void OptimizeExposureTime(out float rapidExpTime, out float shortExpTime, out float longExpTime)
        {

            float[] spectrum = null;
            // Target peak for the rapid/short search; the accepted band is 160000 to 240000, 20%
            // either side.
            float MAX_ENERGY = 200000.0f;

            float LOW_SHOT_THRESHOLD_UPPER = 240000.0f;
            float LOW_SHOT_THRESHOLD_LOWER = 160000.0f;

            // The long search targets three times this, 60000, with a band of 48000 to 72000.
            float acceptableSampleSpot = 20000.0f;
            float SAMPLE_SPOT_THRESHOLD_UPPER = 72000.0f;
            float SAMPLE_SPOT_THRESHOLD_LOWER = 48000.0f;

            // The long search only examines diodes from this index to the end: 78 on 800 nm
            // instruments, 156 otherwise.
            int longIndexStart;
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
                longIndexStart = 78;
            else
                longIndexStart = 156;

            int indexStart = 0;
            int indexStop = NUM_DIODES;

            float cycleTime = 5.0f;
            float tempEnergy;
            float MinTimeInSpec;

            // All start at -1, so an early return leaves every time not yet found marked as
            // failed.
            rapidExpTime = -1;
            shortExpTime = -1;
            longExpTime = -1;

            ServerLibEnum.PDADetType detType = PDAGlobals.Compat(iRemotePDA.Name).DetectorType;

            // Lowest exposure accepted without a further read, per detector family.
            switch (detType)
            {
                case ServerLibEnum.PDADetType.HPLC_2998_800NM:
                case ServerLibEnum.PDADetType.UPLC_EWPDA_800NM:
                    MinTimeInSpec = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case ServerLibEnum.PDADetType.UPLC_LG_500NM:
                    MinTimeInSpec = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    MinTimeInSpec = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            //Shutter move to the desired place here
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.OPEN);
            Thread.Sleep(500);

            // Rapid Acquisition
            cycleTime = 5.0f;
            // First rapid probe, at 5.
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);


            // check that the data is OK
            tempEnergy = MaxEnergy(indexStart, indexStop, spectrum);
            // A zero or negative peak here returns with all three outputs at -1.
            if (tempEnergy <= 0)
                return;

            // normalize cycle time to target
            cycleTime = cycleTime * MAX_ENERGY / tempEnergy;

            // Set the cycle time based on data, 
            // if less than minimum scale the exposure and take a new spectrum and test again.
            // if in spec check again that it still is in spec after the new scale.
            // otherwise simply move cycle time up.
            if (cycleTime < MinTimeInSpec)
            {
                // The scaling above assumes energy grows in proportion to exposure: a 5 ms probe
                // peaking at 50000 gives 5 * 200000 / 50000 = 20 ms. A result below the minimum is
                // raised to it and kept without another read.
                cycleTime = MinTimeInSpec;
            }
            else
            {
                // reexamine with new present cycle time
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);


                // check that the data is OK
                tempEnergy = MaxEnergy(indexStart, indexStop, spectrum);
                // After the re-read only a negative peak aborts; zero falls through to the climb
                // below.
                if (tempEnergy < 0)
                    return;

                // Inside the band the scaled time is kept.
                if ((tempEnergy < LOW_SHOT_THRESHOLD_UPPER) && (tempEnergy > LOW_SHOT_THRESHOLD_LOWER))
                {//If the cycleTime is near the Ideal value then don't need to adjust anymore
                }
                else
                {
                    // Too little light: climb from the scaled time in 20% steps, re-reading each
                    // time, until EnergyTresholdReached reports the target or the time reaches
                    // 1000; 20 goes to 24, 28.8, 34.56.
                    if (tempEnergy < MAX_ENERGY)
                    { //Increase cycleTime dtil the indea range .
                        do
                        {
                            // increase exposure by 20 percent for each iteration
                            cycleTime = cycleTime * 1.2f;

                            lock (iRemotePDA)
                                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);


                        }
                        while (!EnergyTresholdReached(indexStart, indexStop, spectrum, MAX_ENERGY) && cycleTime < 1000.0); // Max cycle time is 1000 ms
                    }
                    else
                    {
                        // Too much light: restart at the minimum. Dividing by 1.2 first makes the
                        // loop's first read land exactly on MinTimeInSpec before it climbs.
                        cycleTime = MinTimeInSpec / 1.2f;//Take a small risk here if the minimum is out of the bound.

                        do
                        {
                            // increase exposure by 20 percent for each iteration
                            cycleTime = cycleTime * 1.2f;

                            lock (iRemotePDA)
                                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);
                        }
                        while (!EnergyTresholdReached(indexStart, indexStop, spectrum, MAX_ENERGY) && cycleTime < 1000.0); // Max cycle time is 1000 ms
                    }
                }

                // A loop that stops on or beyond the 1000 ms cap reports -1.
                if (cycleTime >= 1000)
                    cycleTime = -1;
            }

            // Rapid and short get the same value: MinTimeInSpec on the clamp path, otherwise the
            // searched time or -1.
            rapidExpTime = shortExpTime = cycleTime;

            // The long search narrows the peak search to diodes from longIndexStart to the end.
            indexStart = longIndexStart;
            indexStop = NUM_DIODES;

            // Standard Resolution
            cycleTime = 10.0f;
            // Long probe, at 10.
            lock (iRemotePDA)
                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);

            // check that the data is OK
            tempEnergy = MaxEnergy(indexStart, indexStop, spectrum);
            // Returning here leaves rapid and short already set and long at -1.
            if (tempEnergy <= 0)
                return;

            // normalize cycle time to target
            cycleTime = cycleTime * acceptableSampleSpot * 3 / tempEnergy;

            // Same scaling toward 60000: a 10 ms probe peaking at 30000 gives 10 * 60000 / 30000 =
            // 20 ms, raised to MinTimeInSpec if smaller.
            if (cycleTime < MinTimeInSpec)
            {
                cycleTime = MinTimeInSpec;
            }
            else
            {
                // reexamine with new present cycle time
                lock (iRemotePDA)
                    PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);

                // check that the data is OK
                tempEnergy = MaxEnergy(indexStart, indexStop, spectrum);
                if (tempEnergy < 0)
                    return;

                // The rest mirrors the rapid search, with the 48000 to 72000 band and 60000 as the
                // climb target.
                if ((tempEnergy < SAMPLE_SPOT_THRESHOLD_UPPER) && (tempEnergy > SAMPLE_SPOT_THRESHOLD_LOWER))
                {//If the cycleTime is near the Ideal value then don't need to adjust anymore
                }
                else
                {
                    if (tempEnergy < acceptableSampleSpot * 3)
                    { //Increase cycleTime dtil the indea range .
                        do
                        {
                            // increase exposure by 20 percent for each iteration
                            cycleTime = cycleTime * 1.2f;

                            lock (iRemotePDA)
                                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);


                        }
                        while (!EnergyTresholdReached(indexStart, indexStop, spectrum, acceptableSampleSpot * 3) && cycleTime < 1000.0); // Max cycle time is 1000 ms
                    }
                    else
                    {
                        cycleTime = MinTimeInSpec / 1.2f; //Take a small risk here if the minimum is out of the bound.

                        do
                        {
                            // increase exposure by 20 percent for each iteration
                            cycleTime = cycleTime * 1.2f;

                            lock (iRemotePDA)
                                PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out spectrum, cycleTime, ServerLibEnum.PDAShutterPosition.OPEN);


                        }
                        while (!EnergyTresholdReached(indexStart, indexStop, spectrum, acceptableSampleSpot * 3) && cycleTime < 1000.0); // Max cycle time is 1000 ms
                    }
                }

                // Reaching 1000 marks the long time as failed.
                if (cycleTime >= 1000)
                    cycleTime = -1;
            }


            longExpTime = cycleTime;

        }


        /// <summary>
        /// Used by HgCal for the short dark read; the short lit read uses the same field.
        /// </summary>
        public float ShortExposureTime
        {
            get { return shortExpTime; }
            set { shortExpTime = value; }
        }

        /// <summary>
        /// Used by HgCal for the long dark read; the long lit read uses the same field.
        /// </summary>
        public float LongExposureTime
        {
            get { return longExpTime; }
            set { longExpTime = value; }
        }

        /// <summary>
        /// Used by HgCal for both the rapid dark and rapid lit reads.
        /// </summary>
        public float RapidExposureTime
        {
            get { return rapidExpTime; }
            set { rapidExpTime = value; }
        }

        /// <summary>
        /// When false, HgCal locates and sizes peaks on the raw lit spectra.
        /// </summary>
        public bool SubractDarkCurrent
        {
            get { return subDarkCurrent; }
            set { subDarkCurrent = value; }
        }
      
    }
}
