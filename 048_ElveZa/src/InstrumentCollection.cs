using System;
using System.Reflection;
using System.Collections;
using System.Xml;
using System.Diagnostics;
using ElveZa.Remote;
using ElveZa.RemoteStatus;

namespace ElveZa
{
	/// <summary>
	/// Instruments of one named system, keyed by full instrument ID; lifetime is governed by the
	/// reference count kept by SystemCollection.
	/// </summary>
	public sealed class InstrumentCollection
	{
		public object syncRoot = new object();
		private Hashtable _instrumentList = null;
		private RemoteStatusCollator remoteStatusCollator = null;
		bool initialized = false;
		uint referenceCount = 0;
		AutomationServer automation = null;
		string systemName = null;
		public InstrumentCollection(string sysName) 
		{
			systemName = sysName; 
			_instrumentList = new Hashtable();
		}

		public IAutomationServer2 AutomationServer
		{
			get
			{
				return automation;
			}
		}
		public uint ReferenceCount
		{
			get
			{
				return referenceCount;
			}
		}
		public uint AddRef()
		{
			lock (syncRoot)
			{
				return ++referenceCount;
			}
		}
		public uint Release()
		{
			lock (syncRoot)
			{
				// Clamped at zero, so an extra Release never wraps the unsigned count.
				if (referenceCount > 0)
					--referenceCount;
				return referenceCount;
			}
		}
	
		public Hashtable Items 
		{
			get { return _instrumentList; }
		}
     
		public IRemoteStatusCollator RemoteStatusCollator 
		{
			get { return remoteStatusCollator; }
		}

		/// <summary>
		/// Returns an "AMT" variant of the class name for version 1.5 and later, else null.
		/// Example: "Foo" at "1.50" gives 1 + 50/100 = 1.5, so "FooAMT".
		/// </summary>
		private string AMTClassName(string className, string versionString)
		{
			string modifiedClassName = null;

			float currentVersion;
			string[] splitCurrentVersion = versionString.Split('.');
			if (splitCurrentVersion.Length > 1)
			{
				// The minor part is divided by 100, so "1.5" reads as 1.05 and "1.50" as 1.5; a
				// version with no dot yields null.
				currentVersion = Convert.ToSingle(splitCurrentVersion[0]) + Convert.ToSingle(splitCurrentVersion[1]) / 100.0f;
				if (currentVersion >= 1.5)
				{
					if (className.IndexOf("AMT") < 0)
						modifiedClassName = className + "AMT";
				}
			}

			return modifiedClassName;
		}

