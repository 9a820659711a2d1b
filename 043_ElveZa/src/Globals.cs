using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	public class Globals
	{
		/// <summary>
		/// To facilitate menu context
		/// </summary>
		public static ConsoleForm theParentForm = null;
		public static ConsoleForm theSystemForm = null;
		public static IConvertXML convertXML = null;
		public static ElveZa.Remote.IRemote s_IRemote = null;
		public static ElveZa.Remote.IBroker broker = null;
		public static bool bGoHome = false;
		public static string showPageParentNode = null;
		public static string showPageForm = null;
		public static bool hasRemoteServer = true;
		public static bool isServiceMode = false;
		private static System.ComponentModel.IContainer components = null;
		private static string user = string.Empty;
		private static string database = string.Empty;
		public static SystemStyle systemStyle = new SystemStyle();
		public static SortedList instrumentFormList = null;
		public static SortedList topFormList = null;
		private static bool standAlone = false;
		private static Form customConfigForm = null;
        private static bool showSolventTrackingForm = false;

		/// <summary>
		/// Cached Pressure Units
		/// </summary>
		private static string pressureUnits = "";
		private static int pressurePrecision = -1;
		private static double pressureFactor = -1;

		private static System.Nullable<bool> isServer140 = null;
		private static System.Nullable<bool> isServer145 = null;
        private static System.Nullable<bool> isServer150 = null;

        private static object lockObj = new object();

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		public static extern bool SetForegroundWindow (IntPtr hWnd);

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		public static extern IntPtr SetFocus(IntPtr hWnd); // handle to window

		static Globals()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// ClientVersion
		/// </summary>
		public static string ClientVersion
		{
			get 
			{
				string ver = string.Empty;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				
				string sComponentsConfigFileName = AcquitySettings.AcquityComponentsFile;
				xDoc.Load(sComponentsConfigFileName);
				XmlNode xnVer = xDoc.SelectSingleNode("/AcquityComponents/VersionString");
				if (xnVer != null)
					ver = xnVer.InnerText;

				return ver;

			}
		}

		public static bool IsServer140
		{
			get
			{
				if (!isServer140.HasValue)
				{
					try 
					{
						// Set to false before the probe. An exception other than RemotingException
						// leaves it false and cached, so the probe never repeats.
						isServer140 = false;
						((Remote.IBroker2)Broker).GetAutomationServerById(null);
					}
					catch (System.Runtime.Remoting.RemotingException)
					{
						// A RemotingException from the IBroker2 call means an older server.
						// Version 1.40 is told apart from 1.45 by whether the remote lacks
						// IRemoteSystem2.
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
						((Remote.IBroker2)Broker).GetAutomationServerById(null);
					}
					catch (System.Runtime.Remoting.RemotingException)
					{
						// Uses the same probe as IsServer140. A 1.45 server fails the broker call
						// but does implement IRemoteSystem2.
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
                    // Checked first because a 1.40 server is never 1.50, which saves the remote
                    // Threads call.
                    if (IsServer140)
                        isServer150 = false;
                    else
                    {
                        try
                        {
                            // Optimistically true. Only a RemotingException from reading Threads
                            // marks it false; other exceptions leave it true.
                            isServer150 = true;
                            Remote.ManagedThreadInfo[] managedThreadInfo = ((Remote.IRemoteAutomation)Remote).Threads;
                        }
                        catch (System.Runtime.Remoting.RemotingException)
                        {
                            isServer150 = false;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                return isServer150.Value;
            }
        }

		private static bool DoCheckInstrumentServerVersion(XmlNode n, string[] instrumentTypes)
		{
			bool ret = false;
			string instType = string.Empty;

			if (n != null && n["ID"] != null) instType = n["ID"].InnerText;
			if (string.IsNullOrEmpty(instType)) return false;

			if (instrumentTypes != null)
			{
				foreach (string instrumentType in instrumentTypes)
				{
					// An entry containing '#' must match the full ID, serial number included,
					// exactly.
					if (instrumentType.Contains("#"))
					{
						if (instrumentType == instType)
						{
							ret = true;
							break;
						}
					}

					// Strip off serial #
					int index = instType.IndexOf('#');
					if (index > 0) instType = instType.Substring(0, index);

					// Compare 'type' to the type filter
					if (instrumentType == instType)
					{
						ret = true;
						break;
					}
				}
			}
			else
				ret = true;

			return ret;
		}

	    public static uint VersionStringToInt(string version, int numSegments)
	    {
	        // Pads missing segments with "0" or drops extra ones so exactly numSegments are
	        // weighed.
	        string[] versionSegments = version.Split(new char[] { '.' });
	        if (versionSegments.Length < numSegments)
	        {
	            string[] newVersionSegments = new string[numSegments];
	            int i;
	            for (i = 0; i < versionSegments.Length; i++)
	                newVersionSegments[i] = versionSegments[i];
	            for (; i < numSegments; i++)
	                newVersionSegments[i] = "0";
	            versionSegments = newVersionSegments;
	        }
	        else if (versionSegments.Length > numSegments)
	        {
	            string[] newVersionSegments = new string[numSegments];
	            for (int i = 0; i < numSegments; i++)
	                newVersionSegments[i] = versionSegments[i];
	            versionSegments = newVersionSegments;
	        }

	        // Each segment is worth 1000 times the one to its right. For example, "1.50" with 2
	        // segments gives 1*1000 + 50 = 1050, and "1.5" gives 1005. Non-numeric segments count
	        // as 0, and large values can overflow uint silently.
	        uint segmentVal = 1;
	        uint versionVal = 0;
	        uint segmentValTemp = 0;
	        for (int i = numSegments - 1; i >= 0; i--)
	        {
	            segmentValTemp = 0;
	            if (uint.TryParse(versionSegments[i], out segmentValTemp))
	                versionVal += segmentVal * segmentValTemp;
	            segmentVal *= 1000;
	        }
	        return versionVal;
	    }

		/// <summary>
		/// Checks if the given instrument, such as a pump or CM, meets the minimum version requirement.
		/// </summary>
		/// <param name="minVersionStr">The minimum major version and minor version in a dotted string format (i.e. "1.50").</param>
		/// <param name="instrumentType">The instrument type to check.  For example, "TalrelorGIPump" or "TalrelorCTC".</param>
		/// <returns>True if the given instrument meets the minimum version requirement.  False otherwise.</returns>
		public static bool IcsMeetsMinimumVersion(string minVersionStr, string instrumentType)
		{
			bool ret = true;

			uint minVersion = VersionStringToInt(minVersionStr, 2);

			string systemXml = s_IRemote.RemoteSystem.SystemConfigXml;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(systemXml);
			XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

			// Scan the provided system xml for instruments of the given instrumentType.  
			// For each one found, parse the instrument config xml to determine the instrument's firmware version.
			foreach (XmlNode n in nodeList)
			{
				// Throws for a child without ID; this is outside the per-instrument try, so the
				// exception reaches the caller.
				string instNameCheck = n["ID"].InnerText;
				int index = instNameCheck.IndexOf('#');
				if (index > 0)
				{
					if (instrumentType == instNameCheck.Substring(0, index))
					{
						// An unreachable instrument or a missing IcsVersion is swallowed, and the
						// instrument counts as passing.
						try
						{
							Remote.IInstrumentBase instrumentCheck = Remote.GetRemoteInterface(instNameCheck);
							if (instrumentCheck != null)
							{
								string instConfigXml = instrumentCheck.ConfigurationXml;
								if (!string.IsNullOrEmpty(instConfigXml))
								{
									XmlDocument newDoc = new XmlDocument();
									newDoc.XmlResolver = null;
									newDoc.LoadXml(instConfigXml);
									string newVersionStr = newDoc.DocumentElement["IcsVersion"].InnerText;
									if (VersionStringToInt(newVersionStr, 2) < minVersion)
									{
										ret = false;
										break;
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// True when no instrument of the type is found.
			return ret;
		}

		/// <summary>
		/// Checks if the multiple instruments meet the minimum version requirement.
		/// </summary>
		/// <param name="minVersionStr">The minimum major version and minor version in a dotted string format (i.e. "1.50").</param>
		/// <param name="instrumentTypes">An array of instrument types to check.  For example, "TalrelorGIPump" and "TalrelorCTC".</param>
		/// <returns>True if all relevant instruments of the given types meet the minimum version requirement.  False otherwise.</returns>
		public static bool SystemMeetsMinimumVersion(string minVersionStr, string[] instrumentTypes)
		{
			bool ret = true;

			uint minVersion = VersionStringToInt(minVersionStr, 2);

			string systemXml = s_IRemote.RemoteSystem.SystemConfigXml;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(systemXml);
			XmlNodeList nodeList = doc.DocumentElement.ChildNodes;

			// Scan the provided system xml for instruments of the given instrumentType.  
			// For each one found, parse the instrument config xml to determine the instrument's firmware version.
			foreach (XmlNode n in nodeList)
			{
				if (DoCheckInstrumentServerVersion(n, instrumentTypes))
				{
					try
					{
						Remote.IInstrumentBase instrumentCheck = Remote.GetRemoteInterface(n["ID"].InnerText);
						if (instrumentCheck != null)
						{
							string instConfigXml = instrumentCheck.ConfigurationXml;
							if (!string.IsNullOrEmpty(instConfigXml))
							{
								XmlDocument newDoc = new XmlDocument();
								newDoc.XmlResolver = null;
								newDoc.LoadXml(instConfigXml);
								string newVersionStr = newDoc.DocumentElement["IcsVersion"].InnerText;
								if (VersionStringToInt(newVersionStr, 2) < minVersion)
								{
									ret = false;
									break;
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Reset Pressure Units
		/// </summary>
		public static void ResetPressureUnits()
		{
			pressureUnits = "";
			pressurePrecision = -1;
			pressureFactor = -1;
		}

		/// <summary>
		/// Localize Pressure
		/// </summary>
		public static string LocalizePressure(string native)
		{
			return LocalizePressure(native, PressurePrecision);
		}

		/// <summary>
		/// Localize Pressure with different precision
		/// </summary>
		public static string LocalizePressure(string native, int precision)
		{
			// native must be in invariant format. The value is scaled from the stored unit by the
			// registry factor.
			double d = Convert.ToDouble(native, System.Globalization.NumberFormatInfo.InvariantInfo) * PressureConversionFactor;
			if (precision > 0)
			{
				String format = String.Format("F{0}", precision);
				return d.ToString(format, System.Globalization.NumberFormatInfo.InvariantInfo);
			}
			// A precision of 0 or less truncates toward zero; it does not round.
			return Convert.ToString((int)d, System.Globalization.NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// Read the context xml and cache the user and database name
		/// </summary>
		private static void ReadContext()
		{
			try
			{
				string context = s_IRemote.RemoteSystem.GetContext();
				// When context is missing, user and database stay empty, so each access to User or
				// Database calls the server again.
				if (context != null && context != string.Empty)
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(context);
					XmlNode docElement = doc.DocumentElement;
					Globals.user = docElement["User"].InnerText;
					Globals.database = docElement["Database"].InnerText;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// User
		/// </summary>
		public static string User
		{
			get
			{
				if (user.Length == 0)
				{
					ReadContext();
				}
				return user;
			}
		}

		/// <summary>
		/// Database
		/// </summary>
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

		/// <summary>
		/// Pressure Units
		/// </summary>
		public static string PressureUnits
		{
			get
			{
				string kPa = Resources.GetString("Preferences_kPa");
				string bar = Resources.GetString("Preferences_bar");
				string psi = Resources.GetString("Preferences_psi");
				// The cache is empty until first read and after a reset. Any registry value that
				// is not one of the three localized names falls back to psi.
				if (pressureUnits.Length == 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey key;
						key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Locale\Pressure");
						if (key != null)
						{
							object val = key.GetValue("");
							if (val != null) pressureUnits = val.ToString();
							key.Close();
						}
					}
					catch
					{
						pressureUnits = psi;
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
					// Clears all three caches so the next reads pick up the values written below.
					pressureUnits = "";
					pressurePrecision = -1;
					pressureFactor = -1;

					Microsoft.Win32.RegistryKey key;
					key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Locale\Pressure", true);
					if (key != null)
					{
						key.SetValue("", value);
						string factor = "1.0";
						string precision = "0";
						string type = "Int";
						if (value == psi)
						{
							factor = "1.0";
							precision = "1";
							type = "Float";
						}
						else if (value == bar)
						{
							// Factors convert from psi, the stored unit. For example, 1000 psi
							// gives 68.9 bar with factor 0.068946, or 6895 kPa with factor 6.8946.
							factor = "0.068946";
							precision = "1";
							type = "Float";
						}
						else if (value == kPa)
						{
							factor = "6.8946";
							precision = "0";
							type = "Int";
						}
						key.SetValue("Factor", factor);
						key.SetValue("Precision", precision);
						key.SetValue("Type", type);
						key.Close();
					}
				}
			}
		}

		/// <summary>
		/// Conversion Factor
		/// </summary>
		public static double PressureConversionFactor
		{
			get
			{
				// -1 marks "not loaded". If the Pressure key is missing, it stays -1 and the
				// registry is queried again on the next read.
				if (pressureFactor < 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey key;
						key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Locale\Pressure");
						if (key != null)
						{
							string factor = "1.0";
							object val = key.GetValue("Factor");
							// The direct cast throws for a non-string registry value, and the
							// catch then settles on factor 1.
							if (val != null) factor = (string)val;
							key.Close();

							pressureFactor = Convert.ToDouble(factor, System.Globalization.NumberFormatInfo.InvariantInfo);
						}
					}
					catch
					{
						pressureFactor = 1;
					}
				}
				return pressureFactor < 0 ? 1 : pressureFactor;
			}
		}

		/// <summary>
		/// Precision
		/// </summary>
		public static int PressurePrecision
		{
			get
			{
				if (pressurePrecision < 0)
				{
					try
					{
						Microsoft.Win32.RegistryKey key;
						key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Locale\Pressure");
						string precision = "0";
						if (key != null)
						{
							object val = key.GetValue("Precision");
							if (val != null) precision = (string)val;
							key.Close();
						}
						// Convert.ToInt32 uses the current culture here; a parse failure falls to
						// 0 decimals.
						pressurePrecision = Convert.ToInt32(precision);
					}
					catch
					{
						pressurePrecision = 0;
					}
				}
				return pressurePrecision;
			}
		}

		public static void ReturnHome_Click(object sender, EventArgs e)
		{
			Globals.bGoHome = true;
		}

		public static void helpContentsMenu_Click(System.Object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		public static void aboutMenu_Click(System.Object sender, System.EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
		}

		public static string GetInstrumentConfigName(string instrumentType)
		{
			//Make sure this is not an instrument name
			foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
			{
				//We don't want to confuse NanoBSM with BSM
				if (remote.Name.StartsWith(instrumentType))
					return remote.Name;
			}
			return null;
		}

		/// <deprecated/>
		[Obsolete("Should use individual instruments IsOnline")]
		public static bool IsPumpOnline()
		{
			bool ret = true;

			//This function applies to Talrelor
			if (Brand.Get() == "Acquity" || Brand.Get() == "nanoAcquity")
			{

				//Special case for the 1st Generation pump.
				foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
				{
					// The last matching pump in the list decides the result.
					if (remote.Name.StartsWith("ACQ-BSM") || remote.Name.StartsWith(CompanyBrand.Pump))
						//This will call the GIPumpInterface.IsOnline
						ret = remote.IsOnLine;
				}
			}
			return ret;
		}

		/// <deprecated/>
		[Obsolete("Should use individual instruments IsExclusive")]
		public static bool IsPumpExclusive()
		{
			bool ret = false;

			//This function applies to Talrelor
			if (Brand.Get() == "Acquity" || Brand.Get() == "nanoAcquity")
			{

				//Special case for the 1st Generation pump.
				foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
				{
					if (remote.Name.StartsWith("ACQ-BSM") || remote.Name.StartsWith(CompanyBrand.Pump))
						//This will call the GIPumpInterface.IsExclusive
						ret = remote.IsExclusive;
				}
			}
			return ret;
		}

		public static int HowManyPumps
		{
			get
			{
				int ret = 0;
				if (Globals.s_IRemote != null)
				{
					// Count the number of Pump instruments, excluding auxiliary units (i.e. >NN)
					// so we don't get tangled up in counting both primary and secondary pumps.
					foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
					{
						if (remote is ElveZa.Remote.IPumpBase2)
							ret++;
					}
				}
				return ret;
			}
		}

		public static int HowManyColumnManagers
		{
			get
			{
				int ret = 0;
				if (Globals.s_IRemote != null)
				{
					// Count the number of Colum Manager instruments, excluding auxiliary units (i.e. >NN)
					// so we don't get tangled up in counting both primary and secondary CMs.
					foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
					{
						if (remote is ElveZa.Remote.IColumnManagerBase2)
							ret++;
					}
				}
				return ret;
			}
		}

		public static bool HasSystemFlow
		{
			get
			{
				bool ret = false;
				if (Globals.s_IRemote != null)
				{
					foreach (ElveZa.Remote.IInstrumentBase remote in Globals.s_IRemote.RemoteInterfaces)
					{
						if (remote is ElveZa.Remote.IPumpBase2)
						{
							// Returns on the first flowing pump; other instrument kinds are never
							// asked.
							if (((ElveZa.Remote.IPumpBase2)remote).IsFlowing)
								return true;
						}
					}
				}
				return ret;
			}
		}

		public static void SetFlow_click(object sender, EventArgs e)
		{
			try
			{
				if (Globals.s_IRemote != null)
				{
					SetFlowEventArgs flowArgs = e as SetFlowEventArgs;
					int initialTab = -1;
					int j = 0;

					ElveZa.Remote.IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;

					// first collect up the pumps.  If there are more than one, then ask the
					// user which ones to start.
					MultiPanelForm capPanel = new MultiPanelForm();

					// Sort by Instrument Rank
					Hashtable sortByRank = new Hashtable();
					// Instruments without a saved position (999 or above) get 999, 1000, and so on
					// in discovery order. Two instruments with the same saved position overwrite
					// each other in sortByRank.
					int nextRank = 999;
					foreach (ElveZa.Remote.IInstrumentBase ri in instruments)
					{
						ElveZa.Remote.IInstrumentBase remote = ri;

						if (remote is ElveZa.Remote.IInstrumentBase2)
						{

							ElveZa.Remote.IInstrumentBase2 remote2
								= (ElveZa.Remote.IInstrumentBase2)remote;

							IFormManager formManager = null;

							// Find the manager
							foreach (FormKey key in Globals.InstrumentFormList.Keys)
							{
								if (key.Key == remote.Name)
								{
									formManager = (IFormManager)Globals.InstrumentFormList[key];
									break;
								}
							}

							// Skip the add on instruments
							IFormManagerEx managerEx = formManager as IFormManagerEx;
							if (null == managerEx || managerEx.ShowInConsole)
							{

								// Skip the add on instruments
								StatusControlPanelSettings statusControlPanelSettings
									= new StatusControlPanelSettings(remote.Name);
								int rank = statusControlPanelSettings.Position;
								// nextRank only grows, so unranked instruments sort after every
								// ranked one.
								if (rank >= 999) rank = nextRank++;
								sortByRank[rank] = remote.Name;
							}
						}
					}

					// build the list of instruments
					ArrayList rankList = new ArrayList(sortByRank.Keys);
					rankList.Sort();
					foreach (int r in rankList)
					{
						string name = (string)sortByRank[r];

						ElveZa.Remote.IInstrumentBase remote = Globals.s_IRemote.GetRemoteInterface(name);
						if (remote is ElveZa.Remote.IInstrumentBase2)
						{
							IFormManager formManager = GetFormManager(remote.Name);
							if (formManager != null)
							{
								IFormManager2 formManager2 = formManager as IFormManager2;
								IFormManagerEx managerEx = formManager as IFormManagerEx;
								ElveZa.Remote.IInstrumentBase2 roleRemote
									= remote as ElveZa.Remote.IInstrumentBase2;

								if (formManager2 != null && roleRemote != null
									&& (null == managerEx || managerEx.ShowInConsole))
								{


									IParameterControl cap = formManager2.FlowControl;
									if (cap != null)
									{
										IParameterMultiForm paramMultiForm = cap as IParameterMultiForm;
										if (paramMultiForm != null) paramMultiForm.ParentMultiPanelForm = capPanel;
										capPanel.AddPanel(roleRemote.RoleName,
											new RoleDelegate(null, cap, roleRemote));

										// Select the correct panel
										if (flowArgs != null && flowArgs.roleID == roleRemote.RoleID) initialTab = j;
										else
										{
											// added this to handle more than 1 pump with the same role.  is this desired behavior?
											ToolButtonEventArgs tbe = e as ToolButtonEventArgs;
											if (tbe != null && tbe.ConfigID == ((ElveZa.Remote.IInstrumentBase)roleRemote).Name) initialTab = j;
										}

										j++;
									}
								}
							}
						}
					}

					if (initialTab != -1)
					{
						capPanel.tabControl.SelectedIndex = initialTab;
						Crownwood.DotNetMagic.Controls.TabPage p = capPanel.tabControl.SelectedTab;
						// Relies on the flow control being the second control on the tab page.
						IParameterControl ipc = p.Controls[1] as IParameterControl;
						if (ipc != null && flowArgs != null)
							ipc.ActiveField = flowArgs.fieldID;
					}

					capPanel.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static void StopFlow_click(object sender, EventArgs e)
		{
			try
			{
				// Since most stopFlow should be directed at the pump, just stop flow at the Pump.
				// As for the Auxiliary Pump, the main Pump's call should handle stopping the Aux Pumps.
				if (Globals.s_IRemote != null)
				{
				    // Resets the automation server before stopping pumps.
				    if (Globals.s_IRemote is Remote.IRemoteAutomation)
				        ((Remote.IRemoteAutomation)Globals.s_IRemote).AutomationServer.Reset();

					ElveZa.Remote.IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;
					if (Globals.HowManyPumps > 1)
					{
						Hashtable sortByRank = new Hashtable();
						int nextRank = 999;

						foreach (ElveZa.Remote.IInstrumentBase ri in instruments)
						{
							ElveZa.Remote.IInstrumentBase remote = ri;

							if (remote is ElveZa.Remote.IPumpBase2 &&
								remote is ElveZa.Remote.IInstrumentBase2)
							{

								// if there's more than 1 pump, then give the user a choice.
								ElveZa.Remote.IInstrumentBase2 remote2 = (ElveZa.Remote.IInstrumentBase2)remote;

								// Sort by the instrument panel order
								StatusControlPanelSettings statusControlPanelSettings = new StatusControlPanelSettings(remote2.Name);
								int rank = statusControlPanelSettings.Position;
								if (rank >= 999) rank = nextRank++;
								sortByRank[rank] = new RoleDelegate(null, null, remote2);
							}
						}

						// The caption panel assumes these wrappers have panels, no exceptions..
						ArrayList rankList = new ArrayList(sortByRank.Keys);
						rankList.Sort();
						Hashtable rl = new Hashtable();
						int i = 0;
						foreach (int r in rankList)
						{
							RoleDelegate roleDelegate = sortByRank[r] as RoleDelegate;
							if (roleDelegate != null)
								rl.Add(i++, roleDelegate);
						}
						MultiSelectForm choices = new MultiSelectForm(rl);
						choices.Caption = Resources.GetString("StopFlow_Caption");
						choices.Prompt = Resources.GetString("StopFlow_Prompt");

						ArrayList boxes = choices.CheckBoxes;

                        // The selection dialog is shown only for nanoAcquity with at least 2
                        // pumps, or for any brand with more than 3. Otherwise every flowing pump
                        // is stopped at once without asking.
                        bool bNanoDisplayOption = (boxes.Count > 1 && Brand.Get() == "nanoAcquity") || boxes.Count > 3;
						// go through the list of boxes.  Check each one if it is
						// flowing and disable it if it is not flowing.  Also,
						// stop the flow if the user indicates otherwise by
						// checking the box.
						foreach (ConsoleCheckBox cb in boxes)
						{
							RoleDelegate rd = (RoleDelegate)cb.Tag;
							if (rd.remote is ElveZa.Remote.IPumpBase2)
							{
								cb.Checked = ((ElveZa.Remote.IPumpBase2)rd.remote).IsFlowing;
								if (cb.Checked)
								{
									if (!bNanoDisplayOption)
										((ElveZa.Remote.IPumpBase2)rd.remote).StopFlow();
								}
								else
									cb.Enabled = false;
							}
						}

						if (bNanoDisplayOption && choices.ShowDialog() == DialogResult.OK)
						{
							foreach (ElveZa.Remote.IInstrumentBase2 remote2 in choices.SelectedItems)
							{
								if (remote2 is ElveZa.Remote.IPumpBase2)
									((ElveZa.Remote.IPumpBase2)remote2).StopFlow();
							}
						}
					}
					else
					{
						// No menus, should just stop the pump.
						foreach (ElveZa.Remote.IInstrumentBase ri in instruments)
						{
							ElveZa.Remote.IInstrumentBase remote = ri;
							try
							{
								// Sends the stop command to every instrument. Those that reject it
								// are ignored, so one failure does not block the rest.
								remote.DoCommand("<StopPump></StopPump>");
							}
							catch (Exception) { }
						}
					}
				}

				// Even without a remote server, the 3 s pause applies whenever the remote is an
				// automation one.
				if (Globals.s_IRemote is Remote.IRemoteAutomation)
					System.Threading.Thread.Sleep(3000);	// Give flow a chance to slow down.
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public static MenuControl CreateMenu()
		{
			MenuControl menu = new MenuControl();

			menu.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;

			menu.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.PageTitleMain);
			menu.TextColor = Color.Navy;

			menu.SelectedBackColor = menu.BackColor;
			menu.SelectedTextColor = menu.TextColor;

			menu.HighlightBackColor = menu.BackColor;
			menu.HighlightTextColor = menu.TextColor;

			return menu;
		}

		public static void AddHelpMenu(MenuControl menu)
		{
			string helpMenuCaption = string.Format(Resources.GetString("AcquityHelpMenuItem"), systemStyle.AppName);
			string aboutMenuCaption = string.Format(Resources.GetString("AboutAcquityMenuItem"), systemStyle.AppName);

			MenuCommand helpMenuCommand = new MenuCommand(Resources.GetString("HelpMenu"));
			menu.MenuCommands.Add(helpMenuCommand);
			helpMenuCommand.MenuCommands.AddRange(new MenuCommand[]
			{
				new MenuCommand(helpMenuCaption, System.Windows.Forms.Shortcut.F1, new EventHandler(helpContentsMenu_Click)),
				new MenuCommand(aboutMenuCaption, new EventHandler(aboutMenu_Click))
			});
		}

		public static bool OnResetNVRam(string warning)
		{
			string caption = Resources.GetString("ResetNVRam_Caption");
			if (AcquityMessageBox.Show(2, warning, caption,
				MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question, null, "HelpID_ResetNVRam") == DialogResult.Yes)
			{
				string txt = Resources.GetString("ResetNVRam_CyclePower");
				AcquityMessageBox.Show(txt, caption, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Info);
				return true;
			}
			return false;
		}

		#region Troubleshoot Menus

		#region Service Mode menu

		public static void OnMenuService(object sender, EventArgs e)
		{
			ServicePassword pw = new ServicePassword();
			if (pw.ShowDialog() == DialogResult.OK)
				isServiceMode = !isServiceMode;
		}

		public static void OnComprehensiveStatus(object sender, EventArgs e)
		{
			InsightData comp = new InsightData();
			comp.SetNonInsightMode();
			comp.ShowDialog();
		}

		public static void AddServiceMenuItems(MenuCommand troubleshoot)
		{
			MenuCommand service;

			// Add Service Menu Items.
			troubleshoot.MenuCommands.AddRange(new MenuCommand[]
			{
				service = new MenuCommand(Resources.GetString("ServiceModeMenuItem"), new EventHandler(OnMenuService)),
				new MenuCommand(Resources.GetString("ServiceProfileMenuItem"), new EventHandler(OnComprehensiveStatus))
			});
			if (CompanyBrand.HasConnectionsINSIGHT)
			{
				MenuCommand insight;
				troubleshoot.MenuCommands.Add(insight = new MenuCommand(Resources.GetString("InsightMenuItem"), new EventHandler(OnConnectionsInsight)));
				insight.Update += new EventHandler(ConnectionsInsight_Update);
			}
			service.Update += new EventHandler(TroubleshootService_Update);
		}

		public static void TroubleshootService_Update(object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = isServiceMode;
		}

		#endregion

		#region Connections Insight

		private static string InsightName
		{
			get { return "ConnectionsINSIGHT"; }
		}

		private static string InsightPath
		{
			get
			{
				Assembly bin = Assembly.GetEntryAssembly();
				string lpath = System.IO.Path.GetDirectoryName(bin.Location);
				// Assumes the exe sits one folder below the install root. The sibling "Connections
				// INSIGHT" folder is found from that parent.
				int end = lpath.LastIndexOf('\\');
				string ppath = lpath.Substring(0, end);
				return string.Format("{0}\\Connections INSIGHT\\Bin\\{1}.exe", ppath, InsightName);
			}
		}

		public static void OnConnectionsInsight(object sender, EventArgs e)
		{
			System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(InsightName);
			// When a ConnectionsINSIGHT process is already running, the console sets a registry
			// request flag instead of starting a second copy.
			if (processes.Length > 0)
			{
				Microsoft.Win32.RegistryKey key;
				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Connections INSIGHT", true);
				if (key == null) return;
				key.SetValue("RequestOpen", true);
				key.Close();
			}
			else
			{
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo = new System.Diagnostics.ProcessStartInfo(InsightPath);
				p.Start();
			}
		}

		public static void OnMenuUpdateService(object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			mc.Checked = Globals.isServiceMode;
		}

		#endregion

		#endregion

		public static void ConnectionsInsight_Update(object sender, EventArgs e)
		{
			MenuCommand mc = sender as MenuCommand;
			if (!System.IO.File.Exists(InsightPath))
				mc.Enabled = false;
			else
				mc.Enabled = true;
		}

		public static TreeNode FindNode(TreeNodeCollection nodes, string path, out TreeNodeCollection parent)
		{
			foreach (TreeNode TN in nodes)
			{
				// Depth-first search by full path; parent receives the collection holding the
				// match, or null if none matches.
				if (TN.FullPath == path)
				{
					parent = nodes;
					return TN;
				}
				TreeNode node = FindNode(TN.Nodes, path, out parent);
				if (node != null) return node;
			}
			parent = null;
			return null;
		}
		public static ElveZa.Remote.IRemote Remote
		{
			get
			{
				return s_IRemote;
			}
			set
			{
				s_IRemote = value;
			}
		}
		public static ElveZa.Remote.IBroker Broker
		{
			get
			{
				return broker;
			}
			set
			{
				broker = value;
			}
		}

		public static bool Simulation
		{
			get
			{
				Microsoft.Win32.RegistryKey key;
				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments");
				// Throws if the Instruments key is missing; Convert.ToInt32 throws on a
				// non-numeric value.
				string val = (string)key.GetValue("Simulate");
				if (val != null)
				{
					int n = Convert.ToInt32(val);
					if (n > 0) return true;
				}
				return false;
			}
		}

		public static bool ShowInstrumentDialog(string inst, string formName)
		{
			string temp;
			return ShowInstrumentDialog(inst, formName, null, out temp);
		}

		public static void SetStatusBarText(string msg)
		{
			IParentForm pf = theParentForm as IParentForm;
			if (pf != null)
				pf.SetStatusBarText(msg);
		}

		public static bool ShowInstrumentDialog(string inst, string formName, string inputXml, out string outputXml)
		{
			bool ret = false;
			outputXml = null;

			//We have found a formmanager based on the device type
			for (int i = 0; i < InstrumentFormList.Keys.Count; i++)
			{
				FormKey key = InstrumentFormList.GetKey(i) as FormKey;
				// Every manager whose key starts with inst opens its dialog. outputXml ends as the
				// value from the last one.
				if (key.Key.StartsWith(inst))
				{
					//This is not a hierarchy type formmanager.  It is intended to be an independent form launcher
					IFormManager fm = InstrumentFormList.GetByIndex(i) as IFormManager;
					IStatusControl sc = fm.StatusControl as IStatusControl;

					//Launch the form
					sc.ShowInstDialog(formName, inputXml, out outputXml);
					ret = true;
				}
			}

			return ret;
		}

		public static SortedList InstrumentFormList
		{
			get
			{
				if (instrumentFormList == null)
					LoadInstrumentFormsFromXml();
				return instrumentFormList;
			}
		}

		public static SortedList TopFormList
		{
			get
			{
				return topFormList;
			}
			set
			{
				topFormList = value;
			}
		}
		public static IFormManager GetFormManager(string instrumentType)
		{
			// Loads lazily on first use; the list stays non-null afterwards, even if empty after a
			// failure.
			if (instrumentFormList == null) LoadInstrumentFormsFromXml();
			for (int i = 0; i < instrumentFormList.Keys.Count; i++)
			{
				FormKey key = instrumentFormList.GetKey(i) as FormKey;
				if (key.Key.StartsWith(instrumentType))
				{
					return instrumentFormList.GetByIndex(i) as IFormManager;
				}
			}
			return null;
		}

		/// <summary>
		/// Determines whether the current system configuration theoretically supports AMT, based on the current system config.
		/// </summary>
		/// <returns>True if the current system config is a supported configuration for AMT; false otherwise.</returns>
		/// <remarks>Does not take into account whether or not the LIS system is AMT licensed.  Consider using IsAMTSupportedAndLicensed
		/// to check for licensing otherwise.</remarks>
		public static bool SystemSupportsAMT()
		{
			return SystemSupportsAMT(null);
		}

		/// <summary>
		/// Determines whether the specified remote-ized system configuration is a theoretically supports AMT, based on the supplied system config.
		/// </summary>
		/// <param name="iRemote">Remote-ized system interface to check for AMT support.  Must be a ConsoleFormManager.Remote object.</param>
		/// <returns>True if the specified system config supports AMT; false otherwise.</returns>
		/// <remarks>Does not take into account whether or not the LIS system is AMT licensed.  Consider using IsAMTSupportedAndLicensed
		/// to check for licensing otherwise.</remarks>
		public static bool SystemSupportsAMT(Remote.IRemote iRemote)
		{
			string reason = string.Empty;
			return SystemSupportsAMT(iRemote, out reason);
		}

		/// <summary>
		/// Determines whether the current system configuration theoretically supports AMT, based on the current system config, and returns a reason string if AMT is not supported.
		/// </summary>
		/// <param name="reason">if AMT is not supported, the reason AMT is unsupported.  Otherwise, string.Empty.</param>
		/// <returns>True if the current system config is a supported configuration for AMT; false otherwise.</returns>
		/// <remarks>Does not take into account whether or not the LIS system is AMT licensed.  Consider using IsAMTSupportedAndLicensed
		/// to check for licensing otherwise.</remarks>
		public static bool SystemSupportsAMT(out string reason)
		{
			return SystemSupportsAMT(null, out reason);
		}

		/// <summary>
		/// Determines whether the current system configuration theoretically supports AMT, based on the current system config, and returns a reason string if AMT is not supported.
		/// </summary>
		/// <param name="iRemote">Remote-ized system interface to check for AMT support.  Must be a ConsoleFormManager.Remote object.</param>
		/// <param name="reason">if AMT is not supported, the reason AMT is unsupported.  Otherwise, string.Empty.</param>
		/// <returns>True if the current system config is a supported configuration for AMT; false otherwise.</returns>
		/// <remarks>Does not take into account whether or not the LIS system is AMT licensed.  Consider using IsAMTSupportedAndLicensed
		/// to check for licensing otherwise.</remarks>
		public static bool SystemSupportsAMT(Remote.IRemote iRemote, out string reason)
		{
			// Serializes callers; the version properties it reads cache lazily without locking.
			lock (lockObj)
			{
				// If the user did not supply a ConsoleFormManager.Remote object, use the one for the system 
				//   in which this code is executing.
				if (null == iRemote) iRemote = Remote;

				int qsmCount = 0;
				int qdmCount = 0;
				int colMgrCount = 0;
				Remote.IInstrumentBase cm = null;

				reason = string.Empty;

				//
				// Check server version
				//
				bool versionOK = false;
				string clientVer = ClientVersion;
				string[] ver = clientVer.Split(new char[]{'.'});
				if (ver.Length >= 2)
				{
					// Only major.minor is compared. For example, client "1.51.3" becomes "1.51".
					clientVer = string.Format("{0}.{1}", ver[0], ver[1]);

					if (Globals.IsServer140 && clientVer == "1.40")
						versionOK = true;
					else if (Globals.IsServer145 && clientVer == "1.45")
						versionOK = true;
					else if (Globals.IsServer150 && clientVer == "1.51")
						versionOK = true;
                    else if (iRemote is Remote.IServerDiagnostics)
					{
                        string serverVer = ((Remote.IServerDiagnostics)iRemote).ServerVersion;
						ver = serverVer.Split(new char[] { '.' });
						if (ver.Length >= 2)
						{
							string serverVer2 = string.Format("{0}.{1}", ver[0], ver[1]);
							if (clientVer == serverVer2)
								versionOK = true;
						}
					}
				}
				if (!versionOK)
				{
					// This check must come first, because the rest of the code in this function assumes the
					//   minimum server version is 1.51
					reason = Resources.GetString("NotAMTSystem_ServerVersion");
					return false;
				}

				//
				// Check for supported instruments
				//
				foreach (Remote.IInstrumentBase instrumentCheck in iRemote.RemoteInterfaces)
				{
					// The pump prefix is tested before "ACQ-BSM", so a name matching both counts
					// only as qsm.
					if (instrumentCheck.Name.StartsWith(CompanyBrand.Pump))
						qsmCount++;
					else if (instrumentCheck.Name.StartsWith("ACQ-BSM"))
						qdmCount++;
					else if (instrumentCheck.Name.StartsWith(CompanyBrand.ColMgr))
					{
						colMgrCount++;
						// When there are several CMs, the last one is kept; that case already
						// fails the multiples check.
						cm = instrumentCheck;
					}
				}

				if (qsmCount == 0 && qdmCount == 0)
				{
					reason = Resources.GetString("NotAMTSystem_NoBSMorQSM");
					return false;
				}

				if (qsmCount > 1 || qdmCount > 1 || colMgrCount > 1)
				{
					reason = Resources.GetString("NotAMTSystem_Multiples");
					return false;
				}

				//
				// Check for advanced mode
				//
				if (cm != null)
				{
					string cmXml = cm.ConfigurationXml;
					if (!string.IsNullOrEmpty(cmXml))
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.LoadXml(cmXml);
						XmlNode root = doc.DocumentElement;
						// Throws if the CM config lacks IsAdvancedModeEnabled; the exception
						// reaches the caller.
						bool advanced = root["IsAdvancedModeEnabled"].InnerText == "true";
						if (advanced)
						{
							reason = Resources.GetString("NotAMTSystem_AdvancedMode");
							return false;
						}
					}
				}

				//
				// Check for potentially unsupported instrument combinations
				//
				byte qsmFlag = (byte)((qsmCount == 1) ? 0x1 : 0);			// pump part only (high flow strategy)
				byte qdmFlag = (byte)((qdmCount == 1) ? 0x2 : 0);			// pump part only (low flow strategy)
				byte colMgrFlag = (byte)((colMgrCount == 1) ? 0x4 : 0);		// column manager
				// Bits: 1 for the high flow pump, 2 for the low flow pump, 4 for the column
				// manager. Counts are at most 1 here, so the set bits show which are present. Both
				// pumps together (3 or 7) are rejected.
				byte configFlag = (byte)(colMgrFlag | qdmFlag | qsmFlag);	// create overall configuration flag
				switch (configFlag)
				{
					case 0x1:					// high flow pump
					case 0x2:					// low flow pump
					case 0x4:					// column manager
					case (0x1 | 0x4):			// high flow pump + column manager (130as qsm + ctc)
					case (0x2 | 0x4):			// low flow pump + column manager (130as bsm + ctc)
						break;
					default:
						reason = Resources.GetString("NotAMTSystem_UnsupportedCombo");
						return false;
				}

				return true;	// if we get here then all of the checks pass and we should report the supplied system is AMT compatible.
			}
		}

		/// <summary>
		/// Determines whether the local system is AMT-supported based on Architect's 'Instruments/AMT' registry flag
		/// flag.  This flag does not provide full information to the Console regarding the AMT support for a particular
		/// system, however.  Architect requires that the qsm, high flow column manager, and low flow column manager all have 
		/// High Flow Advanced Mode enabled, and that the user has a valid AMT-supported Instrument Configuration flag.  The
		/// 'AMT' flag may not be a reliable indicator of supported configuration for the user's LIS.
		/// </summary>
		/// <returns>True if the the ArchitectService has enabled the 'Instruments/AMT' flag on this system.  False otherwise.</returns>
		/// <remarks>Use this function instead of IsAMTSupportedAndLicensed to determine whether or not to attempt to integrated AMT support.</remarks>
		public static bool IsAMTSupported
		{
			get
			{
				bool ret = false;
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments"))
				{
					// Presence of the AMT value is enough, whatever it holds. Throws if the
					// Instruments key is missing.
					ret = key.GetValue("AMT") != null;
				}
				return ret;
			}
		}

		/// <summary>
		/// Determines whether the local LIS system is AMT supported and licensed.
		/// </summary>
		/// <returns>True if 'Instruments/AMT' is set to 'True' in the registry and the LIS is AMT-licenced.  False otherwise.</returns>
		/// <remarks>Prefer using IsAMTSupported to check for AMT support, as IsAMTSupportedAndLicensed may not reveal
		/// accurate AMT support data (i.e. it doesn't check for Advanced Mode on the CM, but the QSM and qCMs, which is
		/// another Architect requirement for AMT support.</remarks>
		public static bool IsAMTSupportedAndLicensed
		{
			get
			{
			    Remote.IRemoteAutomation rAutomation = Remote as Remote.IRemoteAutomation;
				Remote.IAutomationServer automationServer
				    = rAutomation == null ? null : rAutomation.AutomationServer;
				// Short-circuits, so the registry and the license are read only when an automation
				// server exists.
				return automationServer != null && IsAMTSupported && automationServer.Licensed;
			}
		}

		private static void LoadInstrumentNode(XmlNode instNode, XmlDocument instrumentConfigDoc, Hashtable TypeList, string moduleNameSuffix)
		{
			if (instNode == null || instNode["ID"] == null)
				return;

			string instrKey = instNode["ID"].InnerText;
			string formKey = instrKey;

			int pos = instrKey.IndexOf("#");
			string instr;
			if (pos > 0) instr = instrKey.Remove(pos, (instrKey.Length - pos));
			else instr = instrKey;

			// This is to allow for more than one container type to apply to a single instrument type
			string[] forms = null;
			int i = -1;

			do
			{
				try
				{
					string instrNode = "/AcquityComponents/InstrumentConfig/" + instr;
					XmlNode instrumentNode = instrumentConfigDoc.SelectSingleNode(instrNode);
					// if the instrument node is not available in AcquityComponents.xml, the skip it.
					if (instrumentNode == null)
					{
						// An instrument type with no InstrumentConfig entry is skipped entirely,
						// extra forms included.
						break;
					}
				}
				catch (Exception)
				{
					// continue in a do/while jumps to the condition. forms is still null here, so
					// this leaves the loop rather than retrying.
					continue;
				}
				bool regularFormManager = false;
				IFormManager formMgr = null;
				try
				{
					string module = "/AcquityComponents/InstrumentConfig/" + instr + "/Client/Module";
					string className = "/AcquityComponents/InstrumentConfig/" + instr + "/Client/FormManager";
					string order = "/AcquityComponents/InstrumentConfig/" + instr + "/Client/TreeOrder";
					string version1 = "/AcquityComponents/InstrumentConfig/" + instr + "/Client/Version";
					string token = "/AcquityComponents/InstrumentConfig/" + instr + "/Client/PublicKeyToken";

					string moduleName = instrumentConfigDoc.SelectSingleNode(module).InnerText;
					string formManager = instrumentConfigDoc.SelectSingleNode(className).InnerText;
					string treeOrder = instrumentConfigDoc.SelectSingleNode(order).InnerText;
					string versionNo = instrumentConfigDoc.SelectSingleNode(version1).InnerText;
					string publicToken = instrumentConfigDoc.SelectSingleNode(token).InnerText;
					string amtFormManager = null;

					if (IsAMTSupported)
					{
						string[] ambrokeup = versionNo.Split(new char[] { '.' });
						if (ambrokeup.Length > 1)
						{
							// Treats the second version segment as hundredths. For example, "1.50"
							// gives 1 + 50/100 = 1.50, which passes, and "1.45" gives 1.45, which
							// does not.
							float tempfloat = (Convert.ToSingle(ambrokeup[0]) + (Convert.ToSingle(ambrokeup[1]) / 100));
							// Anything above the 1_50 version supports the AMT solution, which contains an AMT specific extension
							// to the assembly load.
							if (tempfloat >= Convert.ToSingle(1.50))
							{
								// Asks for the type named with an "AMT" suffix first. Line 1537
								// falls back to the plain FormManager class when the assembly
								// lacks it.
								if (formManager.IndexOf("AMT") < 0)
									amtFormManager = formManager + "AMT";
							}
						}
					}

					int orderRank = Convert.ToInt32(treeOrder);

					Assembly instrAssembly = null;
					// A module named after the client process resolves to this executing assembly,
					// and no load is attempted.
					if (moduleName == ElveZa.CompanyBrand.ClientProcessName)
						instrAssembly = Assembly.GetExecutingAssembly();
					else
					{
						if (!string.IsNullOrEmpty(moduleNameSuffix))
						{
							string moduleNameSuffixed = moduleName + moduleNameSuffix;
							try
							{
								// check for version suffix in the module name
								if (moduleNameSuffixed.Contains("Console"))
								{
									string IRemoteNameSuffixed = moduleNameSuffixed.Replace("Console", "IRemote");
									Assembly remoteAssembly = Assembly.Load(IRemoteNameSuffixed + ", Version=" + versionNo + ", Culture=neutral, PublicKeyToken=" + publicToken);
								}
								else
								{
									try
									{
										instrAssembly = Assembly.Load(moduleNameSuffixed + ", Version=" + versionNo + ", Culture=neutral, PublicKeyToken=" + publicToken);
									}
									catch (Exception) { instrAssembly = null; }
								}
							}
							catch (Exception)
							{
								try
								{
									instrAssembly = Assembly.Load(moduleNameSuffixed + ", Version=" + versionNo + ", Culture=neutral, PublicKeyToken=" + publicToken);
								}
								catch (Exception) { instrAssembly = null; }
							}
						}
					}
					// The unsuffixed module at the configured version is the final fallback. A
					// failure here is logged and the node is skipped.
					if (instrAssembly == null)
					{
						try
						{
							instrAssembly = Assembly.Load(moduleName + ", Version=" + versionNo + ", Culture=neutral, PublicKeyToken=" + publicToken);
						}
						catch (Exception ex)
						{
							instrAssembly = null;
							TraceLog.WriteException(ex, "Globals.LoadInstrumentFormsFromXml Error in Assembly Load for " + instNode.Name);
						}
					}
					if (instrAssembly != null)
					{
						Type instrType = null;
						if (amtFormManager != null)
							instrType = instrAssembly.GetType(amtFormManager);
						if (instrType == null)
							instrType = instrAssembly.GetType(formManager);

						// Throws if neither type name resolved; the outer catch logs it and skips
						// the node.
						Object instrObject = Activator.CreateInstance(instrType);

						// Link in forms
						formMgr = ((IFormManager)instrObject);
						IParentForm parentForm = theParentForm as IParentForm;
						formMgr.Initialize(formKey, theParentForm,
							parentForm == null ? null : new EventHandler(parentForm.ShowSystem),
							parentForm == null ? null : new EventHandler(parentForm.ShowPage));

						// Determine instrument role based on how many of the same type were seen before
						IFormManagerEx formMgrPlus = formMgr as IFormManagerEx;
						if (formMgr.Instrument != null) formMgr.Instrument.Rank = orderRank;
						// && binds tighter than ||, so this reads (custom form and non-Talrelor
						// data system) or no IFormManagerEx or ShowInConsole.
						if (Globals.HasCustomConfigForm() && IsNonTalrelorDataSystem
							|| null == formMgrPlus || formMgrPlus.ShowInConsole)
						{
							FormKey key = new FormKey(orderRank, formKey);
							// A key already present in instrumentFormList is ignored, so repeated
							// IDs load once.
							if (null == key.FindIn(instrumentFormList, true))
							{
								if (TypeList.ContainsKey(instr))
								{
									int instrCount = (int)TypeList[instr];
									// Once we see 1 instance of a type, walk to end of list, tag that as the primary
									if (instrCount == 1)
									{
										foreach (FormKey k in instrumentFormList.Keys)
										{
											if (instr == k.InstrumentType && k.RoleIndex == null)
											{
												k.RoleIndex = 0;
												break;
											}
										}
									}
									// Gives the new instance the current count as its index, then
									// stores the count plus one back into TypeList.
									key.RoleIndex = instrCount++;
									instrumentFormList[key] = instrObject;
									TypeList[instr] = instrCount;
									regularFormManager = true;

									// Qualifies descriptors in UI so we can tell difference between instruments
									// that share the same base class.
									formMgr.UseLongName = true;
								}
								else
								{
									instrumentFormList[key] = instrObject;
									TypeList.Add(instr, 1);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "ParentForm.LoadInstrumentFormsFromXml Error Processing " + instNode.Name);
				}

				// common exit for loop to load multiple form managers for one node in the ICS config XML
				if ((forms == null) && (regularFormManager == false) && formMgr != null)
				{
					forms = formMgr.AdditionalForms;
					if (forms != null)
						i = forms.Length;
				}
				// Walks AdditionalForms from last to first. Each pass rewrites instr and formKey,
				// and the do/while repeats the whole load for that entry.
				if (forms != null && (i > 0))
				{
					// - 1 is needed as 'i' is set to the number of items, while index of last item is # of items - 1
					instr = forms[i - 1];
					// The '@' prefix keeps the extra form's key distinct from the instrument's own
					// key in instrumentFormList.
					formKey = instr + '@' + instrKey;	// key is the instrument name modified to distinguish it from regular form manager
					i--;
				}
				else
				{
					i = -1;
					forms = null;
				}
			} while (forms != null && i >= 0);
		}

		private static string ModuleNameSuffix(string inst)
		{
			string ModuleNameSuffix = string.Empty;
			try
			{
				Remote.IInstrumentBase qsm = s_IRemote.GetRemoteInterface(inst);
				// The Unitest instrument causes issues since its remote version doesn't exist, so simply 
				//   filter it out from this function.
				if (qsm != null && inst.CompareTo("WPC#1234") != 0)
				{
					string configXml = qsm.ConfigurationXml;
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					if (!string.IsNullOrEmpty(configXml))
					{
						xmlDoc.LoadXml(configXml);
						XmlNode xn = xmlDoc.SelectSingleNode("//IcsVersion");
						if (xn != null)
						{
							string version = xn.InnerText;
							string[] server_version = version.Split(new char[] { '.' });
							if (server_version.Length >= 2)
							{
								// Joins the first two IcsVersion segments into a suffix. For
								// example, "1.50" gives "150", while "1.00" gives "100", which is
								// mapped to empty so no suffix is used.
								ModuleNameSuffix = server_version[0] + server_version[1];
								if (ModuleNameSuffix == "100")
									ModuleNameSuffix = string.Empty;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "ModuleNameSuffix");
				return string.Empty;
			}
			return ModuleNameSuffix;
		}

		private static void LoadInstrumentFormsFromXml()
		{
			// keep track of the type new the number of instances of that type.
			Hashtable TypeList = new Hashtable();

			try
			{
				string xmlString = Globals.s_IRemote.RemoteSystem.SystemConfigXml;

				FormKeyCompare c = new FormKeyCompare();
				// An empty system config still yields an empty, non-null list, so
				// InstrumentFormList does not reload on every access.
				if (string.IsNullOrEmpty(xmlString))
				{
					instrumentFormList = new SortedList(c);

					//We still have to default the brand here.  If the server crashes, then dynamic brand won't be there
					Brand.Set(Brand.Type.Acquity);
				}
				else
				{
					XmlDocument xmlSystemDoc = new XmlDocument();
					xmlSystemDoc.XmlResolver = null;
					xmlSystemDoc.LoadXml(s_IRemote.RemoteSystem.SystemConfigXml);
					XmlNodeList nodeList = xmlSystemDoc.DocumentElement.ChildNodes;
					instrumentFormList = new SortedList(c, nodeList.Count);

					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					string instrumentConfigFilePath = "";
					instrumentConfigFilePath = AcquitySettings.AcquityComponentsFile;
					xmlDocument.Load(instrumentConfigFilePath);

					// When instruments are given on the command line, only those instruments are loaded
					AcquityCommandLineParameters parameters;
					parameters = new AcquityCommandLineParameters();
					AcquityCommandLineParser.ParseCommandLine(Environment.GetCommandLineArgs(), ref parameters);
					// Instruments named on the command line restrict loading to just those IDs. A
					// name not found in the system XML yields a null node, which
					// LoadInstrumentNode ignores.
					if (parameters.Instruments != null && parameters.Instruments.Count > 0)
					{
						foreach (string inst in parameters.Instruments)
						{
							string instrumentxml = string.Format("//Instrument[ID='{0}']", inst);
							XmlNode instNode = xmlSystemDoc.DocumentElement.SelectSingleNode(instrumentxml);
							Globals.LoadInstrumentNode(instNode, xmlDocument, TypeList, Globals.ModuleNameSuffix(inst));
						}
					}
					else
						foreach (XmlNode instNode in nodeList)
						{
							// Throws for a child with no ID element; the catch then abandons the
							// rest of the load.
							string inst = instNode["ID"].InnerText;
							Globals.LoadInstrumentNode(instNode, xmlDocument, TypeList, Globals.ModuleNameSuffix(inst));
						}

					// Configure number of instances
					int max = 0;
					string type = string.Empty;
					IFormManager mgr = null;
					for (int i = 0; i < instrumentFormList.Keys.Count; i++)
					{
						mgr = (IFormManager)instrumentFormList.GetByIndex(i);
						if (mgr.Instrument != null)
						{
							// Assumes every manager's InstrumentType is a key in TypeList; the
							// (int) unbox throws if not, and the outer catch then ends the loop
							// with the rest left unset.
							type = mgr.Instrument.InstrumentType;
							// Marks every instance of a type for long names once more than one
							// loaded. For example, two pumps of one type give max = 2, so both
							// show long names.
							max = (int)TypeList[type];
							if (max > 1)
								mgr.UseLongName = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, ex.Message, "ParentForm.LoadFormsFromXml");
			}
		}
		public static bool LaunchServer()
		{
			bool ret = false;
			string FilePath = "";
			try
			{
				FilePath = AcquitySettings.DevelopmentAcquityServer;
				if (!System.IO.File.Exists(FilePath))
					FilePath = AcquitySettings.BinDirectory + @"\" + CompanyBrand.ServerProcessName + ".exe";

				System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName(CompanyBrand.ServerProcessName);
				if (process.Length == 0)
				{
					System.Diagnostics.Process.Start(FilePath);
					ret = true;
				}
			}
			catch (Exception)
			{
			}
			return ret;
		}
		public static bool MassLynxIsRunning()
		{
			// If the server is mass lynx it's called this
			List<System.Diagnostics.Process> localProcess = new List<System.Diagnostics.Process>();
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("InletKernel"));
			// If it's masslynx there can be a long version name as well as the short
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("InletK~1"));
			return (localProcess.Count > 0);
		}
		public static bool EmpowerIsRunning()
		{
			List<System.Diagnostics.Process> localProcess = new List<System.Diagnostics.Process>();
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("InstrumentServer"));
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("Instru~1"));
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("Empower"));
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("MsgCenter"));
			localProcess.AddRange(System.Diagnostics.Process.GetProcessesByName("MsgCen~1"));
			return (localProcess.Count > 0);
		}
		public static bool IsNonTalrelorDataSystem
		{
			get
			{
				if (!standAlone)
				{
					// False means MassLynx or Empower processes were found. Setting true makes
					// this always true and skips the process scan.
					return ((!MassLynxIsRunning()) && (!EmpowerIsRunning()));
				}
				return standAlone;
			}
			set
			{
				standAlone = value;
			}
		}

		public static bool ShowSampleList
		{
			get
			{
				AcquityCommandLineParameters p;
				p = new AcquityCommandLineParameters();
				AcquityCommandLineParser.ParseCommandLine(Environment.GetCommandLineArgs(), ref p);
				return p.StandAlone;
			}
			set
			{
				using (XmlSettings xmlSettings = new XmlSettings(AcquitySettings.SettingsFilePath))
				{
					xmlSettings.SetSetting("/Settings/EnableSampleList", value.ToString());
				}
			}
		}

		public static string DebugScanXml
		{
			get
			{
				string retVal = null;
				if (System.IO.File.Exists(AcquitySettings.InstrumentsDirectory + @"\InstrumentScanDebug.xml"))
				{
					retVal = System.IO.File.ReadAllText(AcquitySettings.InstrumentsDirectory + @"\InstrumentScanDebug.xml");

					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(retVal);
					// Remove any instruments that are disabled.
					XmlNodeList nodeList = xmlDocument.SelectNodes("TalrelorInstruments/Instrument[Enabled='false']");
					foreach (XmlNode node in nodeList)
						xmlDocument.DocumentElement.RemoveChild(node);

					return xmlDocument.OuterXml;
				}
				return null;
			}
		}
		public static System.Resources.ResourceManager GetResourceManager(string assemblyRootName)
		{
			switch (assemblyRootName)
			{
				case "CommonForms":
					return Resources.GetResourceManager();
				default:
					return null;
			}
		}

		/// <summary>
		/// Meant to be read only.  Can only be set internally in this file.
		/// </summary>
		public static Form CustomConfigForm
		{
			get 
			{
				return customConfigForm;
			}
		}

		/// <summary>
		/// Checks whether a custom configuration/setup app is installed for the datasystem on this machine.
		/// </summary>
		/// <returns>True if a custom configuration/setup app is found.  False otherwise.</returns>
		public static bool HasCustomConfigForm()
		{
			// Once a custom form is loaded, the config file is not reread.
			if (customConfigForm != null) return true;
			bool ret = false;

			try
			{
				// Set a flag if a custom config form is available for the selected datasystem.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				string sComponentsConfigFileName = AcquitySettings.AcquityComponentsFile;
				doc.Load(sComponentsConfigFileName);
				XmlNode customFormNode = doc.SelectSingleNode(@"/AcquityComponents/CustomForms");
				if (customFormNode == null)
					return false;
				XmlNodeList nodeList = customFormNode.ChildNodes;
				foreach (XmlNode node in nodeList)
				{
					try
					{
						if (node.Name.CompareTo("SystemConfigForm") == 0)
						{
							ret = true;
							XmlNode instrumentsNode = node.SelectSingleNode(@"RequiredInstruments");
							if (instrumentsNode != null)
							{
								XmlNodeList instrumentList = instrumentsNode.ChildNodes;
								foreach (XmlNode instrument in instrumentList)
								{
									try
									{
										// Each required instrument must match a connected
										// instrument's name prefix, or this SystemConfigForm entry
										// is rejected and the next one is tried.
										if (Globals.GetInstrumentConfigName(instrument.InnerText) == null)
										{
											ret = false;
											break;
										}
									}
									catch (Exception ex)
									{
										TraceLog.WriteException(ex, "Globals.HasCustomConfigForm Error Processing instrument node  " + instrument.Name);
										ret = false;
									}
								}
							}
							if (ret)
							{
								break;
							}
						}
					}
					catch (Exception ex)
					{
						TraceLog.WriteException(ex, "Globals.HasCustomConfigForm Error processing form node " + node.Name);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, ex.Message, "Globals.HasCustomConfigForm");
			}
			return ret;
		}

		/// <summary>
		/// Loads a custom configuration/setup app that handles system configuration.  The data system loads this app.
		/// </summary>
		public static void LoadCustomFormsFromXml()
		{
			try
			{
				if (!HasCustomConfigForm()) return;
				if (customConfigForm != null) return;

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				string sComponentsConfigFileName = AcquitySettings.AcquityComponentsFile;
				doc.Load(sComponentsConfigFileName);
				XmlNode customFormNode = doc.SelectSingleNode(@"/AcquityComponents/CustomForms");
				XmlNodeList nodeList = customFormNode.ChildNodes;
				foreach (XmlNode node in nodeList)
				{
					try
					{
						string moduleName = node["Module"].InnerText;
						string className = node["Class"].InnerText;
						string publicToken = node["PublicKeyToken"].InnerText;
						string versionNo = node["Version"].InnerText;

						Assembly a = Assembly.Load(moduleName + ", Version=" + versionNo + ", Culture=neutral, PublicKeyToken=" + publicToken);
						Type t = a.GetType(className);
						Object o = Activator.CreateInstance(t);

						if (node.Name.CompareTo("SystemConfigForm") == 0)
						{
							// Every CustomForms entry is instantiated, but only a SystemConfigForm
							// entry is kept.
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
				TraceLog.Write(TraceLevel.Error, ex.Message, "Globals.LoadCustomFormsFromXml");
			}
		}

		public static SystemStyle SystemStyle
		{
			get
			{
				return systemStyle;
			}
		}

		/// <summary>
		/// Ask an instrument whether it has system flow.  It's possible that this call should go away, or that
		/// an interface should be defined to say which instruments are flow sensitive.  For example, if there is
		/// no flow sensitive instrument, the flow button wouldn't be visible in the toolbar.
		/// </summary>
		[Obsolete("Same function should be defined on an instrument to instrument basis")]
		public static void ManageFlowButtons(ConsoleForm f, ConsoleToolBar tb)
		{
			//set the offline flag since we're in this file
			bool offLine = !IsPumpOnline();
			bool isExclusive = IsPumpExclusive();

			//What do we say if the pump is offline??
			f.SetOffline("Pump", offLine);

			//Don't do this if we are OffLine, it doesn't have a flow nor is repair control supported.
			if (!offLine)
				f.SetExclusive("Pump", isExclusive);

			//--- Checking for anything having flow 
			bool hasSystemFlow = false;
			try
			{
				hasSystemFlow = HasSystemFlow;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

			tb.EnableButton(ConsoleToolBar.ToolButton.PumpFlow, hasSystemFlow);
		}

		/// <summary>
		/// Loads role information from the registry and applies role info from the /InstrumentConfig/Settings/Role
		/// section of acquityComponents.xml.
		/// </summary>
		public static void ReconcileRoles()
		{
			//------- We need to be able to identify instruments we've previously seen to determine order
			if (s_IRemote == null)
				return;

			// Holds the settings lock for the whole sync so the roles read and written below stay
			// consistent.
			using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(AcquitySettings.SettingsFilePath);

				// order instruments into a hash of lists.  It's key duplicate instruments together to make it easier to 
				// manage priming and flow in the UI
				Hashtable instHash = new Hashtable(20);
				Remote.IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;
				foreach (Remote.IInstrumentBase baseInstr in instruments)
				{
					ElveZa.Remote.IInstrumentBase2 instr = baseInstr as ElveZa.Remote.IInstrumentBase2;
					if (instr != null)
					{
						if (!instHash.ContainsKey(instr.RoleRoot))
							instHash[instr.RoleRoot] = new ArrayList(5);

						ArrayList list = (ArrayList)instHash[instr.RoleRoot];
						list.Add(instr);
					}
				}

				// If any instruments are duplicates, then apply role from the settings registry
				foreach (Remote.IInstrumentBase baseInstr in instruments)
				{
					Remote.IInstrumentBase2 instr = baseInstr as Remote.IInstrumentBase2;
					if (instr != null)
						AcquitySettings.RetrieveInstrumentRole(instr);

					// the Primary pump and Primary CM roles persist based on the previously reported
					// value on that instrument.  this way the selection doesn't change when the console is
					// restarted.
					Remote.IPumpBase3 pump = baseInstr as Remote.IPumpBase3;
					if (pump != null)
						AcquitySettings.RetrievePrimaryPump(pump);

					Remote.IColumnManagerBase2 cm = baseInstr as Remote.IColumnManagerBase2;
					if (cm != null)
						AcquitySettings.RetrievePrimaryCM(cm);
				}

				// Read from the registry and see if the NextGen Data Manger has configured things.  Give it the 
				// chance to pull from the habitrail
				bool dataManager = false;
				Microsoft.Win32.RegistryKey key;
				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Velrevel\Inlets\InletEditor\Current Configuration");
				if (key != null)
				{
					string pump = (string)key.GetValue("Pump");
					key.Close();

					// Only a data manager setup naming this pump type overrides roles from the
					// WPrep registry chain. The first break ends the chain.
					if (!string.IsNullOrEmpty(pump) && pump.Contains("TalrelorGIPump"))
						dataManager = true;
				}
				if (dataManager)
				{
					for (int i = 0; i < 3; i++)
					{
						// "HKEY_LOCAL_MACHINE\SOFTWARE\Talrelor\Instruments\WPrep\Configurations\WBGM_1\BGM1" indicates the 
						// serial number for the location of the QSM closest to the autosampler
						key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format (@"Software\Talrelor\Instruments\WPrep\Configurations\WBGM_1\BGM{0}", i+1));
						if (key == null) break;
						string sn = (string)key.GetValue("");	// Key for BSM or QSM serial number
						key.Close();
						if (string.IsNullOrEmpty(sn)) break;

						key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Talrelor\Instruments\WPrep\Configurations\{0}", sn));
						if (key == null) break;
						string model = (string)key.GetValue("Model");
						sn = (string)key.GetValue("SN");
						string name = (string)key.GetValue("Name");	// Key for Instrument Role
						key.Close();
						if (string.IsNullOrEmpty(model) || string.IsNullOrEmpty(sn) || string.IsNullOrEmpty(name)) break;

						foreach (Remote.IInstrumentBase baseInstr in instruments)
						{
							// whichever this one is, set to 1 in acquitysettings.xml (make sure primary)
							Remote.IInstrumentBase2 instr = baseInstr as Remote.IInstrumentBase2;
							if (instr != null)
							{

								if (instr.Name == model + "#" + sn)
								{
									instr.RoleName = name;

									// Primary flag.  first one is it.
									Remote.IPumpBase3 pump = baseInstr as Remote.IPumpBase3;
									if(pump!=null)
										pump.IsPrimaryFlow = i == 0;

									Remote.IColumnManagerBase2 cm = baseInstr as Remote.IColumnManagerBase2;
									if (cm != null && AcquitySettings.LaceVersion(baseInstr) >= 160)
										cm.IsPrimary = i == 0;
									break;
								}
							}
						}
					}
				}

				// With multiple, instruments of the same type, we may need to pop one or more back to its previous role
				foreach (ArrayList list in instHash.Values)
				{
					foreach (Remote.IInstrumentBase2 instr in list)
					{
						instr.RoleCount = list.Count;

						// A lone instance gets the short name and its tree node name as role.
						if (list.Count < 2)
						{
							// If any instruments were changed by 'restoring the settings' then
							// reset the short descriptors.

							// Normal Operation.  1 instance of all instruments.
							// Determine whether or not to show short name for the instrument.  If 1 in the instrument tree, then
							// tree hosts should show short name.  Otherwise, they should be long name.  This table is populated based load 
							// order, so we can determine the count after sorting this array list.
							IFormManager manager = null;
							foreach (FormKey formKey in InstrumentFormList.Keys)
							{
								if (formKey.Key == ((Remote.IInstrumentBase)instr).Name)
								{
									manager = (IFormManager)InstrumentFormList[formKey];
									break;
								}
							}
							if (manager != null)
							{
								manager.UseLongName = false;
								instr.RoleName = manager.TopFormNodeName;
							}
						}
					}
					// Determine which instrument is our primary instrument.
					if (list.Count == 1)
					{
						// Least complicated case.  one of each
						ElveZa.Remote.IInstrumentBase2 theInstr = list[0] as ElveZa.Remote.IInstrumentBase2;
						if (theInstr != null) theInstr.ApplyRole(1);
					}
					else if (list.Count > 1)
					{
						// apply the registry settings.  assume registry indexes are zero based
						int[] applied = new int[list.Count];
						int i;
						for (i = 0; i < list.Count; i++)
							applied[i] = -1;

						// keep track of the instruments we still haven't applied a role to
						int[] needRoleIdx = new int[list.Count];
						for (i = 0; i < list.Count; i++)
							needRoleIdx[i] = -1;

						int roleCntr = 0;		// keeps track of which roles we have applied
						for (int j = 0; j < list.Count; j++)
						{
							Remote.IInstrumentBase2 inst = list[j] as Remote.IInstrumentBase2;
							if (inst == null) continue;

							int roleID = inst.RoleIndex;
							// A saved index is honoured only if in range and unused. Duplicates
							// and out-of-range indexes wait for a free slot.
							if (roleID >= 0 && roleID < list.Count && applied[roleID] == -1)
							{
								applied[roleID] = j;
								inst.ApplyRole(roleID + 1);
							}
							else
							{
								needRoleIdx[roleCntr++] = j;
							}
						}

						if (roleCntr > 0)
						{
							int idx = 0;
							for (i = 0; i < list.Count; i++)
							{
								// Gives the unplaced instruments the free role slots in ascending
								// order. For example, with 3 instruments and saved indexes 0, 0,
								// 5, roles go 1, then 2, then 3.
								if (applied[i] == -1)
								{
									applied[i] = i;
									((Remote.IInstrumentBase2)list[needRoleIdx[idx++]]).ApplyRole(i + 1);
								}
							}
						}
					}
				}
				// Determine which instrument is our primary instrument.
				bool hasPrimPump = false;
				bool hasPrimCM = false;
				foreach (Remote.IInstrumentBase baseInstr in instruments)
				{
					Remote.IPumpBase3 pump = baseInstr as Remote.IPumpBase3;
					if (pump != null)
					{
						if (pump.IsPrimaryFlow)
						{
							// Keeps only the first primary pump in list order, and clears the flag
							// on later ones.
							if (hasPrimPump)
								pump.IsPrimaryFlow = false;
	                        else
	                            hasPrimPump = true;
						}
					}
					Remote.IColumnManagerBase2 cm = baseInstr as Remote.IColumnManagerBase2;
					if (cm != null)
					{
						// Column managers below version 160 never take part in primary selection.
						if (AcquitySettings.LaceVersion(baseInstr) >= 160 && cm.IsPrimary)
						{
							if (hasPrimCM)
								cm.IsPrimary = false;
							else
	                            hasPrimCM = true;
						}
					}
				}

				// If still no management, assign first one we come across
				if (!hasPrimPump)
				{
					foreach (Remote.IInstrumentBase baseInstr in instruments)
					{
						Remote.IPumpBase3 pump = baseInstr as Remote.IPumpBase3;
						if (pump != null)
						{
							pump.IsPrimaryFlow = true;
							break;
						}
					}
				}
				if (!hasPrimCM)
				{
					foreach (Remote.IInstrumentBase baseInstr in instruments)
					{
						Remote.IColumnManagerBase2 cm = baseInstr as Remote.IColumnManagerBase2;
						if (cm != null && AcquitySettings.LaceVersion(baseInstr) >= 160)
						{
							cm.IsPrimary = true;
							break;
						}
					}
				}

				// Store the settings after sync, the number of instances and roles should be current.
				foreach (Remote.IInstrumentBase baseInstr in instruments)
				{
					Remote.IInstrumentBase2 instr = baseInstr as Remote.IInstrumentBase2;
					if (instr != null)
						AcquitySettings.StoreInstrumentRole(instr);

					// the Primary pump and Primary CM roles persist based on the previously reported
					// value on that instrument.  this way the selection doesn't change when the console is
					// restarted.
					Remote.IPumpBase3 pump = baseInstr as Remote.IPumpBase3;
					if (pump != null)
						AcquitySettings.StorePrimaryPump(pump);

					Remote.IColumnManagerBase2 cm = baseInstr as Remote.IColumnManagerBase2;
					if (cm != null)
						AcquitySettings.StorePrimaryCM(cm);
				}
			}
		}

		/// <deprecated />
		/// <remarks><see cref="ElveZa.Remote.IRepairDetectBase"/>.<see cref="ElveZa.Remote.IRepairDetectBase.ConfigurationXml"/> is handled
		/// now with a ExceptionHandlerEvent
		/// </remarks>
		public static void ConfigChanged(string msg)
		{
			string caption = Resources.GetString("ConfigChanged_MsgBox_Caption");
			string text = string.Format(Resources.GetString("ConfigChanged_MsgBox_Text"), msg);

			int parentStyle = 1;
			MessageBoxButtons buttonStyle = MessageBoxButtons.OK;
			DialogResult defaultButton = AcquityMessageBox.Show(parentStyle,text,caption,buttonStyle, AcquityMessageBox.MessageType.Info);

			if (defaultButton == DialogResult.OK)
			{
				TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Configuration changed, console restarting", "");
				//Need to restart for it to take effect.
				System.Windows.Forms.Application.Restart();
			}
			else
			{
				TraceLog.Write(TraceLevel.Warning, "*** Operator chose not to restart console after configuration is changed", "");
			}
		}

		public static bool ShowSolventTrackingForm
		{
			get
			{
				return showSolventTrackingForm;
			}
			set
			{
				showSolventTrackingForm = value;
			}
		}
	}
}
