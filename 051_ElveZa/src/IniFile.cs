/*
 * Reads and writes Windows INI-format files through the Win32 private-profile functions, with each
 * call naming the file path stored at construction. Single values are read or written as strings
 * or integers. Whole sections and the list of section names come back as double-NUL-terminated
 * ASCII buffers, which are split into string arrays. Writing a section packs strings into the same
 * NUL-separated layout. A missing file, and its directory, is created empty up front.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;

    /// <summary>
    /// Each instance is tied to one file. The class holds no cached content, so every call goes
    /// back to the file.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Full path passed unchanged to every profile API call.
        /// </summary>
        private string _filename;

        /// <summary>
        /// Copies the value, or the given default when the key is missing, into the buffer and
        /// returns the number of characters copied without the terminator. Values longer than the
        /// buffer come back truncated.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "GetPrivateProfileString" ) ]
        protected internal static extern int GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);

        /// <summary>
        /// Returns the key's value parsed as an integer, or the default when the key is missing.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt" ) ]
        protected internal static extern int GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int iDefault,
            string lpFileName);

        /// <summary>
        /// SetLastError lets WriteValue report the Win32 error code through
        /// Marshal.GetLastWin32Error when the write fails.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "WritePrivateProfileString", SetLastError = true ) ]
        protected internal static extern bool WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        /// <summary>
        /// Fills the byte buffer with the section's key=value lines, each ending in NUL, and
        /// returns the number of bytes used, not counting the final NUL.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "GetPrivateProfileSection" ) ]
        protected internal static extern int GetPrivateProfileSection(
            string lpAppName,
            byte[] lpReturnedString,
            int nSize,
            string lpFileName);

        /// <summary>
        /// Expects the data as NUL-separated lines closed by an extra NUL, which is the layout
        /// WriteSection builds.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "WritePrivateProfileSection", SetLastError = true ) ]
        protected internal static extern bool WritePrivateProfileSection(
            string lpAppName,
            byte[] data,
            string lpFileName);

        /// <summary>
        /// Fills the buffer with the section names in the same NUL-separated layout as
        /// GetPrivateProfileSection.
        /// </summary>
        [ DllImport( "KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionNames" ) ]
        protected internal static extern int GetPrivateProfileSectionNames(
            byte[] lpReturnedString,
            int nSize,
            string lpFileName);

        /// <summary>
        /// Makes sure the file exists so later profile calls read and write a real path. The new
        /// stream is closed at once so no handle stays open.
        /// </summary>
        public IniFile(string filename)
        {
            _filename = filename;

            #region If the file doesn't exist, create it as an empty file
            if (!File.Exists(_filename))
            {
                FileInfo fi = new FileInfo(_filename);
                DirectoryInfo di = fi.Directory;
                if (!di.Exists)
                {
                    di.Create();
                }
                FileStream fs = fi.Create();
                fs.Close();
            }
            #endregion
        }

        /// <summary>
        /// A 256-character buffer limits the length of a value that can be read back in full.
        /// </summary>
        public string GetValue(string section, string key, string sDefault)
        {
            StringBuilder sb = new StringBuilder(256);

            // A zero return means an empty value with an empty default, so the result is
            // string.Empty in that case as well.
            if (GetPrivateProfileString(section, key, sDefault, sb, sb.Capacity, _filename) > 0)
            {
                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Passing the value through unchanged means null deletes the key, as the Win32 call
        /// defines.
        /// </summary>
        public void WriteValue(string section, string key, string sValue)
        {
            if (!WritePrivateProfileString(section, key, sValue, _filename))
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// The default is returned as is when the section or key is missing.
        /// </summary>
        public int GetValue(string section, string key, int iDefault)
        {
            return GetPrivateProfileInt(section, key, iDefault, _filename);
        }

        /// <summary>
        /// Stores the integer as text in the current culture's format so the integer GetValue can
        /// parse it back.
        /// </summary>
        public void WriteValue(string section, string key, int iValue)
        {
            WriteValue(section, key, iValue.ToString());
        }

        /// <summary>
        /// Reads up to 32768 bytes of the section. For example "a=1\0'note\0b=2\0" with length 14
        /// splits into "a=1", "'note", "b=2" and a trailing empty string.
        /// </summary>
        public string[] GetSection(string section, bool removeComments)
        {
            byte[] ba = new byte[32768];

            int iLen = 0;

            iLen = GetPrivateProfileSection(section, ba, ba.Length, _filename);

            ASCIIEncoding enc = new ASCIIEncoding();

            // ASCII decoding turns any byte above 127 into '?'.
            string temp = enc.GetString(ba, 0, iLen);
            string[] words = temp.Split('\0');

            // With comment removal, empty entries and lines starting with an apostrophe are
            // dropped, so the example gives "a=1" and "b=2".
            if (removeComments == true)
            {
                //-- copy to string collection
                StringCollection sc = new StringCollection();

                foreach (string word in words)
                {
                    if ((word.Length > 0) && (word[0] != '\''))
                        sc.Add(word);
                }

                // The collection is copied into an exact-size array so callers get a plain
                // string[].
                string[] scStrings = new string[sc.Count];
                sc.CopyTo(scStrings, 0);
                return scStrings;
            }
            else
            {
                //-- remove empty trailing element that is caused by words terminating in nul \0\0
                string[] scStrings = new string[words.Length - 1];
                // Drops the last split element. An empty or missing section gives one empty
                // element and so returns an empty array.
                Array.Copy(words, scStrings, (scStrings.Length));
                return scStrings;
            }
        }

        /// <summary>
        /// Builds on the comment-free lines. Each line is split at its first '=' only, so
        /// "path=a=b" becomes key "path" and value "a=b".
        /// </summary>
        public IDictionary GetSectionDictionary(string section)
        {
            string[] items = GetSection(section, true);

            IDictionary dict = new HybridDictionary(items.Length);

            foreach (string item in items)
            {
                char[] equals = { '=' };
                string[] keyvalue = item.Split(equals, 2);

                // Lines without '=' are skipped. For a duplicate key, the later line overwrites
                // the earlier one.
                if (keyvalue.Length == 2)
                {
                    dict[keyvalue[0]] = keyvalue[1];
                }
            }

            return dict;
        }

        /// <summary>
        /// Each string is written as ASCII followed by NUL, and an extra NUL closes the list. The
        /// strings together must fit in 32768 bytes or the copy or indexing throws.
        /// </summary>
        public void WriteSection(string section, StringCollection items)
        {
            byte[] temp = new byte[32768];
            int begin = 0;

            foreach (string key in items)
            {
                Encoding.ASCII.GetBytes(key, 0, key.Length, temp, begin);
                // Advancing by the character count works because ASCII gives one byte per
                // character.
                begin += key.Length;
                temp[begin] = (byte)'\0';
                begin++;
            }

            // Second terminator, giving the double-NUL end the API expects. An empty collection
            // yields just a single NUL.
            temp[begin] = (byte)'\0';

            if (!WritePrivateProfileSection(section, temp, _filename))
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// Turns each entry into a "key=value" line using the current culture, then reuses the
        /// string-collection overload.
        /// </summary>
        public void WriteSection(string section, IDictionary items)
        {
            StringCollection sc = new StringCollection();

            foreach (DictionaryEntry d in items)
            {
                sc.Add(string.Format(CultureInfo.CurrentCulture, "{0}={1}", d.Key, d.Value));
            }

            WriteSection(section, sc);
        }

        /// <summary>
        /// Uses the same 32768-byte buffer and NUL splitting as GetSection, with the trailing empty
        /// element dropped.
        /// </summary>
        public string[] GetSectionNames()
        {
            byte[] ba = new byte[32768];
            int iLen = 0;
            iLen = GetPrivateProfileSectionNames(ba, ba.Length, _filename);

            ASCIIEncoding ascii = new ASCIIEncoding();

            string temp = ascii.GetString(ba, 0, iLen);
            string[] words = temp.Split('\0');

            //-- remove empty trailing element that is caused by words terminating in nul \0\0
            string[] scStrings = new string[words.Length - 1];
            Array.Copy(words, scStrings, (scStrings.Length));
            return scStrings;
        }
    }
}
