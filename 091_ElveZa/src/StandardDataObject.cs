using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

using ServerLib = ElveZa.Remote.ServerLibEnum;

namespace ElveZa
{

    /// <summary>
    /// This class is to hold a set of Standard3DUniformPDAData objects
    /// </summary>
    public class StandardDataObject
    {
        /// <summary>
        /// list of the wavelength reported
        /// </summary>
        public float[] wavelengthList;

        /// <summary>
        /// short hand for spectrum object.
        /// </summary>
        private Standard3DUniformPDAData[] spectrumArray;

        /// <summary>
        /// queue for holding spectrum objects
        /// </summary>
        private Queue spectrumQueue = new Queue();

        /// <summary>
        /// number of spectrum objects in this class.
        /// </summary>
        private int numberOfSpectrum;

        /// <summary>
        /// Indicator for whether the object has been parsed
        /// </summary>
        private bool headerParsed = false;

        /// <summary>
        /// indicator for whether an error occurred during parsing.
        /// </summary>
        private bool parseError = false;

        /// <summary>
        /// indicator to say whether addData is complete for this object.
        /// </summary>
        private bool runCompleted;

        /// <summary>
        /// a non-formatted array of data.  This is a work around array of the raw data
        /// so that this object doesn't have to reformat the raw data into an object.  Bytes that
        /// could not be parsed yet are kept here for the next call.
        /// </summary>
        private byte[] currentData;

        /// <summary>
        /// position of byte array
        /// </summary>
        private int position = 0;

        /// <summary>
        /// length of header
        /// </summary>
        private int headerLength;

        /// <summary>
        /// format of the overall data.
        /// Possible Values { "Uniform2D", "Sparse2D", "Uniform3D_ZandX", "Sparse3D, "Uniform3D_Z" }
        /// </summary>
        private DataFormat format;
        /// <summary>
        /// The numeric values must match the format byte in the header. Only Uniform3D_ZandX is
        /// parsed; every other value sets parseError.
        /// </summary>
        private enum DataFormat : int { Uniform2D = 1, Sparse2D = 2, Uniform3D_ZandX = 3, Sparse3D = 4, Uniform3D_Z = 5 };

        /// <summary>
        /// version of the PDA Standard spectrum encoding
        /// </summary>
        private int version;

        /// <summary>
        /// any auxilary data packaged with raw data that the client can decode.
        /// </summary>
        public byte[] auxiliaryData;

        #region Header fields

        /// <summary>
        /// Values parsed from the header of the data.
        /// </summary>
        public float xStart;
        public float xEnd;
        public string xUnits;
        public string yUnits;
        public bool zActualValuesFollow;
        public bool zSampleRate;
        public float zSampling;
        public float zStart;
        public float zEnd;
        public string zUnits;
        public int zNumberOfSamples;
        public float[] zValues;

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public StandardDataObject()
        {
            // Other fields keep their defaults until the first AddRawData parses a header.
            runCompleted = false;
        }

        /// <summary>
        /// Cloning constructor.
        /// </summary>
        /// <param name="stObject"></param>
        private StandardDataObject(StandardDataObject stObject)
        {
        }

        /// <summary>
        /// To reset the object to the original state, equivalent to constructor
        /// </summary>
        public void Reset()
        {
            // Reset does not clear spectrumArray, auxiliaryData or the header fields. They keep
            // the previous run's values until a new header overwrites them.
            wavelengthList = null;
            spectrumQueue.Clear();
            headerParsed = false;
            parseError = false;
            currentData = null;
            runCompleted = false;
        }

        /// <summary>
        /// Method to return the number of spectrum in the object.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfSpectra()
        {
            // This counts only queued spectra, so it returns 0 after CompleteRun has moved them to
            // the array.
            return spectrumQueue.Count;
        }

