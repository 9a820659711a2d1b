using System;
using System.Windows.Forms;
using System.Threading;
using ElveZa.Remote;
using PdaDataTypes;
using Microsoft.Win32;

namespace ElveZa
{
	#pragma warning disable 3010
	
	public class WavelengthErbiumCalUtility : WavelengthCalUtility
	{
		public const int NUM_ERBIUM_CAL_LINES_800NM = 5;
		public const int NUM_ERBIUM_CAL_LINES_500NM = 3;

		private static float[] ErbiumAbs_DeuteriumPeaks = new float[] {256.46F, 378.914F, 486.14F, 521.4F, 656.1F};

		private bool [] ErbiumPeaks = new bool []	{true, true, false, true, false};     //Pattern of 500nm and 800nm bunching peaks
		
		/// <summary>
		/// Each entry pairs by index with ErbiumAbs_DeuteriumPeaks and the matching width entry.
		/// Adding or removing a line means changing all three arrays and the NUM_ERBIUM_CAL_LINES
		/// constants together.
		/// </summary>
		private int [] ErbiumCalSearchStart_800NM = new int[] {49, 154, 241, 270, 380};    //Initial Pixel Location  for peaks in 1024
		private int [] ErbiumCalSearchWidth_800NM = new int[] {25,  25,  25,  25,  25};    //pixel width around initial Pixel Locations for peaks, in 1024
		private int [] ErbiumCalSearchStart_500NM = new int[] {100, 300, 472};             //Initial Pixel Locations for peaks in 1024
		private int [] ErbiumCalSearchWidth_500NM = new int[] {25, 25, 25};                //pixel width around initial Pixel Locations for peaks, in 1024

		public float       lambda1Limit, lambda512Limit;      //lambda1 and lambda512 Results

		#region Cal Result Data Members

		public int         numCalLines;                      //number of cal lines held in arrays below
		public LineData[]  lineData;                         //1024 data pixel locations of erbium calibration lines
		public double[]    nominalWavelengths;               //nominal wavelength of erbium calibration lines in lineData array
		public double[]    corrErrArray;                     //error between expected location and actual location of lines in lineData
		public float       corrIntcp;                        //Calculated Intercept for Diode to Wavelength conversion 
		public float       corrSlope;                        //Calculated Slope for Diode to Wavelength Conversion
		
		#endregion  //cal result data members


		private IRemotePDA iRemotePDA;              // Backpointer up to the parent Remote obj
		private CalDataTransport refTransportData;  // This is used in a couple places.
		public bool DarkTaken;

		private float []	energyDeutSpecTemp = new float[WavelengthCalUtility.NUM_DIODES];
		private float []	energyErbSpecTemp	 = new float[WavelengthCalUtility.NUM_DIODES];
		private float []	darkTemp					 = new float[WavelengthCalUtility.NUM_DIODES];
		private float []	absorbTemp				 = new float[WavelengthCalUtility.NUM_DIODES];
		private float []	absorbBunched			 = new float[WavelengthCalUtility.NUM_DIODES];
		private float			exposureTime;
		/// <summary>
		/// When subtraction is switched off, raw counts are used directly, and zero or negative
		/// counts are not clamped before the log.
		/// </summary>
		private bool subDarkCurrent = true;

		public WavelengthErbiumCalUtility(IRemotePDA remote)
			: base()
		{
			iRemotePDA = remote;
			// The detector type selects the default limits, the number of calibration lines, the
			// nominal wavelengths and the search windows. Unknown types fall back to the 500 nm
			// set.
			switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
			{
				case ServerLibEnum.PDADetType.PAMU:		// UPLC 800nm
					lambda1Limit = 188.75F;
					lambda512Limit = 801.25F;
					numCalLines = NUM_ERBIUM_CAL_LINES_800NM;
					nominalWavelengths = PDAConstants.lambdaNom_HPLC800NM;
					lineData = new LineData[5] {new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_800NM[0], ErbiumCalSearchWidth_800NM[0]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_800NM[1], ErbiumCalSearchWidth_800NM[1]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_800NM[2], ErbiumCalSearchWidth_800NM[2]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[3], ErbiumCalSearchStart_800NM[3], ErbiumCalSearchWidth_800NM[3]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[4], ErbiumCalSearchStart_800NM[4], ErbiumCalSearchWidth_800NM[4])};
					break;

				case ServerLibEnum.PDADetType.PATLC:	// UPLC 500nm
					lambda1Limit = 188.75F;
					lambda512Limit = 501.25F;
					numCalLines = NUM_ERBIUM_CAL_LINES_500NM;
					nominalWavelengths = PDAConstants.lambdaNom_UPLC500NM;
					lineData = new LineData[3] {new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_500NM[0], ErbiumCalSearchWidth_500NM[0]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_500NM[1], ErbiumCalSearchWidth_500NM[1]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_500NM[2], ErbiumCalSearchWidth_500NM[2])};
					break;

