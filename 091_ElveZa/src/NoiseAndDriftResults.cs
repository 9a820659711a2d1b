// ElveZa.NoiseAndDriftResults
// 
using System;
using System.Resources;
namespace ElveZa
{
    /// <summary>
    /// Holds one wavelength's drift and segment peak noise, kept in micro-AU according to the
    /// property comments, along with run-setting fields that neither constructor sets, so they stay
    /// at 0 or false unless assigned directly.
    /// </summary>
    public class NoiseAndDriftResults
    {
        /// <summary>
        /// The public field and DriftMicroAU read and write the same value, so a change through
        /// either one is seen by the other; the same holds for segPeakNoise and
        /// SegPeakNoiseMicroAU.
        /// </summary>
        public float drift = 0f;
        public float segPeakNoise = 0f;
        public float wavelength = 0f;

        public float runTime = 0;
        public float resolution = 0;
        public float filterTimeConst = 0;
        public float samplingRate = 0;
        public bool autoExp =false;
        public float exposureTime = 0;

        public NoiseAndDriftResults()
        {
        }


        /// <summary>
        /// Both measurements are multiplied by 1e6 before being narrowed to float, so a drift of
        /// 0.000012 is stored as 12; the wavelength is stored unscaled.
        /// </summary>
        public NoiseAndDriftResults(float wavelength, double drift, double segPeakNoise)
        {
            this.wavelength = wavelength;
            this.drift = Convert.ToSingle(drift * 1e6);
            this.segPeakNoise = Convert.ToSingle(segPeakNoise * 1e6);
        }

        public float Wavelength
        {
            get
            {
                return wavelength;
            }
            set
            {
                wavelength = value;
            }
        }
        /// <summary>
        /// Read and set in micro-AU.
        /// </summary>
        public float DriftMicroAU
        {
            get
            {
                return drift;
            }
            set
            {
                drift = value;
            }
        }
        /// <summary>
        /// Same units as DriftMicroAU: micro-AU.
        /// </summary>
        public float SegPeakNoiseMicroAU
        {
            get
            {
                return segPeakNoise;
            }
            set
            {
                segPeakNoise = value;
            }
        }
    }

    /// <summary>
    /// Describes the instrument and the run that a set of NoiseAndDriftResults came from; most
    /// identity values, including lamp hours and the two lambda entries, are kept as strings rather
    /// than parsed numbers.
    /// </summary>
    public class NoiseAndDriftHeader
    {
        public String model;
        public String firmware;
        public String serialNumber;
        public String lampSerialNumber;
        public String lampHours;
        public String lambda1;
        public String lambda512;
        public String calType;
        public float timeConstant; 
        public String referenceDiode;
        public float runTime;
        public float sampleRate;
        public float exposureTime;
        public float resolution;
    

        public NoiseAndDriftHeader()
        {

        }


        /// <summary>
        /// Only the identity strings and sampleRate are filled here; timeConstant, runTime,
        /// exposureTime and resolution stay at 0 until assigned.
        /// </summary>
        public NoiseAndDriftHeader(String model, String firmware, String serialNumber,
            String lampSerialNumber, String lampHours, String lambda1, String lambda512, String calType,
            String referenceDiode, float sampleRate)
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
    }
}
