/*
 * Keeps one table of remote instrument systems for the whole process, keyed by system name, with
 * each system paired with the configuration XML it was built from, and hands these systems to
 * clients. CreateRemoteSystem takes its configuration from the caller's XML, from an Ethernet
 * scan, or from a configuration manager scan. It reuses a stored system when the instrument IDs
 * match; otherwise it builds a new RemoteInstr, usually after removing stored systems that share
 * an instrument ID with it. The table and the lock object are static, so every Broker instance
 * shares them. Lookups by instrument ID scan each stored XML, and the IBroker members use these
 * lookups to reach automation servers or instruments.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using WDHCPServerSvcLib;
using Microsoft.Win32;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// This is the one and only Broker object that is provided to the client applications.
	/// It acts as a central repository for the remote instrument systems.
	/// The responsibility of the broker is to create the Instr objects based on the system 
	/// information provided from the Client. 
	/// </summary>
	public class Broker : MarshalByRefObject, ElveZa.Remote.IBroker2, ElveZa.Remote.IBroker
	{
		/// <summary>
		/// Static, so every Broker sees the same entries; values are RemoteObjectStruct, and the
		/// locking methods reach the table under syncObject.
		/// </summary>
		private static Hashtable remoteObjectTable = new Hashtable();
		private static object syncObject = new object();

		/// <summary>
		/// Pairs a built RemoteInstr with its source XML; DoSystemsMatch and GetRemoteInstrById
		/// parse systemXml again on every call.
		/// </summary>
		public struct RemoteObjectStruct
		{
			public string systemXml;
			public RemoteInstr remoteInstr;
		} 

		/// <summary>
		/// Set only in the configuration-manager branch of CreateRemoteSystem and null until then.
		/// </summary>
		private InstrumentConfigurationManager configManager = null;

		/// <summary>
		/// Maps registry ShortName values to subkey names; it is filled on the first
		/// GetEthernetInstrumentXml call that finds it empty.
		/// </summary>
		private Dictionary<string, string> localizedNames = new Dictionary<string, string>(20);

		public Broker()
		{
		}

		/// This is required to cause the remote object to exist indefinitely, i.e. it lives as long as others have reference to it
		public override object InitializeLifetimeService()
		{
			// A null lease means remoting never expires this object.
			return null;
		}

		/// <summary>
		/// Matches when both roots have the same number of children and each stored ID is found
		/// among the new IDs. Stored A,A against new A,C gives nCount 2 and total 2, so it matches.
		/// </summary>
		private bool DoSystemsMatch(RemoteObjectStruct existingStruct, string systemConfigXml)
		{
			XmlDocument docExist = new XmlDocument();
			docExist.LoadXml(existingStruct.systemXml);

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(systemConfigXml);

			bool bAllOK = false;

			// Different child counts return false without comparing IDs.
			if(docExist.DocumentElement.ChildNodes.Count == doc.DocumentElement.ChildNodes.Count)
			{
				bAllOK = true;
				int nCount = 0;
				int nTotalCount = docExist.DocumentElement.ChildNodes.Count;

				List<string> existIDs = new List<string>();
				List<string> newIDs = new List<string>();

				foreach(XmlNode node in docExist.DocumentElement.ChildNodes)
				{
					existIDs.Add(node["ID"].InnerText);
				}

				foreach(XmlNode node in doc.DocumentElement.ChildNodes)
				{
					newIDs.Add(node["ID"].InnerText);
				}

				foreach(string sId in existIDs)
				{
					if(newIDs.Contains(sId))
					{
						nCount ++;
					}
				}

				if(nCount != nTotalCount)
				{
					bAllOK = false;
				}
			}

			return bAllOK;
		}

		/// <summary>
		/// Called by the Client to pass the system information xml to the broker, 
		/// in order for the broker to create the Instr objects on the Server side.
		/// </summary>
		public ElveZa.Remote.IRemote CreateRemoteSystem(string systemName, string systemConfigXml)
		{
			// The whole method runs under the lock, including the scans, so concurrent callers are
			// handled one at a time.
			lock (syncObject)
			{
			Globals.Broker = this;
			RemoteInstr remoteSystem = null;
			// A running InletKernel process routes the call to the scan branch when no explicit
			// configuration is given.
			System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcessesByName("InletKernel");
			bool boolGetRemote = (processList.Length > 0);
			bool bCreateNew = true;
			TraceLog.Write(System.Diagnostics.TraceLevel.Info, "System = " + systemName  +  "xml = " + systemConfigXml, "Broker.CreateRemoteSystem");
			try
			{
				// The explicit XML is only parsed here, so malformed input throws into the catch
				// below and the method returns null.
				if (systemConfigXml != null && systemConfigXml != "" && systemName.ToLower() != "none" && systemName != null && systemName != "")
				{
					TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Connecting to System: " + systemName, "Broker.CreateRemoteSystem");

					XmlDocument doc = new XmlDocument();
					doc.LoadXml(systemConfigXml);
				}
				else if (systemName.ToLower() == "none" || boolGetRemote)
				{
					//Do DHCP Scan
					string xml = Globals.DebugScanXml;
					// Globals.DebugScanXml, when set, replaces the live Ethernet scan.
					if (xml == null)
					{
						EthernetScanClass ecls = new EthernetScanClass();
						xml = ecls.GetInstrumentList();
						TraceLog.Write(System.Diagnostics.TraceLevel.Info, "MassLynx Mode: Instrument List =  " + xml, "Broker.CreateRemoteSystem");
					}
					// Cleared so that a scan with no instruments leaves an empty configuration
					// instead of the caller's XML.
					systemConfigXml = "";
					// First create an XmlDocument from the string passed in
					XmlDocument doc = new XmlDocument();
					if (xml != null && xml != "")
					{
						doc.LoadXml(xml);
						if (doc.DocumentElement.HasChildNodes)
							systemConfigXml = doc.OuterXml;
					}

					//Create the system name string
					systemName = "DHCP";
					// The old "DHCP" entry is dropped, so the scan is compared only with other
					// named systems. If one of them has the same IDs, its name is reused and the
					// lookup below finds it.
					if (remoteObjectTable.ContainsKey(systemName)) remoteObjectTable.Remove(systemName);
					foreach (string key in remoteObjectTable.Keys)
					{
						RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[key];
						if (DoSystemsMatch(storedStruct, systemConfigXml))
						{
							systemName = key;
							break;
						}
					}
				}
				else
				{
					// Fallback when no XML is given, no InletKernel is running, and the name is
					// not "none".
					systemName = "ConfigurationManager";
					configManager = new InstrumentConfigurationManager();
					configManager.Initialize();
					configManager.Scan(false);
					systemConfigXml = configManager.GetSystemXml();

				}
				// A name match reuses the stored system only if its IDs still match; otherwise the
				// entry is dropped and rebuilt under the same name.
				if (remoteObjectTable.ContainsKey(systemName))
				{
					TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Connect to existing System: " + systemName, "Broker.CreateRemoteSystem");

					// recreate any instrument objects when asking for an alreayd existing system
					RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[systemName];
					remoteSystem = storedStruct.remoteInstr;
					bool bAllOK = DoSystemsMatch(storedStruct, systemConfigXml);
					if(bAllOK)
					{
						bCreateNew = false;
					}
					else
					{
						remoteObjectTable.Remove(systemName);
						TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Recreate System: " + systemName, "Broker.CreateRemoteSystem");
					}

				}
				else
				{
					TraceLog.Write(System.Diagnostics.TraceLevel.Info, "Connect to new System: " + systemName, "Broker.CreateRemoteSystem");

				}	// END if (remoteObjectTable.ContainsKey(systemName))
                // Defaults to true, so a failing IsEmpower check still lets overlap removal run.
                bool bEmpower = true;

                try
                {
                    bEmpower = DataSystemCheck.IsEmpower();
                }
                catch
                {
                }

				// Removes every stored system that shares at least one instrument ID with the new
				// configuration. For stored S1 {A,B}, S2 {C} and new {B,D}, S1 goes and S2 stays.
				// The keys are collected first because removing entries while enumerating the
				// Hashtable breaks the enumerator.
				if (bCreateNew && bEmpower)
				{
					//Check and see if other systems are contained in the new one and remove them
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(systemConfigXml);

					ArrayList removeList = new ArrayList();

					foreach (string key in remoteObjectTable.Keys)
					{

						RemoteObjectStruct storedStruct = (RemoteObjectStruct)remoteObjectTable[key];

						XmlDocument existDoc = new XmlDocument();
						existDoc.LoadXml(storedStruct.systemXml);

						foreach (XmlNode instrNode in doc.DocumentElement.ChildNodes)
						{
							bool bBreak = false;
							string id = instrNode["ID"].InnerText;
							foreach (XmlNode node in existDoc.DocumentElement.ChildNodes)
							{
								string existID = node["ID"].InnerText;
								if (id == existID)
								{
									// Breaking after the first hit adds each key at most once.
									removeList.Add(key);
									bBreak = true;
									break;
								}
							}
							if (bBreak)
								break;
						}

					}

					foreach (string str in removeList)
					{
						RemoveRemoteSystem(str);
					}
				}
				// Stored after the overlap removal, so the new entry is never removed by it.
				if (bCreateNew)
				{
					remoteSystem = new RemoteInstr(systemName, systemConfigXml);
					RemoteObjectStruct objData = new RemoteObjectStruct();
					objData.remoteInstr = remoteSystem;
					objData.systemXml = systemConfigXml;
					remoteObjectTable[systemName] = objData;
				}

			}
			catch (Exception e)
			{
				TraceLog.WriteException(e, "Error in Broker.CreateRemoteSystem");
				// Any failure in parsing, scanning or lookup returns null to the client.
				systemConfigXml = null; // If there is an error opening or scanning system, return nothing, disables instrument Module
				remoteSystem = null; 
			}

			// Set even when remoteSystem is null after a failure.
			Globals.Remote = remoteSystem;  // Every Instr instance has a Broker Static reference
			return remoteSystem;
		}
		}


		/// <summary>
		/// Null until CreateRemoteSystem has taken the configuration-manager branch.
		/// </summary>
		public ElveZa.Remote.IConfigurationManager ConfigurationManager
		{
			get { return configManager; }
		}

		/// <summary>
		/// Fills the name map from the registry, then loads the full scan XML and replaces each
		/// node's Name with the subkey mapped from its ShortName. Nodes without a mapping keep
		/// their Name because the lookup exception is swallowed. If loading fails, d stays empty
		/// and its empty OuterXml is returned.
		/// </summary>
		public string GetEthernetInstrumentXml()
		{
			if ( localizedNames.Count == 0 )
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments\Setup"))
				{
					foreach( string subkey in key.GetSubKeyNames() )
					{
						try
						{
							using( RegistryKey instrumentKey = key.OpenSubKey( subkey ) )
							{
								object shortName = instrumentKey.GetValue("ShortName");
								if( shortName == null )
								{
                                    string txt = key.ToString()+"\\"+subkey + " does not have a ShortName value";
                                    TraceLog.Write(TraceLevel.Warning, txt, "InstrumentConfigurationManager.Initialize");
									// Subkeys without a ShortName are skipped, so those
									// instruments keep their scanned names.
									continue;
								}
								// A later subkey with the same ShortName overwrites an earlier
								// one.
								localizedNames[(string)shortName] = subkey;
							}
						}
						catch( Exception e )
						{
							TraceLog.WriteException( e, "Broker.GetEthernetInstrumentXml subkey= " + subkey );
						}
					}
				}
			}

			string LocalizedXml = string.Empty;
			XmlDocument d = new XmlDocument();
			try
			{
				string xml = Globals.DebugScanXml;
				if (xml == null)
				{
					EthernetScanClass ecls = new EthernetScanClass();
					xml = ecls.GetFullInstrumentList();
				}
				d.LoadXml(xml);
				XmlNodeList nodes = d.DocumentElement.ChildNodes;
				foreach( XmlNode node in nodes )
				{
					try
					{
						node["Name"].InnerText = localizedNames[node["ShortName"].InnerText];
					}
					catch( Exception )
					{
					}
				}
			}
			catch (Exception e)
			{
				LocalizedXml = string.Empty;
				TraceLog.WriteException(e, "Error in Broker.EthernetInstrumentXml get");
			}
			LocalizedXml = d.OuterXml;
			return LocalizedXml;
		}
		/// <summary>
		/// Also releases the system in SystemCollection. The lock is reentrant, so
		/// CreateRemoteSystem can call this while holding it.
		/// </summary>
		public void RemoveRemoteSystem(string systemName)
		{
			lock (syncObject)
			{
				remoteObjectTable.Remove(systemName);
				SystemCollection.Instance.ReleaseSystem(systemName); 
			}
		}

		/// <summary>
		/// Returns the first stored system whose XML lists the ID. Hashtable order is not fixed, so
		/// if two systems share an ID, either one may be returned.
		/// </summary>
		private RemoteInstr GetRemoteInstrById(string id)
		{
			RemoteInstr remoteInstr = null;
			lock (syncObject)
			{
				foreach (RemoteObjectStruct obj in remoteObjectTable.Values)
				{
					string systemXml = obj.systemXml;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(systemXml);

					foreach (XmlNode node in doc.DocumentElement.ChildNodes)
					{
						if (node["ID"].InnerText == id)
						{
							remoteInstr = obj.remoteInstr;
							break;
						}
					}
					if (remoteInstr != null)
						break;
				}
			}
			return remoteInstr;
		}

		#region IBroker Members(3)

		/// <summary>
		/// Returns null unless the system is found, initialized, and registered in SystemCollection
		/// under its name.
		/// </summary>
		public ElveZa.Remote.IAutomationServer GetAutomationServerById(string id)
		{
			RemoteInstr remoteInstr = GetRemoteInstrById(id);

			if (remoteInstr != null)
			{
				if (remoteInstr.Initialized)
				{
					String systemName = remoteInstr.SystemName;

					InstrumentCollection tempItemSys = SystemCollection.Instance.System(systemName);

					if (tempItemSys != null)
						return tempItemSys.AutomationServer;
				}
			}
			return null;
		}

		/// <summary>
		/// Picks the remote interface whose Name equals the ID; the result is null if there is none
		/// or if that interface does not implement IRemoteAMT.
		/// </summary>
		public ElveZa.Remote.IRemoteAMT GetAutomationInstrumentById(string id)
		{
			ElveZa.Remote.IRemoteAMT remoteInstr = null;
			RemoteInstr instr = GetRemoteInstrById(id);
			if (instr != null)
			{
				if (instr.Initialized)
				{
					if (instr.RemoteInterfaces.Length > 0)
					{
						foreach (ElveZa.Remote.IInstrumentBase objInterface in instr.RemoteInterfaces)
						{
							if (objInterface.Name == id)
							{
								remoteInstr = objInterface as ElveZa.Remote.IRemoteAMT;
								break;
							}
						}
					}
				}
			}

			return remoteInstr;
		}

		#endregion
	}
}
