/*
 * Reads and writes column manager startup and shutdown parameters, kept per configuration name in
 * the shared settings XML file. I150_SysStartupSettings2 routes each property either to the
 * Automation section under StartupShutdown/<config>/<property> or to the persistent
 * Startup/<config> or Shutdown/<config> area. It offers typed get and store helpers in two forms:
 * one works on a caller's XmlDocument, and the other locks, loads and, for stores, saves the file
 * itself. CMStartupSettingsBase keeps a current and a default parameter object, which the two
 * concrete classes fill in Restore and write back in Store, returning the parameters as XML.
 * Static helpers do typed reads and writes on a registry key, writing the default back when a
 * value is missing.
 */
using System;

using System.Xml;
using System.Xml.Schema;

using Microsoft.Win32;

namespace ElveZa
{
    public abstract class I150_SysStartupSettings2
    {
        #region private members
	/// <summary>
	/// When true, settings go to the Automation section instead of the persistent Startup or
	/// Shutdown area.
	/// </summary>
	private bool isAMT = false;
        /// <summary>
        /// Chooses "Shutdown" over "Startup" for the persistent area; it has no effect when isAMT
        /// is set.
        /// </summary>
        private bool isShutdown = false;

        /// <summary>
        /// Private, so every subclass must pass both flags through the public constructor.
        /// </summary>
        private I150_SysStartupSettings2() {}
        #endregion
        #region constructor
        public I150_SysStartupSettings2(bool _isAMT, bool _isShutdown)
        {
            this.isAMT      = _isAMT;
            this.isShutdown = _isShutdown;
        }
        #endregion
        #region abstract methods
        public abstract void SetDefaults();
        public abstract void SetNanoDefaults();
        public abstract void Set(string xml);
        public abstract string Restore();
        public abstract string Store();
        public abstract string ConfigName { get; }
        #endregion
        #region private methods
        /// <summary>
        /// Builds the location from the encoded ConfigName. With isAMT, it uses section
        /// "Automation", no form, and property "StartupShutdown/&lt;id&gt;/&lt;name&gt;";
        /// otherwise, it uses a persistent setting under "Startup/&lt;id&gt;" or
        /// "Shutdown/&lt;id&gt;". Returns null when nothing is stored, which the typed getters turn
        /// into their default. StoreString uses the same paths, so stored values read back.
        /// </summary>
        private string GetSetting(XmlDocument doc, string propertyName)
        {
            string setting;
            string id = AcquitySettings.ElementName(this.ConfigName);
            if (this.isAMT)
                setting = AcquitySettings.LoadSetting(doc, "Automation", null, string.Format("StartupShutdown/{0}/{1}", id, propertyName));
            else
                setting = AcquitySettings.LoadPersistentSetting(doc, string.Format("{0}/{1}", (this.isShutdown ? "Shutdown" : "Startup"), id), propertyName);
            return setting;
        }
        /// <summary>
        /// Holds the settings lock during the load so it cannot overlap a save done under the same
        /// lock; nothing is saved here.
        /// </summary>
        private string GetSetting(string propertyName)
        {
            string setting = null;
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                setting = GetSetting(settingsDoc, propertyName);
            }
            return setting;
        }
        #endregion
        #region general methods
        /// <summary>
        /// An element that exists but is empty yields "" rather than the default; only a missing
        /// setting falls back.
        /// </summary>
        public string GetString(XmlDocument doc, string propertyName, string defaultValue)
        {
            string v = defaultValue;
            string setting = GetSetting(doc, propertyName);
            if (setting != null)
                v = setting;
            return v;
        }
        public string GetString(string propertyName, string defaultValue)
        {
            string v = defaultValue;
            string setting = GetSetting(propertyName);
            if (setting != null)
                v = setting;
            return v;
        }
        public void StoreString(XmlDocument doc, string propertyName, string propertyValue)
        {
            string configName = AcquitySettings.ElementName(this.ConfigName);

            if (isAMT)
                AcquitySettings.StoreSetting(doc, "Automation", null, string.Format("StartupShutdown/{0}/{1}", configName, propertyName), propertyValue);
            else
                AcquitySettings.StorePersistentSetting(doc, string.Format("{0}/{1}", (this.isShutdown ? "Shutdown" : "Startup"), configName), propertyName, propertyValue);
        }
        /// <summary>
        /// Load, change and save all happen under one lock, so another writer using the lock cannot
        /// save between them and have its change overwritten.
        /// </summary>
        public void StoreString(string propertyName, string propertyValue)
        {
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                StoreString(settingsDoc, propertyName, propertyValue);
                settingsDoc.Save(AcquitySettings.SettingsFilePath);
            }
        }
        /// <summary>
        /// Only the exact text "true" reads as true. "True", "1" or any other stored text reads as
        /// false, not as the default.
        /// </summary>
        public bool GetBoolean(XmlDocument doc, string propertyName, bool defaultValue)
        {
            bool v = defaultValue;
            string setting = GetSetting(doc, propertyName);
            if (setting != null)
                v = (setting == "true");
            return v;
        }
        public bool GetBoolean(string propertyName, bool defaultValue)
        {
            bool v = defaultValue;
            string setting = GetSetting(propertyName);
            if (setting != null)
                v = (setting == "true");
            return v;
        }
        public void StoreBoolean(XmlDocument doc, string propertyName, bool propertyValue)
        {
            this.StoreString(doc, propertyName, propertyValue ? "true" : "false");
        }
        public void StoreBoolean(string propertyName, bool propertyValue)
        {
            StoreString(propertyName, propertyValue ? "true" : "false");
        }
        /// <summary>
        /// Convert.ToInt32 parses with the current culture and throws FormatException for text such
        /// as "1.5", so a bad stored value raises an exception instead of returning the default.
        /// </summary>
        public int GetInt(XmlDocument doc, string propertyName, int defaultValue)
        {
            int v = defaultValue;
            string setting = GetSetting(doc, propertyName);
            if (setting != null)
                v = Convert.ToInt32(setting);
            return v;
        }
        public int GetInt(string propertyName, int defaultValue)
        {
            int v = defaultValue;
            string setting = GetSetting(propertyName);
            if (setting != null)
                v = Convert.ToInt32(setting);
            return v;
        }
        public void StoreInt(XmlDocument doc, string propertyName, int propertyValue)
        {
            this.StoreString(doc, propertyName, propertyValue.ToString());
        }
        public void StoreInt(string propertyName, int propertyValue)
        {
            StoreString(propertyName, propertyValue.ToString());
        }
        /// <summary>
        /// Parsed with the invariant culture, matching StoreFloat, so "40.5" reads the same in any
        /// locale.
        /// </summary>
        public float GetFloat(XmlDocument doc, string propertyName, float defaultValue)
        {
            float v = defaultValue;
            string setting = GetSetting(doc, propertyName);
            if (setting != null)
                v = Convert.ToSingle(setting, System.Globalization.NumberFormatInfo.InvariantInfo);
            return v;
        }
        public float GetFloat(string propertyName, float defaultValue)
        {
            float v = defaultValue;
            string setting = GetSetting(propertyName);
            if (setting != null)
                v = Convert.ToSingle(setting, System.Globalization.NumberFormatInfo.InvariantInfo);
            return v;
        }
        /// <summary>
        /// prec sets the number of digits after the point through the "F" format. For example,
        /// 35.46f with prec 1 is stored as "35.5", and that rounded value is what reads back.
        /// </summary>
        public void StoreFloat(XmlDocument doc, string propertyName, float propertyValue, int prec)
        {
            this.StoreString(doc, propertyName, propertyValue.ToString("F" + prec.ToString(), System.Globalization.NumberFormatInfo.InvariantInfo));
        }
        public void StoreFloat(string propertyName, float propertyValue, int prec)
        {
            StoreString(propertyName, propertyValue.ToString("F" + prec.ToString(), System.Globalization.NumberFormatInfo.InvariantInfo));
        }
        #endregion
        #region Windows Registry support methods
        /// <summary>
        /// Returns the stored string compared to "true". When the value is missing, the default is
        /// written to the key and returned, so the next read finds it. The finally block also runs
        /// when GetValue or the string cast throws, for example on a DWORD value, so the default is
        /// written before the exception leaves the method.
        /// </summary>
        public static bool GetBoolean(RegistryKey key, string name, bool defaultValue)
        {
            bool v = defaultValue;
            string str = null;

            try
            {
                str = (string)key.GetValue(name);
            }
            finally
            {
                if (str == null)
                {
                    SetBoolean(key, name, defaultValue);
                    v = defaultValue;
                }
                else
                    v = (str == "true");
            }
            return v;
        }
        public static void SetBoolean(RegistryKey key, string name, bool sw)
        {
            key.SetValue(name, sw ? "true" : "false");
        }
        /// <summary>
        /// Uses the invariant culture, the same culture GetFloat uses to read the value back.
        /// </summary>
        public static void SetFloat(RegistryKey key, string name, float f)
        {
            key.SetValue(name, f.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
        }
        public static void SetInt(RegistryKey key, string name, int i)
        {
            key.SetValue(name, i.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
        }
        /// <summary>
        /// Uses the same read-or-write-default pattern as GetBoolean, returning the stored string
        /// as is.
        /// </summary>
        public static string GetString(RegistryKey key, string name, string defaultValue)
        {
            string v = defaultValue;
            string str = null;

            try
            {
                str = (string)key.GetValue(name);
            }
            finally
            {
                if (str == null)
                {
                    key.SetValue(name, defaultValue);
                    v = defaultValue;
                }
                else
                    v = str;
            }
            return v;
        }
        public static float GetFloat(RegistryKey key, string name, float defaultValue)
        {
            float v = defaultValue;
            string str = null;

            try
            {
                str = (string)key.GetValue(name);
            }
            finally
            {
                if (str == null)
                {
                    key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                    v = defaultValue;
                }
                else
                    v = Convert.ToSingle(str, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            return v;
        }
        public static int GetInt(RegistryKey key, string name, int defaultValue)
        {
            int v = defaultValue;
            string str = null;

            try
            {
                str = (string)key.GetValue(name);
            }
            finally
            {
                if (str == null)
                {
                    key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                    v = defaultValue;
                }
                else
                    v = Convert.ToInt32(str, System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            return v;
        }
        #endregion
    }

    /// <summary>
    /// Subclasses must assign both parameters and defaults before SetDefaults, Set or ToString
    /// runs, since both start as null.
    /// </summary>
    public abstract class CMStartupSettingsBase : I150_SysStartupSettings2
    {
        #region private members
        protected CMParameters parameters = null;
        protected CMParameters defaults = null;
        private string configName;
        #endregion

        private CMStartupSettingsBase() :
            base(false, false)
        {
        }
        protected CMStartupSettingsBase(bool _isAMT, bool _isShutdown, string _configName) :
            base(_isAMT, _isShutdown)
        {
            this.configName = _configName;
        }

        #region methods inherited from SysStartupSettings
        /// <summary>
        /// Copies the defaults into the current parameters by round-tripping through the defaults'
        /// XML, so each parameter type's Set must accept its own ToString output.
        /// </summary>
        public override void SetDefaults()
        {
            this.parameters.Set(this.defaults.ToString());
        }
        /// <summary>
        /// No separate nano defaults exist here; this behaves exactly like SetDefaults.
        /// </summary>
        public override void SetNanoDefaults()
        {
            this.SetDefaults();
        }
        public override void Set(string xml)
        {
            this.parameters.Set(xml);
        }
        public override string ToString()
        {
            return this.parameters.ToString();
        }
        public override string ConfigName
        {
            get { return this.configName; }
        }
        #endregion
    }

    /// <summary>
    /// Base class for shutdown settings class.
    /// </summary>
    public class CMRemoteShutdownSettings : CMStartupSettingsBase
    {
        #region private members
        /// <summary>
        /// Typed views of the same objects as parameters and defaults, so changes made through
        /// Parameters are what Store writes.
        /// </summary>
        private CMShutdownParameters sp = null;
        private CMShutdownParameters dp = null;
        #endregion

        private CMRemoteShutdownSettings() :
            base(false, false, null)
        {
            this.InitParameters();
        }
        /// <summary>
        /// isShutdown is true, so non-Automation settings go under "Shutdown/&lt;id&gt;".
        /// </summary>
        public CMRemoteShutdownSettings(string _id, bool _isAMT) :
            base(_isAMT, true, _id)
        {
            this.InitParameters();
        }
        /// <summary>
        /// CMShutdownParameters.Set has no catch, so XML lacking either Setting/Value node throws
        /// out of this constructor.
        /// </summary>
        public CMRemoteShutdownSettings(string _id, bool _isAMT, string _xml) :
            base(_isAMT, true, _id)
        {
            this.InitParameters();
            this.Set(_xml);
        }
        /// <summary>
        /// Both objects start from CMShutdownParameters' field defaults, with both flags true.
        /// </summary>
        private void InitParameters()
        {
            this.parameters = new CMShutdownParameters();
            this.sp         = (CMShutdownParameters)this.parameters;

            this.defaults   = new CMShutdownParameters();
            this.dp         = (CMShutdownParameters)this.defaults;
        }
        #region abstract methods inherited from SysStartupSettings
        public CMShutdownParameters Parameters 
        {
            get { return this.sp; }
        }
        public CMShutdownParameters Defaults
        {
            get { return this.dp; }
        }

        /// <summary>
        /// Restores the parameter values from the settings file.
        /// </summary>
        /// <returns>The parameter values in XML format.</returns>
        public override string Restore()
        {
            // Each value falls back to the matching default when the file has none; the file is
            // not saved.
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                this.sp.shutdownTemperatureOff = GetBoolean(settingsDoc, CMShutdownParameters.shutdownTemperatureOffName, this.dp.shutdownTemperatureOff);
                this.sp.shutdownValveBypass = GetBoolean(settingsDoc, CMShutdownParameters.shutdownValveBypassName, this.dp.shutdownValveBypass);
            }
            return this.parameters.ToString();
        }

        /// <summary>
        /// Stores the parameter values in the settings file.
        /// </summary>
        /// <returns>The parameter values in XML format.</returns>
        public override string Store()
        {
            // Both values are written to the loaded document before a single Save, all under the
            // lock.
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                this.StoreBoolean(settingsDoc, CMShutdownParameters.shutdownTemperatureOffName, this.sp.shutdownTemperatureOff);
                this.StoreBoolean(settingsDoc, CMShutdownParameters.shutdownValveBypassName, this.sp.shutdownValveBypass);
                settingsDoc.Save(AcquitySettings.SettingsFilePath);
            }
            return this.parameters.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Startup counterpart: a float temperature and an int valve position, stored with isShutdown
    /// false under "Startup/&lt;id&gt;".
    /// </summary>
    public class CMRemoteStartupSettings : CMStartupSettingsBase
    {
        #region private members
        private CMStartupParameters sp = null;
        private CMStartupParameters dp = null;
        #endregion
        private CMRemoteStartupSettings() :
            base(false, false, null)
        {
            this.InitParameters();
        }
        public CMRemoteStartupSettings(string _id, bool _isAMT) :
            base(_isAMT, false, _id)
        {
            this.InitParameters();
        }
        /// <summary>
        /// CMStartupParameters.Set swallows all exceptions, so bad XML leaves the fields unchanged,
        /// or only the temperature updated if the valve position fails to parse.
        /// </summary>
        public CMRemoteStartupSettings(string _id, bool _isAMT, string _xml) :
            base(_isAMT, false, _id)
        {
            this.InitParameters();
            this.Set(_xml);
        }
        private void InitParameters()
        {
            this.parameters = new CMStartupParameters();
            this.sp = (CMStartupParameters)this.parameters;

            this.defaults = new CMStartupParameters();
            this.dp = (CMStartupParameters)this.defaults;
        }
        #region abstract methods inherited from SysStartupSettings
        public CMStartupParameters Parameters
        {
            get { return this.sp; }
        }
        public CMStartupParameters Defaults
        {
            get { return this.dp; }
        }

        /// <summary>
        /// Restores the parameter values from the settings file.
        /// </summary>
        /// <returns>The parameter values in XML format.</returns>
        public override string Restore()
        {
            // Temperature is parsed with the invariant culture, but the valve position is parsed
            // with the current culture through GetInt.
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                this.sp.temperature = GetFloat(settingsDoc, CMStartupParameters.temperatureName, this.dp.temperature);
                this.sp.valvePosition = GetInt(settingsDoc, CMStartupParameters.valvePositionName, this.dp.valvePosition);
            }
            // Returns XML such as
            // "<Startup><Temperature>35.5</Temperature><ValvePosition>1</ValvePosition></Startup>".
            return sp.ToString();
        }

        /// <summary>
        /// Stores the parameter values in the settings file.
        /// </summary>
        /// <returns>The parameter values in XML format.</returns>
        public override string Store()
        {
            using (new AcquitySettingsLock())
            {
                XmlDocument settingsDoc = new XmlDocument();
                settingsDoc.Load(AcquitySettings.SettingsFilePath);
                // Written with temperaturePrecision digits (1), the same precision ToString uses.
                this.StoreFloat(settingsDoc, CMStartupParameters.temperatureName, this.sp.temperature, CMStartupParameters.temperaturePrecision);
                this.StoreInt(settingsDoc, CMStartupParameters.valvePositionName, this.sp.valvePosition);
                settingsDoc.Save(AcquitySettings.SettingsFilePath);
            }
            return sp.ToString();
        }
        #endregion
    }
}
