using System;
using System.Security.Permissions;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;


namespace ElveZa
{
	public class ComHelper
	{
		#region registering safe for scripting
		
		/// <summary>
		/// This function is taken from http://msdn.microsoft.com/workshop/components/activex/safety.asp.
		/// </summary>
		/// <param name="t">A type t derived from System.Windows.Forms.UserControl.</param>

		private static string CATID_SafeForScripting     = "7DD95801-9882-11CF-9FA9-00AA006C42C4";

		/// <summary>
		/// Adds the safe-for-scripting category key under the type's CLSID in HKEY_CLASSES_ROOT, so
		/// t.GUID must be the CLSID the type is registered under. Errors are logged and not
		/// rethrown.
		/// </summary>
		public static void RegisterSafeForScripting(Type t)
		{
			try
			{
                RegistryKey rk = Registry.ClassesRoot.CreateSubKey(String.Concat("CLSID\\{", t.GUID.ToString(), "}\\Implemented Categories\\{", CATID_SafeForScripting, "}"));
            }
            catch (System.Exception ex)
			{
                TraceLog.WriteException(ex, "Error in ComHelper.RegisterSafeForScripting");
            }
		}

		/// <summary>
		/// This function is taken from http://msdn.microsoft.com/workshop/components/activex/safety.asp.
		/// </summary>
		/// <param name="t">A type t derived from System.Windows.Forms.UserControl.</param>
		public static void UnregisterSafeForScripting(Type t)
		{
			try
			{
                // DeleteSubKey throws when the key is absent, so unregistering twice only logs an
                // error.
                Registry.ClassesRoot.DeleteSubKey(String.Concat("CLSID\\{", t.GUID.ToString(), "}\\Implemented Categories\\{", CATID_SafeForScripting, "}"));
            }
            catch (System.Exception ex)
			{
                TraceLog.WriteException(ex, "Error in ComHelper.UnregisterSafeForScripting");
			}
		}
		#endregion registering safe for scripting 
	}
}
