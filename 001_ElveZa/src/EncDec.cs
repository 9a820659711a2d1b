/*
 * Wraps Rijndael encryption of byte arrays, strings and files. Each password overload draws a
 * 32-byte key and then a 16-byte IV from one PasswordDeriveBytes stream with the same fixed salt,
 * so a Decrypt call restores an Encrypt call's data only when given the same password and the same
 * key-then-IV draw order. The string overloads encode text as UTF-16 (Encoding.Unicode) and carry
 * the ciphertext as Base64, which is the form the registry credentials are stored in.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElveZa
{
    public class EncDec
    {
        /// <summary>
        /// Encrypts a byte array using specified key and initialization vector (IV) arrays
        /// </summary>
        /// <param name="clearData">Data to be encrypted</param>
        /// <param name="Key">Key to be used for encryption</param>
        /// <param name="IV">Initalization vector to be used with key during encryption</param>
        /// <returns>Encrypted data</returns>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            byte[] encryptedData;
            MemoryStream msEncrypt = new MemoryStream();

            // Rijndael.Create defaults to CBC mode with PKCS7 padding and a 16-byte block, so the
            // output is the input length rounded up to the next full block: 10 bytes become 16,
            // and 16 bytes become 32.
            Rijndael RijndaelAlg = Rijndael.Create();
            // The Key must be 16, 24 or 32 bytes and the IV must match the 16-byte block, or these
            // setters throw.
            RijndaelAlg.Key = Key;
            RijndaelAlg.IV = IV;

            CryptoStream csEncrypt = new CryptoStream(msEncrypt, RijndaelAlg.CreateEncryptor(), CryptoStreamMode.Write);

            csEncrypt.Write(clearData, 0, clearData.Length);
            // Close flushes the final padded block; reading the memory stream before this point
            // would miss that block.
            csEncrypt.Close();

            // ToArray still works after the CryptoStream has closed the MemoryStream beneath it.
            encryptedData = msEncrypt.ToArray();
            return encryptedData;
        }

        /// <summary>
        /// Encrypts a string using the specified password string and Base-64 encodes the result
        /// </summary>
        /// <param name="clearText">String containing clear text to be encrypted</param>
        /// <param name="Password">Password used to encrypt</param>
        /// <returns>Encrypted string</returns>
        public static string Encrypt(string clearText, string Password)
        {
            // First we need to turn the input string into a byte array.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);

            // Then, we need to turn the password into Key and IV 
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });

            // Now get the key/IV and do the encryption using the function
            // that accepts byte arrays.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            // Now we need to turn the resulting byte array into a string.
            // A common mistake would be to use an Encoding class for that.
            // It does not work, because not all byte values can be
            // represented by characters. We are going to be using Base64 encoding.
            // That is designed exactly for what we are trying to do. 
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Encrypts a byte array using the specified password string
        /// </summary>
        /// <param name="clearData">Data to be encrypted</param>
        /// <param name="Password">Password used to encrypt</param>
        /// <returns>Encrypted data</returns>
        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            // We need to turn the password into Key and IV.
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });

            // Now get the key/IV and do the encryption using the
            // function that accepts byte arrays.
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Encrypts a file using the given password
        /// </summary>
        /// <param name="fileIn">The source file</param>
        /// <param name="fileOut">The encrypted file</param>
        /// <param name="Password">The password to use in encryption</param>
        public static void Encrypt(string fileIn, string fileOut, string Password)
        {
            // First we are going to open the file streams 
            FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read);
            // fileOut is created or truncated before any data is encrypted.
            FileStream fsOut = new FileStream(fileOut,
                FileMode.Create, FileAccess.Write);

            // Then, we need to turn the password into Key and IV 
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });

            // Now create a crypto stream through which we are going to be
            // pumping our data. 
            // Our fileOut is going to be receiving the encrypted bytes. 
            Rijndael RijndaelAlg = Rijndael.Create();
            // The key is drawn before the IV; the file Decrypt draws them in the same order, which
            // is what lets the two pair up.
            RijndaelAlg.Key = pdb.GetBytes(32);
            RijndaelAlg.IV = pdb.GetBytes(16);

            CryptoStream csEncrypt = new CryptoStream(fsOut,
               RijndaelAlg.CreateEncryptor(), CryptoStreamMode.Write);

            // Now will will initialize a buffer and will be processing
            // the input file in chunks. 
            // This is done to avoid reading the whole file (which can be
            // huge) into memory. 
            int bufferLen = 4096;
            // Reads 4096 bytes at a time, so memory use stays fixed whatever the file size.
            byte[] buffer = new byte[bufferLen];
            int bytesRead;

            // The last pass reads 0 bytes and writes nothing before the loop exits.
            do
            {
                // read a chunk of data from the input file 
                bytesRead = fsIn.Read(buffer, 0, bufferLen);

                // encrypt it 
                csEncrypt.Write(buffer, 0, bytesRead);

            } while (bytesRead != 0);

            // close everything 
            csEncrypt.Close();
            // Closing the CryptoStream above also closes fsOut; fsIn needs its own Close.
            fsIn.Close();
        }

        /// <summary>
        /// Decrypts a byte array using specified key and IV
        /// </summary>
        /// <param name="cipherData">Data to be decrypted</param>
        /// <param name="Key">Key to be used to decrypt the data</param>
        /// <param name="IV">Initialization vector to be used with key during decryption</param>
        /// <returns>Decrypted data</returns>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {

            // Decryption also runs in Write mode: ciphertext is pushed through the transform into
            // this memory stream.
            MemoryStream msDecrypt = new MemoryStream();

            // Create a new Rijndael object.
            Rijndael RijndaelAlg = Rijndael.Create();

            RijndaelAlg.Key = Key;
            RijndaelAlg.IV = IV;

            CryptoStream csDecrypt = new CryptoStream(msDecrypt, RijndaelAlg.CreateDecryptor(), CryptoStreamMode.Write);

            csDecrypt.Write(cipherData, 0, cipherData.Length);
            // Close processes the final block and strips the padding; with a wrong key or damaged
            // data, this is typically where a CryptographicException about invalid padding
            // appears.
            csDecrypt.Close();

            // Return the decrypted data from the memory stream.
            return msDecrypt.ToArray();
        }

        /// <summary>
        /// Decrypts a string using the given password
        /// </summary>
        /// <param name="cipherText">String to be decrypted</param>
        /// <param name="Password">Password to use encryption</param>
        /// <returns>Decrypted string</returns>
        public static string Decrypt(string cipherText, string Password)
        {
            // The input must be valid Base64, or FromBase64String throws a FormatException.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            // Uses the same salt and the same key-then-IV draw order as the string Encrypt, so the
            // same password rebuilds the same key and IV.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });

            // Now get the key/IV and do the Decryption using the function that accepts byte arrays.
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            // Now we need to turn the resulting byte array into a string.
            return Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// Decrypts a byte array using the given password
        /// </summary>
        /// <param name="cipherData">Data to be decrypted</param>
        /// <param name="Password">Password used to encrypt</param>
        /// <returns>Decrypted data</returns>
        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            // We need to turn the password into Key and IV
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });

            // Now get the key/IV and do the decryption using the function that accepts byte arrays.
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Decrypts a file using the given password
        /// </summary>
        /// <param name="fileIn">The encrypted file</param>
        /// <param name="fileOut">The unencrypted output file</param>
        /// <param name="Password">Password to use for decryption</param>
        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            // fileOut is created or truncated even if decryption later fails part way through.
            FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut,
                FileMode.Create, FileAccess.Write);

            // Then, we need to turn the password into Key and IV.
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d });


            // Now create a crypto stream through which we are going
            // to be pumping our data.
            Rijndael RijndaelAlg = Rijndael.Create();
            RijndaelAlg.Key = pdb.GetBytes(32);
            // The IV is drawn after the key, which matches the order used by the file Encrypt.
            RijndaelAlg.IV = pdb.GetBytes(16);
            CryptoStream csDecrypt = new CryptoStream(fsOut,
               RijndaelAlg.CreateDecryptor(), CryptoStreamMode.Write);

            // Now will will initialize a buffer and will be processing the input file in chunks. 
            // This is done to avoid reading the whole file (which can be huge) into memory.
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;

            // Chunks need not line up with cipher blocks; the CryptoStream buffers partial blocks
            // until Close.
            do
            {
                // read a chunk of data from the input file.
                bytesRead = fsIn.Read(buffer, 0, bufferLen);

                // Decrypt it.
                csDecrypt.Write(buffer, 0, bytesRead);

            } while (bytesRead != 0);

            // Close everything
            csDecrypt.Close();
            // Closing csDecrypt above already closed fsOut, so only the input stream is left to
            // close here.
            fsIn.Close();
        }
    }
}