		public void Initialize(string systemXml, IRemote r)
		{
			lock (syncRoot) 
			{
				// Runs once per collection; a failed instrument load clears initialized so a later
				// call retries.
				if (initialized) return;
                    
				try 
				{
					remoteStatusCollator = new RemoteStatusCollator();
                
					XmlDocument systemsDocument = new XmlDocument();
					if (String.IsNullOrEmpty(systemXml)) // i.e. not specified
						throw new Exception("No System Specified");

					// Any error up to the components file load is only traced, leaving initialized
					// false and the list empty.
					systemsDocument.LoadXml(systemXml);

					XmlNode system = systemsDocument.DocumentElement;
					XmlNodeList instruments = system.ChildNodes;
					_instrumentList = new Hashtable(system.ChildNodes.Count);

					XmlDocument acquityDocument = new XmlDocument();
					string acquityComponentsFile = AcquitySettings.AcquityComponentsFile;
					acquityDocument.Load(acquityComponentsFile);

					// we're initialized since we found the acquity.xml
					initialized = true;

					// keep track of and export players that can support automation (control)
					automation = new AutomationServer(systemName, r);

					foreach (XmlNode instrument in instruments) 
					{
						string serverModuleXPath = "";
						string serverClassXPath = "";
						string serverVersionXPath = "";
						string serverPublicKeyTokenXPath = "";

						if (instrument["ID"] == null)
						{
							// this node is whitespace
							continue;
						}

						// some systems allow an assignment of player(s) to controller(s), where the controllers player 
						// is always the first listed player followed by its parent (reading from left to right).  We 
						// also expect controllers to have a unique ID.  For all the other players, we remove the
						// parent suffix from the ID so as to be able to create the player mapping in the AMT.  However
						// there may be non-ACQUITY instruments in the system ID.  We need to ignore these.
						string instrumentId = instrument["ID"].InnerText ;
						int indexForHash = instrumentId.IndexOf("#");
						string playerId;
						// Strips the "#" suffix so the player can be looked up by its bare ID; a
						// "#" at position 0 is kept.
						if (indexForHash > 0)
							playerId = instrumentId.Remove(indexForHash, instrumentId.Length - indexForHash);
						else
							playerId = instrumentId;

						// An empty player ID skips the ACQUITY check and fails later in the XPath
						// lookups.
						if (playerId.Length > 0)
						{
							try
							{
								string relativePath = "/AcquityComponents/InstrumentConfig/" + playerId;
								XmlNode qualifierNode = acquityDocument.SelectSingleNode(relativePath);
								if (qualifierNode == null)
								{
									TraceLog.Write(TraceLevel.Info, playerId + " is non-ACQUITY, continuing...", "InitializeSystem");
									continue;
								}
							}
							catch (Exception ex)
							{
								TraceLog.WriteException(ex, playerId + " is non-ACQUITY, continuing...");
								continue;
							}
						}
						
						try
						{
							serverModuleXPath = "/AcquityComponents/InstrumentConfig/" + playerId + "/Server/Module";
							serverClassXPath = "/AcquityComponents/InstrumentConfig/" + playerId + "/Server/Class";
							serverVersionXPath = "/AcquityComponents/InstrumentConfig/" + playerId + "/Server/Version";
							serverPublicKeyTokenXPath = "/AcquityComponents/InstrumentConfig/" + playerId + "/Server/PublicKeyToken";

							// SelectSingleNode returns null for a missing element, so a missing
							// entry throws here and is caught below.
							string moduleName = acquityDocument.SelectSingleNode(serverModuleXPath).InnerText;
							string className = acquityDocument.SelectSingleNode(serverClassXPath).InnerText;
							string version = acquityDocument.SelectSingleNode(serverVersionXPath).InnerText;
							string publicKeyToken = acquityDocument.SelectSingleNode(serverPublicKeyTokenXPath).InnerText;

							string modifiedClassName = AMTClassName(className, version);
							
							Assembly sa = null;

							// first see if the class we need is in AcquityServer.  This is where players that implement the IRemoteBase 
							// interface reside, those that need a remoteStatusCollator, which was instantiated above; it must be instantiated before we 
							// call the ctor below.  Note: the "AcquityServer" module name must be in the class name and there be on
							// the default Server path.
							if (moduleName == "AcquityServer")
							{
								sa = Assembly.GetExecutingAssembly();
							}
							else
							{
								// Non-server modules load by strong name, so version and public
								// key token must match the installed assembly exactly.
								sa = Assembly.Load(moduleName + ", Version=" + version + ", Culture=neutral, PublicKeyToken=" + publicKeyToken);
							}

							Type t = null;
							if (modifiedClassName != null)
								t = sa.GetType(modifiedClassName);

							// Falls back to the plain class name when no AMT variant exists in the
							// assembly.
							if (t == null)
								t = sa.GetType(className);

							object[] param = new object[2];
							param[0] = null;
							param[1] = instrumentId;
							// A duplicate instrument ID keeps the first instance; no second driver
							// is created.
							object instrVar = _instrumentList[instrumentId];

							if (instrVar == null)
							{
								// The driver constructor must take (null, instrumentId); a type
								// not implementing IInstrumentBase is stored as null.
								IInstrumentBase obj = Activator.CreateInstance(t, param) as IInstrumentBase;
								_instrumentList[instrumentId] = obj;

								// currently this is only Acq and Src, but might also include XEVO_TQS type
								if (Globals.IsAMTSupported)
								{
									// if all is well, create a tunnel for this instrument for AMT control
									IAutomationBase ab = obj as IAutomationBase;
									if (ab != null)
										automation.AddPlayer(ab);
								}
							}
							TraceLog.Write(TraceLevel.Info, "Adding : " + instrumentId, "InitializeSystem");
						}
						catch (Exception ex)
						{
							initialized = false;
							TraceLog.WriteException(ex, "RemoteInstr.InitializeSystem Error Processing " + instrument.Name);
						}
					}

					// The player list is closed only after every instrument has been tried.
					if (Globals.IsAMTSupported)
						automation.ClosePlayerList();
				}
				catch (Exception ex) 
				{  
					TraceLog.Write(TraceLevel.Error, ex.Message, "RemoteInstr.InitializeSystem");
				}
			}
		}
        
		public IInstrumentBase GetRemoteInterface(string instrument)
		{
			lock (syncRoot)
			{
				IInstrumentBase player = null;
				try
				{
					// first we check for an explicit mapping
					int index = instrument.IndexOf("#");
					// An ID with "#" needs an exact key match; a bare ID matches an identical key,
					// else the first key whose prefix before "#" equals it.
					if (index > 0)
					{
						if (_instrumentList.ContainsKey(instrument))
							player = (IInstrumentBase)_instrumentList[instrument];
					}
					else if (_instrumentList.ContainsKey(instrument))
					{
						player = (IInstrumentBase)_instrumentList[instrument];
					}
					else
					{
						foreach (string key in _instrumentList.Keys)
						{
							index = key.IndexOf("#");
							if (index > 0)
							{
								string keyNoHash = key.Remove(index, key.Length - index);
								if (keyNoHash == instrument)
								{
									player = (IInstrumentBase)_instrumentList[key];
									break;
								}
							}
						}
					}
					return player;
				}
				catch (Exception)
				{
					player = null;
				}
				return player;
			}
		}
        
		public ElveZa.Remote.IInstrumentBase[] RemoteInterfaces 
		{
			get
			{
				lock (syncRoot)
				{
					IInstrumentBase[] instrLists = new IInstrumentBase[_instrumentList.Values.Count];

					int ndx = 0;
					foreach (object instrVar in _instrumentList.Values)
					{
						instrLists[ndx++] = (IInstrumentBase)instrVar;
					}
					return instrLists;
				}
			}
		}
	}
}
