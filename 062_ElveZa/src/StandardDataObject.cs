/*
 * Builds a run of spectra from raw bytes that arrive in chunks. AddRawData appends each chunk to
 * the unparsed bytes left from earlier chunks, parses the header on the first call, then inflates
 * as many complete spectra as fit, queueing them and keeping any partial tail for the next chunk.
 * CompleteRun moves the queue into an array and rejects further input; GetRunData then pulls one
 * wavelength's value from each spectrum as a trace across the run, and WriteRawData dumps the
 * array as comma-separated text. Only the Uniform3D_ZandX header layout is parsed; the other
 * listed formats set parseError, after which chunks are kept but no spectra are produced.
 */
using System;
using System.Collections;
using System.IO;

namespace ElveZa
{
    public class StandardDataObject
    {
        private Queue spectrumQueue = new Queue();
        /// <summary>
        /// Copied from the header's z values; every spectrum holds one value per entry.
        /// </summary>
        public float[] wavelengthList;
        /// <summary>
        /// Filled by CompleteRun, with numberOfSpectrum as its length; the GetRunData overloads and
        /// WriteRawData read only this array.
        /// </summary>
        private Standard3DUniformPDAData[] spectrumArray;
        private int numberOfSpectrum;
        private bool runCompleted;
        private bool headerParsed;
        private bool parseError;
        /// <summary>
        /// Bytes received but not yet parsed; null once a call consumes everything.
        /// </summary>
        private byte[] currentData;
        /// <summary>
        /// Offset of the next unparsed byte in currentData; each AddRawData resets it to 0 after
        /// the buffer is rebuilt.
        /// </summary>
        private int position;
        /// <summary>
        /// Total header size counted from the start of the first chunk, including the length field
        /// itself, so the bytes between the z values and this offset are auxiliary data.
        /// </summary>
        private int headerLength;
        private DataFormat format;
        private int version;
        public byte[] auxiliaryData;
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

        enum DataFormat : int
        {
            Uniform2D = 1,
            Sparse2D = 2,
            Uniform3D_ZandX = 3,
            Sparse3D = 4,
            Uniform3D_Z = 5
        };

        public StandardDataObject()
        {
            runCompleted = false;
        }
        private StandardDataObject(StandardDataObject stObject)
        {
            
        }
        /// <summary>
        /// Prepares for a new run; the array and count from CompleteRun, the header fields and
        /// auxiliaryData are left as they were.
        /// </summary>
        public void Reset()
        {
            wavelengthList = null;
            spectrumQueue.Clear();
            headerParsed = false;
            parseError = false;
            currentData = null;
            runCompleted = false;
        }

        /// <summary>
        /// Counts the queue, so it returns 0 after CompleteRun has drained it.
        /// </summary>
        public int GetNumberOfSpectra()
        {
            return spectrumQueue.Count;
        }

        /// <summary>
        /// Null data is ignored and calls after CompleteRun throw. Example, with the header already
        /// parsed and 16-byte spectra: 10 leftover bytes plus 30 new make 40, two spectra are
        /// queued from the first 32, and the last 8 are kept for the next call.
        /// </summary>
        public void AddRawData(int numberOfBytes, byte[] data)
        {
            if (data == null)
            {
                return;
            }
            if (runCompleted)
            {
                throw new Exception("Call made to AddRawData(...) after CompleteRun() has been called.");
            }
            if (currentData == null)
            {
                currentData = new byte[numberOfBytes];
                Array.Copy(data, 0, currentData, 0, numberOfBytes);
            }
            else
            {
                if (currentData.Length > 0)
                {
                    byte[] newData = new byte[numberOfBytes + currentData.Length];
                    Array.Copy(currentData, 0, newData, 0, currentData.Length);
                    Array.Copy(data, 0, newData, currentData.Length, numberOfBytes);
                    currentData = newData;
                }
                else
                {
                    // When the leftover buffer is empty, the whole of data is cloned, whatever
                    // numberOfBytes says.
                    currentData = (byte[]) data.Clone();
                }
            }
            position = 0;
            ContinueParse();
            // All bytes used: drop the buffer; otherwise the unparsed tail is moved to the front
            // so position 0 marks it on the next call.
            if (position == currentData.Length) 
            {
                currentData = null;
            }
            else if(position < currentData.Length)
            {
                byte[] newData = new byte[currentData.Length - position];
                Array.Copy(currentData, position, newData, 0, (currentData.Length - position));
                currentData = newData;
                position = 0;
            }
        }

