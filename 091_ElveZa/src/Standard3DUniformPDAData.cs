using System;
using System.Runtime.InteropServices;

using ServerLib = ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{
    /// <summary>
    /// Class to hold a spectrum data
    /// </summary>
    public class Standard3DUniformPDAData
    {
        #region Method to obtain intensity at required wavelength
        /// <summary>
        /// method to obtain data not necessarily existed in the wavelengthList but
        /// falls within the range
        /// </summary>
        /// <param name="targetWavelength"></param>
        /// <returns></returns>
        public bool ObtainData(float targetWavelength, ref float result)
        {
            //Test to see whether the wavelength required lies outside the min and max of the 
            //wavelength array.
            if (targetWavelength > (wavelengthList[wavelengthList.Length - 1])
                || targetWavelength < wavelengthList[0])
                return false;

            //result is zero, now processed by the 
            //linear interpolation algorithim
            result = 0;

            //find the first wavelength that is not below the target.
            int position = 1;
            while (wavelengthList[position] < targetWavelength) position++;

            //creating the line.
            LinearInterpolation li = new LinearInterpolation(wavelengthList[position - 1], data[position - 1], wavelengthList[position], data[position]);

            //calculate the y value at specific time.
            result = li.YValue(targetWavelength);
            // This assumes the wavelengths are ascending. The search starts at 1, so a target
            // equal to the first wavelength uses the segment from 0 to 1.
            return true;
        }

        /// <summary>
        /// method to obtain data from existance in the WavelengthList
        /// </summary>
        /// <param name="targetWavelengthIndex"></param>
        /// <returns></returns>
        public bool ObtainData(int targetWavelengthIndex, ref float result)
        {
            // Only the wavelength list length is checked. data always has the same length because
            // the constructor sizes it from that list.
            if (targetWavelengthIndex < 0 || targetWavelengthIndex > (wavelengthList.Length - 1))
                return false;

            //result is the known element of data array.
            result = data[targetWavelengthIndex];
            return true;
        }

        #endregion Method to obtain intensity at required wavelength

        private float timeStamp;
        public float Timestamp
        {
            get
            {
                return timeStamp;
            }
        }


        /// <summary>
        /// Wavelengths of this spectrum
        /// </summary>
        private float[] wavelengthList;

        /// <summary>
        /// Array of the same size as wavelengthList - contains the intensities at wavelength for each pair of elements in each.
        /// </summary>
        private float[] data;


        /// <summary>
        /// Constructor
        /// </summary>
        public Standard3DUniformPDAData(float[] wavelengthList)
        {
            // The list is cloned so later changes to the caller's array do not alter this
            // spectrum.
            this.wavelengthList = (float[])wavelengthList.Clone();
            data = new float[wavelengthList.Length];
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="spectrum"></param>
        public Standard3DUniformPDAData(Standard3DUniformPDAData spectrum)
        {
            timeStamp = spectrum.timeStamp;
            wavelengthList = (float[])spectrum.wavelengthList.Clone();
            data = (float[])spectrum.data.Clone();
        }
        /// <summary>
        /// To parse serialized PDA data, creating a Standard3DUniformPDAData object.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="currentData"></param>
        /// <returns></returns>
        public bool Inflate(ref int position, byte[] currentData)
        {
            bool inflated = true;
            float floatVar = 0;
            // One record is a float timestamp plus one float per wavelength. For example, 512
            // wavelengths give 4 + 2048 = 2052 bytes.
            int rawPacketLength = (wavelengthList.Length * Marshal.SizeOf(floatVar)) + Marshal.SizeOf(floatVar);
            // An incomplete record leaves position unchanged, so the caller keeps those bytes for
            // the next chunk.
            if (position + rawPacketLength > currentData.Length)
                inflated = false;
            else
            {
                // The timestamp comes before the intensities in each record.
                timeStamp = BitConverter.ToSingle(currentData, position);
                position = position + Marshal.SizeOf(timeStamp);
                for (int ii = 0; ii < wavelengthList.Length; ii++)
                {
                    data[ii] = BitConverter.ToSingle(currentData, position);
                    position = position + Marshal.SizeOf(data[ii]);
                }
            }
            return inflated;
        }
    }
}
