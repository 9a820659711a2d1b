/*
 * Exposes one named instrument system to remote clients through .NET Remoting. Most calls resolve
 * the system's InstrumentCollection by name from SystemCollection and then either forward to its
 * members or walk its Items while holding its syncRoot. Exclusive and interactive access are
 * granted only when every module agrees, and are released on all modules together. The class also
 * builds status and configuration XML, tracks registered worker threads, serves chunks of files
 * from the temp folder, and runs a service-profile job on a background thread whose outcome is
 * polled through GetServiceProfileStatus.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.Threading;
using System.Runtime.Remoting;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
namespace ElveZa
{
	/// <summary>
	/// Lives in the server process and is reached by clients by reference, so every field below is
	/// shared by all clients that talk to the same instance.
	/// </summary>
	public class RemoteInstr : MarshalByRefObject, Remote.IRemote, Remote.IRemoteSystem2, Remote.IRemoteSystem, Remote.IRemoteAutomation, Remote.IServerDiagnostics
	{
		/// <summary>
		/// Raw system configuration XML passed in at construction; the Has2996, Get2996Address and
		/// BuildSystemXml members each parse it again on every call.
		/// </summary>
		string systemXml=null;
		bool myExclusive=false;
		bool myInteractive=false;
		/// <summary>
		/// Changed only through the ExclusiveOperation setter, which accepts only Executing,
		/// Pending and None.
		/// </summary>
		Remote.ExclusiveOperationState exclusiveOperation=ElveZa.Remote.ExclusiveOperationState.None;
		string systemName=null;
		/// <summary>
		/// Set to true the first time a client gets the collator, an interface list or a single
		/// interface while the system exists.
		/// </summary>
		private bool initialized=false;
		object instrumentSystem=null;
		/// <summary>
		/// Registered threads keyed by thread name, kept in step with threadInfo by KeepThread;
		/// Threads looks up each info's thread here by that name.
		/// </summary>
		Hashtable threads=new Hashtable();
		ArrayList threadInfo=new ArrayList();
		/// <summary>
		/// Stream left open between GetFile calls so that a client can read one file in chunks; it
		/// is closed once a read returns no bytes.
		/// </summary>
		FileStream fs=null;
		/// <summary>
		/// Service-profile job and the zip archive it writes to; RunServiceProfile creates both and
		/// GetServiceProfileStatus finishes the archive and clears both once the job stops.
		/// </summary>
		ServiceProfile sp=null;
		bool runningServiceProfile=false;
		/// <summary>
		/// Last message raised by the service profile, returned by every status poll.
		/// </summary>
		string serviceProfileFileName=String.Empty;
		Xceed.Zip.ZipArchive zip=null;
		System.Threading.Thread serviceProfileThread=null;
		/// <summary>
		/// Which sections the next service profile collects; CreateServiceProfile sets them just
		/// before it starts the worker thread.
		/// </summary>
		bool acquityInfo=true;
		bool computerInfo=true;
		bool methodInfo=true;
		public RemoteInstr( string sysName, string systemConfigXml )
		{
			systemName=sysName;
			systemXml=systemConfigXml;
		}
		/// <summary>
		/// Returning null gives this remoted object no lease, so Remoting keeps it alive for as
		/// long as its application domain runs and does not disconnect idle clients.
		/// </summary>
		public override object InitializeLifetimeService ()
		{

			return null;
		}
		public bool Initialized
		{
			get
			{
				return initialized;
			}
		}

		public string SystemName
		{
			get
			{
				return systemName;
			}
		}
		public Remote.IRemoteStatusCollator RemoteStatusCollator
		{
			get
			{
				// Returns null both when the instance has no system name and when no collection is
				// registered under that name, so callers cannot tell these cases apart.
				if (systemName==null)
					return null;
				InstrumentCollection sysInstr=SystemInstrumentList;
				if (sysInstr==null)
					return null;
				initialized=true;
				return sysInstr.RemoteStatusCollator;
			}
		}
		public Remote.IRemoteSystem RemoteSystem
		{
			get
			{
				return this;
			}
		}
		public Remote.IInstrumentBase[] RemoteInterfaces
		{
			get
			{
				if (systemName==null)
					return null;
				InstrumentCollection sysInstr=SystemInstrumentList;
				if (sysInstr==null)
					return null;
				initialized=true;
				return sysInstr.RemoteInterfaces;
			}
		}
		public Remote.IInstrumentBase GetRemoteInterface( string instrument)
		{
			if (systemName==null)
				return null;
			InstrumentCollection sysInstr=SystemInstrumentList;
			if (sysInstr==null)
				return null;
			initialized=true;
			return sysInstr.GetRemoteInterface(instrument);

		}
		
		/// <summary>
		/// Control-panel clients use the same lookup as GetRemoteInterface and get no separate
		/// interface.
		/// </summary>
		public Remote.IInstrumentBase GetControlPanelRemoteInterface( string instrNameIn)
		{
			return GetRemoteInterface(instrNameIn);

		}
		
		public void InitializeSystem()
		{
			// The system name is passed to the shared settings before the collection is fetched,
			// and the collection is then initialised with the configuration XML and this object as
			// its owner.
			if (systemName==null)
				return;			
			AcquitySettings.SetSystemName(systemName);
			InstrumentCollection sysInstr=SystemInstrumentList;
			if (sysInstr!=null)
				sysInstr.Initialize(systemXml,this);
		}
		/// <summary>
		/// Returns className with "AMT" appended when the component version reads as 1.5 or higher
		/// and the name lacks "AMT"; otherwise returns null. The version is the major part plus the
		/// minor part divided by 100: "2.10" gives 2.1 and yields "&lt;class&gt;AMT", "1.40" gives
		/// 1.4 and yields null, and a version with no dot also yields null.
		/// </summary>
		private string AMTClassName( string className,string versionString)
		{
			string assemblyClassName=null;
			string[] versionNumberParts=versionString.Split(new char[] {'.'});
			if (versionNumberParts.Length>1)
			{
				float versionNumber=System.Convert.ToSingle(versionNumberParts[0])+System.Convert.ToSingle(versionNumberParts[1])/100;
				if (versionNumber>=1.5)
				{
					if (className.IndexOf("AMT")<0)
						assemblyClassName=className+"AMT";
				}
			}
			return assemblyClassName;
		}
		/// <summary>
		/// Creates the instrument-system object by reflection, once: the module, class, version and
		/// public key token are read from the component file. A module whose name equals the server
		/// process name is taken from the running assembly; any other module is loaded by its full
		/// strong name. The AMT variant of the class is tried first, then the plain class. Errors
		/// are logged and leave instrumentSystem null, so the next GetInstrumentSystem call tries
		/// again.
		/// </summary>
		private void InitializeInstrumentSystem()
		{
			try
			{
				if (instrumentSystem==null)
				{
					XmlDocument _doc=new XmlDocument();
					// Throwing here sends control to the outer catch, which logs only the message.
					if (systemXml==null)
						throw new Exception("No System Specified");
					_doc.LoadXml(systemXml);

					//Lookup the Acquity components
					XmlDocument ComponentsDoc = new XmlDocument();
					string componentDocPath=AcquitySettings.AcquityComponentsFile;
					ComponentsDoc.Load(componentDocPath);
					try
					{
						string componentModulePath="/AcquityComponents/System/Server/Module";
						string componentClassPath="/AcquityComponents/System/Server/Class";
						string componentVersionPath="/AcquityComponents/System/Server/Version";
						string componentPublicKeyTokenPath="/AcquityComponents/System/Server/PublicKeyToken";
						string moduleName=ComponentsDoc.SelectSingleNode(componentModulePath).InnerText;
						string className=ComponentsDoc.SelectSingleNode(componentClassPath).InnerText;
						string componentVersion=ComponentsDoc.SelectSingleNode(componentVersionPath).InnerText;
						string componentPublicKeyToken=ComponentsDoc.SelectSingleNode(componentPublicKeyTokenPath).InnerText;
						string amtClassName=AMTClassName(className,componentVersion);
						Assembly asm=null;
						if (moduleName==CompanyBrand.ServerProcessName)
							asm=Assembly.GetExecutingAssembly();
						else
							asm=Assembly.Load(moduleName+", Version="+componentVersion+", Culture=neutral, PublicKeyToken="+componentPublicKeyToken);
						Type myType=null;
						if (amtClassName!=null)
							myType=asm.GetType(amtClassName);
						if (myType==null)
							myType=asm.GetType(className);
						object _instrumentSystem=Activator.CreateInstance(myType);
						instrumentSystem=_instrumentSystem;
					}
					catch (Exception Ex)
					{
						TraceLog.WriteException(Ex,"RemoteInstr.InitializeInstrumentSystem Error loading assembly ");
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error,ex.Message,"RemoteInstr.InitializeSystem");
			}
		}
		/// <summary>
		/// Lazily builds the instrument system on first use and returns null for as long as
		/// creating it fails.
		/// </summary>
		public object GetInstrumentSystem()
		{
			if (instrumentSystem==null)
				InitializeInstrumentSystem();
			return instrumentSystem;
		}

		public bool IsInteractive
		{
			get
			{
				return myInteractive;
			}
		}

		public bool IsExclusive
		{
			get
			{
				return myExclusive;
			}
		}

		/// <summary>
		/// Interactive mode is exclusive mode plus a flag; it is set only when the exclusive
		/// request succeeds.
		/// </summary>
		public bool RequestInteractive()
		{
			bool requestOK = RequestExclusive();
			if (requestOK) myInteractive=true;
			return requestOK;
		}

		public void ReleaseInteractive()
		{
			ReleaseExclusive();
			myInteractive=false;
		}
		/// <summary>
		/// Asks every module in the system for exclusive access while holding the collection's
		/// lock. The first module that answers 0 stops the loop, and every module is then told to
		/// release, so a failed request never leaves some modules held. An exception from one
		/// module is logged and the loop moves on to the next, with the outcome unchanged.
		/// </summary>
		public bool RequestExclusive()
		{
			sbyte result=1;
			try
			{
			InstrumentCollection instruments=SystemInstrumentList;
			lock (instruments.syncRoot)
			{
				foreach (string instrument in instruments.Items.Keys)
				{
					try
					{
						Remote.IInstrumentBase iBase=(Remote.IInstrumentBase)instruments.Items[instrument];
						sbyte exclusive=1;
						iBase.RequestExclusive(out exclusive);
						if (exclusive==0)
						{
							result=0;
							TraceLog.Write(TraceLevel.Error,String.Format("RequestExclusive failed {0}",iBase.Name),"RemoteInstr.RequestExclusive");		
						}
						if (result==0) break;
					}
					catch (Exception Ex)
					{
					  TraceLog.WriteException(Ex,"RemoteInstr.RequestExclusive Exception");
					}
				}
				}
			}
			catch (Exception ex)
			{
			  TraceLog.WriteException(ex,"RemoteInstr.RequestExclusive Error");
			}
			if (result==0)
				ReleaseExclusive();
			// Success requires the result to still be 1 after every module has been asked.
			myExclusive=(result==1);
			return (result==1);
		}
		/// <summary>
		/// Releases every module even if some of them throw; the instance flag is cleared in every
		/// case, including when the collection cannot be reached.
		/// </summary>
		public void ReleaseExclusive()
		{
			try
			{
				InstrumentCollection instruments=SystemInstrumentList;
				lock (instruments.syncRoot)
				{
					foreach (string instrument in instruments.Items.Keys)
					{
						Remote.IInstrumentBase iBase=(Remote.IInstrumentBase)instruments.Items[instrument];
						try
						{
							iBase.ReleaseExclusive();
						}
						catch (Exception Ex)
						{
							TraceLog.WriteException(Ex,String.Format("RemoteInstr.ReleaseExclusive exception {0}", iBase.Name));
						}
					}
				}
			}
			catch(Exception)
			{
			}
			myExclusive=false;
		}
		/// <summary>
		/// Reads and writes a process-wide global, so a change made through one instance is seen by
		/// every system in the server.
		/// </summary>
		public string PressureUnits
		{
			get
			{
				return Globals.PressureUnits;
			}
			set
			{
				Globals.PressureUnits=value;
			}
		}
		/// <summary>
		/// Returns the context of the first module that reports a non-empty one. A null context
		/// also ends the loop, because only String.Empty lets it continue. Any failure returns
		/// whatever was collected so far.
		/// </summary>
		public string GetContext()
		{
			string context=String.Empty;
			try
			{
				InstrumentCollection instruments=SystemInstrumentList;
				lock (instruments.syncRoot)
				{
					foreach (string instrument in instruments.Items.Keys)
					{
						Remote.IInstrumentBase iBase=(Remote.IInstrumentBase)instruments.Items[instrument];
						context=iBase.GetContext();
						if (context!=String.Empty)
							break;
					}
				}
			}
			catch(Exception){}
			return context;
		}
		/// <summary>
		/// A name containing '#' after its first character must match a key exactly. A bare name
		/// matches any key whose text before its '#' equals it: "PumpA" matches "PumpA#1". In that
		/// bare-name search, keys without '#' are never compared.
		/// </summary>
		public bool HasInstrument(string instrument)
		{
			try
			{
				InstrumentCollection instruments=SystemInstrumentList;
				lock (instruments.syncRoot)
				{
					int hashPosition=instrument.IndexOf("#");
					if (hashPosition>0)
					{
						return instruments.Items.ContainsKey(instrument);
					}
					bool foundInstrument=false;
					foreach (string iKey in instruments.Items.Keys)
					{
						int iHashPosition=iKey.IndexOf("#");
						if (iHashPosition>0)
						{
							string instrumentName=iKey.Remove(iHashPosition,iKey.Length-iHashPosition);
							if (instrumentName==instrument)
							{
								foundInstrument=true;
								break;
							}
						}
					}
					return foundInstrument;
				}
			}
			catch(Exception)
			{
				return false;
			}
		}
		public bool Has2996
		{
			get
			{
				bool has2996=false;
				// Under one data system the answer comes from the configuration XML; under the
				// other it comes from the instrument list kept in the registry.
				if (DataSystemCheck.IsEmpower())
				{
					XmlDocument modules=new XmlDocument();
					modules.LoadXml(systemXml);
					XmlElement root=modules.DocumentElement;
					if (root.HasChildNodes)
					{
						for (int i=0;i<root.ChildNodes.Count;i++)
						{
							// Each child of the root element must have an ID element, or the
							// lookup throws.
							string addr=root.ChildNodes[i]["ID"].InnerText;
							if (addr.StartsWith("ACQ-2996"))
							{
								has2996=true;
								break;
							}
						}
					}
				}
				else		// MassLynx
				{
					string key="Software\\Velrevel\\Inlets\\InletKernel\\Instruments";
					using (RegistryKey instruments=Registry.LocalMachine.OpenSubKey(key,false))
					{
						if (instruments!=null)
						{
							string detec=(string)instruments.GetValue("PDADETECTOR");
							// Only the second detector value has a default; the first is read as
							// it stands before being upper-cased.
							string detec2=(string)instruments.GetValue("PDADETECTOR2","");
							detec=detec.ToUpper();
							detec2=detec2.ToUpper();
							string val="ACQUITY2996";
							if (detec.IndexOf(val)>=0 || detec2.IndexOf(val)>=0)
							{
								has2996=true;
							}
						}
					} 
				}
				return has2996;
			}
		}
		public string Get2996Address
		{
			get
			{
				string addr="";
				if (DataSystemCheck.IsEmpower())
				{
					XmlDocument modules=new XmlDocument();
					modules.LoadXml(systemXml);
					XmlElement root=modules.DocumentElement;
					if (root.HasChildNodes)
					{
						for (int i=0;i<root.ChildNodes.Count;i++)
						{
							string id=root.ChildNodes[i]["ID"].InnerText;
							if (id.StartsWith("ACQ-2996"))
							{
								// Takes the text after the first '@': an ID such as "ACQ-2996@X1"
								// yields "X1". An ID without '@' yields the whole ID, because
								// IndexOf returns -1 and the substring then starts at 0.
								addr=id.Substring(id.IndexOf("@")+1);
								break;
							}
						}
					}
				}
				else		// MassLynx
				{
					string key="Software\\Velrevel\\Inlets\\InletKernel\\Instruments";
					using (RegistryKey instruments=Registry.LocalMachine.OpenSubKey(key,false))
					{
						if (instruments!=null)
						{
							string detec=(string)instruments.GetValue("PDADETECTOR");
							string detec2=(string)instruments.GetValue("PDADETECTOR2","");
							detec=detec.ToUpper();
							detec2=detec2.ToUpper();
							string val="ACQUITY2996";
							if (detec.IndexOf(val)>=0 || detec2.IndexOf(val)>=0)
							{
								// think it's fine to just use the first one.  It's hard to believe
								// anyone would have two 2996's on the same Acquity system.
								key="SOFTWARE\\Velrevel\\Inlets\\InletKernel\\GPIBComms\\ElveZa2996";
								// The address comes from a fixed registry key, whichever of the
								// two detector values matched.
								using (RegistryKey address=Registry.LocalMachine.OpenSubKey(key,false))
								{
									if (address!=null)
									{
										addr=address.GetValue("Address").ToString();
									}
								}
							}
						}
					}
				}
				return addr;
			}
		}

		public string MachineName
		{
			get
			{
				return Environment.MachineName;
			}
		}
		/// <summary>
		/// Looked up again on every call, so the answer follows whatever SystemCollection holds at
		/// that moment rather than a copy cached here.
		/// </summary>
		public InstrumentCollection SystemInstrumentList
		{
			get
			{
				if (systemName==null)
					return null;
				return SystemCollection.Instance.System(systemName);
			}
		}
		public string InstrumentList
		{
			get
			{
				// A debug scan XML, when set, replaces the live Ethernet scan.
				string list=Globals.DebugScanXml;
				if (list==null)
				{
					WDHCPServerSvcLib.IEthernetScan ether=new WDHCPServerSvcLib.EthernetScanClass();
					list=ether.GetFullInstrumentList();
				}
				return list;
			}
		}
		public string SystemConfigXml
		{
			get
			{
				return BuildSystemXml();
			}
		}

		/// <summary>
		/// The system XML with the infrastructure version and, per instrument that has a driver, its
		/// identity, roles and configuration (from 002).
		/// </summary>
		private string BuildSystemXml()
		{
			// Parsed outside the try, so configuration XML that is not well formed makes this
			// method throw to its caller.
			XElement root=XElement.Parse(systemXml);
			Version version=Assembly.GetExecutingAssembly().GetName().Version;
			try
			{
				// The version added here is the assembly version, unlike ServerVersion, which
				// reports the file's product version.
				root.Add(new XAttribute("laceInfrastructureVersion",version.ToString()));
				foreach (XElement item in root.Elements("Instrument"))
				{
					try
					{
						XElement id=item.Element("ID");
						if (id!=null)
						{
							Remote.IInstrumentBase instrument=GetRemoteInterface(id.Value);
							if (instrument!=null)
							{
								Remote.IInstrumentBase2 instrumentBase2=instrument as Remote.IInstrumentBase2;
								item.Add(new XAttribute("id",id.Value));
								item.Add(new XAttribute("name",instrument.Name));
								item.Add(new XAttribute("role",instrument.Role));
								item.Add(new XAttribute("serialNumber",instrument.SerialNumber));
								item.Add(new XAttribute("type",instrument.InstrumentType));
								item.Add(new XAttribute("rank",instrument.Rank));
								item.Add(new XAttribute("softwareVersion",instrument.SoftwareVersion));
								if (instrumentBase2!=null)
								{
									item.Add(new XAttribute("roleCount",instrumentBase2.RoleCount));
									item.Add(new XAttribute("roleID",instrumentBase2.RoleID));
									item.Add(new XAttribute("roleRoot",instrumentBase2.RoleRoot));
									item.Add(new XAttribute("roleName",instrumentBase2.RoleName));
									item.Add(new XAttribute("roleIndex",instrumentBase2.RoleIndex));
								}
								// NUL characters are removed before parsing; an empty
								// configuration still adds an empty configuration element.
								string configurationXml=instrument.ConfigurationXml.Replace("\0",string.Empty).Trim();
								XElement child=new XElement("configuration");
								if (!string.IsNullOrEmpty(configurationXml))
									child.Add(XElement.Parse(configurationXml));
								item.Add(child);
							}
						}
					}
					catch (Exception exInstrument)
					{
						// Swallow instrument get failure and continue.
						TraceLog.Write(TraceLevel.Error,
							string.Format("An error occured, {0} getting instrument configuration for: {1}",exInstrument.Message,item.ToString()),
							"ACQUITY Server");
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error,ex.ToString(),"RemoteInstr");
			}
			return root.ToString();
		}
		/// <summary>
		/// Returns every module with the given role, sorted by ascending Rank. The first pass
		/// counts matches to size the array; the second inserts each match before the first entry
		/// of higher rank. Ranks 3, 1, 2 arrive as [3], then [1,3], then [1,2,3]. Because the
		/// comparison is strict, equal ranks keep enumeration order. No match returns an empty
		/// array, never null.
		/// </summary>
		public Remote.IInstrumentBase[] SimilarModules(Remote.SystemRole role)
		{
			ElveZa.Remote.IInstrumentBase[] modules=new Remote.IInstrumentBase[0];
			InstrumentCollection instruments=SystemInstrumentList;
			int foundCount=0;
			lock (instruments.syncRoot)
			{
				foreach (string serverURL in instruments.Items.Keys)
				{
					Remote.IInstrumentBase module=(Remote.IInstrumentBase)instruments.Items[serverURL];
					if (module.Role==role)
						foundCount++;
				}

				if (foundCount>0)
				{
					modules=new Remote.IInstrumentBase[foundCount];
					foundCount=0;
					foreach (string id in SystemCollection.Instance.System(this.systemName).Items.Keys)
					{
						Remote.IInstrumentBase module=(Remote.IInstrumentBase)SystemCollection.Instance.System(this.systemName).Items[id];
						if (module.Role==role)
						{
							if (foundCount==0)
								modules[0]=module;
							else
							{
								bool foundInsertPosition=true;
								for (int position=0; position<foundCount;position++)
								{
									if (module.Rank<modules[position].Rank)
									{
										for (int i=foundCount;i>position;i--)
										{
											modules[i]=modules[i-1];
										}
										modules[position]=module;
										foundInsertPosition=false;
										break;
									}
								}
								if (foundInsertPosition==true)
									modules[foundCount]=module;
							}
							foundCount++;
						}
					}
				}
			}
			return modules;
		}
		/// <summary>
		/// Index 0 is the lowest-ranked autosampler. An index past the end returns null, and a
		/// negative index throws inside the try and also returns null; the same rule holds for Pump
		/// and Detector.
		/// </summary>
		public Remote.IInstrumentBase Autosampler(int index)
		{
			Remote.IInstrumentBase module=null;
			Remote.IInstrumentBase[] modules=SimilarModules(Remote.SystemRole.Autosampler);
			if (modules.Length>index)
			{
				try
				{
					module=modules[index];
				}
				catch
				{
					module=null;
				}
			}
			return module;
		}
		public Remote.IInstrumentBase Pump(int index)
		{
			Remote.IInstrumentBase module=null;
			Remote.IInstrumentBase[] modules=SimilarModules(Remote.SystemRole.Pump);
			if (modules.Length>index)
			{
				try
				{
					module=modules[index];
				}
				catch
				{
					module=null;
				}
			}
			return module;
		}
		public Remote.IInstrumentBase Detector(int index)
		{
			Remote.IInstrumentBase module=null;
			Remote.IInstrumentBase[] modules=SimilarModules(Remote.SystemRole.Detector);
			if (modules.Length>index)
			{
				try
				{
					module=modules[index];
				}
				catch
				{
					module=null;
				}
			}
			return module;
		}

		/// <summary>
		/// Setting Executing or Pending stores that value. Setting None releases exclusive access
		/// on every module only if the state was Executing, and then clears it. Any other value is
		/// ignored.
		/// </summary>
		public Remote.ExclusiveOperationState ExclusiveOperation
		{
			get
			{
				return exclusiveOperation;
			}
			set
			{
				if (value==Remote.ExclusiveOperationState.Executing || value==Remote.ExclusiveOperationState.Pending)
					exclusiveOperation=value;
				if (value==Remote.ExclusiveOperationState.None)
				{
					if (exclusiveOperation==Remote.ExclusiveOperationState.Executing)
						ReleaseExclusive();
					exclusiveOperation=Remote.ExclusiveOperationState.None;
				}
			}
		}
		/// <summary>
		/// Walks from the remote interface to its native instrument interface; returns null when
		/// the instrument is unknown, does not expose instrument interfaces, or the call throws.
		/// </summary>
		INSTRUMENTIFCLib.IInstrument2 GetIInstrument2(string instrument)
		{
			INSTRUMENTIFCLib.IInstrument2 iInstru=null;
			try
			{
				Remote.IInstrumentBase remoteInstrument=GetRemoteInterface(instrument);
				if (remoteInstrument!=null)
				{
					Remote.IInstrumentInterfaces interfaces=remoteInstrument as Remote.IInstrumentInterfaces;
					if (interfaces!=null)
						iInstru=interfaces.InstrumentInterface;
				}
			}
			catch(Exception)
			{
			}
		return iInstru;
		}
		/// <summary>
		/// Obtained by casting the IInstrument2 object, so it is null for instruments whose object
		/// implements only the older interface.
		/// </summary>
		INSTRUMENTIFCLib.IInstrument3 GetIInstrument3(string instrument)
		{
			INSTRUMENTIFCLib.IInstrument3 iInstru=null;
			try
			{
				INSTRUMENTIFCLib.IInstrument2 iInstru2=GetIInstrument2(instrument);
				if (iInstru2!=null)
					iInstru=iInstru2 as INSTRUMENTIFCLib.IInstrument3;
			}
			catch(Exception)
			{
			}
			return iInstru;
		}


		/// <summary>
		/// Only the detail text is returned; status and activity are read and then dropped. The
		/// result is null when the instrument or its interface is unavailable.
		/// </summary>
		public string GetStatusDetail( string instrument)
		{
			string detail=null;
			INSTRUMENTIFCLib._InstrStatus status=INSTRUMENTIFCLib._InstrStatus.InstrStatus_Undefined; 
			sbyte activity=0;
			try
			{
				INSTRUMENTIFCLib.IInstrument2 iInstru=GetIInstrument2(instrument);
				if (iInstru!=null)
					iInstru.GetStatusDetail(out status,out activity,out detail);
			}
			catch(Exception)
			{
			}
			return detail;
		}
		
		/// <summary>
		/// True only if the instrument exposes IInstrument3 and SetProperty returned without
		/// throwing.
		/// </summary>
		public bool SetProperty(string instrument,string propertyXml)
		{
			bool set=false;
			try
			{
				INSTRUMENTIFCLib.IInstrument3 iInstru=GetIInstrument3(instrument);
				if (iInstru!=null)
				{
					iInstru.SetProperty(propertyXml);
					set=true;
				}
			}
			catch(Exception)
			{
			}
			return set;
		}
		/// <summary>
		/// An unknown instrument makes the property access throw, which is caught, so the answer is
		/// false.
		/// </summary>
		public bool IsInstrumentExclusive(string instrument)
		{
			bool exclusive=false;
			try
			{
				Remote.IInstrumentBase remote=GetRemoteInterface(instrument);
				exclusive=remote.IsExclusive;
			}
			catch(Exception)
			{
			}
			return exclusive;
		}
		public bool IsAnyInstrumentExclusive
		{
			get
			{
				bool exclusive=false;
				InstrumentCollection instruments=SystemInstrumentList;
				lock (instruments.syncRoot)
				{
					foreach (string instrument in instruments.Items.Keys)
					{
						if (IsInstrumentExclusive(instrument))
						{
							exclusive=true;
							break;
						}
					}
				}
				return exclusive;
			}
		}
		/// <summary>
		/// Registers a thread under its name. An existing entry with the same name is replaced in
		/// both collections, so each name appears once. The new info is then restarted.
		/// </summary>
		public void KeepThread(Thread t)
		{
			if (threads[t.Name]!=null)
			{
				threads.Remove(t.Name);
				foreach (Remote.ManagedThreadInfo info in threadInfo)
				{
					if (info.Name==t.Name)
					{
						threadInfo.Remove(info);
						break;
					}
				}
			}
			threadInfo.Add(new Remote.ManagedThreadInfo(t));
			threads[t.Name]=t;
			foreach (Remote.ManagedThreadInfo info in threadInfo)
			{
				if (info.Name==t.Name)
				{
					info.Restart();
					break;
				}
			}
		}
		/// <summary>
		/// Refreshes each entry from its live thread and stops the timing of any thread that has
		/// ended before copying the list. Each info name must still be present in threads for the
		/// lookup to succeed.
		/// </summary>
		public Remote.ManagedThreadInfo[] Threads
		{
			get
			{
				foreach (Remote.ManagedThreadInfo info in threadInfo)
				{
					Thread t=(Thread)threads[info.Name];
					info.Active=t.IsAlive;
					info.State=t.ThreadState;
					if (!info.Active)
						info.Stop();
				}
				return (Remote.ManagedThreadInfo[])threadInfo.ToArray(typeof(Remote.ManagedThreadInfo));
			}
		}

		public Remote.IAutomationServer AutomationServer
		{
			get
			{
				InstrumentCollection instruments=SystemInstrumentList;
				return instruments.AutomationServer;
			}
		}
		/// <summary>
		/// Builds a localized one-line status from StatusXml. Batch and Error map to fixed strings.
		/// Prepare reports the activity or the waiting, processing, shutdown-pending, shutdown or
		/// idle state. Timed functions format the remaining time: Standby with TimeRemaining 3.5
		/// and no activity gives the Function_Standby text filled with "3.50", prefixed by a
		/// startup or shutdown message while either runs. Any parse or lookup failure returns an
		/// empty string.
		/// </summary>
		public string StatusMessage	
		{
			get
			{
				string state="";
				try
				{
					XmlDocument doc=new XmlDocument();
					doc.LoadXml(StatusXml);
					XmlElement root=doc.DocumentElement;
					AcquityResources.SetCulture();
					string func=root["CurrentFunction"].InnerText;
					string act=root["CurrentActivity"].InnerText;
					bool shutdownRunning=root["IsShutdownRunning"].InnerText=="true";
					bool startupRunning=root["IsStartupRunning"].InnerText=="true";					
					uint shutdown=Convert.ToUInt32(root["ShutdownPending"].InnerText);					
					bool shutdownCompleted=root["IsShutdownCompleted"].InnerText=="true";					

					// Activity None becomes null; any other activity becomes a resource key such
					// as "Activity_Calibrating".
					if (act==ElveZa.Remote.AutomationActivity.None.ToString("g"))
						act=null;
					else
						act=String.Format("Activity_{0}",act);
					
					if (func==ElveZa.Remote.AutomationFunction.Batch.ToString("g"))
					{
						state=Resources.GetString("State_Batch");
					}
					else if (func==ElveZa.Remote.AutomationFunction.Prepare.ToString("g"))
					{
						if (act!=null)
						{
							string activity=ElveZa.Remote.AutomationActivity.Calibrating.ToString("g");
							string actName="Activity_"+activity;
							// Calibrating is the only activity whose resource text is a format
							// string; it is filled with the time remaining.
							if (act==actName)
							{
								float t=0;
								if (root["TimeRemaining"]!=null)
									t=float.Parse(root["TimeRemaining"].InnerText,System.Globalization.NumberFormatInfo.InvariantInfo);
								activity=String.Format(Resources.GetString(actName),t);

							}
							else
								activity=Resources.GetString(act);
							state=Resources.GetString("State_Waiting")+String.Format(" ({0})",activity);
						}
						else if (root["Waiting"].InnerText=="true")
							state=Resources.GetString("State_Waiting");
						else if (root["Active"].InnerText=="true")
							state=Resources.GetString("State_Processing");
						else if (shutdown!=0)
							state=String.Format(Resources.GetString("State_ShutdownPending"),shutdown);
						else if (shutdownCompleted)
							state=Resources.GetString("State_Shutdown");
						else
							state=Resources.GetString("State_Idle");
					}
					else if (func==ElveZa.Remote.AutomationFunction.Error.ToString("g"))
					{
						state=Resources.GetString("State_Error");
					}
					else if (func==ElveZa.Remote.AutomationFunction.Standby.ToString("g") ||
							func==ElveZa.Remote.AutomationFunction.Equilibrate.ToString("g") ||
							func==ElveZa.Remote.AutomationFunction.SetPressureLimit.ToString("g") ||
							func==ElveZa.Remote.AutomationFunction.Sample.ToString("g"))
					{
						float t=0;
						if (root["TimeRemaining"]!=null)
							t=float.Parse(root["TimeRemaining"].InnerText,System.Globalization.NumberFormatInfo.InvariantInfo);
						if (startupRunning)
							state=Resources.GetString("Startup_Running");
						else if (shutdownRunning)
							state=Resources.GetString("Shutdown_Running");
							
						if (String.IsNullOrEmpty(act))
							state+=String.Format(Resources.GetString("Function_"+func),t.ToString("F2",AcquityResources.NumericFormat));
						else
							state+=String.Format(Resources.GetString("Function_"+func),t.ToString("F2",AcquityResources.NumericFormat))+String.Format(" ({0})",Resources.GetString(act));


					}
					else
					{
						state=String.Format(Resources.GetString("State_Running"),Resources.GetString("Function_"+func));
					}
				}
				catch(Exception)
				{
					state=String.Empty;
				}

				return state;
			}
		}
		/// <summary>
		/// Writes an AutomationStatus fragment from the automation server and each module. Only the
		/// State, LedAlarm and LedState elements of a module's own status XML are copied. Modules
		/// that also implement IAutomationBase add SecondsRemaining and their raw automation
		/// status. The casts to IAutomationServer2 throw if the server does not implement it.
		/// </summary>
		public string StatusXml
		{
			get
			{
				StringBuilder sb=new StringBuilder();
				XmlWriterSettings settings=new XmlWriterSettings();
				settings.ConformanceLevel=ConformanceLevel.Fragment;
				settings.OmitXmlDeclaration=true;
				settings.Indent=true;
				XmlWriter writer=XmlWriter.Create(sb, settings);
				writer.WriteStartElement("AutomationStatus");
				writer.WriteElementString("Active",AutomationServer.IsActive?"true":"false");
				writer.WriteElementString("Waiting",AutomationServer.IsWaiting?"true":"false");
				writer.WriteElementString("LastMethod",AutomationServer.LastSettingsApplied);
				writer.WriteElementString("NextMethod",AutomationServer.PendingSettings);
				writer.WriteElementString("CurrentFunction",AutomationServer.CurrentFunction.ToString("g"));
				writer.WriteElementString("CurrentActivity",((Remote.IAutomationServer2)AutomationServer).CurrentActivity.ToString("g"));
				// Numbers use the invariant culture so that StatusMessage can parse them back with
				// the same culture.
				writer.WriteElementString("TimeRemaining",AutomationServer.TimeRemainingInFunction.ToString("F2",System.Globalization.NumberFormatInfo.InvariantInfo));
				writer.WriteElementString("Error",AutomationServer.ErrorMessage);
				writer.WriteElementString("StartupTime",AutomationServer.StartupTimeMins.ToString("F2",System.Globalization.NumberFormatInfo.InvariantInfo));
				writer.WriteElementString("ShutdownTime",AutomationServer.ShutdownTimeMins.ToString("F2",System.Globalization.NumberFormatInfo.InvariantInfo));
				writer.WriteElementString("IsStartupRunning",AutomationServer.IsStartupRunning?"true":"false");
				writer.WriteElementString("IsShutdownRunning",AutomationServer.IsShutdownRunning?"true":"false");
				writer.WriteElementString("ShutdownPending",((Remote.IAutomationServer2)AutomationServer).StartupShutdownPendingSecs.ToString());
				writer.WriteElementString("IsShutdownCompleted",((Remote.IAutomationServer2)AutomationServer).IsShutdownCompleted?"true":"false");
				writer.WriteStartElement("Modules");
				foreach(Remote.IInstrumentBase module in RemoteInterfaces)
				{
					writer.WriteStartElement("Module");
					writer.WriteAttributeString("id",module.Name);
					string moduleStatusXml=module.StatusXml;
					if (!string.IsNullOrEmpty(moduleStatusXml))
					{
						XmlDocument xmlDoc=new XmlDocument();
						xmlDoc.LoadXml(moduleStatusXml);
						XmlNode stateNode=xmlDoc.DocumentElement["State"];
						if (stateNode!=null)
							writer.WriteRaw(stateNode.OuterXml);
						XmlNode alarmNode=xmlDoc.DocumentElement["LedAlarm"];
						if (alarmNode!=null)
							writer.WriteRaw(alarmNode.OuterXml);
						XmlNode ledNode=xmlDoc.DocumentElement["LedState"];
						if (ledNode!=null)
							writer.WriteRaw(ledNode.OuterXml);
					}
					if (module is ElveZa.Remote.IAutomationBase)
					{
						ElveZa.Remote.IAutomationBase autoBase=(ElveZa.Remote.IAutomationBase)module;
						writer.WriteElementString("SecondsRemaining",autoBase.SecondsRemaining.ToString());
						string autoStatusXml=autoBase.AutomationStatusXml;
						writer.WriteRaw(autoStatusXml);
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
				return sb.ToString();
			}
		}
		public string ServerVersion
		{
			get
			{
				System.Reflection.Assembly assembly=Assembly.GetExecutingAssembly();
				// The product version comes from the file's version resource, not from the
				// assembly version.
				FileVersionInfo fileInfo=System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
				return fileInfo.ProductVersion;
			}
		}
		public string ServerDiagnostics
		{
			get
			{
				System.Reflection.Assembly assembly=Assembly.GetExecutingAssembly();
				AssemblyName assemblyName=assembly.GetName();
				Version version=assemblyName.Version;
				StringBuilder sb=new StringBuilder();
				XmlWriterSettings settings=new XmlWriterSettings();
				settings.ConformanceLevel=ConformanceLevel.Fragment;
				settings.OmitXmlDeclaration=true;
				settings.Indent=true;
				XmlWriter writer=XmlWriter.Create(sb, settings);
				writer.WriteStartElement("ServerDiagnostics");
				writer.WriteAttributeString("MajorVersion",version.Major.ToString());
				writer.WriteAttributeString("MinorVersion",version.Minor.ToString());
				writer.WriteElementString("Version",this.ServerVersion);
				writer.WriteElementString("Machine",MachineName);
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
				return sb.ToString();
			}
		}
		public string MachineConfigRedirection
		{
			get
			{
				return DiagnosticInfo.MachineConfigRedirection(this.ServerVersion);
			}
		}
		public string AcquityComponents
		{
			get
			{
				return DiagnosticInfo.AcquityComponents(this.ServerVersion);
			}
		}
		public string GACAssemblies
		{
			get
			{
				return DiagnosticInfo.GACAssemblies(this.ServerVersion);
			}
		}
		/// <summary>
		/// Reads one chunk of a file, which must lie under the temp folder. A name wrapped in '%'
		/// is expanded and joined with the file name; otherwise the file name is used as given. The
		/// stream stays open while the same path is requested again. On return, offset is the new
		/// position and byteCount is the number of bytes read; the buffer is always as long as the
		/// requested count, so callers must use the returned count. A read of 0 bytes closes the
		/// stream.
		/// </summary>
		public byte[] GetFile(string environmentVar,string file,ref int offset,ref int byteCount)
		{
			bool namesMatch=false;
			string path;
			if (!string.IsNullOrEmpty(environmentVar) && environmentVar[0]=='%' && environmentVar[environmentVar.Length-1]=='%')
			{
				path=System.Environment.ExpandEnvironmentVariables(environmentVar);
				if (!path.EndsWith("\\"))
					path+="\\";
				path+=file;
			}
			else
				path=file;
			// Only the files of the server's temp folder (where it writes its service profile) are handed out.
			path=Path.GetFullPath(path);
			// A path resolving outside the temp folder, for example through "..", is refused with
			// UnauthorizedAccessException.
			if (!path.StartsWith(Path.GetFullPath(Path.GetTempPath()),StringComparison.OrdinalIgnoreCase))
				throw new UnauthorizedAccessException(path);
			if (fs==null || fs.Name.CompareTo(path)!=0)
				namesMatch=true;
			if (fs==null || namesMatch)
				fs=new FileStream(path,FileMode.Open,FileAccess.Read);
			fs.Seek(offset,SeekOrigin.Begin);
			byte[] buffer=new byte[byteCount];
			byteCount=fs.Read(buffer,0,byteCount);
			offset=(int)fs.Position;
			if (byteCount==0)
			{
				fs.Dispose();
				fs=null;
			}
			return buffer;
		}

		public string AntivirusXml
		{
			get
			{
				return DiagnosticInfo.AntivirusXml(MachineName);
			}
		}
		/// <summary>
		/// Returns at once; the profile is built on its own thread, and its progress is read
		/// through GetServiceProfileStatus.
		/// </summary>
		public void CreateServiceProfile(bool acquity,bool computer,bool method)
		{
			acquityInfo=acquity;
			computerInfo=computer;
			methodInfo=method;
			runningServiceProfile=true;
			serviceProfileThread=new System.Threading.Thread(new System.Threading.ThreadStart(RunServiceProfile));
			serviceProfileThread.Start();
		}
		/// <summary>
		/// Deletes the previous archive, opens a new one in update mode and starts the profile
		/// writing into it. The archive is committed only later, when GetServiceProfileStatus sees
		/// the job stop.
		/// </summary>
		void RunServiceProfile()
		{
			string fname=System.IO.Path.GetTempPath()+"\\ServerServiceProfile.zip";
			System.IO.File.Delete(fname);
			Xceed.Zip.Licenser.LicenseKey="XXXXX-XXXXX-XXXXX-XXXX";
			zip=new Xceed.Zip.ZipArchive(new Xceed.FileSystem.DiskFile(fname));
			zip.BeginUpdate();
			sp=new ServiceProfile(zip);
			sp.ServiceProfileEvent+=new ServiceProfileEventHandler(sp_ServiceProfileEvent);
			sp.Start(acquityInfo,computerInfo,methodInfo,null);
		}

		/// <summary>
		/// Each event replaces the message, so a poll sees only the latest.
		/// </summary>
		void sp_ServiceProfileEvent(object sender, ServiceProfileEventArgs e)
		{
			serviceProfileFileName=e.Message;
		}
		/// <summary>
		/// Reports running until the profile exists and says it has stopped, so a poll made before
		/// the worker thread creates it still reads as running. When the job has stopped, the
		/// archive update is ended, which writes the zip, and both objects are cleared, so later
		/// polls return not running with the last message.
		/// </summary>
		public string GetServiceProfileStatus(ref bool isRunning)
		{
			try
			{
				isRunning=true;
				if (sp!=null)
				{
					isRunning=sp.IsRunning;
					if (!isRunning)
					{
						sp=null;
						zip.EndUpdate();
						zip=null;
					}
				}
			}
			catch (Exception){}
			return serviceProfileFileName;
		}
	}
}
