/*
 * Converts a flash header between a byte array and a struct holding two check values, three
 * strings, two IDs, three addresses and a flag. The byte[]-to-struct cast picks a layout from the
 * array length. A 284-byte array is read as fixed 84-byte string slots, and a shorter array of at
 * least 38 bytes is read as strings each preceded by a two-byte length. The struct-to-byte[] cast
 * always writes the length-prefixed layout with null-terminated strings. Equality compares every
 * field, and the hash code and text form are built from those same field values.
 */
using System;
using System.Text;

namespace Talrelor
{
    /// <summary>
    /// This is a value type, so every cast and comparison below works on a copy, and changes made
    /// inside an operator never reach the caller's variable.
    /// </summary>
    public struct FlashHeader
    {
        /// <summary>
        /// This is the fixed layout's length: 8 bytes of check values, three 84-byte slots (252),
        /// five 4-byte values (20) and one flag byte make 281, so the last three bytes are never
        /// read.
        /// </summary>
        public const int FLASHHEADER_MAX_SIZE = 284;
        /// <summary>
        /// Lengths from this value up to 283 are read as the length-prefixed layout; the sum allows
        /// one byte per string, enough for a bare terminator.
        /// </summary>
        public const int FLASHHEADER_MIN_SIZE = 38;     // 2 * 4 byte + 3 * (2 + 1 byte) + 5 * 4 byte + 1 byte
        /// <summary>
        /// This is the width of each string slot in the fixed layout only; the length-prefixed
        /// layout ignores it.
        /// </summary>
        public const int MAX_STRINGSIZE = 84;
        public uint IMGcheckField;
        public uint FILEcheckField;
        public string ProdName;
        public string Version;
        public string SerialNumber;
        public uint productID;
        public uint prodIDExt;
        public uint LoadAddress;
        public uint EndAddress;
        public uint EntryAddress;
        public bool ItisApplication;
        /// <summary>
        /// Only the array length chooses the branch: exactly 284 means fixed slots, 38 to 283 means
        /// length prefixes, and anything else throws; a null array fails on the Length access.
        /// </summary>
        public static explicit operator FlashHeader(byte[] rawFlashHeader)
        {
            FlashHeader theFlashHeader = new FlashHeader();

            if (rawFlashHeader.Length == FlashHeader.FLASHHEADER_MAX_SIZE)          // via COM-Port only fix length flashDefinition seems to be expected
            {
                // BitConverter uses the host's byte order; on a little-endian host the lowest byte
                // of each value sits at the lowest offset.
                theFlashHeader.IMGcheckField =  System.BitConverter.ToUInt32(rawFlashHeader, 0);
                theFlashHeader.FILEcheckField = System.BitConverter.ToUInt32(rawFlashHeader, 4);
                theFlashHeader.ProdName = "";
                int fHoffset = 8;                                                  // start of rawdata product name

                theFlashHeader.Version = "";
                // The slots follow one another, with the product name at 8, the version at 92 and
                // the serial number at 176, each 84 bytes wide.
                int fHoffset2 = fHoffset + FlashHeader.MAX_STRINGSIZE;               // start of rawdata version info

                theFlashHeader.SerialNumber = "";
                int fHoffset3 = fHoffset2 + FlashHeader.MAX_STRINGSIZE;              // start of serial number
                // One loop fills all three strings; each byte becomes the char with the same code
                // (0 to 255), so no text encoding is applied.
                for (int i = 0; i < FlashHeader.MAX_STRINGSIZE; i++)
                {
                    theFlashHeader.ProdName = theFlashHeader.ProdName + (Convert.ToChar(rawFlashHeader[fHoffset + i])).ToString();
                    theFlashHeader.Version = theFlashHeader.Version + (Convert.ToChar(rawFlashHeader[fHoffset2 + i])).ToString();
                    theFlashHeader.SerialNumber = theFlashHeader.SerialNumber + (Convert.ToChar(rawFlashHeader[fHoffset3 + i])).ToString();
                }
                // Only trailing '\0' padding is removed, so a slot holding 'A', 0, 'B' and then
                // zeros keeps the string "A\0B".
                char[] charsToTrim = new char[1];
                charsToTrim[0] = '\0';
                theFlashHeader.ProdName = theFlashHeader.ProdName.TrimEnd(charsToTrim);
                theFlashHeader.Version = theFlashHeader.Version.TrimEnd(charsToTrim);
                theFlashHeader.SerialNumber = theFlashHeader.SerialNumber.TrimEnd(charsToTrim);
                // These offsets come right after the third slot (176 + 84 = 260).
                theFlashHeader.productID = System.BitConverter.ToUInt32(rawFlashHeader, 260);
                theFlashHeader.prodIDExt = System.BitConverter.ToUInt32(rawFlashHeader, 264);
                theFlashHeader.LoadAddress = System.BitConverter.ToUInt32(rawFlashHeader, 268);
                theFlashHeader.EndAddress = System.BitConverter.ToUInt32(rawFlashHeader, 272);
                theFlashHeader.EntryAddress = System.BitConverter.ToUInt32(rawFlashHeader, 276);
                // ToBoolean yields true for any nonzero byte at offset 280.
                theFlashHeader.ItisApplication = System.BitConverter.ToBoolean(rawFlashHeader, 280);
            }
            else if ((rawFlashHeader.Length < FlashHeader.FLASHHEADER_MAX_SIZE) && (rawFlashHeader.Length >= FlashHeader.FLASHHEADER_MIN_SIZE))      // from USB device only compressed variable length flashDefinition is expected
            {
                // The offset walks forward through the array, so every field's position depends on
                // the string lengths read before it.
                int dataOffset = 0;
                UInt16 stringLength = 0;

                theFlashHeader.IMGcheckField = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);        //          4       4
                dataOffset = dataOffset + 4;
                theFlashHeader.FILEcheckField = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);       //          4       8
                dataOffset = dataOffset + 4;
                // Here the bytes are kept as they are, including any '\0' counted in the length,
                // because this branch does no trimming, unlike the fixed branch.
                stringLength = System.BitConverter.ToUInt16(rawFlashHeader, dataOffset);           // stringLength ProductName
                dataOffset = dataOffset + 2;                                                                    //          2       10
                theFlashHeader.ProdName = "";
                // For example, a prefix 03 00 followed by 'A', 'B', 0 gives ProdName "AB\0" and
                // moves dataOffset from 10 to 13, where the version prefix is read.
                for (int i = 0; i < stringLength; i++)
                { //          x       10 + x
                    theFlashHeader.ProdName = theFlashHeader.ProdName +  Convert.ToChar(rawFlashHeader[dataOffset]);
                    dataOffset++;
                }
                stringLength = System.BitConverter.ToUInt16(rawFlashHeader, dataOffset);           // stringLength FirmwareVersion
                dataOffset = dataOffset + 2;                                                                    
                theFlashHeader.Version = "";
                for (int i = 0; i < stringLength; i++)
                {
                    theFlashHeader.Version = theFlashHeader.Version + Convert.ToChar(rawFlashHeader[dataOffset]);
                    dataOffset++;
                }
                stringLength = System.BitConverter.ToUInt16(rawFlashHeader, dataOffset);           // stringLength SerialNumber
                dataOffset = dataOffset + 2;
                theFlashHeader.SerialNumber = "";
                for (int i = 0; i < stringLength; i++)
                {
                    theFlashHeader.SerialNumber = theFlashHeader.SerialNumber + Convert.ToChar(rawFlashHeader[dataOffset]);
                    dataOffset++;
                }
                // The product ID starts at 14 plus the three string lengths (three 2-byte prefixes
                // after the 8 check bytes); the trailing comments count only the product name's
                // length.
                theFlashHeader.productID = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);            //          4       14 + x
                dataOffset = dataOffset + 4;
                theFlashHeader.prodIDExt = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);            //          4       18 + x
                dataOffset = dataOffset + 4;
                theFlashHeader.LoadAddress = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);          //          4       22 + x
                dataOffset = dataOffset + 4;
                theFlashHeader.EndAddress = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);           //          4       26 + x
                dataOffset = dataOffset + 4;
                theFlashHeader.EntryAddress = System.BitConverter.ToUInt32(rawFlashHeader, dataOffset);         //          4       30 + x
                dataOffset = dataOffset + 4;
                // A length prefix that runs past the end of the array raises an exception from the
                // indexer or BitConverter, not the "Invalid FlashHeader" exception.
                theFlashHeader.ItisApplication = System.BitConverter.ToBoolean(rawFlashHeader, dataOffset);     //          1       34 + x
            }
            else
            {
                // This is reached for arrays longer than 284 or shorter than 38 bytes.
                throw new Exception("Invalid FlashHeader");
            }
            return theFlashHeader;
        }

        /// <summary>
        /// This always writes the length-prefixed layout, whichever layout the header was read
        /// from; a null string field, as in a default struct, throws at these EndsWith calls.
        /// </summary>
        public static explicit operator byte[](FlashHeader theFlashHeader)
        {
            // Since the struct is a copy, appending the terminator leaves the caller's strings
            // untouched; a name "AB" is written with length 3 followed by 'A', 'B', 0.
            if (!theFlashHeader.ProdName.EndsWith( "\0"))  theFlashHeader.ProdName = theFlashHeader.ProdName + "\0";     // null-termination expected in old communication protocol version
            if (!theFlashHeader.Version.EndsWith("\0")) theFlashHeader.Version = theFlashHeader.Version + "\0";
            if (!theFlashHeader.SerialNumber.EndsWith("\0")) theFlashHeader.SerialNumber = theFlashHeader.SerialNumber + "\0";

            // The size is the minimum length plus the three string lengths, which now include
            // their terminators.
            byte[] flashDefinition = new byte[FlashHeader.FLASHHEADER_MIN_SIZE + theFlashHeader.ProdName.Length + theFlashHeader.Version.Length + theFlashHeader.SerialNumber.Length];
            int destindex = 0;
            byte[] flashdefpart = System.BitConverter.GetBytes(theFlashHeader.IMGcheckField);
            flashdefpart.CopyTo(flashDefinition, destindex);                                                                // Copy first 4 raw image check data
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.FILEcheckField);
            flashdefpart.CopyTo(flashDefinition, destindex);                                                                // Copy next 4 raw image check data
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes((UInt16)theFlashHeader.ProdName.Length);
            flashdefpart.CopyTo(flashDefinition, destindex);                                                                // Copy first 2 byte raw stringlength Product Name
            destindex = destindex + flashdefpart.Length;
            for (int i = 0; i < theFlashHeader.ProdName.Length; i++)
            {                                                                               // copy bytes of Product Name
                // Convert.ToByte throws OverflowException for any char above 255, so only chars in
                // the 0 to 255 range can be written.
                flashDefinition[destindex] = Convert.ToByte(theFlashHeader.ProdName[i]);
                destindex++;
            }
            flashdefpart = System.BitConverter.GetBytes((UInt16)theFlashHeader.Version.Length);
            flashdefpart.CopyTo(flashDefinition, destindex);                                                                // Copy next 2 byte raw stringlength Version
            destindex = destindex + flashdefpart.Length;
            for (int i = 0; i < theFlashHeader.Version.Length; i++)
            {                                                                               // copy bytes of Version
                flashDefinition[destindex] = Convert.ToByte(theFlashHeader.Version[i]);
                destindex++;
            }
            flashdefpart = System.BitConverter.GetBytes((UInt16)theFlashHeader.SerialNumber.Length);
            flashdefpart.CopyTo(flashDefinition, destindex);                                                                // Copy next 2 byte raw stringlength SerialNumber
            destindex = destindex + flashdefpart.Length;
            for (int i = 0; i < theFlashHeader.SerialNumber.Length; i++)
            {                                                                               // copy bytes of SerialNumber
                flashDefinition[destindex] = System.Convert.ToByte(theFlashHeader.SerialNumber[i]);
                destindex++;
            }

            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.productID);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.prodIDExt);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.LoadAddress);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.EndAddress);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.EntryAddress);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;
            // GetBytes(bool) gives a single byte, 1 for true and 0 for false, matching what
            // ToBoolean reads back.
            flashdefpart = System.BitConverter.GetBytes(theFlashHeader.ItisApplication);
            flashdefpart.CopyTo(flashDefinition, destindex);
            destindex = destindex + flashdefpart.Length;

            return flashDefinition;
        }
        #region Operator overloads

        /// <summary>
        /// Strings are compared ordinally, so two null strings are equal but null and "" are not,
        /// and "AB" differs from "AB\0".
        /// </summary>
        public static bool operator ==(FlashHeader lhs, FlashHeader rhs)
        {
            if (lhs.IMGcheckField == rhs.IMGcheckField &&
                lhs.FILEcheckField == rhs.FILEcheckField &&
                lhs.ProdName == rhs.ProdName &&
                lhs.Version == rhs.Version &&
                lhs.SerialNumber == rhs.SerialNumber &&
                lhs.productID == rhs.productID &&
                lhs.prodIDExt == rhs.prodIDExt &&
                lhs.LoadAddress == rhs.LoadAddress &&
                lhs.EndAddress == rhs.EndAddress &&
                lhs.EntryAddress == rhs.EntryAddress &&
                lhs.ItisApplication == rhs.ItisApplication)
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(FlashHeader lhs, FlashHeader rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The unboxing cast throws for null or for any object that is not a boxed FlashHeader, and
        /// the catch turns both cases into false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return (this == (FlashHeader)obj);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The hash is built from ToString, which lists every field that == compares, so equal
        /// headers always get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            string output = this.ToString();

            return output.GetHashCode();
        }
        /// <summary>
        /// Fields appear one per line in declaration order, with numbers in decimal and a null
        /// string as an empty line.
        /// </summary>
        public override string ToString()
        {
            // This is only a starting capacity; the builder grows if the fields need more.
            StringBuilder output = new StringBuilder(400);


            output.AppendLine(IMGcheckField.ToString());
            output.AppendLine(FILEcheckField.ToString());
            output.AppendLine(ProdName);
            output.AppendLine(Version);
            output.AppendLine(SerialNumber);
            output.AppendLine(productID.ToString());
            output.AppendLine(prodIDExt.ToString());
            output.AppendLine(LoadAddress.ToString());
            output.AppendLine(EndAddress.ToString());
            output.AppendLine(EntryAddress.ToString());
            output.AppendLine(ItisApplication.ToString());

            return output.ToString();
        }
        #endregion
    }

}
