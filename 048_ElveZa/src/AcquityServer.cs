/*
 * Starts the instrument server process and keeps its remoting side alive. Main refuses a second
 * copy through a named mutex and a process-name check, registers one TCP or HTTP channel and two
 * singleton remoting services, optionally launches the LCC server, and then runs a message loop
 * with no form. InstrumentConfigurationManager keeps an XML file of known instruments. Initialize
 * seeds that file from a components file and registry names, and Scan merges the list discovered
 * on the network into it, recording in a correlation state whether the setup must be reconfigured,
 * reconnected or reassigned. Initialize must run before Scan, GetSystemXml or
 * InstrumentConfigurationXml, because they read the loaded document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using WDHCPServerSvcLib;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The AcquityServer application is instantiated on the server machine.
	/// </summary>
	public partial class AcquityServer
	{
		[STAThread]
		static void Main()
		{
			RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments");
			using (key)
			{
				// Setting the registry value ServerDebugBreak to the string "true" stops in the
				// debugger before anything else runs.
				string debugBreak = (string)key.GetValue("ServerDebugBreak", "false");
				if (debugBreak == "true")
					Debugger.Break();
			}

			try
			{
				// Logging is set up first so that the early exits below and any later failure are
				// recorded; any exception from startup ends in the outer catch, and the process
				// then exits without a message loop.
				TraceLog.Initialize("AcquityServerLog.txt", false);
				
				// Create and acquire a mutex under a named application 
				// constant. This will prevent Acquity Server from being started
				// more than once.
				bool mutexCreated = false;
				string productName = Application.ProductName;
				Thread.GetDomain().AssemblyLoad += new AssemblyLoadEventHandler(AcquityServer_AssemblyLoad);
				// The mutex is named after the product name and requested as initially owned;
				// mutexCreated is false when another process already created it, which is the
				// first guard against a second server.
				Mutex appMutex = new Mutex(true, productName, out mutexCreated);

				if (!mutexCreated)
				{
					string msg = "AquityServer mutex already held. Exiting.";
					TraceLog.Write(TraceLevel.Info, msg, "Debug");
					return;
				}

				// A second guard: the count includes this process, so more than one match means
				// another copy is already running under the server process name.
				Process[] thisProcess = Process.GetProcessesByName(CompanyBrand.ServerProcessName);
				if (thisProcess.Length > 1)
				{
					string msg = "AquityServer already running. Exiting.";
					TraceLog.Write(TraceLevel.Info, msg, "Debug");
					return;
				}


				// Remoting must be registered before Application.Run, which blocks until the
				// application exits; InitializeServer logs and swallows its own errors, so the
				// loop still starts if registration failed.
				Utilities.DemandLoad();
				InitializeServer();

				// LCCServer is started under AcquityServer when the setting enables it
				// and it is not already running.
				try
				{
					bool startLcc = false;

					// The LCC server is started only when the Settings key exists, its
					// AcquityServerLCCStart value is nonzero, and no process named LCCServer is
					// running; a failure here is logged and does not stop this server.
					key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\ACQ-LCC\\Settings");
					using (key)
					{
						if (key != null)
							startLcc = ((Int32)key.GetValue("AcquityServerLCCStart", 0) != 0);
					}
					if (startLcc)
						startLcc = (Process.GetProcessesByName("LCCServer").Length == 0);

					if (startLcc)
					{
						string LCCExecutable = Path.Combine(AcquitySettings.BinDirectory, "LCCServer.exe");
						Process.Start(LCCExecutable);
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "Failed to Start the LCCServer");
				}

				// Runs a message loop with no main form, keeping the process and its registered
				// remoting objects alive.
				Application.Run();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "AcquityServer threw an exception in Main()");
			}
		}

		static void InitializeServer()
		{
			try
			{
				AcquitySettings settings = new AcquitySettings(false);
				// The port comes from the settings, or 1581 when none is configured; the property
				// bag below carries the port and machine name to whichever channel is built.
				int port = settings.GetConfig("Remoting Port", 1581);

				IDictionary props = new Hashtable();
				props["port"] = port;
				props["machineName"] = Environment.MachineName;

				// Set the serialization filter level to full so that SHARED-API events
				// can be passed between server and clients.
				BinaryServerFormatterSinkProvider formatterProvider = new BinaryServerFormatterSinkProvider();
				// Full type filtering lets the binary formatter accept the object types, such as
				// delegates and object references, that event subscriptions send; the default low
				// level rejects them.
				formatterProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

				string protocol = settings.GetConfig("Remoting Protocol", "Tcp");
				// Any configured value other than Http, including a missing or misspelled one,
				// selects TCP.
				if( (protocol == "Tcp") || (protocol != "Http" ) )
				{
					TcpChannel channel = new TcpChannel( 
						props, null, formatterProvider);
					ChannelServices.RegisterChannel(channel, false);
				}
				else
				{
					HttpChannel channel = new HttpChannel( 
						props,
						null,
						formatterProvider);
					ChannelServices.RegisterChannel(channel, false);
				}			

				// Both services are Singletons, so every client shares one Broker and one
				// RemoteStatusServer, reached at the server process name followed by .Broker or
				// .StatusServer.
				RemotingConfiguration.RegisterWellKnownServiceType( typeof(Broker),
					CompanyBrand.ServerProcessName + ".Broker", WellKnownObjectMode.Singleton );

				RemotingConfiguration.RegisterWellKnownServiceType( typeof(RemoteStatusServer ),
					CompanyBrand.ServerProcessName + ".StatusServer", WellKnownObjectMode.Singleton );
				TraceLog.Write(TraceLevel.Info, "InitializeServer", "ServerStatusForm");
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "AcquityServer threw an exception in InitializeServer");
			}
		}
	}

	/// <summary>
	/// Holds the instrument configuration file in doc; UpdateConfigurationXml and
	/// SetInstrumentAttribute write changes back to the same path.
	/// </summary>
	class InstrumentConfigurationManager : MarshalByRefObject, IConfigurationManager 
	{
		/// <summary>
		/// Capacity of the merge table in UpdateConfigurationXml; stored or discovered instruments
		/// past the twentieth are not considered.
		/// </summary>
		const int MaxNumModules = 20;

		public static string InstrumentConfigSettingsPath
		{
			get { return AcquitySettings.SettingsDirectory + "\\AcquityInstrumentConfig.Xml"; }
		}

		XmlDocument doc = null;
		string configXml = string.Empty;
		bool isInitialized = false;
		/// <summary>
		/// Outcome of the last merge: Reconfigure when nothing was found and nothing is in use,
		/// Reassign when a known type came back with a different serial number, Reconnect when the
		/// merge changed the configuration.
		/// </summary>
		enum Correlation { Unknown, Reconnect, Reassign, Reconfigure, Initialize } 
		Correlation correlation = Correlation.Unknown;
		/// <summary>
		/// Maps an instrument element name to its display name, filled by Initialize from the
		/// registry.
		/// </summary>
		private Dictionary<string, string> localizedNames;

		public InstrumentConfigurationManager()
		{
			configXml = InstrumentConfigSettingsPath;
			doc = new XmlDocument();
			localizedNames = new Dictionary<string, string>();
		}

		public bool IsValidConfig
		{
			// False only after a merge found no live and no used instruments.
			get { return (correlation != Correlation.Reconfigure); }
		}

		public void Initialize()
		{
			// Runs once per load; Scan(true) clears isInitialized to force a rebuild from a fresh
			// file.
			if (!isInitialized)
			{
				// Load XML instrument datafile
				if (!File.Exists(configXml))
				{	// create new file
					// A missing file is replaced by an empty InstrumentConfiguration root marked
					// Standalone, so doc.Load below has a file to read.
					XmlTextWriter xw = new XmlTextWriter(configXml, null);
					xw.WriteStartDocument();
					xw.WriteStartElement("InstrumentConfiguration");
					xw.WriteAttributeString("Standalone", "Yes");
					xw.WriteEndElement();
					xw.WriteEndDocument();
					xw.Close();
				}
				doc.Load(configXml);

				// In order to get the localized names into the configuration,
				// we need to compare the names
				string componentsFile = AcquitySettings.AcquityComponentsFile;
				XmlDocument componentsDoc = new XmlDocument();
				componentsDoc.Load(componentsFile);
				// Each child element of InstrumentConfig names an instrument type; only types with
				// an entry under the registry InstrumentNames key are added to the configuration.
				XmlNode instrumentConfig = componentsDoc.SelectSingleNode( "//InstrumentConfig" );
				XmlNodeList children = instrumentConfig.ChildNodes;
				foreach (XmlNode child in children)
				{
					string instrumentType = child.Name;
					string localizedName = "";
					// lookup the localized name in the registry
					using (RegistryKey inames = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\InstrumentNames"))
					{
						// Finds the subkey whose default value equals the element name; that
						// subkey's own name becomes the first candidate display name.
						foreach (string id in inames.GetSubKeyNames())
						{
							RegistryKey idKey = inames.OpenSubKey(id);
							if (idKey != null)
							{
								string name = (string)idKey.GetValue(null);
								if (name == instrumentType)
								{
									localizedName = id;
									break;
								}
							}
						}
					}
					// lookup the corresponding locale name, which are the real localized names
					if (localizedName.Length > 0)
					{
						// If a Setup subkey of that same name carries a nonempty LocaleName, that
						// string replaces the candidate.
						using (RegistryKey setupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\Setup"))
						{
							if (setupKey != null)
							{
								foreach (string key in setupKey.GetSubKeyNames())
								{
									if (key == localizedName)
									{
										RegistryKey localeKey = setupKey.OpenSubKey(key);
										string localeString = (string)localeKey.GetValue("LocaleName");
										if (!string.IsNullOrEmpty(localeString))
											localizedName = localeString;
										break;
									}
								}
							}
						}
						this.localizedNames[instrumentType] = localizedName;
						// AddInstrument skips types already in the file, so stored serial numbers
						// and Use flags survive; new types start with an empty serial number, Use
						// False and ReadOnly false.
						this.AddInstrument(instrumentType, string.Empty, false);
					}
				}
				isInitialized = true;
			}
		}

		private string GetInstrumentList()
		{
			string instrumentListXml = null;

			// A debug scan list in Globals takes precedence; the Ethernet scanner is queried only
			// when that list is null.
			instrumentListXml = Globals.DebugScanXml;
			if( instrumentListXml == null) 
			{
				IEthernetScan ethScanner = new EthernetScanClass();
				instrumentListXml = ethScanner.GetInstrumentList();
			}

			return instrumentListXml;
		}

		public void Scan(bool reInitialize)
		{
			if (reInitialize)
			{
				// Deleting the file first makes Initialize build a new default file and reseed the
				// types, which drops all stored serial numbers and Use flags.
				File.Delete(configXml);
				isInitialized = false;
				this.Initialize();
			}
			// Merging sets correlation and, except for an empty install, saves the file, so
			// IsValidConfig reflects this scan.
			string instrumentListXml = GetInstrumentList();
			UpdateConfigurationXml(instrumentListXml);
		}

		public string GetSystemXml()
		{
			// Emits one Instrument/ID for each element whose Use attribute reads true in any
			// letter case; the ID joins the element name and serial number with '#', so element X
			// with SerialNumber 42 gives X#42, the form UpdateConfigurationXml splits.
			XmlDocument systemXml = new XmlDocument();
			systemXml.AppendChild (systemXml.CreateXmlDeclaration("1.0",null,null));
			XmlNode systemNode = systemXml.AppendChild( systemXml.CreateElement("TalrelorInstruments"));

			XmlNodeList instrNodes = doc.DocumentElement.ChildNodes;
			foreach(XmlNode instrumentNode in instrNodes)
			{
				string usedStr = instrumentNode.Attributes["Use"].InnerText;
				if( usedStr.ToLower() == "true")
				{
					XmlElement newInstrNode = systemXml.CreateElement("Instrument");
					systemXml.DocumentElement.AppendChild(newInstrNode);
					XmlElement instId = systemXml.CreateElement("ID");
					instId.InnerText = instrumentNode.Name + "#" + instrumentNode.Attributes["SerialNumber"].InnerText;
					newInstrNode.AppendChild(instId);			
				}
			}		

			return systemXml.OuterXml;
		}

		private void UpdateConfigurationXml(string systemXml)
		{
			// Reset on every merge so that a state from a previous scan never carries over.
			correlation = Correlation.Unknown;
			// Define a structure to hold discovery results.
			Module[] modules = new Module[MaxNumModules];
			for (int i = 0; i < MaxNumModules; i++)
				modules[i] = new Module();

			XmlDocument modulesDoc = new XmlDocument();
			modulesDoc.XmlResolver = null;
			modulesDoc.LoadXml(systemXml);

			// Get a count on the number of instruments we have a record of in our config.
			Int32 configCount = 0;
			XmlNode configNode = doc.SelectSingleNode("InstrumentConfiguration");
			Int32 totalNumInst = configNode.ChildNodes.Count;
			Int32 numUsedInst = 0;
			// Copies stored instruments into the table; Use must be exactly True, which is what
			// bool.ToString writes in AddInstrument and SetInstrumentAttribute.
			foreach (XmlNode node in configNode.ChildNodes)
			{
				modules[configCount].instType = node.Name;
				modules[configCount].serialNumber = node.Attributes["SerialNumber"].InnerText;
				modules[configCount].isInstalled = true; // if it's in the file, it is installed
				modules[configCount].isUsed = (node.Attributes["Use"].InnerText == "True");
				if (modules[configCount].isUsed) numUsedInst++;

				configCount++;
				if (configCount >= modules.Length) break;
			}

			// Get the number of modules the servernetwork discovered.
			Int32 liveCount = modulesDoc.DocumentElement.ChildNodes.Count;

			foreach (XmlNode liveNode in modulesDoc.DocumentElement.ChildNodes)
			{
				if (liveNode is XmlComment) continue;
				// Each ID must split into exactly two parts with a nonempty type, as type#serial;
				// an ID such as X#1#2 or #42 is ignored.
				string[] serialAndModule = liveNode["ID"].InnerText.Split('#');
				if ((serialAndModule.Length == 2) && (!string.IsNullOrEmpty(serialAndModule[0])))
				{
					string type = serialAndModule[0];
					string serialNumber = serialAndModule[1];

					int outerMax = configCount;
					bool matched = false;
					int i;
					// Only the first stored entry of that type is matched and marked used and
					// live; a different nonempty stored serial number sets Reassign before the
					// discovered serial number replaces it.
					for (i = 0; i < outerMax; i++)
					{
						if (modules[i].instType == type)
						{
							if (!modules[i].isUsed) numUsedInst++;
							modules[i].isUsed = true;
							modules[i].isLive = true;
							
							if ((!string.IsNullOrEmpty(modules[i].serialNumber)) && (modules[i].serialNumber != serialNumber))
								this.correlation = Correlation.Reassign;

							modules[i].serialNumber = serialNumber;

							matched = true;
							break;
						}
					}
					if (matched && modules[i].isUsed)
					{
						// The matched element's serial number and Use flag are written to doc and
						// saved immediately.
						this.SetInstrumentAttribute(modules[i].instType, InstrumentAttribute.SerialNumber, modules[i].serialNumber);
						this.SetInstrumentAttribute(modules[i].instType, InstrumentAttribute.Use, true.ToString());
					}
					else if (!matched && (configCount < modules.Length))
					{
						modules[configCount].instType = type;
						modules[configCount].serialNumber = serialNumber;
						modules[configCount].isLive = true;
						modules[i].isUsed = true;
						numUsedInst++;

						configCount++;
						if (configCount >= modules.Length)
							break;
					}
				}
			}

			// Nothing discovered and nothing in use is treated as a fresh install: correlation
			// becomes Reconfigure, IsValidConfig turns false, and the file is not saved.
			if (liveCount == 0 && numUsedInst == 0)
			{
				// It's a clean install.
				correlation = Correlation.Reconfigure;
				return;
			}
			// If all of the modules are correlated between our file and the connected setup, then
			// we can pass silently without user intervention.
			bool allConfiguredConnected = (liveCount > 0) && (liveCount == configCount);
			bool allConfiguredUsed = (numUsedInst > 0) && (numUsedInst == configCount);

			bool allConfiguredUsedAndConnected = false;
			// This flag becomes true as soon as two table entries share an instrument type.
			for(int i=0; i<configCount && !allConfiguredUsedAndConnected;i++)
			{
				int next = i+1;
				while(next<configCount)
				{
					if(modules[i].instType == modules[next].instType)
					{
						allConfiguredUsedAndConnected = true;
						break;
					}
					next++;
				}
			}

			bool configChanged = true;


			// The reshuffle runs only when none of the three flags hold and the number of
			// discovered nodes equals the number of used entries; otherwise the configuration is
			// treated as unchanged.
			if (!(allConfiguredUsedAndConnected || allConfiguredConnected || allConfiguredUsed) && (liveCount == numUsedInst))
			{
				
				for (int i = 0; i < configCount; i++)
				{
					// A live but unused entry takes Use from a later entry of the same type; if no
					// such entry exists, the search stops and the configuration counts as
					// unchanged.
					if (modules[i].isLive && !modules[i].isUsed)
					{
						bool matched = false;

						for (int j = i + 1; j < configCount; j++)
						{
							if (modules[i].instType == modules[j].instType)
							{
								matched = true;

								modules[i].isUsed = true;
								modules[j].isUsed = false;

								break;
							}
						}
						if (!matched)
						{
							configChanged = false;
							break;
						}
					}
				}
			}
			else
				configChanged = false;

			// Reassign has priority, so a serial number change is still reported when the
			// configuration also changed.
			if (configChanged)
			{
				if (correlation != Correlation.Reassign)
					correlation = Correlation.Reconnect;
			}

			// save
			doc.Save(configXml);
		}

		private bool AddInstrument(string instrument, string serialNumber, bool use)
		{
			bool bInserted = false;

			// The instrument name is used directly as an XPath step, so it must be a valid element
			// name.
			XmlNode instrNode = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
			if (instrNode == null)
			{
				XmlElement insert = doc.CreateElement(instrument);
				insert.SetAttribute("SerialNumber", serialNumber);
				insert.SetAttribute("Use", use.ToString());
				insert.SetAttribute("ReadOnly", "false");
				doc.DocumentElement.AppendChild(insert);
				bInserted = true;
			}
			else
				bInserted = false;

			return bInserted;
		}

		/// <summary>
		/// The attribute is found by the enum member's name and must already exist on the element,
		/// as SerialNumber and Use do after AddInstrument; the file is saved even when no element
		/// matched.
		/// </summary>
		public void SetInstrumentAttribute(string instrument, InstrumentAttribute attribute, string value)
		{
			if (!string.IsNullOrEmpty(instrument))
			{
				XmlNode instrNode = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
				if (instrNode != null)
				{
					instrNode.Attributes[attribute.ToString()].Value = value;
				}
				doc.Save(configXml);
			}
		}

		private bool RemoveInstrument(string instrument)
		{
			bool removed = false;

			// Removes the element only from the in-memory document; nothing is saved here.
			XmlNode instrNode = doc.SelectSingleNode("InstrumentConfiguration/" + instrument);
			if (instrNode != null)
			{
				doc.DocumentElement.RemoveChild(instrNode);
				removed = true;
			}
			return removed;
		}

		/// <summary>
		/// Retrieves string representation of XML list of instrument key/value pairs as 
		/// retrieved from WDHCPServer service.
		/// </summary>
		/// <returns> XML document in InstrumentList </returns>
		public string EthernetInstrumentXml
		{
		   get
		   {
			   string instrumentList = string.Empty;
			   string val = string.Empty;
			   XmlDocument instrumentListDocument = new XmlDocument();
			   instrumentListDocument.XmlResolver = null;
			   try 
			   {
					// On any failure while fetching or parsing, the error is logged and whatever
					// the document holds at that point is returned.
					instrumentList = GetInstrumentList();

					instrumentListDocument.LoadXml(instrumentList);
					XmlNodeList xnl = instrumentListDocument.DocumentElement.ChildNodes;
					// Each node's Name text is replaced by the display name keyed by its
					// ShortName; a node that lacks either element or has an unknown short name
					// keeps its original Name.
					foreach (XmlNode node in xnl)
					{
						try
						{
							node["Name"].InnerText = this.localizedNames[node["ShortName"].InnerText];
						}
						catch (Exception)
						{
							// Unknown or unlocalized instrument.
						}
					}
			   } 
			   catch (Exception ex) 
			   {
					val = String.Empty;
					TraceLog.WriteException(ex, "Error in Broker.EthernetInstrumentXml get");
			   }

			   val = instrumentListDocument.OuterXml;
			   return val;
		   }
		}

		public string InstrumentConfigurationXml
		{
			get
			{
				// Builds a copy for clients with one element per stored instrument holding
				// LocalizedName, Use and ReadOnly; the serial number is left out, and a type with
				// no display name falls back to its element name.
				XmlDocument instrumentDocument = new XmlDocument();
				instrumentDocument.AppendChild(instrumentDocument.CreateXmlDeclaration("1.0", null, null));
				XmlNode instrumentRootElement = instrumentDocument.AppendChild(instrumentDocument.CreateElement("InstrumentConfiguration"));
				XmlNodeList instrumentsInConfigFile = doc.DocumentElement.ChildNodes;
				foreach (XmlNode node in instrumentsInConfigFile)
				{
					XmlElement newInst = instrumentDocument.CreateElement(node.Name);
					XmlNode newInstNode = instrumentDocument.DocumentElement.AppendChild(newInst);
					XmlElement localizedElement = instrumentDocument.CreateElement("LocalizedName");
					if (this.localizedNames.ContainsKey(node.Name))
						localizedElement.InnerText = this.localizedNames[node.Name];
					else
						localizedElement.InnerText = node.Name;
					newInstNode.AppendChild(localizedElement);
					XmlElement e = instrumentDocument.CreateElement("Use");
					e.InnerText = node.Attributes["Use"].InnerText;
					newInstNode.AppendChild(e);
					e = instrumentDocument.CreateElement("ReadOnly");
					e.InnerText = node.Attributes["ReadOnly"].InnerText;
					newInstNode.AppendChild(e);
				}
				return instrumentDocument.OuterXml;
			}
		}

		[ComVisible(false)]
		public Dictionary<string, string> LocalizedNames
		{
			// Returns the live dictionary, so callers share the same names that the XML properties
			// use.
			get { return this.localizedNames; }
		}

		/// <summary>
		/// One row of the merge table: isUsed follows the Use attribute or a match, and isLive
		/// marks a type seen in the discovered list.
		/// </summary>
		class Module
		{
			public string instType;
			public string serialNumber;
			public bool isInstalled;
			public bool isLive;
			public bool isUsed;
			public Module()
			{
				this.isLive = false;
				this.isInstalled = false;
				this.isUsed = false;
			}
		}
	}
}