        /// <summary>
        /// Method to recieve raw serialized data chunk from the server and to save it.
        /// </summary>
        /// <param name="data"></param>
        public void AddRawData(int numberOfBytes, byte[] data)
        {
            #region ERROR CHECKING
            // A null chunk is ignored silently and does not change the state.
            if (data == null) return;
            // After CompleteRun the queue has been drained into the array, so later data could not
            // be added to it.
            if (runCompleted) throw new Exception("Call made to AddRawData(...) after CompleteRun() has been called.");
            #endregion

            //if it is first call....
            if (currentData == null)
            {
                // numberOfBytes must not exceed data.Length, or Array.Copy throws. Only the first
                // numberOfBytes bytes are kept.
                currentData = new byte[numberOfBytes];
                Array.Copy(data, 0, currentData, 0, numberOfBytes);
            }
            else if (currentData.Length != 0)
            {
                //if it is non-first time call and has data remaining from the previous call......
                byte[] tempData = new byte[numberOfBytes + currentData.Length];
                // Leftover bytes from the last call go first, so a record split across chunks is
                // rejoined in order.
                Array.Copy(currentData, 0, tempData, 0, currentData.Length);
                Array.Copy(data, 0, tempData, currentData.Length, numberOfBytes);
                currentData = tempData;
            }
            else
            {
                //if it is non-first call and has no data eft from the previous call.....
                currentData = new byte[numberOfBytes];
                Array.Copy(data, 0, currentData, 0, numberOfBytes);
            }

            // Parsing restarts at index 0 because leftover bytes are always moved to the front of
            // the buffer.
            position = 0;
            ContinueParse();

            //keep the bytes that have not been parsed yet for the next call
            if (position == currentData.Length)
            {
                // When everything was consumed, currentData becomes null, so the next call takes
                // the first-call branch.
                currentData = null;
            }
            else if (position < currentData.Length)
            {
                // A trailing partial record is carried forward. For example, with 10,000 bytes and
                // 9,000 consumed, 1,000 bytes are prepended to the next chunk.
                byte[] remainingData = new byte[currentData.Length - position];
                Array.Copy(currentData, position, remainingData, 0, currentData.Length - position);
                currentData = remainingData;
                position = 0;
            }
        }

        /// <summary>
        /// Method to continue parsing serialized raw data.
        /// </summary>
        private void ContinueParse()
        {
            if (!headerParsed)
            {
                // The header is parsed once per run, and headerParsed stays true until Reset.
                ParseHeader();
            }
            if (parseError) return;

            //
            // Now create data objects from remaining data.
            //
            bool run = true;
            while (run)
            {
                // Each spectrum gets its own copy of the header's wavelength list, so every record
                // has the same number of intensities.
                Standard3DUniformPDAData spectrumObject = new Standard3DUniformPDAData(wavelengthList);
                // Inflate returns false without moving position when a full record is not
                // available. That ends the loop with position at the start of the incomplete
                // record.
                run = spectrumObject.Inflate(ref position, currentData);

                if (run)
                    spectrumQueue.Enqueue(spectrumObject);
            }
        }

