using System;
using Microsoft.Win32;

namespace ElveZa
{
	/// <summary>
	/// Provides access to the user's security rights.
	/// </summary>
	public class TestSecurityProvider : ISecurityProvider
	{
		private const string TEST_REG_LOCATION = "Software\\Velrevel\\IntelliStart\\TestSecurity";

		/// <summary>
		/// Gets a value indicating whether to load the Security Configuration Tool in Test Mode.
		/// If Test Mode is set, all access rights are enabled.
		/// </summary>
		/// <returns>True if test mode has been enabled, otherwise false.</returns>
		public static Boolean TestSecurityEnabled
		{
			get
			{
				// CreateSubKey opens the key or creates it, so it needs write access to HKLM even
				// for this read.
				using (RegistryKey regkey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
				{
					Boolean value = false;
					String strValue = (String)regkey.GetValue("Enabled", "False");
					// An unparseable or empty entry returns false, because TryParse clears value,
					// and is rewritten as "False". The cast above requires a string value; any
					// other registry type throws.
					if (String.IsNullOrEmpty(strValue) || !Boolean.TryParse(strValue, out value))
					{
						regkey.SetValue("Enabled", "False");
					}
					return value;
				}
			}
		}

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public TestSecurityProvider()
		{
			using (RegistryKey regkey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
			{
				foreach (String strName in Enum.GetNames(typeof(SecurityRight)))
				{
					// Writes the stored value back, or Boolean true when the name is absent, so
					// every SecurityRight name exists after construction and starts granted. A
					// Boolean is saved as the string "True", which CheckPermission can parse.
					regkey.SetValue(strName, regkey.GetValue(strName, true));
				}
			}
		}

		#endregion

		#region ISecurityProvider Members

		/// <summary>
		/// Checks to see if the user has permission to carry out a specific task
		/// </summary>
		/// <param name="requiredRight">The access right required.</param>
		/// <returns>A flag to indicate whether the user has permission.</returns>
		public Boolean CheckPermissionSilent(SecurityRight requiredRight)
		{
			// This gives the same result as CheckPermission; the registry is read on every call.
			return CheckPermission(requiredRight);
		}

		/// <summary>
		/// Checks to see if the user has permission to carry out a specific task
		/// </summary>
		/// <param name="requiredRight">The access right required.</param>
		/// <returns>A flag to indicate whether the user has permission.</returns>
		public Boolean CheckPermission(SecurityRight requiredRight)
		{
			using (RegistryKey regkey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
			{
				Boolean value;
				// A missing name returns the boxed Boolean default, and a non-string value (such
				// as a DWORD) also fails the "as String" cast; both reach TryParse as null and
				// deny the right. Only a string parsing to "True" (any case) grants it.
				Boolean found = Boolean.TryParse(regkey.GetValue(requiredRight.ToString(), true) as String, out value);
				if (!found) return false;
				return value;
			}
		}


		/// <summary>
		/// Checks to see if the user is allowed to use a particular file path.
		/// </summary>
		/// <param name="strFilename">The file path to be checked.</param>
		/// <returns>A flag to indicate whether the user has permission.</returns>
		public Boolean CheckFilename(String strFilename)
		{
			using (RegistryKey regkey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
			{
				Boolean hasPermissions = true;
				// A failed TryParse leaves hasPermissions false, so an unparseable entry denies
				// this call. The reset to "True" allows later calls. The path argument is never
				// examined.
				if (!Boolean.TryParse((String)regkey.GetValue("Location Allowed", "True"), out hasPermissions))
				{
					regkey.SetValue("Location Allowed", "True");
				}
				return hasPermissions;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the "tree" control is available.
		/// </summary>
		public Boolean AccessTunePageAllowed
		{
			// The tune page needs both the console right and the tune-page right.
			get { return CheckPermissionSilent(SecurityRight.RUN_CONSOLE) && CheckPermissionSilent(SecurityRight.ACCESS_TUNE_PAGE); }
		}

		/// <summary>
		/// Gets a flag indicating whether the IntelliStart page is available and executable
		/// </summary>
		public Boolean IntelliStartAllowed
		{
			// IntelliStart also requires AccessTunePageAllowed, so it is denied whenever the tune
			// page is.
			get { return AccessTunePageAllowed && CheckPermissionSilent(SecurityRight.RUN_INTELLISTART); }
		}

		/// <summary>
		/// Gets a flag indicating whether the Resolution Tune Wizard is available.
		/// </summary>
		public Boolean ResolutionTuneAllowed
		{
			get { return CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD); }
		}

		/// <summary>
		/// Gets a flag indicating whether the Calibration Wizard is available.
		/// </summary>
		public Boolean CalibrationAllowed
		{
			get { return CheckPermissionSilent(SecurityRight.CREATE_CALIBRATION_METHOD); }
		}

		/// <summary>
		/// Gets a flag indicating whether the "sample" tune page is is available.
		/// </summary>
		public Boolean SampleTuneAllowed
		{
			// Either creating or altering a tune method is enough.
			get { return CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD) || CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD); }
		}

		/// <summary>
		/// Gets a flag indicating whether the "tree" control button - MS Method Development - is available to be pressed
		/// </summary>
		public Boolean MethodDevelopAllowed
		{
			get { return CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD) || CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD); }
		}

		/// <summary>
		/// Gets a flag indicating whether the "tree" control button - System Check - is available to be pressed
		/// </summary>
		public Boolean SystemCheckAllowed
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a flag indicating whether the user is able to alter tuning manually
		/// </summary>
		public Boolean ManualOptimisationAllowed
		{
			// Unlike SampleTuneAllowed, this needs both rights.
			get { return CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD) && CheckPermissionSilent(SecurityRight.ACCESS_TUNE_PAGE); }
		}

		/// <summary>
		/// Gets a flag indicating whether or not to delete the IntelliStart files.
		/// </summary>
		public Boolean DeleteIntelliStartFilesRequired
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether to use security light.
		/// </summary>
		public bool UsesSecurityLight
		{
			get
			{
				using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
				{
					Boolean value = false;
					// An unparseable entry returns false and is reset to "False".
					if (!Boolean.TryParse((String)regKey.GetValue("Security Light", "False"), out value))
					{
						regKey.SetValue("Security Light", "False");
					}
					return value;
				}
			}
		}

		/// <summary>
		/// Gets an integer representing the current user's role.
		/// </summary>
		public int CurrentRole
		{
			get
			{
				using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(TEST_REG_LOCATION))
				{
					Int32 value = 1;
					// A failed TryParse sets value to 0, so an unparseable entry returns role 0 on
					// this call. The entry is reset to "1", so later calls return 1.
					if (!Int32.TryParse((String)regKey.GetValue("Current Role", "1"), out value))
					{
						regKey.SetValue("Current Role", "1");
					}
					return value;
				}
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the user is able to export an LCMS Suite for the given method
		/// </summary>
		public Boolean ExportLCMSAllowed
		{
			get
			{
				// Export needs all four create and alter rights, for both experiment and tune
				// methods.
				return CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD) && 
					CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD) && 
					CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD) && 
					CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD);
			}
		}

		#endregion
	}
}
