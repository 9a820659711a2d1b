using System;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using PdaDataTypes;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// 
	/// WavelengthCalibrationUtility derived class to perform Hg lamp calibration.
	/// 
	/// </summary>
	public class WavelengthHGCalUtility : WavelengthCalUtility
	{

		/// <summary>
		/// Exposure times are in milliseconds. Which one is used depends on rapid mode and on
		/// outputShortExp.
		/// </summary>
		public const float SHORT_EXP_TIME = 11; // 11 ms
		public const float LONG_EXP_TIME = 80; // 80 ms
		public const float RAPID_EXP_TIME = 15;
		public const int NUM_HG_CAL_LINES_800NM = 5;
		public const int NUM_HG_CAL_LINES_500NM = 4;
        
        public float corrIntcp;
        public float corrSlope;

        private bool rapidAcquisition;
		public bool HgDarkTaken; // prevents unnecessary re-reads of the dark.

		#region Peak width limits - these are abstracted here in preparation for the new 500nm diode array.

		/// <summary>
		/// There is one limit per calibration line, in the same order as MercuryLineData_800NM.
		/// </summary>
		private float[] HgPeakWidthLim_800NM = new float[] {1.7f, 1.9f, 100, 2.8f, 1.9f};
		public float[] HgPeakWidthLim_500NM = new float[] {2.05f, 2.6f, 2.6f, 2.15f};

		#endregion

		/// <summary>
		/// Each entry gives a wavelength in nm, the expected pixel, and the search width passed to
		/// PeakFinderPoly.
		/// </summary>
		LineData[] MercuryLineData_800NM   = new LineData[] 
			{new LineData( 253.6517f, 48, 25), 
				new LineData(312.889f ,  97, 25), 
				new LineData(404.6563f, 173, 25), 
				new LineData(435.8328f, 198, 25), 
				new LineData(546.0735f, 291, 25)};

		LineData[] MercuryLineData_500NM   = new LineData[] 
			{new LineData( 253.6517f, 96, 25), 
				new LineData(312.889f ,  193, 25), 
				new LineData(404.6563f, 343, 25), 
				new LineData(435.8328f, 392, 25)};

        /// <summary>
        /// These arrays are replaced by the out parameter of each ReadEnergy. Their lengths are
        /// rechecked after every read.
        /// </summary>
        private float[] gstemp = new float[WavelengthCalUtility.NUM_DIODES];		// used to hold the results of the PDA Reads
		private float[] gltemp = new float[WavelengthCalUtility.NUM_DIODES];		// used to hold the results of the PDA Reads 
		private float[] grtemp = new float[WavelengthCalUtility.NUM_DIODES];		// used to hold the results of the PDA Reads 
		private float[] dstemp = new float[WavelengthCalUtility.NUM_DIODES];	// used to hold the results of the PDA Dark Read
		private float[] dltemp = new float[WavelengthCalUtility.NUM_DIODES];	// used to hold the results of the PDA Dark Read 
		private float[] drtemp = new float[WavelengthCalUtility.NUM_DIODES];	// used to hold the results of the PDA Dark Read 

		private CalDataTransport refTransportData = null;
		private double[] lambdaNom;
		private int numCalibrationLines;

		private float[] widthLimSpecification;
		private LineData[] lineData;
		private float lambda1Limit;
		private float lambda512Limit;

		private bool subDarkCurrent = true;

		private float shortExpTime = SHORT_EXP_TIME;
		private float longExpTime = LONG_EXP_TIME;
		private float rapidExpTime = RAPID_EXP_TIME;

        private IRemotePDA iRemotePDA;

		
		public WavelengthHGCalUtility(IRemotePDA remote)
		{
			iRemotePDA = remote;

			switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
			{
				case ServerLibEnum.PDADetType.dgt800nm:
					numCalibrationLines = NUM_HG_CAL_LINES_800NM;
					widthLimSpecification = HgPeakWidthLim_800NM;
					lambdaNom = PDAConstants.lambdaNom_HPLC800NM;
					lineData = MercuryLineData_800NM;
					lambda1Limit = 188.75f;			
					lambda512Limit = 801.25f;			
					break;
				case ServerLibEnum.PDADetType.dgt500nm:
					numCalibrationLines = NUM_HG_CAL_LINES_500NM;
					widthLimSpecification = HgPeakWidthLim_500NM;
					lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
					lineData = MercuryLineData_500NM;
					lambda1Limit = 188.75f;			
					lambda512Limit = 501.25f;			
					break;
				case ServerLibEnum.PDADetType.dgt800nm_sa:
					numCalibrationLines = NUM_HG_CAL_LINES_800NM;
					widthLimSpecification = HgPeakWidthLim_800NM;
					lambdaNom = PDAConstants.lambdaNom_UPLC800NM;
					lineData = MercuryLineData_800NM;
					lambda1Limit = 188.75f;			
					lambda512Limit = 801.25f;			
					break;
				// An undefined or unknown detector type takes the 500 nm line set, widths and
				// limits.
				case ServerLibEnum.PDADetType.Undefined: // if detector is undefined, we will assume it is the 500nm
				default:
					numCalibrationLines = NUM_HG_CAL_LINES_500NM;
					widthLimSpecification = HgPeakWidthLim_500NM;
					lambdaNom = PDAConstants.lambdaNom_UPLC500NM;
					lineData = MercuryLineData_500NM;
					lambda1Limit = 188.75f;			
					lambda512Limit = 501.25f;			
					break;
			}

			// QC's request to allow different hg cal limits for Reference detector.
			Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
			string subKey = "SOFTWARE\\Talrelor\\Instruments\\";
			// The key is built from the instrument type, so a missing subkey simply leaves the
			// default limits in place.
			string instName = iRemotePDA.InstrumentType; // Use InstrType instead of name to avoid "0: PDA0" becoming "0" only and thus this code not adding on to the lambda limits
			subKey += instName;
			rk = rk.OpenSubKey(subKey);
			if (rk != null)
			{
				string l1Value = (string)rk.GetValue("Lambda1MaxLimitNm");
				if (l1Value != null)
				{
					float fLam1 = (float)System.Convert.ToDouble(l1Value);
					// The registry value only ever tightens the limit: lambda1's may be lowered, never
					// raised above the detector default.
					if (fLam1 < lambda1Limit)
					{
						lambda1Limit = fLam1;
					}
				}

				string l512Value = (string)rk.GetValue("Lambda512MinLimitNm");
				if (l512Value != null)
				{
					float fLam512 = (float)System.Convert.ToDouble(l512Value);
					// Likewise lambda512's may only be raised, never lowered below the detector
					// default.
					if (fLam512 > lambda512Limit)
					{
						lambda512Limit = fLam512;
					}
				}
			}
		}
       
		/// <summary>
		/// 
		/// Performs an UV Spectrum Calibration based on the presence of the Hg lamp.
		/// 
		/// </summary>
		/// <param name="rapid">True for rapid acquisition, false for short and long exposure time acquisition</param>
		/// <param name="transportData">Transport information from the dll to the exe.</param>
		/// <param name="outputShortExp">True to display the short exposure data, false for the long exposure data</param>
		public void HgCal(bool rapid, out CalDataTransport transportData, bool outputShortExp) {

			rapidAcquisition = rapid;
			// A fresh transport object is created on each call. refTransportData aliases it for
			// the helper methods.
			transportData = new CalDataTransport(numCalibrationLines, NUM_DIODES);
			refTransportData = transportData;

			//read the shutter, take an energy
			//read the shutter again, take a dark
			float[] tempptr;
			bool[] calLineValid, calLineValid500;

			// unless we are re-calibrating, get the dark.
			if (!HgDarkTaken) {

				for (int i=0; i<NUM_DIODES; i++) {
					dstemp[i] = dltemp[i] = drtemp[i] = 0;
				}
                 
				//  Added an additional lock here to the iRemotePDA.  I have a feeling that we might be getting in
				//  deadlock situations some times with this, but I couldn't repeat it.
				lock (iRemotePDA) {
					PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.LP_Closed);
				}
				// The 500 ms wait lets the shutter settle before the dark reads.
				Thread.Sleep(500);
				lock (iRemotePDA) {
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dstemp, ShortExposureTime, ServerLibEnum.PDAShutterPosition.LP_Closed);
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out dltemp, LongExposureTime, ServerLibEnum.PDAShutterPosition.LP_Closed);
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out drtemp, RapidExposureTime, ServerLibEnum.PDAShutterPosition.LP_Closed);
				}

				// Check the arrays to be sure they are the correct length if the
				// server library is acting funny.
				if (dstemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. dstemp", dstemp.Length));
				}
				if (dltemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. dltemp", dltemp.Length));
				}
				if (drtemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. drtemp", drtemp.Length));
				}
				// Set only after the length checks, so a bad dark read is taken again on the next call.
				HgDarkTaken = true;
			}


			// Energy read.
			lock (iRemotePDA) 
			{
                
				PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.LP_Open);
			}
			// The 500 ms wait lets the shutter settle before the lit reads.
			Thread.Sleep(500);
			if (!rapidAcquisition) 
			{
				lock (iRemotePDA) 
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gstemp, shortExpTime, ServerLibEnum.PDAShutterPosition.LP_Open);
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out gltemp, longExpTime, ServerLibEnum.PDAShutterPosition.LP_Open);
				}
				if (outputShortExp) {
					tempptr = gstemp;
				} else {
					tempptr = gltemp;
				}

				// Check the arrays to be sure they are the correct length if the
				// server library is acting funny.
				if (gstemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. gstemp", gstemp.Length));
				}
				if (gltemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. gltemp", gltemp.Length));
				}
			} 
			else 
			{
				lock (iRemotePDA) 
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out grtemp, RapidExposureTime, ServerLibEnum.PDAShutterPosition.LP_Open);
				}
				tempptr = grtemp;

				// Check the arrays to be sure they are the correct length if the
				// server library is acting funny.
				if (grtemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. grtemp", grtemp.Length));
				}
			}

			// The display copy is taken before dark subtraction, so it shows the raw spectrum.
			for (int idiode = 0; idiode < NUM_DIODES; idiode++)
				refTransportData.displayData[idiode] = tempptr[idiode];
	
			if (subDarkCurrent) {
				if (!rapidAcquisition) {
					for (int idiode = 0; idiode < NUM_DIODES; idiode++) {
						gltemp[idiode] -= dltemp[idiode];
						// A negative result is clamped to 1 rather than 0, so every diode stays
						// positive for peak finding and sizing.
						if (gltemp[idiode] < 0) gltemp[idiode] = 1;
					}
					for (int idiode = 0; idiode < NUM_DIODES; idiode++) {
						gstemp[idiode] -= dstemp[idiode];
						if (gstemp[idiode] < 0) gstemp[idiode] = 1;
					}
				} else {
					for (int idiode = 0; idiode < NUM_DIODES; idiode++) {
						grtemp[idiode] -= drtemp[idiode];
						if (grtemp[idiode] < 0) grtemp[idiode] = 1;
					}
				}
			}

            CalculateWidthAndLocation(transportData);

            // Analyze(...) calculates the wavelength based on these true values for each PDA detector.
            calLineValid = new bool[] { true, true, false, true, true };
            calLineValid500 = new bool[] { true, true, true, true };

            // The validity array must have one entry per calibration line: five for an 800 nm
            // instrument and four otherwise. On 800 nm the third line (404.6563 nm) is left out of
            // the wavelength fit, and its width limit of 100 effectively always passes.
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
			{	
				Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray, lineData, numCalibrationLines, calLineValid, lambdaNom);
			}
			else
			{
				Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray, lineData, numCalibrationLines, calLineValid500, lambdaNom);
			}

			for (int i = 0; i < numCalibrationLines; i++) 
			{
				// A width passes when it is at or below its per-line limit. The limit arrays must
				// be at least numCalibrationLines long.
				refTransportData.widthWithinSpec[i] = (refTransportData.widthArray[i] <= widthLimSpecification[i]);
			}
			
			// lambda1 must be at or below its limit and lambda512 at or above its limit.
			refTransportData.lambda1WithinSpec = (refTransportData.lambda1 <= lambda1Limit);
			refTransportData.lambda512WithinSpec = (refTransportData.lambda512 >= lambda512Limit);
			refTransportData.time = System.DateTime.Now;
		}


        /// <summary>
        /// Fills the locations first, because each width is measured around the location just
        /// found.
        /// </summary>
        private void CalculateWidthAndLocation(CalDataTransport transportData)
		{
			if (!rapidAcquisition)
			{
				// Locations
				refTransportData.locationArray[0] = PeakFinderPoly( lineData[0].Pixel,  lineData[0].Width, ref gstemp,  WavelengthCalUtility.POLYFITSIZE.THREEPOINT,100);
				// The first line (253.6517 nm) is located on the short exposure and the rest on
				// the long exposure. Keep this split in step with the width loop below, which uses
				// the same arrays.
				for (int iLine = 1; iLine < numCalibrationLines; iLine++)
				{
					refTransportData.locationArray[iLine] = PeakFinderPoly(lineData[iLine].Pixel,lineData[iLine].Width,  ref gltemp,  WavelengthCalUtility.POLYFITSIZE.THREEPOINT,100);
				}

				// Widths
				refTransportData.widthArray[0] = (float)PeakSizer(refTransportData.locationArray[0], ref gstemp);
				for (int iLine = 1; iLine < numCalibrationLines; iLine++)
				{
					refTransportData.widthArray[iLine] = (float)PeakSizer(refTransportData.locationArray[iLine], ref gltemp);
				}
			}
			else // make use of the rapid acquisition.
			{
				// Locations
				for (int iLine = 0; iLine < numCalibrationLines; iLine++)
				{
					// Rapid acquisition uses the rapid array with a peak finder limit of 100
					refTransportData.locationArray[iLine] = PeakFinderPoly(lineData[iLine].Pixel, lineData[iLine].Width, ref grtemp, WavelengthCalUtility.POLYFITSIZE.THREEPOINT,100);
				}
				// Widths
				for (int iLine = 0; iLine < numCalibrationLines; iLine++)
				{
					refTransportData.widthArray[iLine] = (float)PeakSizer(refTransportData.locationArray[iLine], ref grtemp);
				}
			}
		}


        /////////////////////////////////////////////////////////////////////////////////
        //
        //  Exposure time optimization method.  The rapid and short exposure times are
        //  tuned against the maximum energy over all diodes, the long exposure time
        //  against the maximum energy from the visible start pixel on.
        //
        //  A time of -1 is returned for a time that could not be optimized.
        //
        /////////////////////////////////////////////////////////////////////////////////
        public void OptimizeExposureTime(out float rapidExpTime, out float shortExpTime, out float longExpTime)
		{
			float[] energy;			// Test read data array
			// The long time is tuned only from this pixel on: 78 on an 800 nm instrument, 156
			// otherwise.
			int startVispixel = (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800) ? 78 : 156;
			float minexp = 5f;
			rapidExpTime = -1f;
			shortExpTime = -1f;
			longExpTime = -1f;
			float energyAtEstimate, minTimeThreshold, minEnergyInMethodRange;
			bool perfectFit;

			// The 800 nm types use the selective-access minimum time. All others use the
			// conventional read-all minimum.
			switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
			{
				case ServerLibEnum.PDADetType.dgt800nm:
				case ServerLibEnum.PDADetType.dgt800nm_sa:
					minTimeThreshold = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
					break;
				case ServerLibEnum.PDADetType.dgt500nm:
					minTimeThreshold = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
				case ServerLibEnum.PDADetType.Undefined:
				default:
					minTimeThreshold = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
			}

			lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.LP_Open);
			}
			Thread.Sleep(500);

			/////////////////////////////////////////
			// Optimize the rapid and short exposure time...
			/////////////////////////////////////////
			minexp = 5f;
			lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
			}
			minEnergyInMethodRange = MaxEnergy(0, NUM_DIODES, energy);
			// With no positive energy there is no basis for scaling. All three times are then
			// returned as -1.
			if (minEnergyInMethodRange <= 0) return;

			// new time estimate
			minexp = minexp * 200000f / minEnergyInMethodRange;

			// If the guess value is below the minimum allowed, start with that minimum
			if (minexp < minTimeThreshold) minexp = minTimeThreshold;
			else
			{
				// Read energies with the new estimated time
				lock (iRemotePDA)
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
				}
				energyAtEstimate = MaxEnergy(0, NUM_DIODES, energy);
				if (energyAtEstimate < 0) return;

				// Only search when the energy lies outside the accepted band
				if (!(energyAtEstimate < 240000f && energyAtEstimate > 160000f))
				{
					if (energyAtEstimate < 200000f)
					{
						// While the target energy is not hit, find new times with a multiplier.
						do
						{
							// Each pass raises the time by 20% until the threshold is reached or
							// 1000 ms is passed.
							minexp *= 1.2f;

							lock (iRemotePDA)
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
							}

							perfectFit = EnergyTresholdReached(0, NUM_DIODES, energy, 200000f);
						} while (minexp < 1000 && !perfectFit);
					}
					else  /* too much energy.  Start again from the minimum time */
					{
						// Dividing by 1.2 here means the first multiply in the loop lands exactly
						// on minTimeThreshold. The search therefore starts at the minimum allowed
						// time.
						minexp = minTimeThreshold / 1.2f;

						do
						{
							minexp *= 1.2f;

							lock (iRemotePDA)
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
							}

							perfectFit = EnergyTresholdReached(0, NUM_DIODES, energy, 200000f);
						} while (!perfectFit && minexp < 1000);
					}
				}

				// A time of 1000 or more is reported as a failure
				if (minexp >= 1000f)
				{
					minexp = -1f;
				}
			}

			rapidExpTime = shortExpTime = minexp;

			/////////////////////////////////////////
			// optimize long time
			/////////////////////////////////////////
			minexp = 10f;
			lock (iRemotePDA) 
			{
				PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
			}
			minEnergyInMethodRange = MaxEnergy(startVispixel, NUM_DIODES, energy);
			// Returning here leaves longExpTime at -1, while the rapid and short times already
			// found are kept.
			if (minEnergyInMethodRange <= 0) return;

			// new time estimate
			minexp = minexp * 60000f / minEnergyInMethodRange;

			// If the guess value is below the minimum allowed, start with that minimum
			if (minexp < minTimeThreshold) minexp = minTimeThreshold;
			else 
			{
				// Read energies with the new estimated time
				lock (iRemotePDA) 
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
				}
				energyAtEstimate = MaxEnergy(startVispixel, NUM_DIODES, energy);
				if (energyAtEstimate < 0) return;

				// Only search when the energy lies outside the accepted band
				if (!(energyAtEstimate < 72000f && energyAtEstimate > 48000f))
				{
					if (energyAtEstimate < 60000f)
					{
						// While the target energy is not hit, find new times with a multiplier.
						do
						{
							minexp *= 1.2f;

							lock (iRemotePDA) 
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
							}

							perfectFit = EnergyTresholdReached(startVispixel, NUM_DIODES, energy, 60000f);
						} while (minexp < 1000 && !perfectFit);
					}
					else  /* too much energy.  Start again from the minimum time */
					{
						// Dividing by 1.2 means the first pass reads at exactly minTimeThreshold.
						minexp = minTimeThreshold / 1.2f;

						do
						{
							minexp *= 1.2f;

							lock (iRemotePDA) 
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy, minexp, ServerLibEnum.PDAShutterPosition.LP_Open);
							}

							perfectFit = EnergyTresholdReached(startVispixel, NUM_DIODES, energy, 60000f);
						} while (!perfectFit && minexp < 1000);
					}
				}

				// A time of 1000 or more is reported as a failure
				if (minexp >= 1000f) 
				{
					minexp = -1f;
				}
			}
			longExpTime = minexp;
		}


		public float ShortExposureTime
		{
			get { return shortExpTime; }
			set { shortExpTime = value; }
		}

		public float LongExposureTime
		{
			get { return longExpTime; }
			set { longExpTime = value; }
		}
		
		public float RapidExposureTime
		{
			get { return rapidExpTime; }
			set { rapidExpTime = value; }
		}
  		
		public bool SubractDarkCurrent
		{	
			get { return subDarkCurrent; }
			set { subDarkCurrent = value; }
		}
	}
}