        /// <summary>
        /// Method to parse the header of the serialized raw data.
        /// </summary>
        private bool ParseHeader()
        {
            char unitChar = Char.MinValue;
            char skippedChar = Char.MinValue;
            ushort byteOfHeader = new ushort();
            Queue unitQueue = new Queue();
            sbyte singleByte = 0;

            #region Parse First Two Bytes First Part

            // Length of Header.  Length = number of bytes in this header. Note that
            // the length excludes the two byte value itself.
            headerLength = BitConverter.ToUInt16(currentData, position);
            // A ushort is 2 bytes. The same size is reused for zNumberOfSamples below.
            position += Marshal.SizeOf(byteOfHeader);

            #endregion Parse First Two Bytes First Part

            #region Parse Byte 3 and Byte 4

            //Format
            format = (DataFormat)currentData[position];
            // sbyte is 1 byte, so the format and version are one byte each.
            position += Marshal.SizeOf(singleByte);

            //Version of the encoding
            version = currentData[position];
            position += Marshal.SizeOf(singleByte);

            #endregion Parse Byte 3 and byte 4

            switch (format)
            {
                case DataFormat.Uniform2D:
                    #region Unimplemented as of 3.30
                    //Not implemented for 3.30
                    parseError = true;
                    #endregion
                    break;

                case DataFormat.Sparse2D:
                    #region Unimplemented as of 3.30
                    //Not implemented for 3.30
                    parseError = true;
                    #endregion
                    break;

                case DataFormat.Uniform3D_ZandX:
                    #region Body of the header
                    //Byte 5 - 8.  Stores min and max (uniform) x-axis value
                    //This is for interval times
                    xStart = BitConverter.ToSingle(currentData, position);
                    position += Marshal.SizeOf(xStart);
                    xEnd = BitConverter.ToSingle(currentData, position);
                    position += Marshal.SizeOf(xEnd);

                    //Bytes 9+, Null terminated unit name for x-axis.
                    unitQueue.Clear();
                    // The seed is non-null so the loop runs at least once.
                    unitChar = '.';

                    while (unitChar != '\0')
                    {
                        // Each step reads two 2-byte chars and keeps only the first, so every unit
                        // character takes 4 bytes. The terminator is recognised only in the first
                        // char of a pair.
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0')
                            unitQueue.Enqueue(unitChar);
                    }
                    xUnits = "";
                    while (unitQueue.Count > 0)
                        xUnits += ((char)(unitQueue.Dequeue())).ToString();

                    //next N+1 bytes is the Y-axis, again ending with null.
                    unitQueue.Clear();
                    unitChar = '.';

                    while (unitChar != '\0')
                    {
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0')
                            unitQueue.Enqueue(unitChar);
                    }
                    yUnits = "";
                    while (unitQueue.Count > 0)
                        yUnits += ((char)(unitQueue.Dequeue())).ToString();

                    //true or false flag as to whether all z-axis values follow this byte.
                    zActualValuesFollow = Convert.ToBoolean(currentData[position]);
                    position += Marshal.SizeOf(singleByte);

                    //Rather the Z axis is defined by a Z sampling rate.
                    zSampleRate = Convert.ToBoolean(currentData[position]);
                    position += Marshal.SizeOf(singleByte);

                    //zSampleRate: Start, End and Sampling rate follow
                    //CAN'T BE - Only implemented actual
                    //if zSampleRate is false, zActualValuesFoallow is true

                    zSampling = BitConverter.ToSingle(currentData, position);
                    position += Marshal.SizeOf(zSampling);

                    zStart = BitConverter.ToSingle(currentData, position);
                    position += Marshal.SizeOf(zStart);

                    zEnd = BitConverter.ToSingle(currentData, position);
                    position += Marshal.SizeOf(zEnd);

                    //z-axis units
                    unitQueue.Clear();
                    unitChar = '.';

                    while (unitChar != '\0')
                    {
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0')
                            unitQueue.Enqueue(unitChar);
                    }
                    zUnits = "";
                    while (unitQueue.Count > 0)
                        zUnits += ((char)(unitQueue.Dequeue())).ToString();


                    //z-axis explicit values.
                    zNumberOfSamples = BitConverter.ToUInt16(currentData, position);
                    position += Marshal.SizeOf(byteOfHeader);

                    // zValues is filled only when the flag is set and the count is above zero.
                    if (zActualValuesFollow && zNumberOfSamples > 0)
                    {
                        zValues = new float[zNumberOfSamples];
                        for (int ii = 0; ii < zNumberOfSamples; ii++)
                        {
                            zValues[ii] = BitConverter.ToSingle(currentData, position);
                            position += Marshal.SizeOf(zValues[ii]);
                        }
                    }
                    else
                        zValues = new float[0];

                    //Set this value to the values of the z[0], z[1], z[2] .... z[n]
                    wavelengthList = (float[])zValues.Clone();

                    //Whatever is left over should be the auxiliary data.  We don't know anything about
                    //this but we need to pass it on.
                    int numberOfBytesLeft = headerLength + Marshal.SizeOf(byteOfHeader) - position;
                    // Bytes between the current position and the end of the header are passed on undecoded
                    // as auxiliaryData. A negative count means the fields overran the declared
                    // length.
                    if (numberOfBytesLeft > 0)
                    {
                        auxiliaryData = new byte[numberOfBytesLeft];
                        for (int ii = 0; ii < numberOfBytesLeft; ii++)
                        {
                            auxiliaryData[ii] = currentData[position];
                            position++;
                        }
                    }
                    else if (numberOfBytesLeft < 0)
                    {
                        parseError = true;
                    }
                    #endregion
                    break;

                case DataFormat.Sparse3D:
                    #region Unimplemented as of 3.30
                    //Not implemented for 3.30
                    parseError = true;
                    #endregion
                    break;

                case DataFormat.Uniform3D_Z:
                    #region Unimplemented as of 3.30
                    //Not implemented for 3.30
                    parseError = true;
                    #endregion
                    break;
            }

            // This is set even after an error, so a bad header is not parsed again on the next
            // chunk.
            headerParsed = true;
            // The return value is parseError, which is true for an unsupported format or an
            // overrun.
            return parseError;
        }


