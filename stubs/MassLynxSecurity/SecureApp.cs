// A stand-in for the MS data system's security COM library (MassLynxSecurity): its settings live where the data
// system keeps them here, HKLM Software\Velrevel\Security (Enabled 0/1, SecurityLight 0/1, LoggedOn 0/1, Role (a number),
// Rights = the names of the granted GROUP_RIGHTs, comma separated). Without the key security is off.
using System;
using Microsoft.Win32;

namespace MassLynxSecurity
{
    public class SecureApp
    {
        private const string keyName = @"Software\Velrevel\Security";
        private readonly string application;

        public enum GROUP_RIGHT
        {
            eRightAccessUserPage = 1,
            eRightRunInstrument,
            eRightIntelliStart,
            eRightTuneCreate,
            eRightTuneAlter,
            eRightScriptCreate,
            eRightScriptAlter,
            eRightCalibration,
            eRightCalibCreate,
            eRightCalibAlter,
            eRightSampleList,
            eRightOverwrite
        }

        public SecureApp(string applicationName)
        {
            application = applicationName;
        }

        private static string Read(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
            {
                return key == null ? defaultValue : Convert.ToString(key.GetValue(name, defaultValue));
            }
        }

        public static bool IsSecurityEnabled() { return Read("Enabled", "0") == "1"; }
        public static bool UsesSecurityLight() { return Read("SecurityLight", "0") == "1"; }
        public static int CurrentRole() { int role; return int.TryParse(Read("Role", "0"), out role) ? role : 0; }

        public bool LoggedOn() { return Read("LoggedOn", "1") == "1"; }

        /// <summary>
        /// Puts the application's windows on the list the data system locks with its screen lock.
        /// </summary>
        public void AddWindowToMassLynxLockList()
        {
            lockListed = application;
        }

        private static string lockListed = null;
        public static string LockListedApplication { get { return lockListed; } }

        /// <summary>
        /// Non-zero when the right is granted: every right with security off, the listed ones with it on.
        /// </summary>
        public static int SecurityEnquireNoAudit(IntPtr window, int right)
        {
            if (!IsSecurityEnabled())
                return 1;
            string name = ((GROUP_RIGHT)right).ToString();
            foreach (string granted in Read("Rights", string.Empty).Split(','))
            {
                if (granted.Trim() == name)
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// As SecurityEnquireNoAudit, and the enquiry and its answer go to the audit trail (here the trace output).
        /// </summary>
        public static int SecurityEnquire(IntPtr window, int right)
        {
            int granted = SecurityEnquireNoAudit(window, right);
            System.Diagnostics.Trace.WriteLine(string.Format("Security audit: {0} {1}", (GROUP_RIGHT)right, granted != 0 ? "granted" : "refused"));
            return granted;
        }

        /// <summary>
        /// A file may be used when security is off or the user is logged on.
        /// </summary>
        public static bool CheckFilename(string fileName)
        {
            return !IsSecurityEnabled() || Read("LoggedOn", "1") == "1";
        }
    }
}
