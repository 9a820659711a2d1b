using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
	/// <summary>
	/// Contains utility functions for dealing with 64-bit integers in the registry.
	/// Has been adapted from ElveZa.OperationProgress.
	/// </summary>
    public class RegistryQWordAccess
    {
        // Handle definitions from WNT.h
        private enum Winnt_hCodes
        {
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,
            STANDARD_RIGHTS_REQUIRED = 0x000f0000,
            STANDARD_RIGHTS_ALL = 0x001f0000,
            SPECIFIC_RIGHTS_ALL = 0x0000ffff,
            ACCESS_SYSTEM_SECURITY = 0x01000000,
            MAXIMUM_ALLOWED = 0x02000000,
            GENERIC_READ = unchecked((int)0x80000000),
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000,
        }

        // RegCreateKeyEx constants from WinReg.h
        private enum RegistryCreateFlags
        {
            REG_OPTION_RESERVED = 0x00000000,   // Parameter is reserved
            REG_OPTION_NON_VOLATILE = 0x00000000,   // Key is preserved
            REG_OPTION_VOLATILE = 0x00000001,   // Key is not preserved
            REG_OPTION_CREATE_LINK = 0x00000002,   // Created key is a symbolic link
            REG_OPTION_BACKUP_RESTORE = 0x00000004,   // open for backup or restore
            REG_OPTION_OPEN_LINK = 0x00000008,   // Open symbolic link
            REG_LEGAL_OPTION =
                    REG_OPTION_NON_VOLATILE
                    | REG_OPTION_VOLATILE
                    | REG_OPTION_CREATE_LINK
                    | REG_OPTION_BACKUP_RESTORE
                    | REG_OPTION_OPEN_LINK,

        };

        private enum RegistryCreateResultFlags
        {
            REG_CREATED_NEW_KEY = 0x00000001, // New Registry Key created
            REG_OPENED_EXISTING_KEY = 0x00000002, // Existing Key opened
        };

        /// RegOpenKeyEx constants from WinReg.h
        private enum RegistryOpenFlags
        {
            KEY_QUERY_VALUE = 0x00000001,
            KEY_SET_VALUE = 0x00000002,
            KEY_CREATE_SUB_KEY = 0x00000004,
            KEY_ENUMERATE_SUB_KEYS = 0x00000008,
            KEY_NOTIFY = 0x00000010,
            KEY_CREATE_LINK = 0x00000020,
        };
        private enum RegistryOpenFlags2
        {
            KEY_READ = 0x00020019,

            KEY_WRITE = 0x00020006,

            KEY_ALL_ACCESS = 0x000f003f,

       };

        private enum RegistryValueType
        {
            REG_NONE = 0, // No value type
            REG_SZ = 1, // Unicode nul terminated string
            REG_EXPAND_SZ = 2, // Unicode nul terminated string
            REG_BINARY = 3, // Free form binary
            REG_DWORD = 4, // 32-bit number
            REG_DWORD_LITTLE_ENDIAN = 4, // 32-bit number (same as REG_DWORD)
            REG_DWORD_BIG_ENDIAN = 5, // 32-bit number

            REG_LINK = 6, // Symbolic Link (unicode)
            REG_MULTI_SZ = 7, // Multiple Unicode strings
            REG_RESOURCE_LIST = 8, // Resource list in the resource map

            REG_FULL_RESOURCE_DESCRIPTOR = 9, // Resource list in the hardware description
            REG_RESOURCE_REQUIREMENTS_LIST = 10,
            REG_QWORD = 11, // 64-bit number
            REG_QWORD_LITTLE_ENDIAN = 11 // 64-bit number (same as REG_QWORD)
        }

        private UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);

        #region Win 32 API entry points for dealing with the registry

        [DllImport("Advapi32.dll")]
        public static extern UInt32 RegOpenKeyEx(UIntPtr hKey, string lpSubKey,
            UInt32 ulOptions, Int32 samDesired, out IntPtr phkResult);

        [DllImport("Advapi32.dll")]
        public static extern UInt32 RegCreateKeyEx(UIntPtr hKey, string lpSubKey,
            UInt32 reserved, string strClass, UInt32 options, Int32 samDesired,
            UIntPtr securityParams, out IntPtr phkResult, ref UInt32 disposition);

        [DllImport("Advapi32.dll", EntryPoint = "RegQueryValueEx")]
        private static extern UInt32 RegQueryValueEx_QWORD(IntPtr hKey, string lpValueName, UInt32 lpReserved,
            ref UInt32 lpType, ref Int64 lpData, ref Int32 lpcbData);

        [DllImport("Advapi32.dll", EntryPoint = "RegSetValueEx")]
        private static extern UInt32 RegSetValueEx_QWORD(IntPtr hKey, string lpValueName, UInt32 lpReserved,
            UInt32 lType, ref Int64 lpData, UInt32 cbData);

        [DllImport("Advapi32.dll")]
        private static extern UInt32 RegCloseKey(IntPtr hKey);

        #endregion

		/// <summary>
		/// Writes the DateTime sTime to the Windows registry as a native 64 bit Windows filetime.
		/// </summary>
		/// <param name="key">The relative key path.</param>
		/// <param name="keyvalue">The value name.</param>
		/// <param name="sTime">The DateTime object to be written in FILETIME format.</param>
		/// <returns>true if successful, false otherwise.</returns>
		static public bool WriteFileTimeAsQWORD(string key, string keyvalue, DateTime sTime)
		{
			// Away from Windows (no advapi32) the runtime's own registry holds the QWORD. The key is left open:
			// Mono's closing of one handle of a key breaks every other open handle of it (a caller's).
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).SetValue(keyvalue, sTime.ToFileTimeUtc(), Microsoft.Win32.RegistryValueKind.QWord);
				return true;
			}
			IntPtr hk = IntPtr.Zero;
			bool bRet = false;
			try
			{
				// 0x80000002 is the predefined HKEY_LOCAL_MACHINE handle. Writing there usually
				// needs administrative rights, otherwise the call fails and the method returns
				// false.
				UIntPtr hk_root = new UIntPtr(unchecked((uint)0x80000002));//HKEY_LOCAL_MACHINE
				uint disposition = 0;
				uint err = RegCreateKeyEx(hk_root, key, 0, "",
					0, (int)RegistryOpenFlags2.KEY_WRITE, UIntPtr.Zero, out hk, ref disposition);
				// Success is judged by disposition instead of err. Disposition starts at 0 and is
				// set only when the key is created or opened.
				if ((uint)RegistryCreateResultFlags.REG_CREATED_NEW_KEY == disposition ||
					(uint)RegistryCreateResultFlags.REG_OPENED_EXISTING_KEY == disposition)
				{
					// The time is stored as UTC in 100-nanosecond ticks since 1601, which is the
					// 8-byte value passed as cbData below.
					Int64 writeTime = sTime.ToFileTimeUtc();

					err = RegSetValueEx_QWORD(hk, keyvalue, 0, (uint)RegistryValueType.REG_QWORD_LITTLE_ENDIAN,
						ref writeTime, 8);
					if (0 == err)
						bRet = true;
				}
			}
			finally
			{
				if (IntPtr.Zero != hk)
					RegCloseKey(hk);
			}

			return bRet;
		}

		/// <summary>
		/// Opens a registry key at a given path and attempts to read a Native Windows FILETIME as a C# DateTime object.
		/// </summary>
		/// <param name="key">The relative registry path under HKEY_LOCAL_MACHINE</param>
		/// <param name="keyvalue">The key value name</param>
		/// <returns>A C# DateTime object, or 1-1-1753 if the value cannot be read.</returns>
		static public DateTime ReadFileTimeAsQWORD(string key, string keyvalue)
		{
			// If the key doesn't exist or some other condition exists, return an origination time of 1-1-1753.
			DateTime retVal = new DateTime(1753, 1, 1, 0, 0, 0);

			// Away from Windows (no advapi32) the runtime's own registry holds the QWORD.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key, false);  // left open, as above
				object value = (k == null) ? null : k.GetValue(keyvalue);
				if (value is long)
					retVal = DateTime.FromFileTimeUtc((long)value);
				return retVal;
			}
			IntPtr hk = IntPtr.Zero;
			try
			{
				UIntPtr hk_root = new UIntPtr(unchecked((uint)0x80000002));
				// KEY_QUERY_VALUE gives read-only access and is enough for the query.
				uint err = RegOpenKeyEx(hk_root, key, 0, (int)RegistryOpenFlags.KEY_QUERY_VALUE, out hk);
				if (0 == err)
				{
					Int64 opTime = 0;
                    // This is the buffer size passed in. If the stored value is larger than 8
                    // bytes, the query fails and the default date is returned.
                    int iLen = sizeof(UInt64);
					uint iType = (uint)RegistryValueType.REG_QWORD_LITTLE_ENDIAN;
					// The stored type is not checked after the call, so any 8-byte value under
					// this name is read as a file time.
					err = RegQueryValueEx_QWORD(hk, keyvalue, 0, ref iType, ref opTime, ref iLen);
					if (0 == err)
					{
						// This returns a DateTime with Kind set to Utc. A value that is out of
						// range throws ArgumentOutOfRangeException from here.
						retVal = DateTime.FromFileTimeUtc(opTime);
					}
				}
			}
			finally
			{
				if (IntPtr.Zero != hk)
					RegCloseKey(hk);
			}
			return retVal;
		}
    };
}
