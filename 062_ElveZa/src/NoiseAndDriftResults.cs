/*
 * Holds the outcome of a noise-and-drift measurement and a header of instrument details for it.
 * NoiseAndDriftResults keeps drift and segment peak noise already multiplied by 1e6, with run
 * settings in public fields. Its properties read and write those stored values as they are.
 * NoiseAndDriftHeader is a flat record of instrument identity strings and run settings, filled
 * through its constructor or its public fields.
 */
using System;

namespace ElveZa
{
    #region NoiseAndDriftResults class

    /// <summary>
    /// Summary description for NoiseAndDriftResults.
    /// </summary>
    public class NoiseAndDriftResults
    {
        public float drift;
        public float segPeakNoise;
        public float wavelength;

        public float runTime;
        public float resolution;
        public float filterTimeConst;
        public float samplingRate;
        public bool autoExp;
        public float exposureTime;

        #region constructor
        // need to have default constructor for serialization deserialization stuff for it to work.
        public NoiseAndDriftResults()
        {
        }

        /// <summary>
        /// Drift and noise arrive as doubles and are multiplied by 1e6 before narrowing to float,
        /// so a drift of 0.0000025 is stored as 2.5. Wavelength is stored unchanged, and runTime,
        /// resolution, filterTimeConst, samplingRate, autoExp and exposureTime keep their defaults
        /// of zero or false.
        /// </summary>
        public NoiseAndDriftResults(float wavelength, double drift, double segPeakNoise)
        {
            this.wavelength = wavelength;
            this.drift = Convert.ToSingle(drift * 1e6);
            this.segPeakNoise = Convert.ToSingle(segPeakNoise * 1e6);
        }
        #endregion

        #region wrapper_functions
        public float Wavelength
        {
            get { return wavelength; }
            set { this.wavelength = value; }
        }

        /// <summary>
        /// Returns the already-scaled stored value, and the setter stores its input without
        /// scaling, so callers must pass values in the same scaled unit the constructor produces.
        /// </summary>
        public float DriftMicroAU
        {
            get { return drift; }
            set { drift = value; }
        }

        public float SegPeakNoiseMicroAU
        {
            get { return segPeakNoise; }
            set { segPeakNoise = value; }
        }
        #endregion
    }

    #endregion

    #region NoiseAndDriftHeader class

    /// <summary>
    /// Summary description for NoiseAndDriftHeader.
    /// </summary>
    public class NoiseAndDriftHeader
    {
        public string model;
        public string firmware;
        public string serialNumber;
        public string lampSerialNumber;
        public string lampHours;
        public string lambda1;
        public string lambda512;
        public string calType;
        public float timeConstant;
        public string referenceDiode;
        public float runTime;
        public float sampleRate;
        public float exposureTime;
        public float resolution;

        #region constructor
        /// <summary>
        /// Leaves every string null and every float zero until the public fields are assigned.
        /// </summary>
        public NoiseAndDriftHeader()
        {
        }

        /// <summary>
        /// Only ten fields are set here. timeConstant, runTime, exposureTime and resolution stay 0
        /// unless assigned afterwards through their public fields.
        /// </summary>
        public NoiseAndDriftHeader(
            string model,
            string firmware,
            string serialNumber,
            string lampSerialNumber,
            string lampHours,
            string lambda1,
            string lambda512,
            string calType,
            string referenceDiode,
            float sampleRate)
        {
            this.model = model;
            this.firmware = firmware;
            this.serialNumber = serialNumber;
            this.lampSerialNumber = lampSerialNumber;
            this.lampHours = lampHours;
            this.lambda1 = lambda1;
            this.lambda512 = lambda512;
            this.calType = calType;
            this.referenceDiode = referenceDiode;
            this.sampleRate = sampleRate;
        }
        #endregion
    }

    #endregion
}
