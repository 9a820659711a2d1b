using System;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Opens a path of keys under HKEY_LOCAL_MACHINE, creating missing keys below the first one.
    /// </summary>
    public class RegistryUtility
    {
        /// <summary>
        /// convert string to registry key, try to open it, if key doesn't exist, try to add it.
        /// </summary>
        /// <param name="keyname">e.g. "LocalMachine\SOFTWARE\Microsoft"</param>
        /// <param name="convertForwardSlash">convert forward slash(/) to backward slash(\), to support url format</param>
        /// <returns>a registry key object or null if can't open or add the key.</returns>
        /// <remarks>
        /// This function doesn't return an error when a failure occured, the caller need to check returned registry key is null or not.
        /// This functon can only manipulate a key under HKEY_LOCAL_MACHINE
        /// </remarks>
        public static RegistryKey OpenCreateRegistryKey(string keyname, bool convertForwardSlash)
        {
            RegistryKey key = null;
            try
            {
                string tempKeyname = (string)keyname.Clone();

                if (convertForwardSlash)
                    tempKeyname = tempKeyname.Replace('/', '\\');

                char[] arrayChar;
                arrayChar = new char[1] { '\\' };
                // Trimming outer backslashes turns "\SOFTWARE\X\" into the parts "SOFTWARE" and
                // "X".
                tempKeyname = tempKeyname.Trim(arrayChar);

                string[] parts = tempKeyname.Split(new char[1] { '\\' });
                // An empty name, or one made only of slashes, leaves the first part empty and
                // yields null.
                if (string.IsNullOrEmpty(parts[0]))
                {
                    return null;
                }

                // The first part is only opened, never created, and with write access; if it is
                // missing or cannot be opened for writing the result is null.
                key = Registry.LocalMachine.OpenSubKey(parts[0], true);
                if (key == null) return null;

                // Each later part is opened for writing or created; the first part that can be
                // neither makes the whole call return null.
                for (int i = 1; i < parts.GetLength(0); i++)
                {
                    RegistryKey rKeyTemp = null;

                    try
                    {
                        rKeyTemp = key.OpenSubKey(parts[i], true);
                    }
                    catch
                    {
                        //If we fail to open subkey, we need to create it.
                    }

                    if (rKeyTemp == null)
                    {
                        try
                        {
                            rKeyTemp = key.CreateSubKey(parts[i]);
                        }
                        catch
                        {
                            //Leave rKeyTemp as null.
                        }
                    }

                    if (rKeyTemp == null)
                        return null;
                    else
                        key = rKeyTemp;
                }
            }
            catch
            {
            }

            // A null keyname throws before any key is opened and ends here with null.
            return key;
        }

        /// <summary>
        /// Slashes are converted by default, so "SOFTWARE/Talrelor" and "SOFTWARE\Talrelor" name
        /// the same key.
        /// </summary>
        public static RegistryKey OpenCreateRegistryKey(string keyname)
        {
            return OpenCreateRegistryKey(keyname, true);
        }
    }
}
