/*
 * Keeps the service's settings as string values under one registry key in HKEY_LOCAL_MACHINE.
 * Every property goes through GetStringValue and SetStringValue, which open the key, read or write
 * one value and close it again with no caching. Credentials live under the SerializedObjects
 * subkey as three encrypted values per domain and user. They are chained so that each value's name
 * and decryption password come from random numbers stored inside the previous one: AddCred writes
 * the chain, and GetPass and DelCred walk it. A command-key pair gives a handshake that counts as
 * synced once ReturnCmdKey holds the same string as SendCmdKey, and list-valued settings are kept
 * as comma-joined strings that are rebuilt on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace ElveZa
{
    public class AAORegManager
    {
        #region Private data

        /// <summary>
        /// Base path under HKEY_LOCAL_MACHINE; value names given to GetStringValue and
        /// SetStringValue that contain backslashes are resolved relative to it.
        /// </summary>
        public const string SERVICE_REG_PATH = "SOFTWARE\\Talrelor\\Instruments\\ACQ-AAO\\ServiceSettings";

        #endregion
        #region Credential Management

        /// <summary>
        /// Multipliers for credential value names: a domain value is named DNUM times its random
        /// key, a username value UNUM times its seed, and a password value PNUM times its seed, and
        /// the lookups pick candidates by divisibility. With factors at most 9999 the largest name,
        /// 104723 * 9999 = 1,047,125,277, still fits in an int.
        /// </summary>
        private const int DNUM = 104723;
        private const int UNUM = 102259;
        private const int PNUM = 103801;

        /// <summary>
        /// Plain registry-backed setting; when the value is absent it reads back as an empty
        /// string.
        /// </summary>
        public static string UserName
        {
            get
            {
                return GetStringValue("UserName");
            }
            set
            {
                SetStringValue("UserName", value);
            }
        }

        public static string Domain
        {
            get
            {
                return GetStringValue("Domain");
            }
            set
            {
                SetStringValue("Domain", value);
            }
        }

        /// <summary>
        /// Writes three linked values: domain under DNUM*k1 holding "s1___domain" encrypted with
        /// k1, username under UNUM*s1 holding "k2___username" encrypted with s1, and password under
        /// PNUM*k2 holding "r___password" encrypted with k2. For example k1 = 2000 names the domain
        /// value 209446000. Any password already stored for the same pair is deleted first, and
        /// through DelCred that also takes the pair off the logged-on list.
        /// </summary>
        public static void AddCred(string domain, string username, string password)
        {
            if (!String.IsNullOrEmpty(GetPass(domain, username)))
                DelCred(domain, username);            

            // Every random factor is a four-digit number from 1000 to 9999, because the upper
            // bound of Next is exclusive.
            Random r = new Random();
            //domain:
            int randomKey = r.Next(1000, 10000);
            int keyDomain = DNUM * randomKey;

            int randomValue = r.Next(1000, 10000);
            // The number ahead of "___" is the seed for the next value in the chain; readers split
            // at the first "___", which a digits-only seed can never contain.
            string valueStr = randomValue.ToString() + "___" + domain;
            SetStringValue("SerializedObjects\\" + keyDomain.ToString(), EncDec.Encrypt(valueStr, randomKey.ToString()));

            //Username
            int keyUsername = UNUM * randomValue;

            // This new randomKey is the seed for the password value: it is written into the
            // username plaintext and also multiplied by PNUM to name the password value.
            randomKey = r.Next(1000, 10000);
            valueStr = randomKey.ToString() + "___" + username;
            SetStringValue("SerializedObjects\\" + keyUsername.ToString(), EncDec.Encrypt(valueStr, randomValue.ToString()));

            //Password:
            int keyPassword = PNUM * randomKey;

            // The leading random number only pads the plaintext; GetPass drops everything up to
            // and including the first "___".
            valueStr = r.Next(1000, 10000).ToString() + "___" + password;
            SetStringValue("SerializedObjects\\" + keyPassword.ToString(), EncDec.Encrypt(valueStr, randomKey.ToString()));
        }

        /// <summary>
        /// Returns the stored password for the pair, or null when the key is absent, no chain
        /// matches, or any step throws. It tries each value whose name is a multiple of DNUM and
        /// decrypts it with name / DNUM. The first one ending in "___" + domain yields seed s1; the
        /// username value is the first name divisible by both UNUM and s1, and if it ends in "___"
        /// + username its seed s2 locates and decrypts the password. The whole walk sits in one
        /// try, so an exception on any candidate ends the search with null instead of moving on to
        /// the next candidate.
        /// </summary>
        public static string GetPass(string domain, string username)
        {
            try
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(SERVICE_REG_PATH + "\\SerializedObjects"))
                {
                    if (regKey == null)
                        return null;

                    // Values are read through this key: under Mono, closing a second handle to the same key
                    // (as GetStringValue does) closes this one too.
                    string[] matchedKeysForDomain = getMatchedKeys(DNUM, regKey.GetValueNames());

                    foreach (string storedKeyForDomain in matchedKeysForDomain)
                    {
                        // Recovers that value's encryption password, e.g. 209446000 / 104723 =
                        // 2000.
                        int randomKeyForDomain = int.Parse(storedKeyForDomain) / DNUM;
                        string decryptedValueForDomain = EncDec.Decrypt((string)regKey.GetValue(storedKeyForDomain, string.Empty), randomKeyForDomain.ToString());

                        // Comparison is a case-sensitive suffix match on the decrypted text.
                        if (decryptedValueForDomain.EndsWith("___" + domain))
                        {
                            // The seed is the text before the first "___"; a candidate whose seed
                            // does not parse as an int is skipped.
                            string seed = decryptedValueForDomain.Substring(0, decryptedValueForDomain.IndexOf("___"));
                            int seedInt = -1;
                            if (int.TryParse(seed, out seedInt))
                            {
                                string storedKeyForUsername = getMatchedKey(UNUM, seedInt, regKey.GetValueNames());
                                string decryptedValueForUsername = EncDec.Decrypt((string)regKey.GetValue(storedKeyForUsername, string.Empty), seed);
                                if (decryptedValueForUsername.EndsWith("___" + username))
                                {
                                      string seed2 = decryptedValueForUsername.Substring(0, decryptedValueForUsername.IndexOf("___"));
                                      int seed2Int = -1;
                                      if (int.TryParse(seed2, out seed2Int))
                                      {
                                        //we got the seed2 for the decryption of password.
                                        string storedKeyForPassword = getMatchedKey(PNUM, seed2Int, regKey.GetValueNames());
                                        string decryptedValueForPassword = EncDec.Decrypt((string)regKey.GetValue(storedKeyForPassword, string.Empty), seed2);
                                        // Skips past the first "___" (3 characters), so a password
                                        // that itself contains "___" comes back whole.
                                        return decryptedValueForPassword.Substring(decryptedValueForPassword.IndexOf("___")+3);
                                      }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when no stored chain matches the pair or when something threw along the way.
            return null;
        }

        /// <summary>
        /// Removes the pair's three chained values, found by the same walk as GetPass, and then
        /// takes the pair off the logged-on list. If the walk throws, every value under
        /// SerializedObjects is deleted instead. When the SerializedObjects key does not exist the
        /// method returns early, and the logged-on list is left as it was.
        /// </summary>
        public static void DelCred(string domain, string username)
        {
            try
            {
                // Opened writable because the matched values are deleted through this same handle.
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(SERVICE_REG_PATH + "\\SerializedObjects", true))
                {
                    if (regKey == null)
                        return;

                    // Values are read through this key: under Mono, closing a second handle to the same key
                    // (as GetStringValue does) closes this one too.
                    string[] matchedKeysForDomain = getMatchedKeys(DNUM, regKey.GetValueNames());

                    // There is no break after a deletion, so the loop goes on through every
                    // remaining domain candidate.
                    foreach (string storedKeyForDomain in matchedKeysForDomain)
                    {
                        int randomKeyForDomain = int.Parse(storedKeyForDomain) / DNUM;
                        string decryptedValueForDomain = EncDec.Decrypt((string)regKey.GetValue(storedKeyForDomain, string.Empty), randomKeyForDomain.ToString());

                        if (decryptedValueForDomain.EndsWith("___" + domain))
                        {
                            string seed = decryptedValueForDomain.Substring(0, decryptedValueForDomain.IndexOf("___"));
                            int seedInt = -1;
                            if (int.TryParse(seed, out seedInt))
                            {
                                string storedKeyForUsername = getMatchedKey(UNUM, seedInt, regKey.GetValueNames());
                                string decryptedValueForUsername = EncDec.Decrypt((string)regKey.GetValue(storedKeyForUsername, string.Empty), seed);
                                if (decryptedValueForUsername.EndsWith("___" + username))
                                {
                                    string seed2 = decryptedValueForUsername.Substring(0, decryptedValueForUsername.IndexOf("___"));
                                    int seed2Int = -1;
                                    if (int.TryParse(seed2, out seed2Int))
                                    {
                                        //we got the seed2 for the decryption of password.
                                        string storedKeyForPassword = getMatchedKey(PNUM, seed2Int, regKey.GetValueNames());

                                        regKey.DeleteValue(storedKeyForPassword);
                                        regKey.DeleteValue(storedKeyForUsername);
                                        regKey.DeleteValue(storedKeyForDomain);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // The fallback deletes every value; passing false makes a missing name a no-op
                // instead of an exception. This block has no try of its own, so an exception here
                // leaves DelCred without the logged-on update below.
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(SERVICE_REG_PATH + "\\SerializedObjects", true))
                {
                    if (regKey == null)
                        return;

                    foreach (string key2Delete in regKey.GetValueNames())
                    {
                        regKey.DeleteValue(key2Delete, false);
                    }
                }
            }
            // Runs after either path, except when an early return above left because
            // SerializedObjects was missing.
            SetUserLoggedOn(domain, username, false);
        }

        /// <summary>
        /// Returns every value name that parses as an int and is a multiple of v1, in the order the
        /// registry lists them, and skips names that are not numeric.
        /// </summary>
        private static string[] getMatchedKeys(int v1, string[] names)
        {
            try
            {
                List<string> keysToReturn = new List<string>();

                foreach (string keyName in names)
                {
                    int keyNameInt = -1;
                    if (int.TryParse(keyName, out keyNameInt))
                    {
                        if ((keyNameInt % v1) == 0)
                            keysToReturn.Add(keyName);
                    }
                }
                return keysToReturn.ToArray();
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Returns the first numeric name divisible by both v1 and v2, e.g. v1 = 102259 and v2 =
        /// 4321 matches 441861139 (102259 * 4321). It returns null when no name matches, or when v2
        /// is 0 and the division throws into the catch.
        /// </summary>
        private static string getMatchedKey(int v1, int v2, string[] names)
        {
            try
            {
                foreach (string keyName in names)
                {
                    int keyNameInt = -1;
                    if (int.TryParse(keyName, out keyNameInt))
                    {
                        if ((keyNameInt % v1) == 0 && (keyNameInt % v2) == 0)
                            return keyName;                        
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        #endregion
        #region Cmd Key Management

        public static string SendCmdKey
        {
            get
            {
                return GetStringValue("SendCmdKey");
            }
            set
            {
                SetStringValue("SendCmdKey", value);
            }
        }

        public static string ReturnCmdKey
        {
            get
            {
                return GetStringValue("ReturnCmdKey");
            }
            set
            {
                SetStringValue("ReturnCmdKey", value);
            }
        }

        /// <summary>
        /// True when both keys hold the same string, which includes both being empty before either
        /// has been written.
        /// </summary>
        public static bool CmdKeysSynced
        {
            get
            {
                return SendCmdKey == ReturnCmdKey;
            }
        }

        /// <summary>
        /// A single Random shared by every send-key write in the process.
        /// </summary>
        public static Random randomKey = new Random();
        /// <summary>
        /// Writing a new send key makes the pair differ until SetReturnCmdKey copies the key back.
        /// </summary>
        public static void SetSendCmdKey()
        {
            SendCmdKey = randomKey.Next().ToString();
        }

        /// <summary>
        /// Completes the handshake by echoing the current send key into the return key.
        /// </summary>
        public static void SetReturnCmdKey()
        {
            ReturnCmdKey = SendCmdKey;
        }

        #endregion
        #region Domain Caching

        /// <summary>
        /// Stored comma-joined. The getter splits, drops empty entries and trims, so " a, ,b" reads
        /// back as ["a", "b"] and a missing value gives an empty array. Entries must not contain
        /// commas, because a comma is the separator.
        /// </summary>
        public static string[] DomainCache
        {
            get
            {
                string rawCache = GetStringValue("DomainCache");
                string[] domainList = rawCache.Split(
                    new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < domainList.Length; i++)
                    domainList[i] = domainList[i].Trim();
                return domainList;
            }
            set
            {
                // Builds "a,b," and then trims the trailing comma; an empty array stores an empty
                // string, and a null array throws in the foreach.
                string rawCache = string.Empty;
                foreach (string domain in value)
                    rawCache += domain + ",";
                rawCache = rawCache.TrimEnd(new char[] { ',' });
                SetStringValue("DomainCache", rawCache);
            }
        }

        #endregion
        #region User Caching

        /// <summary>
        /// Uses the same comma-joined format as DomainCache. Each read and write is also traced at
        /// Error level under "Logon". Every read returns a fresh list, so changes persist only when
        /// the list is assigned back through the setter.
        /// </summary>
        public static List<string> UsersLoggedOn
        {
            get
            {
                string rawCache = GetStringValue("UsersLoggedOn");
                string[] UserList = rawCache.Split(
                    new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < UserList.Length; i++)
                    UserList[i] = UserList[i].Trim();
                string s = string.Format("Getting UsersLoggedOn - {0}", rawCache);
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
                return new List<string>(UserList);
            }
            set
            {
                string rawCache = string.Empty;
                foreach (string user in value)
                    rawCache += user + ",";
                rawCache = rawCache.TrimEnd(new char[] { ',' });
                string s = string.Format("Setting UsersLoggedOn - {0}", rawCache);
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
                SetStringValue("UsersLoggedOn", rawCache);
            }
        }
                
        #endregion
        #region Other Service Values

        /// <summary>
        /// A missing or unparsable value reads as false; bool.TryParse ignores case, so "True" and
        /// "true" both parse.
        /// </summary>
        public static bool Debug
        {
            get
            {
                bool debg = false;
                if (!bool.TryParse(GetStringValue("Debug"), out debg))
                    debg = false;
                return debg;
            }
        }

        public static bool IsError
        {
            get
            {
                bool isERR = false;
                if (!bool.TryParse(GetStringValue("IsError"), out isERR))
                    isERR = false;
                return isERR;
            }
            set
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, string.Format("Setting IsError to {0}", value.ToString()), "Logon");
                SetStringValue("IsError", value.ToString());
            }
        }

        public static string ErrorText
        {
            get
            {
                return GetStringValue("ErrorText");
            }
            set
            {
                SetStringValue("ErrorText", value);
            }
        }

        public static bool LoggedOn
        {
            get
            {
                bool logonr = false;
                if (!bool.TryParse(GetStringValue("LoggedOn"), out logonr))
                    logonr = false;
                return logonr;
            }
            set
            {
                SetStringValue("LoggedOn", value.ToString());
            }
        }

        /// <summary>
        /// True only when LoggedOn is set and the stored Domain and UserName equal the process's
        /// Windows domain and user name, compared case-sensitively.
        /// </summary>
        public static bool LoggedOnAsCurrentWindowsUser
        {
            get
            {
                if (!LoggedOn)
                    return false;
                else
                    if (Domain == Environment.UserDomainName &&
                       UserName == Environment.UserName)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Ignores LoggedOn; it is true whenever GetPass finds a stored password for the current
        /// Windows domain and user.
        /// </summary>
        public static bool IsLastUserCurrentUser //Independant on Service Logon
        {
            get
            {
                //Counter intuitive. current user says his password. If exists, he was last user.
                return !String.IsNullOrEmpty(
                        AAORegManager.GetPass(Environment.UserDomainName, Environment.UserName));
            }
        }

        #endregion
        #region Utilities

        /// <summary>
        /// Deletes every stored credential value but, unlike DelCred, leaves the logged-on list
        /// untouched; a missing key is a no-op.
        /// </summary>
        public static void ClearCredentials()
        {
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(SERVICE_REG_PATH + "\\SerializedObjects", true))
            {
                if (regKey == null)
                    return;
                foreach (string key2Delete in regKey.GetValueNames())
                        regKey.DeleteValue(key2Delete, false);
            }
        }

        /// <summary>
        /// Membership is exact string equality on the key that GetUserKey builds from the domain
        /// and user name.
        /// </summary>
        public static bool IsUserLoggedOn(string domain, string userName)
        {
            bool rslt = UsersLoggedOn.Contains(AcquityAAO.GetUserKey(domain, userName));
            string s = string.Format("{0}\\{1} {2} logged on", domain, userName, rslt ? "is" : "is not");
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
            return rslt;
        }

        /// <summary>
        /// Adds the user key when logOn is true and the key is not listed, removes it when logOn is
        /// false and it is listed, and otherwise only logs, so repeated calls never create
        /// duplicates. Each check and each update rereads the registry value, making this a
        /// read-modify-write of that one value.
        /// </summary>
        public static void SetUserLoggedOn(string domain, string userName, bool logOn)
        {
            string s = string.Format("SetUserLoggedOn({0}, {1}, {2})", domain, userName, logOn);
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
            string userKey = AcquityAAO.GetUserKey(domain, userName);
            if (logOn && !UsersLoggedOn.Contains(userKey))
            {
                List<string> ulo = UsersLoggedOn;
                ulo.Add(userKey);
                // The semicolon-joined string is only for the log line; the UsersLoggedOn setter
                // stores the list comma-joined.
                string tmp = string.Empty;
                foreach (string str in ulo)
                {
                    tmp += str;
                    tmp += ";";
                }
                s = string.Format("SetUserLoggedOn - list after add: {0}", tmp);
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
                UsersLoggedOn = ulo;
            }
            else
                if (!logOn && UsersLoggedOn.Contains(userKey))
            {
                List<string> l = UsersLoggedOn;
                l.Remove(userKey);
                string tmp = string.Empty;
                foreach (string str in l)
                {
                    tmp += str;
                    tmp += ";";
                }
                s = string.Format("SetUserLoggedOn - list after remove: {0}", tmp);
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");

                UsersLoggedOn = l;
            }
            else
            {
                s = string.Format("SetUserLoggedOn - else");
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
            }
        }

        /// <summary>
        /// Writes only when the list is non-empty, so clearing an empty list does not touch the
        /// registry; the log line is written either way.
        /// </summary>
        public static void ClearUsersLoggedOn()
        {
            if (UsersLoggedOn.Count > 0)
                UsersLoggedOn = new List<string>();
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Cleared UsersLoggedOn list", "Logon");
        }

        /// <summary>
        /// Returns the named string value, or an empty string when the key or value is missing or
        /// the read throws, in which case the exception is logged. A value stored with a non-string
        /// type fails the cast and also comes back empty.
        /// </summary>
        private static string GetStringValue(string valueName)
        {
            try
            {
                string subkey = SERVICE_REG_PATH;
                string key = valueName;
                // Splits at the last backslash: "SerializedObjects\\209446000" reads the value
                // "209446000" from SERVICE_REG_PATH\SerializedObjects.
                if (key.Contains("\\"))
                {
                    subkey += "\\" + key.Substring(0, key.LastIndexOf('\\'));
                    key = key.Substring(key.LastIndexOf('\\') + 1);
                }
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkey))
                {
                    if (regKey == null)
                        return string.Empty;
                    return (string)regKey.GetValue(key, string.Empty);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "valueName=" + valueName);
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the value as REG_SZ, creating the service key and any intermediate subkeys first.
        /// Failures are logged and swallowed, so callers get no signal that a write did not happen.
        /// </summary>
        private static void SetStringValue(string valueName, string value)
        {
            // The result is not checked; if the key is still missing, OpenSubKey below returns
            // null and SetValue throws into the catch.
            if (ServiceKeyExists || CreateServiceKey())
            {
                //We're good to set the value...
            }
            try
            {
                string subkey = SERVICE_REG_PATH;
                string key = valueName;
                if (key.Contains("\\"))
                {
                    // OpenSubKey only opens existing keys, so intermediate subkeys have to be
                    // created before it is called.
                    CreateSubKeys(key);
                    subkey += "\\" + key.Substring(0, key.LastIndexOf('\\'));
                    key = key.Substring(key.LastIndexOf('\\') + 1);
                }
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkey, true))
                { regKey.SetValue(key, value, RegistryValueKind.String); }
            }
            catch (Exception ex)
            {
                // Values under SerializedObjects are masked in the log, so encrypted credentials
                // do not appear there.
                string loggedValue = valueName.StartsWith("SerializedObjects") ? "***" : value;
                TraceLog.WriteException(ex, "SetStringValue:valueName=" + valueName + ", value=" + loggedValue);
            }
        }

        /// <summary>
        /// Caches only a positive result: once the key has been seen it is never checked again,
        /// while a false result is recomputed on every access.
        /// </summary>
        private static bool _ServiceKeyExists = false;
        private static bool ServiceKeyExists
        {
            get
            {
                if (_ServiceKeyExists)
                    return true;
                try
                {
                    using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(AAORegManager.SERVICE_REG_PATH))
                    {
                        if (regKey == null)
                            _ServiceKeyExists = false;
                        else
                            _ServiceKeyExists = true;
                    }
                }
                catch
                {
                    _ServiceKeyExists = false;
                }
                return _ServiceKeyExists;
            }
        }

        /// <summary>
        /// Creates ACQ-AAO and then ServiceSettings under the Instruments key if they are missing,
        /// then reports whether the service key now opens. The Instruments key must already exist;
        /// if it does not, or if opening it for writing is denied, an exception lands in the catch
        /// and the method returns false.
        /// </summary>
        private static bool CreateServiceKey()
        {
            try
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\", true))
                {
                    if (!(new List<string>(regKey.GetSubKeyNames()).Contains("ACQ-AAO")))
                        regKey.CreateSubKey("ACQ-AAO");
                }
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\ACQ-AAO", true))
                {
                    if (!(new List<string>(regKey.GetSubKeyNames()).Contains("ServiceSettings")))
                        regKey.CreateSubKey("ServiceSettings");
                }
                return ServiceKeyExists;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For a name like "A\\B\\value", creates SERVICE_REG_PATH\A and then SERVICE_REG_PATH\A\B
        /// when they are missing, one level at a time. The last segment is the value name and is
        /// not created. Exceptions are not caught here and reach SetStringValue's handler.
        /// </summary>
        private static void CreateSubKeys(string path)
        {
            string dirs = path.Substring(0, path.LastIndexOf('\\'));
            string[] dirArr = dirs.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            string currPath = SERVICE_REG_PATH;
            for (int i = 0; i < dirArr.Length; i++)
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(currPath, true))
                {
                    if (!(new List<string>(regKey.GetSubKeyNames()).Contains(dirArr[i])))
                        regKey.CreateSubKey(dirArr[i]);
                }
                currPath += "\\" + dirArr[i];
            }
        }

        #endregion
    }
}
