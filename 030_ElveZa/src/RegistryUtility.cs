using System;
using Microsoft.Win32;

namespace ElveZa
{
	public class RegistryUtility
	{
		public RegistryUtility()
		{
		}

		/// <summary>
		/// Opens, or creates level by level, a key under HKLM for writing. The first path segment
		/// must already exist; returns null on any failure.
		/// </summary>
		public static RegistryKey OpenCreateRegistryKey(string keyname, bool convertForwardSlash)
		{
			RegistryKey key = null;
			try {
				// Don't change our incoming parameter
				string tryName = (string)keyname.Clone();
				// Allow forward slash as delimiter
				if (convertForwardSlash)
					tryName = tryName.Replace('/', '\\');
				// Root keys cannot start with backslash
				tryName = tryName.Trim(new char[] {'\\'});
				// String delimited by backslash into an array of string
				string[] keys = tryName.Split(new char[] {'\\'});

				// A name made only of slashes trims to empty, which gives a single empty segment.
				if (keys[0] == string.Empty) {
					return null;
				}

				// Get the root key now, and it must exist. Open for Write
				key = Registry.LocalMachine.OpenSubKey(keys[0], true);
				if (key == null)
					return null;

				// Handle the remaining subkeys
				for (int i=1 ; i < keys.GetLength(0) ; i++) {
					// Any open failure, including access denied, falls through to CreateSubKey.
					RegistryKey subKey = null;
					try {
						// Get the next level key, RW capable
						subKey = key.OpenSubKey(keys[i], true);
					}
					catch {
						// No action, we will end up creating it below
					}
					// Not found?
					if (subKey == null) {
						try {
							// Create it, it will be RW
							subKey = key.CreateSubKey(keys[i]);
						}
						catch {
							// No action, we will check and return NULL below
						}
					}
					// No subKey here means a failure has happened, it will NOT return an empty key
					if (subKey == null)
						return null;
					// Keys at intermediate levels are replaced without being closed.
					key = subKey;
				}
			}
			catch {
				// No action, we will return NULL
			}
			// Return the lowest level key found or created
			return key;
		}

		public static RegistryKey OpenCreateRegistryKey(string keyname)
		{
			return RegistryUtility.OpenCreateRegistryKey(keyname, true);
		}
	}
}