        /// <summary>
        /// Header fields are read without length checks, so the chunk in which the header starts
        /// must hold all of it, or a read throws out of AddRawData.
        /// </summary>
        private void ContinueParse()
        {
            if (!headerParsed)
            {
                ParseHeader();
            }
            // After a header error no spectra are parsed, so later chunks only pile up in
            // currentData.
            if (parseError)
            {
                return;
            }
            // Each spectrum that fits is queued; the first that does not ends the loop and is
            // dropped, leaving position at its start.
            bool goAgain = true;
            while (goAgain)
            {
                Standard3DUniformPDAData spectrum = new Standard3DUniformPDAData(wavelengthList);
                goAgain = spectrum.Inflate(ref position, currentData);
                if (goAgain) 
                {
                    spectrumQueue.Enqueue(spectrum);
                }
            }
        }

        /// <summary>
        /// Layout: a 16-bit header length, a format byte and a version byte, then format-specific
        /// fields. Returns parseError, which is also kept in the field.
        /// </summary>
        private bool ParseHeader()
        {
            char unitChar = '.';
            char skippedChar = '.';
            ushort headLenCount = 0;
            Queue unitQueue = new Queue();
            sbyte zsbyte = 0;

            
            // Length of the header
            headerLength = BitConverter.ToUInt16(currentData, position);
            position += System.Runtime.InteropServices.Marshal.SizeOf(headLenCount);
            // Format of spectra in this run
            format = (DataFormat) currentData[position];
            position += System.Runtime.InteropServices.Marshal.SizeOf(zsbyte);
            // Version number of this spectral data write
            version = currentData[position];
            position += System.Runtime.InteropServices.Marshal.SizeOf(zsbyte);
            switch (format)
            {
                case DataFormat.Uniform2D:
                    parseError = true;
                    break;
                case DataFormat.Sparse2D:
                    parseError = true;
                    break;
                case DataFormat.Uniform3D_ZandX:
                    // This format's fields, in order: xStart and xEnd floats, x and y unit
                    // strings, two flag bytes, zSampling, zStart and zEnd floats, z unit string, a
                    // 16-bit sample count, that many floats, then auxiliary bytes up to
                    // headerLength.
                    xStart = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(xStart);
                    xEnd = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(xEnd);
                    unitQueue.Clear();
                    unitChar = '.';
                    // Marshal.SizeOf of a char is 1, so each read advances one byte: a unit is
                    // UTF-16 text (the second, overlapping char read is ignored) ending at a zero
                    // char, so "nm" occupies 6 bytes including the terminator.
                    while (unitChar != '\0')
                    {
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0') unitQueue.Enqueue(unitChar);
                    }
                    xUnits = "";
                    while (unitQueue.Count > 0)
                    {
                        xUnits += ((char)unitQueue.Dequeue()).ToString();
                    }
                    unitQueue.Clear();
                    unitChar = '.';
                    while (unitChar != '\0')
                    {
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0') unitQueue.Enqueue(unitChar);
                    }
                    yUnits = "";
                    while (unitQueue.Count > 0)
                    {
                        yUnits += ((char)unitQueue.Dequeue()).ToString();
                    }
                    zActualValuesFollow = Convert.ToBoolean(currentData[position]);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(zsbyte);
                    zSampleRate = Convert.ToBoolean(currentData[position]);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(zsbyte);
                    zSampling = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(zSampling);
                    zStart = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(zStart);
                    zEnd = BitConverter.ToSingle(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(zEnd);
                    unitQueue.Clear();
                    unitChar = '.';
                    while (unitChar != '\0')
                    {
                        unitChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(unitChar);
                        skippedChar = BitConverter.ToChar(currentData, position);
                        position += System.Runtime.InteropServices.Marshal.SizeOf(skippedChar);
                        if (unitChar != '\0') unitQueue.Enqueue(unitChar);
                    }
                    zUnits = "";
                    while (unitQueue.Count > 0)
                    {
                        zUnits += ((char)unitQueue.Dequeue()).ToString();
                    }
                    zNumberOfSamples = BitConverter.ToUInt16(currentData, position);
                    position += System.Runtime.InteropServices.Marshal.SizeOf(headLenCount);
                    // Z values are read only when the flag is set and the count is above 0;
                    // otherwise the list is empty and each spectrum is just its 4-byte timestamp.
                    if (zActualValuesFollow && (zNumberOfSamples > 0))
                    {
                        zValues = new float[zNumberOfSamples];
                        for (int n = 0; n < zNumberOfSamples; n++)
                        {
                            zValues[n] = BitConverter.ToSingle(currentData, position);
                            position += System.Runtime.InteropServices.Marshal.SizeOf(zValues[n]);
                        }
                    }
                    else
                        zValues = new float[0];

                    // The z values become the wavelength list, so every later spectrum is sized by
                    // zNumberOfSamples when values follow.
                    wavelengthList = (float[]) zValues.Clone();

                    // Example: headerLength 60 with position 52 after the z values copies 8
                    // auxiliary bytes; a position past headerLength marks a parse error, and a
                    // length of 0 leaves auxiliaryData as it was.
                    int auxiliaryDataLength = (headerLength - position);
                    if (auxiliaryDataLength > 0)
                    {
                        auxiliaryData = new byte[auxiliaryDataLength];
                        for (int n = 0; n < auxiliaryDataLength; n++)
                        {
                            auxiliaryData[n] = currentData[position];
                            position++;
                        }
                    } else if (auxiliaryDataLength < 0)
                    {
                        parseError = true;
                    }
                    break;
                case DataFormat.Sparse3D:
                    parseError = true;
                    break;
                case DataFormat.Uniform3D_Z:
                    parseError = true;
                    break;
                default:
                    break;
            }
            // Set even after an error, so the header is never read twice in one run.
            headerParsed = true;
            return parseError;
        }

        /// <summary>
        /// Moves queued spectra into the array in arrival order; a second call finds the queue
        /// empty and leaves an empty array.
        /// </summary>
        public void CompleteRun()
        {
            runCompleted = true;
            numberOfSpectrum = spectrumQueue.Count;
            spectrumArray = new Standard3DUniformPDAData[numberOfSpectrum];
            int i = 0;
            while (spectrumQueue.Count > 0)
            {
                spectrumArray[i] = (Standard3DUniformPDAData)spectrumQueue.Dequeue();
                i++;
            }
        }

        /// <summary>
        /// Returns false with wavelength 0 when the index is out of range or no list has been
        /// parsed.
        /// </summary>
        public bool GetWavelength(int index, ref float wavelength)
        {
            wavelength = 0;
            bool value = true;
            try
            {
                wavelength = wavelengthList[index];
            }
            catch
            {
                value = false;
            }
            return value;
        }

        /// <summary>
        /// Builds one value per spectrum for the given wavelength index after skipping the first
        /// numberOfPointsToSkip spectra. Example: 5 spectra with skip 2 give an array of 3 from
        /// spectra 2, 3 and 4. Returns false before CompleteRun, or when any step throws, such as a
        /// skip count above the number of spectra or a bad index; runData may already hold the new
        /// array when it returns false.
        /// </summary>
        public bool GetRunData(int wavelengthIndex, int numberOfPointsToSkip, ref float[] runData, ref float wavelength)
        {
            bool result = true;
            try
            {
                if (runCompleted)
                {
                    runData = new float[(numberOfSpectrum - numberOfPointsToSkip)];
                    int skip = numberOfPointsToSkip;
                    float internalResult = 0;
                    wavelength = wavelengthList[wavelengthIndex];
                    for (int i = 0; ((i < numberOfSpectrum) && (result)); i++)
                    {
                        // skip turns negative exactly when i equals numberOfPointsToSkip, which is
                        // why the index i - numberOfPointsToSkip starts at 0.
                        skip--;
                        if (skip < 0)
                        {
                            // A failed lookup ends the loop after this slot is written.
                            if (!spectrumArray[i].ObtainData(wavelengthIndex, ref internalResult))
                            {
                                result = false;
                            }
                            runData[i - numberOfPointsToSkip] = internalResult;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same as the index overload, but each value is interpolated at the given wavelength, and
        /// a wavelength outside the list makes the first spectrum used fail and returns false.
        /// </summary>
        public bool GetRunData(float wavelength, int numberOfPointsToSkip, ref float[] runData)
        {
            bool result = true;
            try
            {
                if (runCompleted)
                {
                    runData = new float[(numberOfSpectrum - numberOfPointsToSkip)];
                    int skip = numberOfPointsToSkip;
                    float internalResult = 0;
                    for (int i = 0; ((i < numberOfSpectrum) && (result)); i++)
                    {
                        skip--;
                        if (skip < 0)
                        {
                            if (!spectrumArray[i].ObtainData(wavelength, ref internalResult))
                            {
                                result = false;
                            }
                            runData[i - numberOfPointsToSkip] = internalResult;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes a first row with an empty cell, a TimeStamp label and each spectrum's timestamp,
        /// a Wavelength label row, then one row per wavelength: the wavelength, an empty column and
        /// that wavelength's value from each spectrum. Any exception, including a call before
        /// CompleteRun when the array is null, is swallowed and may leave a partial file.
        /// </summary>
        public void WriteRawData(string filename)
        {
            float answer = 0;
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
                    for (int i=0; i<wavelengthList.Length; i++)
                    {
                        sw.Write(string.Format("{0},,",wavelengthList[i]));
                        foreach (Standard3DUniformPDAData spectrum in spectrumArray)
                        {
                            spectrum.ObtainData(i, ref answer);
                            sw.Write(string.Format("{0},",answer));
                        }
                        sw.WriteLine();
                    }
                }
            }
            catch
            {}
        }
    }
}
