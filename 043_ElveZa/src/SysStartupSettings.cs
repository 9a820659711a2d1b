/*
 * Abstract base for settings groups. Derived classes supply defaults, XML input, registry restore
 * and store, and a configuration name. It also has static helpers that read and write typed values
 * as strings in a registry key. Each Get helper reads the value as a string; when it is missing,
 * it writes the default back to the key and returns that default, and otherwise it parses the
 * string. Numbers use the invariant format, so stored values parse the same way under any culture.
 */
using System;
using System.Globalization;

namespace ElveZa
{

	/// <summary>
	/// Summary description for SysStartupSettings.
	/// </summary>
	public abstract class SysStartupSettings
	{
        public abstract void SetDefaults();
        public abstract void SetNanoDefaults();
        public abstract void Set(string xml);
        public abstract void Restore();
        public abstract void Store();
        public abstract string ConfigName { get; }

        public SysStartupSettings()
        {
        }

        // SysStartupSettings support methods
        public static bool GetBoolean(Microsoft.Win32.RegistryKey key, string name, bool defaultValue)
        {
            bool value = defaultValue;
            string s = null;
            try
            {
                // A value that is not a string makes this cast throw; the finally block then
                // writes the default before the exception propagates.
                s = (string)key.GetValue(name);
            }
            finally
            {
                if (s == null)
                {
                    SetBoolean(key, name, defaultValue);
                    value = defaultValue;
                }
                else
                    value = (s == "true");
            }
            return value;
        }

        public static void SetBoolean(Microsoft.Win32.RegistryKey key, string name, bool sw)
        {
            // Writes lowercase text to match the exact comparison in GetBoolean.
            key.SetValue(name, sw ? "true" : "false");
        }
        
        public static void SetFloat(Microsoft.Win32.RegistryKey key, string name, float f)
        {
            // Invariant format, so 1.5f is stored as "1.5" and never as "1,5".
            key.SetValue(name, f.ToString(NumberFormatInfo.InvariantInfo));
        }
        
        public static void SetInt(Microsoft.Win32.RegistryKey key, string name, int i)
        {
            key.SetValue(name, i.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string GetString(Microsoft.Win32.RegistryKey key, string name, string defaultValue)
        {
            string value = defaultValue;
            string s = null;
            try
            {
                s = (string)key.GetValue(name);
            }
            finally
            {
                if (s == null)
                {
                    key.SetValue(name, defaultValue);
                    value = defaultValue;
                }
                else
                    value = s;
            }
            return value;
        }

        public static float GetFloat(Microsoft.Win32.RegistryKey key, string name, float defaultValue)
        {
            float value = defaultValue;
            string s = null;
            try
            {
                s = (string)key.GetValue(name);
            }
            finally
            {
                if (s == null)
                {
                    key.SetValue(name, defaultValue.ToString(NumberFormatInfo.InvariantInfo));
                    value = defaultValue;
                }
                else
                    value = Convert.ToSingle(s, NumberFormatInfo.InvariantInfo);
            }
            return value;
        }

        public static int GetInt(Microsoft.Win32.RegistryKey key, string name, int defaultValue)
        {
            int value = defaultValue;
            string s = null;
            try
            {
                s = (string)key.GetValue(name);
            }
            finally
            {
                if (s == null)
                {
                    key.SetValue(name, defaultValue.ToString(NumberFormatInfo.InvariantInfo));
                    value = defaultValue;
                }
                else
                    value = Convert.ToInt32(s, NumberFormatInfo.InvariantInfo);
            }
            return value;
        }
	}
}
