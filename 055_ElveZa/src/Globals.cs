using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;
using Crownwood.DotNetMagic;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Global state and helpers shared across the console modules
	/// </summary>
	public class Globals
	{
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        public static ConsoleForm theParentForm = null;
        public static ConsoleForm theSystemForm = null;
        public static IConvertXML convertXML = null;
        public static ElveZa.Remote.IRemote s_IRemote = null;
        public static ElveZa.Remote.IBroker broker = null;
        public static string[] instrumentIDs { get; private set; }
		public static bool bGoHome = false;
		public static string showPageParentNode  = null;
		public static string showPageForm  = null;
        public static bool hasRemoteServer = true;
        public static bool isServiceMode = false;
		/// <summary>
		/// User name string read from the remote context.
		/// </summary>
		private static string user = string.Empty;
		public static string ConsoleArgs
		{
			get { return consoleArgs; }
			private set { consoleArgs = value; }
		}

		/// <summary>
		/// Database name string read from the remote context.
		/// </summary>
		private static string database = string.Empty;
		public static SystemStyle systemStyle = new SystemStyle();
		
		/// <summary>
		/// Synchronization object for the InstrumentFormList list.
		/// </summary>
		private static object instrumentFormsListSync = new object();

		/// <summary>
		/// Contains reference sof all forms and modules loaded
		/// </summary>
		public static System.Collections.SortedList instrumentFormList = null;
		
		/// <summary>
		/// Shares collection of forms with multi panel forms that show forms from different
		/// instrument driver modules 
		/// </summary>
		public static System.Collections.SortedList topFormList = null;

		public static bool stoppedFlow = false;
		public static bool stoppedStartup = false;

		private static bool standAlone = false;
		private static System.Windows.Forms.Form customConfigForm = null;
		private static bool showSolventTrackingForm = false;
		private static bool reconciledRoles = false;
		// Synchronize access to functions guarded with remoteSystemCreated
		private static object syncLock = new object();
		/// <summary>
		/// Used to determine whether RemoteSystem has been assigned.
		/// </summary>
		private static bool remoteSystemCreated = false;
		private static object rolesMonitor = new object();
		private static object wpcRolesMonitor = new object();
		private static string systemConfigXml = "";
        private static System.Xml.Linq.XElement systemConfigXElement = null;
		private static string consoleArgs = "";
        private static Version laceInfrastructureVersion = new Version();
        private static Dictionary<string, IInstrumentBase> cachedRemotes = new Dictionary<string, IInstrumentBase>();

        /// <summary>
        /// Cached remote instrument interfaces keyed by instrument id.
        /// </summary>
        public static IDictionary<string, IInstrumentBase> Remotes
        {
            get { return cachedRemotes; }
        }
        
        public static string SystemConfigXml
        {
            get
            {
                // We'll only get this the first time.  laceInfrastructureVersion is set there too.
                if (String.IsNullOrEmpty(systemConfigXml))
                {                
                    if (s_IRemote != null)
                    {
                        systemConfigXml = s_IRemote.RemoteSystem.SystemConfigXml;
                        systemConfigXElement = System.Xml.Linq.XElement.Parse(systemConfigXml);

                        var attr = systemConfigXElement.Attribute("laceInfrastructureVersion");
                        if (attr != null && attr.Value != null)
                        {
                            laceInfrastructureVersion = new Version(attr.Value.ToString());
                        }
                    }
                }
                return systemConfigXml;
            }
        }

        public static Version LaceInfrastructureVersion
        {
            get
            {
                // This will force a call to be made if we have never called this before.  Less than ideal.
                var config = SystemConfigXml;
                return laceInfrastructureVersion;
            }
        }

        public static string ClientVersion
        {
            get
            {
                string strClientVersion = string.Empty;

                XmlDocument doc = new XmlDocument { XmlResolver = null };
                string version = AcquitySettings.AcquityComponentsFile;

                doc.Load(version);
                XmlNode n = doc.SelectSingleNode("/AcquityComponents/VersionString");
                if (n != null) strClientVersion = n.InnerText;

                return strClientVersion;
            }

        }


        /// <summary>
        /// cache these so we don't have to keep checking because it causes errors
        /// anytime we call something that doesn't exist
        /// </summary>
        private static bool? isServer140 = null;
        private static bool? isServer145 = null;
        private static bool? isServer150 = null;

        public static bool IsServer140
        {
            get
            {
                if (!isServer140.HasValue)
                {
                    try
                    {
                        isServer140 = false;

                        // Call GetAutomationServerById with a null parameter, which with 1.42 throws a NullRefEx
                        // for 1.40, throws a RemotingEx, which implies the GetAutomationServerById doesn't even exist
                        var iremote = (ElveZa.Remote.IBroker2)Broker;
                        iremote.GetAutomationServerById(null);
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        isServer140 = !(s_IRemote is ElveZa.Remote.IRemoteSystem2);
                    }
                    catch (Exception)
                    {
                    }
                }

                return isServer140.Value;
            }
        }

        public static bool IsServer145
        {
            get
            {
                if (!isServer145.HasValue)
                {
                    try
                    {
                        isServer145 = false;

                        // Call GetAutomationServerById with a null parameter, which with 1.42 throws a NullRefEx
                        // for 1.40, throws a RemotingEx, which implies the GetAutomationServerById doesn't even exist
                        // for 1.45, IRemoteSystem2 exists
                        var iremote = (ElveZa.Remote.IBroker2)Broker;
                        iremote.GetAutomationServerById(null);
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        isServer145 = (s_IRemote is ElveZa.Remote.IRemoteSystem2);
                    }
                    catch (Exception)
                    {
                    }
                }

                return isServer145.Value;
            }
        }

        public static bool IsServer150
        {
            get
            {
                if (!isServer150.HasValue)
                {
                    if (IsServer140)
                        isServer150 = false;
                    else
                    {
                        try
                        {
                            isServer150 = true;
                            var threadData = ((ElveZa.Remote.IRemoteAutomation)s_IRemote).Threads;
                        }
                        catch (System.Runtime.Remoting.RemotingException)
                        {
                            isServer150 = false;
                        }
                        catch (Exception)
                        { }
                    }
                }
                return isServer150.Value;
            }
        }

        public static Remote.IInstrumentBase GetRemoteInstrument<T>(string consoleArgs, string instrumentId) where T : CachedRemoteAdapter, Remote.IInstrumentBase, new()
        {
            CreateRemoteSystem(consoleArgs);
            return GetCacheRemoteInstrument<T>(instrumentId);
        }

        /// <summary>
        /// Although we don't use config xml to determine if we are going to use the T, we will always use the 'faster' path.  That is,
        /// create the instrument adapter with the config XML instead of falling back to the old model of going through each remote call
        /// on demand.
        /// </summary>
        /// Equivalent to Remotes[key] - but faster/more efficient 
        private static IInstrumentBase GetCacheRemoteInstrument<T>(string instrumentId) where T : CachedRemoteAdapter, Remote.IInstrumentBase, new()
        {
            IInstrumentBase remoteInstrument = null;
            var vDPBronze = new Version(1, 68);

            if (cachedRemotes.ContainsKey(instrumentId))
            {
                return cachedRemotes[instrumentId];
            }
            else
            {
                var config = ParseInstrumentConfig(instrumentId);

                remoteInstrument = s_IRemote.GetRemoteInterface(instrumentId);

                if (config != null && ShouldCache(config, vDPBronze))
                {
                    var t = new T();

                    t.Initialize(remoteInstrument, config);

                    // This was the simplest way to lock the dictionary on the outside
                    // while still allowing the T to obtain the remotes dictionary lock as needed
                    lock (cachedRemotes)
                    {
                        cachedRemotes[instrumentId] = t;
                    }
                    remoteInstrument = t;
                }
                else
                {
                    lock (cachedRemotes)
                    {
                        // we got here because we are running an old Lace
                        cachedRemotes[instrumentId] = remoteInstrument;
                    }
                }

                return remoteInstrument;

            }
        }

        private static bool ShouldCache(System.Xml.Linq.XElement config, Version vDPBronze)
        {
            var icsVersion = GetICSVersion(config);
            return !IsMassLynxInletEditor() && LaceInfrastructureVersion >= vDPBronze && icsVersion >= vDPBronze;
        }

        private static Version GetICSVersion(System.Xml.Linq.XElement config)
        {
            Version icsVersion;
            var icsVersionElement = (from elem in config.Descendants("IcsVersion") select elem).FirstOrDefault();
            if (icsVersionElement != null)
            {
                icsVersion = new Version(icsVersionElement.Value);
            }
            else
            {
                icsVersion = new Version(0, 0);
            }
            return icsVersion;
        }

        public static double GetFirmwareVersion(string configXml)
        {
            double version = 0.0;
            string value = string.Empty;
            if (!string.IsNullOrEmpty(configXml))
            {
                 XmlDocument xdDoc = new XmlDocument { XmlResolver = null };
                 xdDoc.LoadXml(configXml);
                 XmlNode n = xdDoc.DocumentElement;
                 value = n["FirmwareVersion"].InnerText;
                 value = value.Substring(0, 4);
                 if (double.TryParse(value, out version))
                     return version;
            }
            return version;
        }

        private static bool IsMassLynxInletEditor()
        {
           var pname = System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToLowerInvariant();
           return pname == "inleteditor" || pname =="inlete~1";
        }

        private static System.Xml.Linq.XElement ParseInstrumentConfig(string instrumentId)
        {
            int indexOfPound = instrumentId.IndexOf("#");
            // - SystemConfigXml is required since we don't expose the systemConfigXml;
            var systemConfig = System.Xml.Linq.XElement.Parse(SystemConfigXml);

            if (indexOfPound > 0)
            {
                var config = (from elem in systemConfig.Descendants()
                              where ((elem.Attribute("id") != null) && (elem.Attribute("id").Value.ToString() == instrumentId))
                              select elem).FirstOrDefault();
                return config;
            }
            else
            {
                var config = (from elem in systemConfig.Descendants()
                              where ((elem.Attribute("id") != null) && (elem.Attribute("id").Value.ToString().StartsWith(instrumentId + "#")))
                              select elem).FirstOrDefault();
                return config;
            }
        }

        /// <summary>
        /// Equivalent to GetRemote(instrumentId), but uses CachedRemoteAdapter
        /// </summary>
        public static Remote.IInstrumentBase GetRemoteInstrument<T>(string instrumentId) where T : CachedRemoteAdapter, Remote.IInstrumentBase, new()
        {
            if (s_IRemote == null) throw new InvalidOperationException("The Remote object should have been created. Please investigate this");
            return GetCacheRemoteInstrument<T>(instrumentId);
        }

        /// <summary>
        /// When you need faster performance repeatedly calling a proxy/instrument, this method will augment the original RemoteInterface implementation to
        /// cache remote calls. This caching scenario is wrapped by a call such as Globals.GetRemoteInterface.
        /// 
        /// Assumption: The state of the instrument will not change while the console is running.  That is, its instrument profile remains the same.
        /// For example, the cache will not be valid of the instrument (from its perspecive) changes from not having an optional module to having the optional module.
        /// </summary>
        /// <param name="instrumentId">Instrument id</param>
        public static Remote.IInstrumentBase GetRemote(string instrumentId)
        {
            Remote.IInstrumentBase remoteInstrument = null;
            
            if (cachedRemotes.ContainsKey(instrumentId))
            {
                remoteInstrument = cachedRemotes[instrumentId];
            }
            else
            {
                remoteInstrument = s_IRemote.GetRemoteInterface(instrumentId);
                lock (cachedRemotes)
                {
                    cachedRemotes[instrumentId] = remoteInstrument;
                }
            }
            return remoteInstrument;
        }

        /// <summary>
        /// Stops the cached remote adapters and clears the cache
        /// </summary>
        public static void DisposeInstruments()
        {
            foreach (var kv in cachedRemotes)
            {
                if (kv.Value is CachedRemoteAdapter)
                {
                    (kv.Value as CachedRemoteAdapter).Stop();
                }
            }

            // and lock the outside once
            lock (cachedRemotes)
            {
                cachedRemotes.Clear();
            }
        }

		private static bool DoCheckInstrumentServerVersion(XmlNode n, string[] instrumentTypes)
		{
			bool matches = false;
			string instrumentID = string.Empty;
			if (n != null && n["ID"] != null) instrumentID = n["ID"].InnerText;
			if ( string.IsNullOrEmpty(instrumentID) ) return false;
			if (instrumentTypes != null)
			{
				foreach (string instType in instrumentTypes)
				{
					if ( instType.Contains("#") && instType == instrumentID)
					{
						matches = true;
                        break;
					}
					int indexOfPound = instrumentID.IndexOf('#');
					if (indexOfPound > 0) instrumentID = instrumentID.Substring(0, indexOfPound);
					if ( instType == instrumentID)
					{
						matches = true;
						break;
					}
				}
			}
			else matches = true;
			return matches;
		}

		/// <summary>
		/// Converts a version string into something we can use in
		/// numeric operators.  The max number of segments in the
		/// version 1.4.3.2
		/// </summary>
		/// <param name="version">The version to convert</param>
		/// <param name="numSegments">The number of segments in the version</param>
		/// <returns></returns>
		public static UInt32 VersionStringToInt(string version, int numSegments)
		{
			string[] vSegments = version.Split(new char[] {'.'});
			string[] vFixedSegments = new string[numSegments];

			int index;
			if (vSegments.Length < numSegments)
			{
				for (index=0; index<vSegments.Length; index++) vFixedSegments[index] = vSegments[index];
				for (index=vSegments.Length; index<numSegments; index++) vFixedSegments[index] = "0";
				vSegments = vFixedSegments;
			}
			else if (vSegments.Length > numSegments)
			{
				for (index=0; index<numSegments; index++) vFixedSegments[index] = vSegments[index];
				vSegments = vFixedSegments;
			}

			UInt32 ver = 0;
			UInt32 place = 1;
			for (index = numSegments - 1; index >= 0; index--)
			{
				UInt32 val = 0;
				if ( UInt32.TryParse(vSegments[index], out val) )
                    ver += place * val;
				place *= 1000;
			}
			return ver;
		}

		public static bool IcsMeetsMinimumVersion(string minVersionStr, string instrumentType)
		{
			bool verOk = true;
			uint minVersion = Globals.VersionStringToInt(minVersionStr, 2);
			string systemConfig = s_IRemote.RemoteSystem.SystemConfigXml;
			XmlDocument doc = new XmlDocument { XmlResolver = null };
			doc.LoadXml(systemConfig);
			XmlNodeList instrumentNodes = doc.DocumentElement.ChildNodes;
			foreach (XmlNode n in instrumentNodes)
			{
				string instrumentID = n["ID"].InnerText;
				int index = instrumentID.IndexOf('#');
				if (index > 0 && instrumentType == instrumentID.Substring(0, index) )
				{
					try
					{
						Remote.IInstrumentBase remote = s_IRemote.GetRemoteInterface(instrumentID);
						if (remote != null)
						{
							string instConfig = remote.ConfigurationXml;
							if ( !string.IsNullOrEmpty(instConfig) )
							{
								XmlDocument doc2 = new XmlDocument { XmlResolver = null };
								doc2.LoadXml(instConfig);
								string icsStr = doc2.DocumentElement["IcsVersion"].InnerText;
								uint icsVersion = Globals.VersionStringToInt(icsStr, 2);
								if (icsVersion < minVersion)
								{
									verOk = false;
									break;
								}
							}
						}
					}
					catch (Exception e)
					{
						TraceLog.Write(System.Diagnostics.TraceLevel.Warning, e.Message, "Globals.IcsMeetsMinimumVersion");
					}
				}
			}
			return verOk;
		}

		public static bool SystemMeetsMinimumVersion(string minVersionStr, string[] instrumentTypes)
		{
			bool verOk = true;
			uint minVersion = Globals.VersionStringToInt(minVersionStr, 2);
			string systemConfig = s_IRemote.RemoteSystem.SystemConfigXml;
			XmlDocument doc = new XmlDocument { XmlResolver = null };
			doc.LoadXml(systemConfig);
			XmlNodeList instrumentNodes = doc.DocumentElement.ChildNodes;
			foreach (XmlNode n in instrumentNodes)
			{
				if (DoCheckInstrumentServerVersion(n,instrumentTypes))
				{
					try
					{
						Remote.IInstrumentBase remote = s_IRemote.GetRemoteInterface(n["ID"].InnerText);
						if (remote != null)
						{
							string instConfig = remote.ConfigurationXml;
							if ( !string.IsNullOrEmpty(instConfig) )
							{
								XmlDocument doc2 = new XmlDocument { XmlResolver = null };
								doc2.LoadXml(instConfig);
								string icsStr = doc2.DocumentElement["IcsVersion"].InnerText;
								uint icsVersion = Globals.VersionStringToInt(icsStr, 2);
								if (icsVersion < minVersion)
								{
									verOk = false;
									break;
								}
							}
						}
					}
					catch (Exception e)
					{
						TraceLog.Write(System.Diagnostics.TraceLevel.Warning, e.Message, "Globals.SystemMeetsMinimumVersion");
					}
				}
			}
			return verOk;
		}

		public static void ResetPressureUnits()
		{
			pressureUnits = "";
			pressurePrecision = -1;
			pressureFactor = -1;
		}

		/// <summary>
		/// Localizes a pressure value 
		/// </summary>
		/// <param name="native">Pressure value as an Invariant Culture string in the native pressure units</param>
		/// <returns>String localized to the user's pressure units preference</returns>
		public static string LocalizePressure(string native)
		{
			return LocalizePressure(native, PressurePrecision);
		}

		/// <summary>
		/// Localizes a pressure value using the supplied precision
		/// </summary>
		/// <param name="native">Pressure value as an Invariant Culture string in the native pressure units</param>
		/// <param name="precision">Localized units field width</param>
		/// <returns>String localized to the user's pressure units preference</returns>
		public static string LocalizePressure(string native, int precision)
		{
			double val = Convert.ToDouble(native, System.Globalization.NumberFormatInfo.InvariantInfo) * PressureConversionFactor;
			if (precision <= 0)
				return Convert.ToString((int) val, System.Globalization.NumberFormatInfo.InvariantInfo);
			else
			{
				string format = string.Format("F{0}", precision);
				return val.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo);
			}
		}
		
		/// <summary>
		/// Initialize the user and database fields
		/// </summary>
		private static void ReadContext()
		{
			try
			{
				string contextXml = s_IRemote.RemoteSystem.GetContext();
				if (contextXml != null && contextXml != string.Empty )
				{
					XmlDocument doc = new XmlDocument { XmlResolver = null };
					doc.LoadXml(contextXml);
					XmlNode n = doc.DocumentElement;
					user = n["User"].InnerText;
					database = n["Database"].InnerText;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static string User
		{
			get
			{
				if ( user.Length == 0 )
				{
					ReadContext();
				}
				return user;
			}
		}
		public static string Database
		{
			get
			{
				if (database.Length == 0)
				{
					ReadContext();
				}
				return database;
			}
		}
		public static string PressureUnits
		{
			get
			{
				string kPa = Resources.GetString("Preferences_kPa");
				string bar = Resources.GetString("Preferences_bar");
				string psi = Resources.GetString("Preferences_psi");
				if (pressureUnits.Length == 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
						               "SOFTWARE\\Talrelor\\Instruments\\Locale\\Pressure");
						if (k != null)
						{
							object u = k.GetValue("");
							if (u != null)
								pressureUnits = u.ToString();
							k.Close();
						}
					}
					catch
					{
						pressureUnits = psi;	//Default
					}
					if (pressureUnits != psi && pressureUnits != bar && pressureUnits != kPa)
						pressureUnits = psi;
				}
				return pressureUnits;
			}
			set
			{
				string kPa = Resources.GetString("Preferences_kPa");
				string bar = Resources.GetString("Preferences_bar");
				string psi = Resources.GetString("Preferences_psi");
				if (value == psi || value == bar || value == kPa)
				{
					pressureUnits = "";
					pressurePrecision = -1;
					pressureFactor = -1;
					Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
						"SOFTWARE\\Talrelor\\Instruments\\Locale\\Pressure",true);
					if(k==null)
						return;
					k.SetValue("", value);
					string conversionFactor = "1.0";
					string precisionField = "0";
					string conversionType = "Int";
					if (value == psi)
					{
						conversionFactor = "1.0";
						precisionField = "1";
						conversionType = "Float";
					}
					else if (value == bar)
					{
						conversionFactor = "0.068946";
						precisionField = "1";
						conversionType = "Float";
					}
					else if (value == kPa)
					{
						conversionFactor = "6.8946";
						precisionField = "0";
						conversionType = "Int";
					}
					k.SetValue("Factor",conversionFactor);
					k.SetValue("Precision",precisionField);
					k.SetValue("Type",conversionType);
					k.Close();
				}
			}
		}
		public static double PressureConversionFactor
		{
			get
			{
				if (pressureFactor < 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
						               "SOFTWARE\\Talrelor\\Instruments\\Locale\\Pressure");
						if (k != null)
						{
							string val = "1.0";
							object u = k.GetValue("Factor");
							if (u != null) val = (string)u;
							k.Close();
							pressureFactor = Convert.ToDouble(val, System.Globalization.NumberFormatInfo.InvariantInfo);
						}
					}
					catch
					{
					}
					if (pressureFactor < 0)
						pressureFactor = 1.0;		//Default
				}
				return pressureFactor;
			}
		}
		public static int PressurePrecision
		{
			get
			{
				if (pressurePrecision < 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
						               "SOFTWARE\\Talrelor\\Instruments\\Locale\\Pressure");
						string val = "0";
						if (k != null)
						{
							object u = k.GetValue("Precision");
							if (u != null) val = (string)u;
							k.Close();
						}
						pressurePrecision = Convert.ToInt32(val);
					}
					catch
					{
						pressurePrecision = 0;	//Default
					}
				}
				return pressurePrecision;
			}
		}
		private static string pressureUnits = "";
		private static int pressurePrecision = -1;
		private static double pressureFactor = -1;
		
		/// <summary>
		/// Handles the Return Home option
		/// </summary>
		/// <param name="sender">sender of event</param>
		/// <param name="e">System.EventArgs</param>
		public static void ReturnHome_Click(object sender, EventArgs e)
		{
			bGoHome = true;
		}

		public static void helpContentsMenu_Click(object sender, EventArgs e)
		{
			ElveZa.F1HelpFilter.ShowContextHelp();
		}
		
		public static void aboutMenu_Click(object sender, EventArgs e)
		{
			using (AboutForm aboutdlg = new AboutForm())
			{
				aboutdlg.ShowDialog();
			}
		}

		public static string GetInstrumentConfigName(string instrumentType)
		{
			foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
			{
				if ( remote.Name.StartsWith(instrumentType) ) return remote.Name;
			}
			return null;
		}

		/// <summary>
		/// Check to see if the pump is online
		/// </summary>
		/// <returns>
		/// True if pump is online, False otherwise.
		/// </returns>
		/// Deprecated. Should use individual instruments
		[Obsolete("Should use individual instruments IsOnline")]
		public static bool IsPumpOnline()
		{
			bool online = true;
			string brand = Brand.Get();
			if (brand == "Acquity" || brand == "nanoAcquity")
			{
				foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
				{
					if (remote.Name.StartsWith("ACQ-BSM") || remote.Name.StartsWith("ACQ-QSM"))
						online = remote.IsOnLine;
				}
			}
			return online;
		}
		/// <summary>
		/// Check to see if the pump is exclusive
		/// </summary>
		/// <returns>
		/// True if the pump is exclusive, False otherwise
		/// </returns>
		///	Deprecated, should use indivudal instruments 
		[Obsolete("Should use individual instruments IsExclusive")]
		public static bool IsPumpExclusive()
		{
			bool excl = false;
			string brand = Brand.Get();
			if (brand == "Acquity" || brand == "nanoAcquity")
			{
				foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
				{
					if (remote.Name.StartsWith("ACQ-BSM") || remote.Name.StartsWith("ACQ-QSM")) excl = remote.IsExclusive;
				}
			}
			return excl;
		}

		public static int HowManyPumps
		{
			get
			{
				int numPumps = 0;
				if (Globals.s_IRemote != null)
				{
					Remote.IInstrumentBase[] remotes = Globals.s_IRemote.RemoteInterfaces;
					foreach (ElveZa.Remote.IInstrumentBase remote in remotes)
					{
						if (remote is ElveZa.Remote.IPumpBase2) ++numPumps;
					}
				}
				return numPumps;
			}
		}
		public static int HowManyColumnManagers
		{
			get
			{
				int numColumnManagers = 0;
				if (Globals.s_IRemote != null)
				{
					Remote.IInstrumentBase[] remotes = Globals.s_IRemote.RemoteInterfaces;
					foreach (ElveZa.Remote.IInstrumentBase remote in remotes)
					{
						if (remote is ElveZa.Remote.IColumnManagerBase2) ++numColumnManagers;
					}
				}
				return numColumnManagers;
			}
		}

		public static bool HasSystemFlow
		{
			get
			{
				bool anyFlow = false;

                foreach (var i in cachedRemotes.Values)
                {
                    Remote.IPumpBase2 pump = i as Remote.IPumpBase2;
                    if (pump != null)
                    {
                        if (pump.IsFlowing) return true;
                    }
                }
				return anyFlow;
			}
		}

        /// <summary>
        /// Note:  A console running with Lace before 1.51 may still make more remote calls than needed.
        /// 
        /// Otherwise we're good for consoles running with vDP Bronze.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void SetFlow_click(object sender, EventArgs e)
        {
            try
            {
                if (s_IRemote != null)
                {
                    SetFlowEventArgs sfe = e as SetFlowEventArgs;
                    ToolButtonEventArgs tbe = e as ToolButtonEventArgs;
                    int nPumpToDefault = -1;
                    int nCurrPump = 0;
                    // So here I'm grabbing the remote interfaces from AcquityServer, but I could just
                    // grab the cached remotes collection in Globals which should have been populated
                    // by the main page already which removes the need to go back to the server.               
                    IInstrumentBase[] remotes = s_IRemote.RemoteInterfaces;

                    Hashtable unsortedPosition = new Hashtable();
                    int positionForNoSettings = 999;


                    // Assume all existing instruments are included in the flow control and
                    // are to be ordered based on the tree order.  
                    // I believe the remote call is not necessary, because if these instruments
                    // are being shown in the instrument tree, which is what we assume when we
                    // show forms in the flow panel, we must have already gathered their 
                    // IInstrumentBase data and cached it on the client.  But there is as chance
                    // an instrumnet that showed up in the instrument tree is now gone, and the
                    // assumption we have here is no long valid, or that we have a different set
                    // of instruments in the cached list versus whatever the cache had on the server.
                    // In that case, I don't know whether or not PerformTreeUpdate will capture the
                    // right remote interface data, so I'll stick to the old approach of making a
                    // remote call to capture an accurate set of current remote instruments.
                    foreach(var remote in remotes) 
                    {
                        var remote2 = remote as IInstrumentBase2;
                        if (remote2 != null)
                        {
                            // Find the IFormManager for this instrument
                            IFormManager parentForm = null;
                            foreach(FormKey key in InstrumentFormList.Keys) {
                                if(key.Key == remote.Name) {
                                    parentForm = (IFormManager) InstrumentFormList[key];
                                    break;
                                }
                            }

                            var parentFormEx = parentForm as IFormManagerEx;
                            if (parentFormEx == null || parentFormEx.ShowInConsole)
                            {
                                var setting = new StatusControlPanelSettings(remote.Name);
                                var position = setting.Position;
                                // PositionForNoOrder is 999.  
                                if (position >= 999) position = positionForNoSettings++;
                                unsortedPosition[position] = remote.Name;
                            }
                        }
                    }

                    ArrayList positions = new ArrayList(unsortedPosition.Keys);
                    positions.Sort();       // Need to sorte the keys in ascending order first

                    using (MultiPanelForm mpForm = new MultiPanelForm())
                    {
                        foreach (int position in positions)
                        {
                            string configName = (string)unsortedPosition[position];
                            var remote = s_IRemote.GetRemoteInterface(configName);
                            var remote2 = remote as IInstrumentBase2;
                            if (remote2 != null)
                            {

                                IFormManager parentForm = GetFormManager(remote.Name);
                                if (parentForm != null)
                                {
                                    var fm = parentForm as IFormManager2;
                                    var parentFormEx = parentForm as IFormManagerEx;
                                    if (fm != null && (parentFormEx == null || parentFormEx.ShowInConsole))
                                    {
                                        IParameterControl flow = null;
                                        flow = fm.FlowControl;
                                        if (flow != null)
                                        {
                                            var mlpMan = flow as IParameterMultiForm;
                                            if (mlpMan != null) mlpMan.ParentMultiPanelForm = mpForm;
                                            mpForm.AddPanel(remote2.RoleName, new RoleDelegate(null, flow, remote2));
                                            if (sfe != null && sfe.roleID == remote2.RoleID) nPumpToDefault = nCurrPump;
                                            else if (tbe != null && tbe.ConfigID == remote2.Name) nPumpToDefault = nCurrPump;
                                            nCurrPump++;
                                        }
                                    }
                                }
                            }
                        }

                        if (nPumpToDefault != -1)
                        {
                            mpForm.tabControl.SelectedIndex = nPumpToDefault;
                            var tp = mpForm.tabControl.SelectedTab;
                            var fCtrl = tp.Controls[1] as IParameterControl;
                            if (fCtrl != null && sfe != null) fCtrl.ActiveField = sfe.fieldID;
                        }

                        mpForm.ShowDialog();
                    }
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

		public static void StopFlow_click(object sender, EventArgs e)
		{
			try 
			{
				Remote.IRemoteAutomation iAuto = s_IRemote as Remote.IRemoteAutomation;
				if (s_IRemote != null) 
				{
					if (iAuto!=null) iAuto.AutomationServer.Reset();
					Remote.IInstrumentBase[] nonPolledRemotes = s_IRemote.RemoteInterfaces;

					// More messing around with remote instrument interfaces, which remind us that since we don't cache any
					// remote objects on the client, when we want to do a stop flow on all the remote pumps, we will
					// have to make a remote call to obtain the interfaces; however, if we have only one pump, then
					// we already have the pump interface cached in the Globals.Remotes collection so we just use that.
					// Since this one will only make a remote call to stop flow on the pumps, which requires being able
					// to write into the PollData class inside the Remote.IInstrumentBase returned interface on the remote
					// AcquityServer implementation, we need to have access to the Remote.IInstrumentBase interfaces in the
					// 'cachedRemotes' collection on the server, obtained earlier when the console 'Main.aspx' page was first
					// loaded... and here we encounter a bug after we RTU an instrument module.... the cachedRemotes collection
					// is not updated to include, or update, the list of instruments, only the parentChildPanel in the RemoteServerLevel
					// collection was updated, but what is used in the tree is these cachedRemotes in the AcquityServer's RemoteAdapter.cs.
					if (HowManyPumps > 1)
					{
						Hashtable unsortedPosition = new Hashtable();
						int positionForNoSettings = 999;
						foreach (ElveZa.Remote.IInstrumentBase remote in nonPolledRemotes)
						{
							var remote2 = remote as ElveZa.Remote.IInstrumentBase2; 
							if (remote is ElveZa.Remote.IPumpBase2 && remote2 != null)
							{
								var setting = new StatusControlPanelSettings(remote2.Name); 
								var position = setting.Position;
								// PositionForNoOrder is 999.  
								if (position >= 999) position = positionForNoSettings++;
								unsortedPosition[position] = new RoleDelegate(null, null, remote2);
							}
						}
						ArrayList positions = new ArrayList(unsortedPosition.Keys);
						positions.Sort();		// Need to sorte the keys in ascending order first
						Hashtable positionedPumps = new Hashtable();
						int index = 0;
						foreach (int position in positions)
						{
							var rd = unsortedPosition[position] as RoleDelegate;
							if ( rd != null ) positionedPumps.Add(index++, rd);
						}
						using (MultiSelectForm multiSelectForm = new MultiSelectForm(positionedPumps))
						{
							multiSelectForm.Caption = Resources.GetString("StopFlow_Caption");
							multiSelectForm.Prompt = Resources.GetString("StopFlow_Prompt");
							ArrayList selectList = multiSelectForm.CheckBoxes;
							bool showStopDialog = selectList.Count>1 && Brand.Get()=="nanoAcquity" || selectList.Count > 3;
							foreach (ConsoleCheckBox chk in selectList)
							{
								RoleDelegate rd = (RoleDelegate)chk.Tag;
								var p = rd.remote as ElveZa.Remote.IPumpBase2;
								if ( p != null )
								{
									chk.Checked = p.IsFlowing;
									if (chk.Checked)
									{
										if (!showStopDialog) p.StopFlow();
									}
									else
										chk.Enabled = false;
								}
							}
							if (showStopDialog && multiSelectForm.ShowDialog() == DialogResult.OK)
							{
								foreach (ElveZa.Remote.IInstrumentBase2 pump in multiSelectForm.SelectedItems)
								{
									var p = pump as ElveZa.Remote.IPumpBase2;
									if (p != null) p.StopFlow();
								}
							}
						}
					}
					else
					{
						foreach (ElveZa.Remote.IInstrumentBase instRemote in nonPolledRemotes)
						{
							try
							{
								instRemote.DoCommand("<StopPump></StopPump>");
							}
							catch (Exception ex)
							{
								TraceLog.Write(System.Diagnostics.TraceLevel.Warning, ex.Message, "Globals");
							}
						}
					}
				}
				if(iAuto!=null) System.Threading.Thread.Sleep(3000);
				stoppedFlow = true;
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static MenuControl CreateMenu()
		{
			MenuControl menu = new MenuControl();
			menu.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			menu.BackColor	= ConsoleStyles.GetColor(BackgroundStyleType.Content);
			menu.TextColor = System.Drawing.Color.Navy;
			menu.SelectedBackColor = menu.BackColor;
			menu.SelectedTextColor = menu.TextColor;
			menu.HighlightBackColor = menu.BackColor;
			menu.HighlightTextColor = menu.TextColor;
			return menu;
		}

		public static void AddHelpMenu(MenuControl menu)
		{
				string keylearnerMenu = string.Format(Resources.GetString("AcquityHelpMenuItem"), systemStyle.AppName);
				string aboutMenu = String.Format(Resources.GetString("AboutAcquityMenuItem"), systemStyle.AppName);
				MenuCommand help;
				help = new MenuCommand(Resources.GetString("HelpMenu"));
				menu.MenuCommands.Add(help);
				help.MenuCommands.AddRange(
					new MenuCommand[]
						{
						   new MenuCommand(keylearnerMenu, Shortcut.F1, new System.EventHandler(helpContentsMenu_Click)),
						   new MenuCommand(aboutMenu, new System.EventHandler(aboutMenu_Click))
						}
					  );
		}

		public static void OnMenuService(object sender, System.EventArgs e)
		{
			using (ServicePassword servicePassword = new ServicePassword())
			{
				if (servicePassword.ShowDialog() == DialogResult.OK)
					isServiceMode = !isServiceMode;
			}
		}

		public static void OnComprehensiveStatus(object sender, System.EventArgs e)
		{
            using (InsightData data = new InsightData())
            {
                data.SetNonInsightMode();
                data.ShowDialog();
            }
		}
		
		public static void AddServiceMenuItems(MenuCommand troubleshoot)
		{
			MenuCommand serviceMode;
			MenuCommand profileCollect;
			MenuCommand connectInsight;
			troubleshoot.MenuCommands.AddRange(new MenuCommand[]{
				serviceMode = new MenuCommand(Resources.GetString("ServiceModeMenuItem"), new System.EventHandler(OnMenuService)),
                profileCollect = new MenuCommand(Resources.GetString("ServiceProfileMenuItem"), new System.EventHandler(OnComprehensiveStatus)),
                connectInsight = new MenuCommand(Resources.GetString("InsightMenuItem"), new System.EventHandler(OnConnectionsInsight))
			});

			serviceMode.Update += new System.EventHandler(TroubleshootService_Update);
            connectInsight.Update += new System.EventHandler(ConnectionsInsight_Update);
        }
		

		public static void TroubleshootService_Update(object sender, System.EventArgs e)
		{
			MenuCommand m = sender as MenuCommand;
			m.Checked = isServiceMode;
		}

        private static string InsightName
        {
            get 
            {
                return "ConnectionsINSIGHT";
            }
        }
        private static string InsightPath
        {
            get
            {
                // InsightName is the same as the process name. Use this to get the path to Insight
                System.Reflection.Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
                string path = System.IO.Path.GetDirectoryName(ass.Location);
                int index = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                string basePath = path.Substring(0, index);

                // Add name since insight doesn't match appname
                return string.Format("{0}\\Connections INSIGHT\\Bin\\{1}.exe", basePath, InsightName);
            }
        }

        public static void OnConnectionsInsight(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(InsightName);
            if (processes.Length > 0)
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Connections INSIGHT", true);
                if (key == null) return;
                key.SetValue("RequestOpen", true);
                key.Close();
            }
            else
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(InsightPath);
                process.Start();
            }
        }

		public static void OnMenuUpdateService(object sender, System.EventArgs e)
		{
			MenuCommand m = sender as MenuCommand;
			m.Checked = isServiceMode;
		}
		public static void ConnectionsInsight_Update(object sender, System.EventArgs e)
		{
			MenuCommand m = sender as MenuCommand;
			//get installed info and handle accordingly
			if(!System.IO.File.Exists(InsightPath))
				m.Enabled = false;
			else
				m.Enabled = true;

		}
		
		public static TreeNode FindNode(TreeNodeCollection nodes, string path, out TreeNodeCollection parent)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.FullPath ==path)
				{
					parent = nodes;
					return node;
				}
				else
				{
					TreeNode n = FindNode(node.Nodes,path, out parent);
					if(n != null)
						return n;
				}
			}
			parent = null;
			return null;
		}

		/// <summary>
		///	Expose remote in to global variables for use accross all modules
		/// </summary>
		public static ElveZa.Remote.IRemote Remote
		{
			get { return s_IRemote; }
			set { s_IRemote = value; }
		}

		/// <summary>
		///	<c>CreateRemoteSystem</c> establishes a RemoteSystem proxy and remoting infrastructure
		/// </summary>
		public static void CreateRemoteSystem(string consoleArgs)
		{
			lock(syncLock)
			{
				if (!remoteSystemCreated)
				{
					TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
						"Glocals CreateRemoteSystem START",
						new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().DeclaringType.Name);

					if (String.IsNullOrEmpty(Globals.consoleArgs))
					{
						Globals.consoleArgs = consoleArgs;
					}

					if (s_IRemote == null)
					{
						Connection conn = new Connection();
						s_IRemote = conn.CreateRemoteSystem(Globals.consoleArgs);
					}

					remoteSystemCreated = true;
					TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
						"Glocals CreateRemoteSystem END",
						new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().DeclaringType.Name);
				}
			}
		}

		/// <summary>
		/// Expose broker in to global variables for use accross all modules
		/// </summary>
		/// <value></value>
		public static ElveZa.Remote.IBroker Broker
		{
			get { return broker; }
			set { broker = value; }
		}

		public static bool Simulation
		{
			get
			{
				Microsoft.Win32.RegistryKey registryKey;
				registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments");
				string s = (string) registryKey.GetValue("Simulate");
				if ( s != null )
				{
					int iSim = System.Convert.ToInt32(s);
					return iSim > 0;
				}
				else return false;
			}
		}

		public static bool ShowInstrumentDialog(string inst, string formName)
		{
			string outputXml;
			return ShowInstrumentDialog(inst, formName, null, out outputXml);
		}

		public static void SetStatusBarText(string msg)
		{
			IParentForm pf = theParentForm as IParentForm;
			if(pf != null)
                pf.SetStatusBarText(msg);
		}

		public static bool ShowInstrumentDialog(string inst, string formName, string inputXml, out string outputXml)
		{
			bool showDialog = false;
			outputXml = null;
			for (int i = 0; i < InstrumentFormList.Keys.Count; i++)
			{
				FormKey ik = InstrumentFormList.GetKey(i) as FormKey;
				if (ik.Key.StartsWith(inst))
				{
					IFormManager fm = InstrumentFormList.GetByIndex(i) as IFormManager;
					IStatusControl sc = fm.StatusControl as IStatusControl;
					sc.ShowInstDialog(formName, inputXml, out outputXml);
					showDialog = true;
				}
			}
			return showDialog;
		}

		public static System.Collections.SortedList InstrumentFormList
		{
			get
			{
				if(instrumentFormList == null)
					LoadInstrumentFormsFromXml();
				return instrumentFormList;
			}
		}

		public static System.Collections.SortedList TopFormList
		{
			get { return topFormList; }
			set 
			{ 
				topFormList = value;
			}
		}

		/// <summary>
		/// Uses installed version information to control which UI is loaded.
		/// This used to be a configuration XML file.  That's fine - it's not
		/// supported yet.  The intention is to move this into the remote system
		/// eventually.
		/// </summary>
		/// <param name="instrumentType">Type of instrument</param>
		/// <returns>IFormManager if found</returns>
		public static IFormManager GetFormManager(string instrumentType)
		{
			if(instrumentFormList == null) LoadInstrumentFormsFromXml();
			for (int i = 0; i < instrumentFormList.Keys.Count; i++)
			{
				FormKey ik = instrumentFormList.GetKey(i) as FormKey;
				if (ik != null && ik.Key.StartsWith(instrumentType))
				{
					return instrumentFormList.GetByIndex(i) as IFormManager;
				}
			}
			return null;
		}

		public static bool SystemSupportsAMT()
		{
            return SystemSupportsAMT(null);
		}

        public static bool SystemSupportsAMT(Remote.IRemote iRemote)
        {
            string reason = String.Empty;

            return SystemSupportsAMT(iRemote, out reason);
        }

        public static bool SystemSupportsAMT(out string reason)
        {
            return SystemSupportsAMT(null, out reason);
        }

        private static object lockObj = new object();

        public static bool SystemSupportsAMT( Remote.IRemote iRemote, out string reason)
		{
            lock (lockObj)
            {
                if (iRemote == null)
                    iRemote = Globals.Remote;               // Assume have remote system at this point
                int countCM = 0;
                int countBSM = 0;
                int countQSM = 0;
                Remote.IInstrumentBase iCM = null;
                reason = String.Empty;

                bool versionOk = false;
                string version = ClientVersion;

                string[] arrVersion = version.Split(new char[] { '.' });
                if (arrVersion.Length >= 2)
                {
                    version = String.Format("{0}.{1}", arrVersion[0], arrVersion[1]);
                    if (IsServer140 && version == "1.40") versionOk = true;
                    else if (IsServer145 && version == "1.45") versionOk = true;
                    else if (IsServer150 && version == "1.51") versionOk = true;
                    else
                    {
                        var sd = iRemote as Remote.IServerDiagnostics;
                        if (sd != null)
                        {
                            arrVersion = sd.ServerVersion.Split(new char[] { '.' });
                            if (arrVersion.Length >= 2)
                            {
                                string serverVersion = String.Format("{0}.{1}", arrVersion[0], arrVersion[1]);
                                if (version == serverVersion) versionOk = true;
                            }
                        }
                    }
                }
                if (!versionOk)
                {
                    reason = Resources.GetString("NotAMTSystem_ServerVersion");
                    return false;
                }

                foreach (Remote.IInstrumentBase i in iRemote.RemoteInterfaces)
                {
                    if (i.Name.StartsWith("ACQ-QSM")) { countQSM++; }
                    else if (i.Name.StartsWith("ACQ-BSM")) { countBSM++; }
                    else if (i.Name.StartsWith("ACQ-CM")) { countCM++; iCM = i; }
                }
                if (countQSM == 0 && countBSM == 0)
                {
                    reason = Resources.GetString("NotAMTSystem_NoBSMorQSM");
                    return false;
                }
                if (countQSM > 1 || countBSM > 1 || countCM > 1)
                {
                    reason = Resources.GetString("NotAMTSystem_Multiples");
                    return false;
                }
                if (iCM != null)
                {
                    string iCMConfig = iCM.ConfigurationXml;
                    if (!String.IsNullOrEmpty(iCMConfig))
                    {
                        XmlDocument doc = new XmlDocument { XmlResolver = null };
                        doc.LoadXml(iCMConfig);
                        XmlNode n = doc.DocumentElement;
                        bool isAdvanced = n["IsAdvancedModeEnabled"].InnerText == "true";
                        if (isAdvanced)
                        {
                            reason = Resources.GetString("NotAMTSystem_AdvancedMode");
                            return false;
                        }
                    }
                }

                // Valid configurations: QSM or BSM alone, or either one with CM
                byte bQSM = (byte)((countQSM == 1) ? 0x1 : 0x0);
                byte bBSM = (byte)((countBSM == 1) ? 0x2 : 0x0);
                byte bCM = (byte)((countCM == 1) ? 0x4 : 0x0);
                byte bCode = (byte)(bCM | bBSM | bQSM);
                switch (bCode)
                {
                    case 0x1: // QSM only
                    case 0x2: // BSM only
                    case 0x4: // CM only
                    case 0x5: // QSM and CM
                    case 0x6: // BSM and CM
                        return true;
                    default:
                        reason = Resources.GetString("NotAMTSystem_UnsupportedCombo");
                        return false;
                }
            }
        }

        public static bool IsAMTSupported
		{
			get
			{
				bool ret = false;
				using (var instruments = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments"))
				{
					ret = (instruments.GetValue("AMT") != null);
				}
				return ret;
			}
		}

        public static bool IsAMTSupportedAndLicensed
        {
            get
            {
                Remote.IRemoteAutomation iRemoteAutomation = Remote as Remote.IRemoteAutomation;
                Remote.IAutomationServer autoServer = (iRemoteAutomation == null) ? null : iRemoteAutomation.AutomationServer;
                

                return autoServer != null && IsAMTSupported && autoServer.Licensed;
            }
        }

		private static void LoadInstrumentNode(XmlNode instNode, XmlDocument instrumentConfigDoc,
		                                       Dictionary<string,int> TypeList,
		                                       string moduleNameSuffix)
		{
			var mt = new System.Diagnostics.StackTrace();
				string callingMethod = mt.GetFrame(1).GetMethod().DeclaringType.Name;
				var sw = new Stopwatch();
				sw.Start();
				TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
				               String.Format("Globals ReconcileRoles LoadInstrumentNode START: {0} sec", sw.ElapsedMilliseconds/1000.0),
				               callingMethod);
			if (instNode == null || instNode["ID"] == null) return;

			string instrumentFullId = instNode["ID"].InnerText;
			string instrumentID = instrumentFullId;
			int indexOfPound = instrumentFullId.IndexOf("#");
			string instrumentType;
			if (indexOfPound > 0)
				instrumentType = instrumentFullId.Remove(indexOfPound, instrumentFullId.Length - indexOfPound);
			else
				instrumentType = instrumentFullId;

			string[] forms = null;
			int numChildModules = -1;
			bool? hasCustomConfigCheck = null;
			bool? isDataSystemCheck = null;
			do
			{
				string topFormPath = "/AcquityComponents/InstrumentConfig/" + instrumentType;
				try
                {
					XmlNode topFormNode = instrumentConfigDoc.SelectSingleNode(topFormPath);
					if (topFormNode == null)
						break;
				}
                catch (Exception) { continue; }

                bool updateExistingInstance = false;
                IFormManager parentForm = null;
                try
                {

                    string modulePath =   "/AcquityComponents/InstrumentConfig/" + instrumentType + "/Client/Module";
				    string formPath =     "/AcquityComponents/InstrumentConfig/" + instrumentType + "/Client/FormManager";
              		string sortOrder =    "/AcquityComponents/InstrumentConfig/" + instrumentType + "/Client/TreeOrder";
              		string version =      "/AcquityComponents/InstrumentConfig/" + instrumentType + "/Client/Version";
              		string token =        "/AcquityComponents/InstrumentConfig/" + instrumentType + "/Client/PublicKeyToken";
				    string module = instrumentConfigDoc.SelectSingleNode(modulePath).InnerText;
                    string formMgr = instrumentConfigDoc.SelectSingleNode(formPath).InnerText;
				    string order = instrumentConfigDoc.SelectSingleNode(sortOrder).InnerText;
				    string ver = instrumentConfigDoc.SelectSingleNode(version).InnerText;
				    string toke = instrumentConfigDoc.SelectSingleNode(token).InnerText;
                    string currentFormMgr = null;
                    
                    if (IsAMTSupported)
                    {
                        string[] vSegments = ver.Split(new char[] { '.' });
                        if (vSegments.Length > 1)
                        {
                            float verNum = Convert.ToSingle(vSegments[0]) + Convert.ToSingle(vSegments[1]) / 100;
                            if (verNum >= 1.5)
                            {
                                // The form field name may already include the string, in which case, we shouldn't add it again
                                if (formMgr.IndexOf("AMT") < 0)
                                    currentFormMgr = formMgr + "AMT";
                            }
                        }
                    }

                    // If no order number is explicitly configured in the system structure, then the module entry does not have an TreeOrder field.
                    // This will cause the next line to fail (due to the null reference), but the front end loop will simply create a list of
                    // unsorted nodes in the tree after the zeroth list is created, and then all the unsorted nodes will then follow.
                    int position = Convert.ToInt32(order);
                    Assembly assembly = null;

                    if (module == "ACQUITYConsole")
                        assembly = Assembly.GetExecutingAssembly();
                    else 
                    {
                        if (!string.IsNullOrEmpty(moduleNameSuffix))
                        {
                            string moduleName = module + moduleNameSuffix;  // try for the LAce version specific version

                            // Work around some assembly load inconsistencies between 1.44 and 1.45 because of the IRemote interface namespace version
                            // ie the II900MS.IRemote.dll named in V1.0 style will have a version of 1.45 (due to binary backward compatibility in 1.45
                            // WI900MS.IRemote.dll assembly v1.0 does not exist in Lace Infrastructure 1.45
                            try
                            {
                                if (moduleName.Contains("Console") || module.EndsWith("Detector"))
                                {
                                    // Our modules always have version 1.00
                                    string iRemotename = "";
                                    if (moduleName.Contains("Console"))
                                        iRemotename = moduleName.Replace("Console", "IRemote");
                                    else
                                    {
                                        // Strip off AMT here                                                
                                        iRemotename = module.Substring(0, module.Length - 8);
                                        iRemotename = iRemotename.Insert(iRemotename.LastIndexOf('.') + 1, "IRemote");
                                        iRemotename += moduleNameSuffix;
                                    }
                                    Assembly iAssembly = Assembly.Load(iRemotename + ", Version=" + ver + ", Culture=neutral, PublicKeyToken=" + toke);
                                }
                                else
                                {
                                    // For XP vs Vista, some files may own the in use of their parent directories, significantly our Client32 directory while our console is running.
                                    // Therefore, use 'Load' rather than LoadFrom.
                                    // LoadFrom causes files (dlls by our instrument drivers) to not allow renaming the parent directory they exist in.
                                    try
                                    {
                                        assembly = Assembly.Load(moduleName + ", Version=" + ver + ", Culture=neutral, PublicKeyToken=" + toke);
                                    }
                                    catch (Exception)
                                    {
                                        assembly = null;
                                    }
                                }
                            }

                            catch (Exception)
                            {
                                try
                                {
                                    assembly = Assembly.Load(moduleName + ", Version=" + ver + ", Culture=neutral, PublicKeyToken=" + toke);
                                }
                                catch (Exception)
                                {
                                    assembly = null;
                                }
                            }
                        }
                    }
                    if (assembly == null)
                    {
                        try
                        {
                            //  The keys we use assume that we are a strongly typed (Talrelor version 1.0) library
                            assembly = Assembly.Load(module + ", Version=" + ver + ", Culture=neutral, PublicKeyToken=" + toke);
                        }
                        catch (Exception ex)
                        {
                            assembly = null;
                            TraceLog.WriteException(ex, "Globals.LoadInstrumentFormsFromXml Error in Assembly Load for " + instNode.Name);
                        }
                    }
                    if (assembly != null)
                    {
						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
						               String.Format("Globals ReconcileRoles LoadInstrumentNode Create Instrument Object START: {0} sec", sw.ElapsedMilliseconds/1000.0),
						               callingMethod);
                        // Get an instance of the Module ParentForm class.
                        // Singleton or not is up to the implementation of the module ParentForm class.

                        Type configType = null;
                        //Load the AMT if it exists, otherwise load the non AMT if exists.
                        if (currentFormMgr != null)
                            configType = assembly.GetType(currentFormMgr);
                        if (configType == null)
                            configType = assembly.GetType(formMgr);

						IFormManagerEx parentFormEx = null;
						object o = Activator.CreateInstance(configType);
						parentForm = (IFormManager)o;
						IParentForm theForm = theParentForm as IParentForm;
						EventHandler systemHandler =
							theForm == null ? null : new EventHandler(theForm.ShowSystem);
						EventHandler showPageHandler =
							theForm == null ? null : new EventHandler(theForm.ShowPage);
						parentForm.Initialize(instrumentID, theParentForm,
						                      systemHandler, showPageHandler);
						parentFormEx = parentForm as IFormManagerEx;

						if (parentForm.Instrument != null)
							parentForm.Instrument.Rank = position;

						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
					               String.Format("Globals ReconcileRoles LoadInstrumentNode Create Instrument Object END: {0} sec", sw.ElapsedMilliseconds/1000.0),
					               callingMethod);

						if (hasCustomConfigCheck==null)
						{
							hasCustomConfigCheck = HasCustomConfigForm();
						}


						if (isDataSystemCheck==null)
						{
							isDataSystemCheck = IsNonTalrelorDataSystem;
						}

						// NOTE: Without a FormManagerEx class the node is always added; with a custom system
						// config form on a non-Talrelor data system the node is added as well.
						if ((hasCustomConfigCheck == true && isDataSystemCheck == true)
							|| parentFormEx == null || parentFormEx.ShowInConsole)
						{
							FormKey key = new FormKey(position, instrumentID);
							FormKey keyFound = key.FindIn(instrumentFormList, true);
							if (keyFound == null)
							{
								if (TypeList.ContainsKey(instrumentType))
								{
                                    
                                    int num = TypeList[instrumentType];
                                    if (num == 1)
                                    {
                                        foreach (FormKey initialKey in instrumentFormList.Keys)
                                        {
                                            if (instrumentType == initialKey.InstrumentType && initialKey.RoleIndex == null)
                                            {
                                                initialKey.RoleIndex = 0;
                                                break;
                                            }
                                        }
                                    }
                                    key.RoleIndex = num++;
                                    instrumentFormList[key] = o;
                                    TypeList[instrumentType] = num;
                                    updateExistingInstance = true;
                                    parentForm.UseLongName = true;
                                }
								else
								{
									instrumentFormList[key] = o;
									TypeList.Add(instrumentType, 1);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "ParentForm.LoadInstrumentFormsFromXml Error Processing " + instNode.Name);
				}
				if (forms == null && !updateExistingInstance && parentForm != null)
				{
					forms = parentForm.AdditionalForms;
					if (forms != null)
						numChildModules = forms.Length;
				}
				if (forms != null && numChildModules > 0)
				{
					instrumentType = forms[numChildModules - 1];
					instrumentID = instrumentType + "@" + instrumentFullId;
					numChildModules--;
				}
				else
				{
					numChildModules = -1;
					forms = null;
				}
			} while (forms != null && numChildModules >= 0);
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
				               String.Format("Globals ReconcileRoles LoadInstrumentNode END: {0} sec", sw.ElapsedMilliseconds/1000.0),
				               callingMethod);
		}

		private static string ModuleNameSuffix(string inst)
		{
			var mt = new System.Diagnostics.StackTrace();
			string callingMethod = mt.GetFrame(1).GetMethod().DeclaringType.Name;
			var sw = new Stopwatch();
			sw.Start();
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
			               String.Format("Globals ReconcileRoles ModuleNameSuffix START: {0} sec", sw.ElapsedMilliseconds/1000.0),
			               callingMethod);
            string mod = string.Empty;
            try
            {
                // This is to deal with the workaround WPC#1234 config tree update in Globals 
                // that creates a dummy instrument in lace consoles 1.44 and earlier.
                // SAIL depends on this dummy instrument entry, though, so we can't remove it yet
                if (inst.CompareTo("WPC#1234") != 0)
                {
                    // GetInstrumentConfig uses the cached system config when the Lace version
                    // allows it instead of making remote calls.
                    var icfg = GetInstrumentConfig(inst);
                    XmlDocument icd = new XmlDocument { XmlResolver = null };
                    if (!string.IsNullOrEmpty(icfg))
                    {
                        icd.LoadXml(icfg);

                        XmlNode nd = icd.SelectSingleNode("//IcsVersion");
                        if (nd != null)
                        {
                            string v = nd.InnerText;

                            string[] vSegments = v.Split(new char[] { '.' });
                            if (vSegments.Length >= 2) mod = vSegments[0] + vSegments[1];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "ModuleNameSuffix");
                return string.Empty;
            }

			sw.Stop();
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
			               String.Format("Globals ReconcileRoles ModuleNameSuffix END: {0} sec", sw.ElapsedMilliseconds/1000.0),
			               callingMethod);
            return mod;
		}

        /// <summary>
        /// This helper method exists to shore up the fact that the GetConfigurationXml will
        /// make a remote call when using older Lace versions
        /// </summary>
        /// <returns></returns>
        public static string GetInstrumentConfig(string instrumentId)
        {
            string icsConfig = string.Empty;

            if (laceInfrastructureVersion >= new Version(1, 68))
            {
                icsConfig = ParseInstrumentConfig(instrumentId).ToString();
            }
            else
            {
                icsConfig = (Remote.GetRemoteInterface(instrumentId)).ConfigurationXml;
            }

            return icsConfig;
        }

        private static void LoadInstrumentFormsFromXml()
        {
            Dictionary<string, int> TypeList = new Dictionary<string, int>();
            try
            {

                FormKeyCompare compare = new FormKeyCompare();
                if (String.IsNullOrEmpty(SystemConfigXml))
                {
                    instrumentFormList = new System.Collections.SortedList(compare, 0);
                    Brand.Set("Acquity");
                    return;
                }

                var systemConfigDoc = new XmlDocument { XmlResolver = null };
                systemConfigDoc.LoadXml(SystemConfigXml);
                // Delay-load overall system config into XML document from remote call
                // The instrument config still needs to be loaded from the remote interface
                var xmlNodeList = systemConfigDoc.DocumentElement.ChildNodes;
                instrumentFormList = new System.Collections.SortedList(compare, xmlNodeList.Count);

                var instrumentConfigDoc = new XmlDocument { XmlResolver = null };
                string filePath = AcquitySettings.AcquityComponentsFile;

                instrumentConfigDoc.Load(filePath);

                AcquityCommandLineParameters parameters = default(AcquityCommandLineParameters);
                AcquityCommandLineParser.ParseCommandLine(System.Environment.GetCommandLineArgs(),
                                                          ref parameters);
                lock (instrumentFormsListSync)
                {
                    if (parameters.Instruments != null && parameters.Instruments.Count > 0)
                    {
                        foreach (string inst in parameters.Instruments)
                        {
                            string path = String.Format("//Instrument[ID='{0}']", inst);
                            var subNodeList = systemConfigDoc.DocumentElement.SelectSingleNode(path);
                            LoadInstrumentNode(subNodeList, instrumentConfigDoc, TypeList, ModuleNameSuffix(inst));
                        } 
                    }
                    else
                    {
                        foreach (XmlNode instNode in xmlNodeList)
                        {
                            string _instrumentFullId = instNode["ID"].InnerText;
                            LoadInstrumentNode(instNode, instrumentConfigDoc, TypeList, 
                                               ModuleNameSuffix(_instrumentFullId));
                        }
                    }
                }
                int role;
                string key;
                IFormManager f = null;
                // fixup the remaining nodes that did not have _X role descriptors
                for (int i = 0; i < instrumentFormList.Keys.Count; i++)
                {
                    f = (IFormManager)instrumentFormList.GetByIndex(i);
                    if (f.Instrument != null)
                    {
                        key = f.Instrument.InstrumentType;
                        role = TypeList[key];
                        if (role > 1) f.UseLongName = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, ex.Message, "ParentForm.LoadFormsFromXml");
            }
        }

        /// <summary>
		/// Launch AcquityServer after SA module is installed
		/// </summary>
		public static bool LaunchServer()
		{
			string path = "";
			try
			{
				path = AcquitySettings.BinDirectory + "\\AcquityServer.exe";
				if (AcquitySettings.IsDevelopmentEnvironment)
					path = AcquitySettings.DevelopmentAcquityServer;
				System.Diagnostics.Process process = System.Diagnostics.Process.Start(path);
				return true;
			}
			catch (Exception exc)
			{
				TraceLog.Write(System.Diagnostics.TraceLevel.Warning, exc.Message, "Globals");
			}
			return false;
		}

		public static bool MassLynxIsRunning()
		{
			//Cannot check "InletKernel" because there is a timing issue.
			//When launching the console, the process doesn't exist, so we default to not running
			//If we check "InletKernelAssembler", it does not exist when running DP, so use both names
			System.Collections.Generic.List<System.Diagnostics.Process> kp = new System.Collections.Generic.List<System.Diagnostics.Process>();
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("InletKernel"));
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("InletK~1"));
            return kp.Count > 0;
        }

        public static bool EmpowerIsRunning()
        {
            System.Collections.Generic.List<System.Diagnostics.Process> kp = new System.Collections.Generic.List<System.Diagnostics.Process>();
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("InstrumentServer"));
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("Instru~1"));
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("Empower"));
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("MsgCenter"));
            kp.AddRange(System.Diagnostics.Process.GetProcessesByName("MsgCen~1"));
            return kp.Count > 0;
        }

		public static bool IsNonTalrelorDataSystem
		{
			get { return standAlone || (!MassLynxIsRunning() && !EmpowerIsRunning()); }
			set { standAlone = value; }
		}

		/// <summary>
		/// "Stand alone" sample list is a Stand Alone console with the sample list execptionally enabled,
		///  dependent on the proper key being selected
		/// </summary>
		public static bool ShowSampleList
		{
			get 
			{
				ElveZa.AcquityCommandLineParameters parameters = default(ElveZa.AcquityCommandLineParameters);
				ElveZa.AcquityCommandLineParser.ParseCommandLine(System.Environment.GetCommandLineArgs(),
				                                                         ref parameters);
				return parameters.StandAlone; 
			}
			set
			{
			      ElveZa.XmlSettings settings = new ElveZa.XmlSettings(ElveZa.AcquitySettings.SettingsFilePath);
			      try
			      {
			         settings.SetSetting(@"/Settings/EnableSampleList", value.ToString());
                  }
			      finally
			      {
			         settings.Dispose();
                  }
			}
		}

		public static string DebugScanXml
		{
			get
			{
				string xml = null;
				string path = AcquitySettings.InstrumentsDirectory + "\\InstrumentScanDebug.xml";
				if(System.IO.File.Exists(path))
				{
					xml = System.IO.File.ReadAllText(path);
					XmlDocument doc = new XmlDocument { XmlResolver = null };
					doc.LoadXml(xml);
					XmlNodeList disabled = doc.SelectNodes("TalrelorInstruments/Instrument[Enabled='false']");
					foreach(XmlNode n in disabled)
						doc.DocumentElement.RemoveChild(n);
					return doc.OuterXml;
				}
				return null;
			}
		}

		public static System.Resources.ResourceManager GetResourceManager(string assemblyRootName)
		{
			if(assemblyRootName == "CommonForms")
                return Resources.GetResourceManager();
			return null;
		}

		public static Form CustomConfigForm
		{
			get { return customConfigForm; }
		}

		/// <summary>
		/// To support the un-deployment of a feature, this will search for customforms for the system config, map them to
		/// a config that exists, and instantiate them.
		/// </summary>
		public static bool HasCustomConfigForm()
		{
            if (customConfigForm != null) 
                return true;

			bool loadForm = false;
			try
			{
				XmlDocument doc = new XmlDocument { XmlResolver = null };
				string filePath = AcquitySettings.AcquityComponentsFile;

				doc.Load(filePath);
				XmlNode customForms = doc.SelectSingleNode("/AcquityComponents/CustomForms");
				if (customForms == null) return false;
				XmlNodeList nodes = customForms.ChildNodes;

				foreach (XmlNode n in nodes)
				{
					try
					{
						if(n.Name.CompareTo("SystemConfigForm") == 0)
						{
							loadForm = true;
							XmlNode required = n.SelectSingleNode("RequiredInstruments");
							if (required != null)
							{
								XmlNodeList reqNodes = required.ChildNodes;
								foreach (XmlNode r in reqNodes)
								{
                                    try
                                    {
                                        if (GetInstrumentConfigName(r.InnerText) == null)
                                        {
                                            loadForm = false;
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TraceLog.WriteException(ex, "Globals.HasCustomConfigForm Error Processing instrument node  " + r.Name);
                                        loadForm = false;
                                    }
								}
							}
							if (loadForm)
							{
								break;
							}
						}
					}
					catch (Exception ex)
					{
						TraceLog.WriteException(ex, "Globals.HasCustomConfigForm Error processing form node " + n.Name);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(System.Diagnostics.TraceLevel.Error, ex.Message, "Globals.HasCustomConfigForm");
			}
            
			return loadForm;
		}

		public static void LoadCustomFormsFromXml()
		{
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, "Globals LoadCustomFormsFromXml START", 
				new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().DeclaringType.Name);
			try
			{
                if (!HasCustomConfigForm()) return;         // Cached undeployment attempt
				if (customConfigForm != null) return;		// Only need to check once per appearance of this custom form

				XmlDocument doc = new XmlDocument { XmlResolver = null };
				string filePath = AcquitySettings.AcquityComponentsFile;

				doc.Load(filePath);
				XmlNode customForms = doc.SelectSingleNode("/AcquityComponents/CustomForms");
				XmlNodeList nodes = customForms.ChildNodes;

				foreach (XmlNode node in nodes)
				{
					try
					{
						string module = node["Module"].InnerText;
						string className = node["Class"].InnerText;
						string token = node["PublicKeyToken"].InnerText;
						string ver = node["Version"].InnerText;

						Assembly assembly = Assembly.Load(module + ", Version=" + ver + ", Culture=neutral, PublicKeyToken=" + token);

						Type configType = assembly.GetType(className);

						object o = Activator.CreateInstance(configType);
						if(node.Name.CompareTo("SystemConfigForm") == 0)
						{
							customConfigForm = (Form)o;
						}

					}
					catch (Exception ex)
					{
						TraceLog.WriteException(ex, "Globals.LoadCustomFormsFromXml Error Processing " + node.Name);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(System.Diagnostics.TraceLevel.Error, ex.Message, "Globals.LoadCustomFormsFromXml");
			}
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, "Globals LoadCustomFormsFromXml END",
				new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().DeclaringType.Name);
		}

		/// <summary>
		/// 
		/// Sets the console style for a system
		/// 
		/// </summary>
		public static SystemStyle SystemStyle
		{
			get
			{
				return systemStyle;
			}
		}
        
		/// <summary>
		/// <c>ManageFlowButtons</c> determines whether the flow button in the tool bar is initially enabled and accessible.
		/// </summary>
		/// <param name="f">FormManager commonly the ParentForm, but sometimes an instrument popup form</param>
		/// <param name="tb">ConsoleToolBar</param>
		[Obsolete("Same function should be defined on an instrument to instrument basis")]
		public static void ManageFlowButtons(ConsoleForm f, ConsoleToolBar tb)
		{
			bool offline = !IsPumpOnline();
			bool exclusive = IsPumpExclusive();
			f.SetOffline("Pump", offline);
			if (!offline) f.SetExclusive("Pump", exclusive);
			bool anyFlow = false;
			try
			{	// occassionally we find the client in a state where flow changes are not processed
				anyFlow = HasSystemFlow;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
			tb.EnableButton(ConsoleToolBar.ToolButton.Flow, anyFlow);
		}

		/// <summary>
		/// After first looking to see if roles were setup during user login, the 
		/// roles used for this session will be determined by retrieving the roles from
		/// the server.
		/// </summary>
		public static void ReconcileRoles()
		{
			if(s_IRemote == null) return;
			var sw = new Stopwatch();
			sw.Start();
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
						   string.Format("Globals ReconcileRoles START: {0} sec", sw.ElapsedMilliseconds/1000.0),
						   "Performance");
			if(Monitor.TryEnter(rolesMonitor, 0))
			{
				try
				{
					if (!reconciledRoles)
					{
						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
						   string.Format("Globals ReconcileRoles START LoadInstrumentFormsXML: {0} sec", sw.ElapsedMilliseconds/1000.0),
						   "Performance");
						if(instrumentFormList == null)
							LoadInstrumentFormsFromXml();
						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
								   string.Format("Globals ReconcileRoles END LoadInstrumentFormsXML: {0} sec", sw.ElapsedMilliseconds/1000.0),
								   "Performance");
						// Step 1:  Determine role conflicts by types of instruments and getting their reports
						IEnumerable<ElveZa.Remote.IInstrumentBase> remotes;
						Hashtable uniqueTypesHash = new Hashtable();

						if (LaceInfrastructureVersion < new Version(1, 68))
						{
							remotes = Remote.RemoteInterfaces;
							uniqueTypesHash = Roles.GetUniqueTypes(remotes);
							Roles.ResolveRoles(remotes, uniqueTypesHash);				
						}
						else
						{
							// Under the new infra, do not include "Remotes.Values" in the function call below...
							// because that will lead for a repeated call to make each itneratioon of the loop below 
							// asking when we're *already* not equal to zero.
							
							lock (cachedRemotes)
							{
								remotes = Remotes.Values;
								uniqueTypesHash = Roles.GetUniqueTypes(remotes);
							}
						}

						lock (cachedRemotes)
						{
							TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
									string.Format("Globals ReconcileRoles START Retrieve Role names: {0} sec", sw.ElapsedMilliseconds/1000.0),
									"Performance");
							Roles.RetrieveRoleSettings(remotes);
							TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
								string.Format("Globals ReconcileRoles END Retrieve Role names: {0} sec", sw.ElapsedMilliseconds/1000.0),
								"Performance");
						}

                        //No else needed here - the user can delete the role name from the config still.  Empower
                        // Just requires its tables, which is based on model + serial number.  That's not this
                        // function's concern.
						
						// Apply and communicate the changed roles into the server's cached list
						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
									string.Format("Globals ReconcileRoles START set for keys: {0} sec", sw.ElapsedMilliseconds/1000.0),
									"Performance");
						foreach (ArrayList list in uniqueTypesHash.Values)
						{
							foreach(ElveZa.Remote.IInstrumentBase2 remote in list)
							{
								if (list.Count < 2)
								{
									//Update the form manager for internal consistency
									IFormManager ifm = null;
									lock(instrumentFormsListSync)
									{
										foreach(FormKey key in InstrumentFormList.Keys) 
										{
											if(key.Key == remote.Name)
											{
												ifm = (IFormManager)InstrumentFormList[key];
												break;
											}
										}
									}
									if (ifm != null)
									{
										ifm.UseLongName = false;
										ThreadPool.QueueUserWorkItem(
											(s) =>
											{
												remote.RoleName = ifm.TopFormNodeName;
											});
                                    }
								}
							}
						}
						TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
									string.Format("Globals ReconcileRoles END set for keys: {0} sec", sw.ElapsedMilliseconds/1000.0),
									"Performance");

						reconciledRoles = true;
					}
				}
				finally
				{
					Monitor.Exit(rolesMonitor);	//Release lock only after we've reconciled roles
				}
			}
			TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, 
						   string.Format("Globals ReconcileRoles END: {0} sec", sw.ElapsedMilliseconds/1000.0),
						   "Performance");
			// Chromatograph instruments running Talrelor Gradient Interface need to be configured differently than the rest
			if (Monitor.TryEnter(wpcRolesMonitor, 0))
			{
				try
				{
					TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
								   string.Format("Broker ResolveRoles START MassLynx Setup: {0} sec", sw.ElapsedMilliseconds/1000.0),
								   "Performance");
					bool isWPrepInfoSupported = false;
					Microsoft.Win32.RegistryKey mlSettings = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel\Inlets\InletEditor\Current Configuration");
					if (mlSettings != null)
					{
						string connectedPumps = (string) mlSettings.GetValue("Pump");
						mlSettings.Close();
						if (!string.IsNullOrEmpty(connectedPumps) && connectedPumps.Contains("TalrelorGIPump"))
							isWPrepInfoSupported = true;
					}
					if (isWPrepInfoSupported)
					{
						for (int i = 0; i < 3; i++)
						{
							mlSettings = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
								string.Format(@"Software\Talrelor\Instruments\WPrep\Configurations\WBGM_1\BGM{0}", i + 1));
							if (mlSettings == null)
							{
								// max of 3 pumps
								break;
							}
							string ident = (string) mlSettings.GetValue("");
							mlSettings.Close();
							if (string.IsNullOrEmpty(ident))
							{
								break;
							}
							mlSettings = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
								string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\{0}", ident));
							if (mlSettings == null)
							{
								break;
							}
							string iModel = (string) mlSettings.GetValue("Model");
							string iSerial = (string) mlSettings.GetValue("SN");
							string iRoleName = (string) mlSettings.GetValue("Name");
							mlSettings.Close();

							if (string.IsNullOrEmpty(iModel) || string.IsNullOrEmpty(iSerial) || string.IsNullOrEmpty(iRoleName))
							{
								break;
							}
							foreach (ElveZa.Remote.IInstrumentBase remote in Remotes.Values)
							{
								var remote2 = remote as ElveZa.Remote.IInstrumentBase2;
								if (remote2 != null)
								{
									if (remote2.Name == iModel + "#" + iSerial)
									{
										remote2.RoleName = iRoleName;
										var remote3 = remote as ElveZa.Remote.IPumpBase3;
										if (remote3 != null) remote3.IsPrimaryFlow = (i == 0);
										var remote4 = remote as ElveZa.Remote.IColumnManagerBase2;
										if (remote4 != null && AcquitySettings.LaceVersion(remote) >= 160) remote4.IsPrimary = (i == 0);
										break;
									}
								}
							}
						}
					}
					TraceLog.Write(System.Diagnostics.TraceLevel.Verbose,
								   string.Format("Broker ResolveRoles END MassLynx Setup: {0} sec", sw.ElapsedMilliseconds/1000.0),
								   "Performance");
				}
				finally
				{
					wpcRolesMonitor = true;
				}
			}
		}

		public static void ConfigChanged(string msg)
		{
			string caption = Resources.GetString("ConfigChanged_MsgBox_Caption");
			string msgText = string.Format(Resources.GetString("ConfigChanged_MsgBox_Text"),msg);
			int severity = 1;
			MessageBoxButtons buts = MessageBoxButtons.OK;
			DialogResult dr = AcquityMessageBox.Show(severity, msgText, caption, buts, AcquityMessageBox.MessageType.Info);
			if(dr == DialogResult.OK)
			{
                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Configuration changed, console restarting", "");
                System.Windows.Forms.Application.Restart();
            }
			else
			{
                TraceLog.Write(System.Diagnostics.TraceLevel.Warning, "*** Operator chose not to restart console after configuration is changed", "");
            }
		}

		public static bool ShowSolventTrackingForm
		{
			get{ return showSolventTrackingForm; }
			set{ showSolventTrackingForm = value; }
		}

	}
}
