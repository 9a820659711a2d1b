/*
 * Holds the fields of a firmware flash header and converts them between bytes and objects.
 * Load(string) always parses the fixed layout from a file. Load(byte[]) picks the layout by array
 * length: the fixed 284-byte form with 84-byte string slots, or a variable form where each string
 * has a 16-bit length prefix. GetBytes writes either layout back. Equality compares all eleven
 * fields, and the hash comes from ToString, which prints those same fields.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Talrelor
{
	/// <summary>
	/// This represents the FlashHeader construct loaded from a .wfm file.  The .wfm file only
    /// contains the first 270 bytes of the structure.
	/// </summary>
	public class FlashHeader
	{
        /// <summary>
        /// This is 8 bytes of check fields, plus three 84-byte strings (252), plus six 4-byte slots
        /// (24), which gives 284.
        /// </summary>
        public const int FLASHHEADER_MAX_SIZE = 284;

        /// <summary>
        /// The 38 bytes are everything in the variable layout except the string bytes: two check
        /// fields, three 2-byte length prefixes and six 4-byte slots.
        /// </summary>
        public const int FLASHHEADER_MIN_SIZE = (4 + 4 + 2 + 2 + 2 + 4 + 4 + 4 + 4 + 4 + 4); // Product/Version/SerialNumber lengths impact this
        
        public const int MAX_STRINGSIZE = 84;   // this is in characters

        //  FlashImageHeader members
        public uint IMGcheckField;
        public uint FILEcheckField;
        //  FlashHeader members
        public string ProdName;
        public string Version;
        public string SerialNumber;
        public uint productID;  //  CPUType->personalityID->cpuID
        public uint prodIDExt;
        public uint LoadAddress;
        public uint EndAddress;
        public uint EntryAddress;
        /// <summary>
        /// This is read from a single byte, where nonzero means true, but it occupies a 4-byte slot
        /// in both layouts.
        /// </summary>
        public bool ItisApplication;

        /// <summary>
        /// Returns null instead of throwing when the file cannot be opened or read, so callers must
        /// check for null.
        /// </summary>
        public static FlashHeader Create(string filepath)
        {
            try
            {
                return new FlashHeader(filepath);
            }
            catch
            {/*backwards compatible for applications*/ }
            return null;
        }

        /// <summary>
        /// The string fields stay null until Load runs or they are assigned, and GetBytes needs
        /// them non-null.
        /// </summary>
        public static FlashHeader Create()
        {
            try
            {
                return new FlashHeader();
            }
            catch
            { /*backwards compatible for applications*/ }
            return null;
        }


        public FlashHeader()
		{
		}

		public FlashHeader(string filepath)
		{
            Load(filepath);
		}

        /// <summary>
        /// This is the second-lowest byte of productID in machine byte order. On a little-endian
        /// machine, productID 0x00001234 gives PersonalityID 0x12 and CPUID 0x34.
        /// </summary>
        public int PersonalityID
        {
            get
            {
                byte[] pid = BitConverter.GetBytes(productID);
                return pid[1];
            }
        }

        public int CPUID
        {
            get
            {
                byte[] pid = BitConverter.GetBytes(productID);
                return pid[0];
            }
        }


        /// <summary>
        /// This reads the lowest byte of prodIDExt, not of the productID field.
        /// </summary>
        public int ProductID
        {
            get
            {
                byte[] pid = BitConverter.GetBytes(prodIDExt);
                return pid[0];
            }
        }

		/// <summary>
		/// Reads at most 284 bytes with one Read call. Buffer bytes the read does not fill stay
		/// zero, so fields past the end of a short file come out as 0 or as empty strings.
		/// </summary>
		public void Load(string filepath)
		{
            byte[] filebytes = new byte[FLASHHEADER_MAX_SIZE];
            using (FileStream fs = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fs.Read(filebytes, 0, filebytes.Length);
            }

            int index = 0;

			IMGcheckField = BitConverter.ToUInt32(filebytes,index); index += 4;
			FILEcheckField = BitConverter.ToUInt32(filebytes,index); index += 4;

			ProdName = ""; int prodindex = index; index += MAX_STRINGSIZE;
			Version = ""; int verindex = index; index += MAX_STRINGSIZE;
			SerialNumber = ""; int serindex = index; index += MAX_STRINGSIZE;

			for (int i = 0; i < MAX_STRINGSIZE; i++)        // this is in bytes
			{
				ProdName += Convert.ToChar(filebytes[prodindex + i]);
				Version += Convert.ToChar(filebytes[verindex + i]);
				SerialNumber += Convert.ToChar(filebytes[serindex + i]);
			}

			// Only trailing nulls are removed. If a slot holds text after an earlier null, that
			// null and the text after it remain in the string.
			ProdName = ProdName.TrimEnd(new char[]{'\0'});
			Version = Version.TrimEnd(new char[]{'\0'});
			SerialNumber = SerialNumber.TrimEnd(new char[]{'\0'});

			productID = BitConverter.ToUInt32(filebytes,index); index += 4;
			prodIDExt = BitConverter.ToUInt32(filebytes,index); index += 4;
			LoadAddress = BitConverter.ToUInt32(filebytes,index); index += 4;
			EndAddress = BitConverter.ToUInt32(filebytes,index); index += 4;
			EntryAddress = BitConverter.ToUInt32(filebytes,index); index += 4;
			// ToBoolean consumes one byte, but the index still advances by the full 4-byte slot.
			ItisApplication = BitConverter.ToBoolean(filebytes,index); index += 4;
		}

		// Parses either the fixed size header or the variable sized header sent by newer firmware
		public void Load(byte[] flashheaderbytes)
		{
			// An array of exactly 284 bytes is parsed as fixed, even one built in the variable
			// layout whose string lengths add up to 246.
			if (flashheaderbytes.Length==FLASHHEADER_MAX_SIZE)
			{
				int index = 0;
				IMGcheckField = BitConverter.ToUInt32(flashheaderbytes,index);
				FILEcheckField = BitConverter.ToUInt32(flashheaderbytes,index+4);

				ProdName="";
				int prodindex = 8;
				Version = "";
				int verindex = prodindex + MAX_STRINGSIZE;
				SerialNumber = "";
				int serindex = verindex + MAX_STRINGSIZE;

				for (int i=0;i<MAX_STRINGSIZE;i++)
				{
					ProdName += Convert.ToChar(flashheaderbytes[prodindex+i]);
					Version += Convert.ToChar(flashheaderbytes[verindex+i]);
					SerialNumber += Convert.ToChar(flashheaderbytes[serindex+i]);
				}

				ProdName = ProdName.TrimEnd(new char[]{'\0'});
				Version = Version.TrimEnd(new char[]{'\0'});
				SerialNumber = SerialNumber.TrimEnd(new char[]{'\0'});

				// These offsets start where the string slots end: 8 + 3 × 84 = 260.
				productID = BitConverter.ToUInt32(flashheaderbytes,260);
				prodIDExt = BitConverter.ToUInt32(flashheaderbytes,264);
				LoadAddress = BitConverter.ToUInt32(flashheaderbytes,268);
				EndAddress = BitConverter.ToUInt32(flashheaderbytes,272);
				EntryAddress = BitConverter.ToUInt32(flashheaderbytes,276);
				ItisApplication = BitConverter.ToBoolean(flashheaderbytes,280);
			}
            // Changing to a variable sized array now, so lets make sure we're parsing correctly
            else if (flashheaderbytes.Length < FLASHHEADER_MAX_SIZE && flashheaderbytes.Length >= FLASHHEADER_MIN_SIZE)
            {
                int index = 0;
                ushort length = 0;

                IMGcheckField = BitConverter.ToUInt32(flashheaderbytes, index); 
                index += 4;
                FILEcheckField = BitConverter.ToUInt32(flashheaderbytes, index); 
                index += 4;

                // Each length is a 2-byte value in machine byte order and counts any terminator,
                // which the later TrimEnd removes. A length that runs past the array end makes the
                // read throw.
                length = BitConverter.ToUInt16(flashheaderbytes, index);
                index += 2;
                ProdName = "";
                for (int i = 0; i < length; i++)        // this is in bytes
                {
                    ProdName += Convert.ToChar(flashheaderbytes[index]);
                    index += 1;
                }
                ProdName = ProdName.TrimEnd(new char[] { '\0' });


                length = BitConverter.ToUInt16(flashheaderbytes, index);
                index += 2;
                Version = "";
                for (int i = 0; i < length; i++)        // this is in bytes
                {
                    Version += Convert.ToChar(flashheaderbytes[index]);
                    index += 1;
                }
                Version = Version.TrimEnd(new char[] { '\0' });


                length = BitConverter.ToUInt16(flashheaderbytes, index);
                index += 2;
                SerialNumber = "";
                for (int i = 0; i < length; i++)        // this is in bytes
                {
                    SerialNumber += Convert.ToChar(flashheaderbytes[index]);
                    index += 1;
                }
                SerialNumber = SerialNumber.TrimEnd(new char[] { '\0' });


                // The numeric fields follow the last string directly, so their offsets depend on
                // all three lengths.
                productID = BitConverter.ToUInt32(flashheaderbytes, index);
                index += 4;
                prodIDExt = BitConverter.ToUInt32(flashheaderbytes, index);
                index += 4;
                LoadAddress = BitConverter.ToUInt32(flashheaderbytes, index);
                index += 4;
                EndAddress = BitConverter.ToUInt32(flashheaderbytes, index);
                index += 4;
                EntryAddress = BitConverter.ToUInt32(flashheaderbytes, index);
                index += 4;
                ItisApplication = BitConverter.ToBoolean(flashheaderbytes, index);
            }
            else
            {
                // This is reached for arrays shorter than 38 bytes or longer than 284.
                throw new Exception("Invalid FlashHeader");
            }
      
		}

        public byte[] GetBytes(bool padstringswithnulls)
        {
            string product = ProdName;
            string version = Version;
            string serialnumber = SerialNumber;
            byte[] filebytes;

            if (padstringswithnulls)
            {
                // PadRight leaves strings longer than 84 unchanged, so each string must be at most
                // 84 characters to keep later fields at their fixed offsets and inside 284 bytes.
                product = product.PadRight(MAX_STRINGSIZE, '\0');
                version = version.PadRight(MAX_STRINGSIZE, '\0');
                serialnumber = serialnumber.PadRight(MAX_STRINGSIZE, '\0');
                filebytes = new byte[FLASHHEADER_MAX_SIZE];
            }
            else // encode the string lengths
            {
                // A terminator is added only when one is missing, and the prefix counts it. For
                // example, "AB" is written as length 3 followed by 41 42 00, and an empty string
                // becomes length 1 and a single 00.
                if (!product.EndsWith("\0")) product += '\0';
                if (!version.EndsWith("\0")) version += '\0';
                if (!serialnumber.EndsWith("\0")) serialnumber += '\0';

                // For example, ProdName "AB", Version "1.0" and SerialNumber "" give 38 + 3 + 4 +
                // 1 = 46 bytes, of which 43 are written.
                filebytes = new byte[FLASHHEADER_MIN_SIZE + product.Length + version.Length + serialnumber.Length];
            }

            int index = 0;
            byte[] val = BitConverter.GetBytes(IMGcheckField);
            val.CopyTo(filebytes, index);
            index += val.Length;

            val = BitConverter.GetBytes(FILEcheckField);
            val.CopyTo(filebytes, index);
            index += val.Length;


            if (!padstringswithnulls)
            {
                val = BitConverter.GetBytes((UInt16) product.Length);
                val.CopyTo(filebytes, index);
                index += val.Length;
            }
            for (int i = 0; i < product.Length; i++)
            {
                // Convert.ToByte throws OverflowException for any character above 255, so strings
                // must stay within one-byte character codes.
                filebytes[index] = Convert.ToByte(product[i]);
                index += 1;
            }


            if (!padstringswithnulls)
            {
                val = BitConverter.GetBytes((UInt16)version.Length);
                val.CopyTo(filebytes, index);
                index += val.Length;
            }
            for (int i = 0; i < version.Length; i++)
            {
                filebytes[index] = Convert.ToByte(version[i]);
                index += 1;
            }

            if (!padstringswithnulls)
            {
                val = BitConverter.GetBytes((UInt16)serialnumber.Length);
                val.CopyTo(filebytes, index);
                index += val.Length;
            }
            for (int i = 0; i < serialnumber.Length; i++)
            {
                filebytes[index] = Convert.ToByte(serialnumber[i]);
                index += 1;
            }


            val = BitConverter.GetBytes(productID);
            val.CopyTo(filebytes, index);
            index += val.Length;

            val = BitConverter.GetBytes(prodIDExt);
            val.CopyTo(filebytes, index);
            index += val.Length;

            val = BitConverter.GetBytes(LoadAddress);
            val.CopyTo(filebytes, index);
            index += val.Length;

            val = BitConverter.GetBytes(EndAddress);
            val.CopyTo(filebytes, index);
            index += val.Length;

            val = BitConverter.GetBytes(EntryAddress);
            val.CopyTo(filebytes, index);
            index += val.Length;

            // GetBytes(bool) yields one byte, so the other three bytes of this slot stay zero in
            // both layouts.
            val = BitConverter.GetBytes(ItisApplication);
            val.CopyTo(filebytes, index);
            index += val.Length;

            return filebytes;
        }

        public static bool operator ==(FlashHeader lhs, FlashHeader rhs)
        {
            // Object.ReferenceEquals is used instead of == to avoid recursing into this operator.
            if (Object.ReferenceEquals(lhs, rhs))
                return true;
            // A null side equals only another null, which the reference check above has already
            // handled.
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
                return false;

            // Strings are compared by value and are case-sensitive.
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
                return true;
           return false;
        }

        public static bool operator !=(FlashHeader lhs, FlashHeader rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// A non-FlashHeader argument makes the cast throw, which is caught and returned as false.
        /// A null argument casts fine and compares false against this non-null instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return this == (FlashHeader)obj;
            }
            catch { return false; }
        }

        /// <summary>
        /// ToString prints every field that == compares, so equal headers give equal hashes.
        /// Changing a field changes the hash, so a header must not be modified while stored in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            string s = this.ToString();
            return s.GetHashCode();
        }

        public override string ToString()
		{
			StringBuilder sb = new StringBuilder(400);
			sb.AppendLine(IMGcheckField.ToString());
			sb.AppendLine(FILEcheckField.ToString());
			sb.AppendLine(ProdName);
			sb.AppendLine(Version);
			sb.AppendLine(SerialNumber);
			sb.AppendLine(productID.ToString());
			sb.AppendLine(prodIDExt.ToString());
			sb.AppendLine(LoadAddress.ToString());
			sb.AppendLine(EndAddress.ToString());
			sb.AppendLine(EntryAddress.ToString());
			sb.AppendLine(ItisApplication.ToString());
			return sb.ToString();
		}
	}
}