        /// <summary>
        /// method to transfer all spectrum objects in the queue to an array.  The array is simply a short hand to access one spectrum.
        /// </summary>
        public void CompleteRun()
        {
            // After this call AddRawData throws, and spectra are read only from spectrumArray.
            runCompleted = true;

            numberOfSpectrum = spectrumQueue.Count;
            spectrumArray = new Standard3DUniformPDAData[numberOfSpectrum];

            int ii = 0;
            while (spectrumQueue.Count > 0)
            {
                spectrumArray[ii] = (Standard3DUniformPDAData)spectrumQueue.Dequeue();
                ii++;
            }
        }

        /// <summary>
        /// Method to get a wavelength from a specific index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public bool GetWavelength(int index, ref float wavelength)
        {
            wavelength = 0;
            bool result = true;

            try
            {
                wavelength = wavelengthList[index];
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// method to return a characteristic of a peak at specific wavelength for all the scan in this run.
        /// </summary>
        /// <param name="wavelengthIndex"></param>
        /// <param name="numberOfPointsToSkip"></param>
        /// <param name="runData"></param>
        /// <returns></returns>
        public bool GetRunData(int wavelengthIndex, int numberOfPointsToSkip, ref float[] runData, ref float wavelength)
        {
            bool result = true;

            try
            {
                if (runCompleted)
                {
                    // numberOfPointsToSkip must be between 0 and numberOfSpectrum, or the
                    // allocation throws and false is returned. For example, 100 spectra with a
                    // skip of 10 give 90 values taken from spectra 10 to 99.
                    runData = new float[numberOfSpectrum - numberOfPointsToSkip];
                    int counter = numberOfPointsToSkip;
                    float tempData = 0;
                    wavelength = wavelengthList[wavelengthIndex];

                    // The loop stops after the first failed lookup, but the value for that slot is
                    // still written.
                    for (int ii = 0; (ii < numberOfSpectrum) & result; ii++)
                    {
                        counter--;
                        if (counter < 0)
                        {
                            if (!spectrumArray[ii].ObtainData(wavelengthIndex, ref tempData))
                                result = false;

                            runData[ii - numberOfPointsToSkip] = tempData;
                        }
                    }
                }
                else
                    result = false;
            }
            catch
            {
                // A bad index or a negative array size ends here, so the caller only sees false.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// method to return a characteristic of a peak at specific wavelength for all the scan in this run.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="numberOfPointsToSkip"></param>
        /// <param name="runData"></param>
        /// <returns></returns>
        public bool GetRunData(float wavelength, int numberOfPointsToSkip, ref float[] runData)
        {
            bool result = true;

            try
            {
                if (runCompleted)
                {
                    // The same skip rule applies as in the index overload.
                    runData = new float[numberOfSpectrum - numberOfPointsToSkip];
                    int counter = numberOfPointsToSkip;
                    float tempData = 0;

                    for (int ii = 0; (ii < numberOfSpectrum) & result; ii++)
                    {
                        counter--;
                        if (counter < 0)
                        {
                            // This is an interpolated lookup, which fails when the wavelength is
                            // outside the spectrum's range.
                            if (!spectrumArray[ii].ObtainData(wavelength, ref tempData))
                                result = false;

                            runData[ii - numberOfPointsToSkip] = tempData;
                        }
                    }
                }
                else
                    result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// This writes comma-separated text: a TimeStamp row, a "Wavelength" row, then one row per
        /// wavelength with an empty column before the intensities. It needs CompleteRun first, and
        /// every exception is swallowed, leaving a partial or missing file.
        /// </summary>
        public void WriteRawData(string filename)
        {
            float result = 0;

            try
            {

                using (StreamWriter sw = new StreamWriter(filename, false))
                {
                    sw.Write(",TimeStamp,");
                    foreach (Standard3DUniformPDAData spectrum in spectrumArray)
                    {
                        sw.Write(string.Format("{0},", spectrum.Timestamp));
                    }

                    sw.WriteLine();

                    sw.WriteLine("Wavelength");
                    for (int ii = 0; ii < wavelengthList.Length; ii++)
                    {
                        sw.Write(string.Format("{0},,", wavelengthList[ii]));
                        foreach (Standard3DUniformPDAData spectrum in spectrumArray)
                        {
                            spectrum.ObtainData(ii, ref result);
                            sw.Write(string.Format("{0},", result));
                        }
                        sw.WriteLine();
                    }
                }
            }
            catch
            {
            }


        }
    }
}
