/*
 * One spectrum: a timestamp plus one float per wavelength of a list fixed at construction. Inflate
 * fills it from a byte buffer, moving a caller-owned position forward, and the two ObtainData
 * overloads read a value by list index or by wavelength, interpolating between neighbouring
 * entries.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
    public class Standard3DUniformPDAData
    {
        private float timeStamp;
        private float[] wavelengthList;
        private float[] data;
        
        #region Properties
        public float Timestamp
        {
            get
            {
                return timeStamp;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Assumes the list is sorted ascending and nonempty. A target outside the first and last
        /// entries returns false with result untouched. Example: list 200, 210 with data 1, 3 and
        /// target 205 stops the scan at index 1 and interpolates from the points (200, 1) and (210,
        /// 3); a target equal to the first entry returns data[0] directly.
        /// </summary>
        public bool ObtainData(float targetWavelength, ref float result)
        {
            if ((targetWavelength > wavelengthList[(wavelengthList.Length-1)]) || (targetWavelength < wavelengthList[0]))
            {
                return false;
            }
            result = 0;
            int indexToStraddle = 0;
            while(wavelengthList[indexToStraddle] < targetWavelength)
            {
                indexToStraddle++;
            }
            if (indexToStraddle == 0)
            {
                result = data[0];
                return true;
            }
            LinearInterpolation l = new LinearInterpolation(wavelengthList[indexToStraddle-1], data[indexToStraddle-1], wavelengthList[indexToStraddle], data[indexToStraddle]);
            result = l.YValue(targetWavelength);
            return true;
        }

        /// <summary>
        /// Returns false with result untouched for an index outside the list.
        /// </summary>
        public bool ObtainData(int targetWavelengthIndex, ref float result)
        {
            if ((targetWavelengthIndex < 0) || (targetWavelengthIndex > (wavelengthList.Length-1)))
            {
                return false;
            }
            result = data[targetWavelengthIndex];
            return true;
        }

        #endregion 

        #region Constructors
        /// <summary>
        /// The list is cloned so the caller's array can change later without affecting this
        /// spectrum; data starts all zero.
        /// </summary>
        public Standard3DUniformPDAData(float[] wavelengthList)
        {
            this.wavelengthList = (float[]) wavelengthList.Clone();
            data = new float[wavelengthList.Length];
        }

        /// <summary>
        /// Clones both arrays, so the copy shares no array with the source.
        /// </summary>
        public Standard3DUniformPDAData(Standard3DUniformPDAData spectrum)
        {
            this.timeStamp = spectrum.timeStamp;
            this.wavelengthList = (float[])spectrum.wavelengthList.Clone();
            this.data = (float[])spectrum.data.Clone();
        }
        #endregion

        #region Inflater
        /// <summary>
        /// Needs a whole spectrum: a float timestamp, then one float per wavelength, read in
        /// machine byte order. Example: three wavelengths need 4 + 3 × 4 = 16 bytes; with fewer
        /// left after position it returns false without moving position, so the caller can retry
        /// once more bytes arrive.
        /// </summary>
        public bool Inflate(ref int position, byte[] currentData)
        {
            bool goAgain = true;
            float tempFloat = 0;
            int spectrumLength = (wavelengthList.Length * Marshal.SizeOf(tempFloat)) + Marshal.SizeOf(tempFloat);
            if ((position + spectrumLength) > currentData.Length)
            {
                goAgain = false;
            }
            else {
                timeStamp = BitConverter.ToSingle(currentData, position);
                position += System.Runtime.InteropServices.Marshal.SizeOf(timeStamp);
                for (int i=0; i<wavelengthList.Length; i++)
                {
                    data[i] = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(data[i]);
                }
            }
            return goAgain;
        }
        #endregion
    }
}
