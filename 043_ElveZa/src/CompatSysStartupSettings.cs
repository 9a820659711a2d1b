/*
 * Reads and writes typed settings as invariant-culture strings in a registry key, and declares
 * abstract members that a derived settings class implements to load, store and default its values.
 * Each Get helper reads the named value as a string. When the value is absent, the helper writes
 * the default back into the key and returns it, so after one read every setting exists in the
 * registry. The Set helpers and these fallback writes use the same text forms, so stored values
 * read back unchanged.
 */
using System;
using Microsoft.Win32;

namespace ElveZa
{
	#region Compatibility with Core Startup Settings
	// This class is here only for compatibility with the settings that were previously kept by instrument core
	public abstract class CompatSysStartupSettings
	{
		public abstract void SetDefaults();
		public abstract void SetNanoDefaults();
		public abstract void Set(string xml);
		public abstract void Restore();
		public abstract void Store();
		public abstract string ConfigName
		{
			get;
		}

		/// <summary>
		/// Only the exact lowercase string "true" gives true; "True" or "1" give false. If the
		/// stored value is not a string, the cast throws. The finally block still runs with value
		/// null, writes the default over the entry, and then the exception leaves the method.
		/// </summary>
		public static bool GetBoolean(RegistryKey key, string name, bool defaultValue)
		{
			bool returnValue = defaultValue;
			string value = null;
			try
			{
				value = (string)key.GetValue(name);
			}
			finally
			{
				if (value == null)
				{
					SetBoolean(key, name, defaultValue);
					returnValue = defaultValue;
				}
				else
					returnValue = value == "true";
			}

			return returnValue;
		}

		public static void SetBoolean(RegistryKey key, string name, bool sw)
		{
			key.SetValue(name, sw ? "true" : "false");
		}

		public static void SetFloat(RegistryKey key, string name, float f)
		{
			key.SetValue(name, f.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		public static void SetInt(RegistryKey key, string name, int i)
		{
			key.SetValue(name, i.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		public static string GetString(RegistryKey key, string name, string defaultValue)
		{
			string returnValue = defaultValue;
			string value = null;
			try
			{
				value = (string)key.GetValue(name);
			}
			finally
			{
				if (value == null)
				{
					key.SetValue(name, defaultValue);
					returnValue = defaultValue;
				}
				else
					returnValue = value;
			}

			return returnValue;
		}

		/// <summary>
		/// Parsing uses the invariant culture, as SetFloat does, so "2.5" reads back as 2.5f
		/// whatever the machine's locale. Text that does not parse throws a FormatException.
		/// </summary>
		public static float GetFloat(RegistryKey key, string name, float defaultValue)
		{
			float returnValue = defaultValue;
			string value = null;
			try
			{
				value = (string)key.GetValue(name);
			}
			finally
			{
				if (value == null)
				{
					key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					returnValue = defaultValue;
				}
				else
					returnValue = Convert.ToSingle(value, System.Globalization.NumberFormatInfo.InvariantInfo);
			}

			return returnValue;
		}

		public static int GetInt(RegistryKey key, string name, int defaultValue)
		{
			int returnValue = defaultValue;
			string value = null;
			try
			{
				value = (string)key.GetValue(name);
			}
			finally
			{
				if (value == null)
				{
					key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					returnValue = defaultValue;
				}
				else
					returnValue = Convert.ToInt32(value, System.Globalization.NumberFormatInfo.InvariantInfo);
			}

			return returnValue;
		}
	}
	#endregion
}