				case ServerLibEnum.PDADetType.PDA8:	// standard 800
					lambda1Limit = 188.75F;
					lambda512Limit = 801.25F;
					numCalLines = NUM_ERBIUM_CAL_LINES_800NM;
					nominalWavelengths = PDAConstants.lambdaNom_UPLC800NM;
					lineData = new LineData[5] {new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_800NM[0], ErbiumCalSearchWidth_800NM[0]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_800NM[1], ErbiumCalSearchWidth_800NM[1]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_800NM[2], ErbiumCalSearchWidth_800NM[2]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[3], ErbiumCalSearchStart_800NM[3], ErbiumCalSearchWidth_800NM[3]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[4], ErbiumCalSearchStart_800NM[4], ErbiumCalSearchWidth_800NM[4])};
					break;

				default:				// unknown, 500
					lambda1Limit = 188.75F;
					lambda512Limit = 501.25F;
					numCalLines = NUM_ERBIUM_CAL_LINES_500NM;
					nominalWavelengths = PDAConstants.lambdaNom_UPLC500NM;
					lineData = new LineData[3] {new LineData(ErbiumAbs_DeuteriumPeaks[0], ErbiumCalSearchStart_500NM[0], ErbiumCalSearchWidth_500NM[0]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[1], ErbiumCalSearchStart_500NM[1], ErbiumCalSearchWidth_500NM[1]),
																			new LineData(ErbiumAbs_DeuteriumPeaks[2], ErbiumCalSearchStart_500NM[2], ErbiumCalSearchWidth_500NM[2])};
					break;
			}

			// overwrite with fallback instrument registry, if available, to make PAR changes possible in the field
			RegistryKey parameterKey = Registry.LocalMachine;
			String baseKey = @"SOFTWARE\Talrelor\Instruments\"; 
			String instrType = iRemotePDA.InstrumentType;
			String instrumentKey = baseKey + instrType;

			// When the instrument key is absent, OpenSubKey returns null and the detector defaults
			// above are kept.
			parameterKey = parameterKey.OpenSubKey(instrumentKey);
			if (parameterKey != null)
			{
				String testvalue = (String)parameterKey.GetValue("Lambda1MaxLimitNm");
				if (testvalue != null)
				{
					float newLimit = (float)Convert.ToDouble(testvalue);
					// The override replaces the default only when it is lower. Since the pass test
					// is lambda1 <= lambda1Limit, the registry can only tighten this limit, never
					// widen it.
					if (newLimit < lambda1Limit)
					{
						lambda1Limit = newLimit;
					}
				}
				testvalue = (String)parameterKey.GetValue("Lambda512MinLimitNm");
				if (testvalue != null)
				{
					float newLimit = (float)Convert.ToDouble(testvalue);
					// The override replaces the default only when it is higher. Since the pass
					// test is lambda512 >= lambda512Limit, this limit can likewise only be
					// tightened.
					if (newLimit > lambda512Limit)
					{
						lambda512Limit = newLimit;
					}
				}
			}

			// Sized from numCalLines after the switch, so it matches the line count of the
			// detector selected above.
			corrErrArray = new double[numCalLines];
		}

		/// <summary>
		/// Routine that controls the erbium calibration procedure.  The transportdata parameter holds the results of the function.
		/// The display flags select which spectrum is copied into the display data.
		/// </summary>
		/// <param name="transportData"></param>
		/// <param name="displayDataEnergy"></param>
		/// <param name="displayBunchedAbsorbData"></param>
		public void ErbiumCal(out CalDataTransport transportData, bool displayDataEnergy, bool displayBunchedAbsorbData)
		{
			// A new transport object is made on every call. refTransportData refers to that same
			// object, so writes through either reference reach the caller.
			transportData = new CalDataTransport(numCalLines, NUM_DIODES);
			refTransportData = transportData;

			// Take a Dark
			if (!DarkTaken)
			{
				for (int i = 0; i < NUM_DIODES; i++)
				{
					darkTemp[i] = 0.0F;	// preset to zero
				}

				// Every hardware call takes the lock on iRemotePDA, so other users of the same
				// remote object cannot move the shutter between a move and its read.
				lock (iRemotePDA)
				{
					PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.Dark);
				}
				// The shutter is given 500 ms to move before the read. Without this pause, the
				// read can mix light from two shutter positions.
				Thread.Sleep(500);

				lock (iRemotePDA)
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out darkTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Dark);
					
				}
				// The flag is set before the length check. A short dark read therefore throws now,
				// but later calls skip the dark and keep subtracting the stored darkTemp.
				DarkTaken = true;
				if (darkTemp.Length != NUM_DIODES)
				{
					throw new Exception(String.Format("ReadEnergy returned {0} results. darkTemp", darkTemp.Length));
				}
			}

			// Take the current
            lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.Deuterium);
			}
			Thread.Sleep(500);

			lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energyDeutSpecTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Deuterium);
			    // The shutter moves to erbium inside the same lock as the deuterium read, so the
			    // 500 ms settle below starts straight after that read.
			    PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.Erbium);
			}
			if (energyDeutSpecTemp.Length != NUM_DIODES)
			{
				throw new Exception(String.Format("ReadEnergy returned {0} results. energyDeutSpecTemp", energyDeutSpecTemp.Length));
			}

			// Give the erbium lamp a chance to settle (see 6938844 - TEG001232428)
			Thread.Sleep(500);

		    lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energyErbSpecTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Erbium);
			}
			if (energyErbSpecTemp.Length != NUM_DIODES)
			{
				throw new Exception(String.Format("ReadEnergy returned {0} results. energyErbSpecTemp", energyErbSpecTemp.Length));
			}

			//Subtract out dark current on all
            if (subDarkCurrent)
            {
                for (int i = 0; i < NUM_DIODES; i++)
                {
                    energyDeutSpecTemp[i] = energyDeutSpecTemp[i] - darkTemp[i];
                    // Clamping non-positive counts to 1.0 keeps the ratio below finite and
                    // positive. When both counts clamp, the absorbance is log10(1/1) = 0.
                    if (energyDeutSpecTemp[i] <= 0.0)
                    {
                        energyDeutSpecTemp[i] = 1.0F;
                    }

                    energyErbSpecTemp[i] = energyErbSpecTemp[i] - darkTemp[i];
                    if (energyErbSpecTemp[i] <= 0.0)
                    {
                        energyErbSpecTemp[i] = 1.0F;
                    }
                }
            }

			// calc absorb array
			for (int i = 0; i < NUM_DIODES; i++)
			{
				// Absorbance is in micro-AU. For example, deuterium 1000 and erbium 500 give
				// log10(2) * 1e6 = 301030.
				absorbTemp[i] = Convert.ToSingle(Math.Log10(Convert.ToDouble(energyDeutSpecTemp[i]) / Convert.ToDouble(energyErbSpecTemp[i])) * 1000000.0); // micro abs
			}
			// A detector with a 800 nm maximum wavelength bunches 4 points; any other bunches 9.
			int numBunchPeaks = PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800 ? 4 : 9;
			int absorbLBnd = SafeZeroBasedStartForBunching(numBunchPeaks);
			int absorbUBnd = SafeZeroBasedEndForBunching(numBunchPeaks, NUM_DIODES);
			int bunchedWidth = absorbUBnd - absorbLBnd + 1;  // width of bunch data

			float [] bunchData;
			// If BunchArray returns false, absorbBunched keeps the values from the previous call,
			// or zeros on the first call, and the peak search uses those.
			if (BunchArray(out bunchData, bunchedWidth, absorbLBnd, absorbTemp, numBunchPeaks))
			{
				// copy the bunched data into the middle of an otherwise all-zero array
				for (int i = 0; i < absorbLBnd; i++)
				{
					absorbBunched[i] = 0F;
				}
				// copy the bunched section
				Array.Copy(bunchData, 0, absorbBunched, absorbLBnd, bunchedWidth);
				// complete the remaining array with zeros
				for (int i = absorbUBnd + 1; i < NUM_DIODES; i++)
				{
					absorbBunched[i] = 0F;
				}
			}

			float [] displayTempData;
			// The displayed spectrum is chosen by precedence: energy wins over both absorbance
			// options, and bunched absorbance wins over raw.
			if (displayDataEnergy)	// default
			{
				displayTempData = energyDeutSpecTemp;
			}
			else
			{
				if (displayBunchedAbsorbData)
				{
					displayTempData = absorbBunched;
				}
				else
				{
					displayTempData = absorbTemp;
				}
			}

			// --- calc valid display data - remains valid when switching between modes, until new cal-----
			for (int i = 0; i < NUM_DIODES; i++)
			{
				// The values are copied into the transport buffer rather than assigned by
				// reference, so later reuse of the work arrays does not change what is displayed.
				refTransportData.displayData[i] = displayTempData[i];
			}
			//-----------------------------------------------------------------------------------
			
			//---- Data taking and processing Complete
			//Calculate Error between lambda value and theoretical
			CalculateWidthAndLocation(transportData);

			// --- calc regression fit for diode pixel to lambda pixel conversion ----
			bool [] ErbiumPeaks800nm = new Boolean[5] {true, true, true, true, true};
			bool [] ErbiumPeaks500nm = new Boolean[3] {true, true, true};

			if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
			{
				Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray, lineData, numCalLines, ErbiumPeaks800nm, nominalWavelengths);
			}
			else
			{
				Analyze(ref transportData.lambda1, ref transportData.lambda512, transportData.locationArray, transportData.locationErrArray, lineData, numCalLines, ErbiumPeaks500nm, nominalWavelengths);
			}
			
			// These checks use the limits as possibly tightened from the registry in the
			// constructor.
			refTransportData.lambda1WithinSpec = (refTransportData.lambda1 <= lambda1Limit);
			refTransportData.lambda512WithinSpec = (refTransportData.lambda512 >= lambda512Limit);
			refTransportData.time = DateTime.Now;
		}

		//Function to find the locations of the calibration lines
		private bool CalculateWidthAndLocation(CalDataTransport transportData)
		{
			for (int i = 0; i < numCalLines; i++)
			{
				// For 3-line detectors, only the first three flags are read (true, true, false).
				// Flagged lines are located on the bunched absorbance. The others are located on
				// the dark-corrected deuterium energy with a three-point fit.
				if (ErbiumPeaks[i] == true)
				{
					// switch from bunched peaks for regular calibration to using all data for an erbium cal
					if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
					{
						transportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel,
																														 lineData[i].Width,
																														 ref absorbBunched,
																														 POLYFITSIZE.FIVEPOINT,
																														 100F);
					}
					else
					{
						transportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel,
																														 lineData[i].Width,
																														 ref absorbBunched,
																														 POLYFITSIZE.SEVENPOINT,
																														 100F);
					}
				}
				else
				{
					transportData.locationArray[i] = PeakFinderPoly(lineData[i].Pixel,
																													 lineData[i].Width,
																													 ref energyDeutSpecTemp,
																													 POLYFITSIZE.THREEPOINT,
																													 100F);
				}
			}
			return true;  //If function returns it was successful
		}

		/// <summary>
		/// Calculates an optimized exposure time for the erbium readings, based on the Deuterium peak intensities.
		/// Ideally Max(Dk) = 200,000. For each point: x/200,000 = maximum integration time/exposure time.
		/// Then the exposure time should be adjusted 
		/// </summary>
		/// <returns></returns>
		public float OptimizeExposureTime()
		{
			// This is the probe exposure used for the first read. The same 5.0 is returned when
			// the energy cannot be read.
			float exposureTime = 5.0F;
			float [] deuterTemp;
			float minExposureTime;
			float deuterEnergy;
			switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
			{
				case ServerLibEnum.PDADetType.PAMU:		// fall through to selective access
				case ServerLibEnum.PDADetType.PDA8:
					// PAMU and PDA8 share the selective-access minimum; every other detector type
					// uses the conventional read-all minimum.
					minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;  // TEG000804120
					break;

				case ServerLibEnum.PDADetType.PATLC:
					minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
				default:
					minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
			}
			// Take the current
			lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(ServerLibEnum.PDAShutterPosition.Deuterium);
			}
			Thread.Sleep(500);

			lock (iRemotePDA)
			{
				PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out deuterTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Deuterium);
			}

			deuterEnergy = MaxEnergy(0, NUM_DIODES, deuterTemp);
			// This path also covers an empty or dark reading, so the division below never divides
			// by zero.
			if (deuterEnergy <= 0)
			{
				// preset if the energy can't be read
				return 5.0F;
			}

			// The exposure is scaled so the peak aims at 200000 counts. For example, a peak of
			// 50000 at 5 ms gives 5 * 200000 / 50000 = 20.
			exposureTime = (exposureTime * 200000.0F) / deuterEnergy;

			//enforce the minimum
			if (exposureTime < minExposureTime)
			{
				exposureTime = minExposureTime;
			}
			else
			{
				lock (iRemotePDA)
				{
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out deuterTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Deuterium);
				}
				float maxEnergy = MaxEnergy(0, NUM_DIODES, deuterTemp);

				// A peak between 160000 and 240000, exclusive, is accepted as is. Outside that
				// band, the exposure is stepped in factors of 1.2.
				if (!((240000.0F > maxEnergy) && (160000.0F < maxEnergy) ))
				{
					if (200000.0F > maxEnergy)
					{
						// When the peak is too low, the exposure grows by 1.2 per step from the
						// scaled value until the 200000 threshold is reached or the exposure is no
						// longer below 1000.
						do
						{
							exposureTime *= 1.2F;
							lock (iRemotePDA)
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out deuterTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Deuterium);
							}
							if (EnergyTresholdReached(0, NUM_DIODES, deuterTemp, 200000.0F))
							{
								break;
							}
						} while (exposureTime < 1000.0F);
					}
					else
					{
						// When the peak is too high, dividing by 1.2 here makes the first loop
						// pass read exactly at minExposureTime. The exposure then climbs until the
						// threshold is reached.
						exposureTime = minExposureTime / 1.2F;
						do
						{
							exposureTime *= 1.2F;
							lock (iRemotePDA)
							{
								PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out deuterTemp, exposureTime, ServerLibEnum.PDAShutterPosition.Deuterium);
							}
						} while (!EnergyTresholdReached(0, NUM_DIODES, deuterTemp, 200000.0F) && exposureTime < 1000.0F);
					}
				}
				// check if optimizing the exposure time didn't fail
				if (exposureTime >= 1000.0F)
				{
					return -1;
				}
			}

			return exposureTime;
		}

		/// <summary>
		/// Erbium Cal in Diagnostics Mode to determine if Array is out of Cal
		/// </summary>
		/// <param name="testPeakList">List of Peaks in pixel locations</param>
		/// <returns>Array containing Difference between location and 1024 Array pixel location</returns>
		public static float [] CalculateDiffFromPeak(float [] testPeakList)
		{
			// Each result is the entry minus the nominal deuterium-peak value at the same index. A
			// list longer than five entries throws IndexOutOfRangeException.
			float [] diffArray = new float[testPeakList.Length];
			for (int i = 0; i < testPeakList.Length; i++)
			{
				diffArray[i] = testPeakList[i] - ErbiumAbs_DeuteriumPeaks[i];
			}

			return diffArray;
		}
		#region Public Accessors

		public float ExposureTime
		{
			get
			{
				return exposureTime;
			}
			set
			{
				exposureTime = value;
			}
		}
		public bool SubractDarkCurrent
		{
			get { return subDarkCurrent; }
			set { subDarkCurrent = value; }
		}

		#endregion
	}
}
