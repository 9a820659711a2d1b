/*
 * Builds and holds the instrument server objects described by a system XML document, keyed by
 * instrument ID. Initialize walks each child of the document's root, maps its ID (minus any "#"
 * suffix) to an entry in the components file, loads the named assembly and type, and creates one
 * instance per ID, registering automation players when supported. Initialize, the lookups and the
 * reference counter all lock syncRoot, so lookups wait while Initialize runs. The counter only
 * tracks AddRef and Release calls and takes no action at zero.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for InstrumentCollection.
    /// </summary>
    public sealed class InstrumentCollection
    {
		/// <summary>
		/// Public lock object shared by AddRef, Release, Initialize and the lookups; a caller
		/// holding it blocks all of them.
		/// </summary>
		public object syncRoot = new object();
		System.Collections.Hashtable _instrumentList = null;
        RemoteStatusCollator remoteStatusCollator = null;
		bool initialized = false;
		uint referenceCount = 0;
        AutomationServer automation = null;
		string systemName = null;
        public InstrumentCollection (string sysName)
        {
			systemName=sysName;
            _instrumentList = new System.Collections.Hashtable(); 
        }

		/// <summary>
		/// Get AutomationServer
		/// </summary>
		public IAutomationServer2 AutomationServer
		{
			get
			{
				return automation;
			}
		}

		/// <summary>
		/// Get reference count of collection
		/// </summary>
		public uint ReferenceCount
		{
			get
			{
				return referenceCount;
			}
		}

		/// <summary>
		/// Add 1 to the collections reference counter
		/// </summary>
		public uint AddRef()
		{
			lock (syncRoot)
			{
				return ++referenceCount;
			}
		}

		/// <summary>
		/// Release the collection.  Internally this method
		/// will subtract the reference count by one.
		/// </summary>
		public uint Release()
		{
			// The count never drops below zero; reaching zero only returns 0 and does not clear or
			// dispose the instruments.
			lock (syncRoot)
			{
				if (referenceCount != 0)
					referenceCount--;
				return referenceCount;
			}
		}

		public System.Collections.Hashtable Items
		{
			get	{return _instrumentList;}
		}

		public IRemoteStatusCollator RemoteStatusCollator
		{
			get{return remoteStatusCollator;}
		}

        /// <summary>
        /// Returns the AMT variant of className when the version, read as major plus minor/100, is
        /// at least 1.5; otherwise it returns null. So "1.50" gives 1 + 50/100 = 1.5 and qualifies,
        /// while "1.5" gives 1 + 5/100 = 1.05 and does not. A version without "." or a class name
        /// already containing "AMT" also yields null, and non-numeric tokens make Convert.ToSingle
        /// throw to the caller.
        /// </summary>
        private string AMTClassName(string className, string versionString)
        {
            string classNameOut = null;

            string[] versionTokens = versionString.Split('.');
            if (versionTokens.Length > 1)
            {
                float fullVersion = Convert.ToSingle(versionTokens[0]) + (Convert.ToSingle(versionTokens[1]) / 100);
                if (fullVersion >= 1.5)
                {
                    if (className.IndexOf("AMT") < 0)
                        classNameOut = className + "AMT";
                }
            }

            return classNameOut;
        }

        /// <summary>
        /// The initialized flag makes later calls return at once, but any per-instrument failure
        /// clears it, so the next call rebuilds the collator, list and automation server from
        /// scratch. Failures before the loop are logged and leave the collection uninitialized.
        /// </summary>
        public void Initialize(string systemXml, IRemote r)
        {
            lock (this.syncRoot)
            {
                if (initialized)
                    return;

				try
				{
                    remoteStatusCollator = new RemoteStatusCollator();

                    XmlDocument systemConfig = new XmlDocument();

                    if (String.IsNullOrEmpty(systemXml))
                        throw new Exception("No System Specified");

                    systemConfig.LoadXml(systemXml);

                    XmlNode XMLAcquityNode = systemConfig.DocumentElement;
                    XmlNodeList acquityNodes = XMLAcquityNode.ChildNodes;
                    // Replaces the list made by the constructor or a prior failed pass, so
                    // instances created earlier are dropped from the collection.
                    _instrumentList = new System.Collections.Hashtable(XMLAcquityNode.ChildNodes.Count);

                    XmlDocument components = new XmlDocument();
                    string acquityComponentsFile = AcquitySettings.AcquityComponentsFile;

                    components.Load(acquityComponentsFile);

                    // Set before the loop so a per-node failure can clear it; nodes skipped for
                    // having no ID or no component entry leave it set.
                    initialized = true;
                    automation = new AutomationServer(systemName, r);

                    foreach (XmlNode AcquityNode in acquityNodes)
                    {
                        if (AcquityNode["ID"] == null)
                            continue;
                        string instID = AcquityNode["ID"].InnerText;
                        // Only a "#" after the first character splits the ID: "Pump#7" maps to
                        // interface "Pump", while "#7" or "Pump" is used whole.
                        int intLoc = instID.IndexOf("#");
                        string remoteInterface;
                        if (intLoc > 0)
                            remoteInterface = instID.Remove(intLoc, instID.Length - intLoc);
                        else
                            remoteInterface = instID;

                        // An empty interface name skips the component-entry check and goes
                        // straight to the lookups below.
                        if (remoteInterface.Length > 0)
                        {
                            try
                            {
                                string remotePath = "/AcquityComponents/InstrumentConfig/" + remoteInterface;
                                XmlNode temp = components.SelectSingleNode(remotePath);

                                if (temp == null)   //Not Acquity
                                {
                                    TraceLog.Write(TraceLevel.Info, remoteInterface + " is non-ACQUITY, continuing...", "InitializeSystem");
                                    continue;
                                }
                            }
                            catch (Exception exc)
                            {
                                TraceLog.WriteException(exc, remoteInterface + " is non-ACQUITY, continuing...");
                                continue;
                            }
                        }

                        try
                        {
                            string modPath = "/AcquityComponents/InstrumentConfig/" + remoteInterface + "/Server/Module";
                            string classPath = "/AcquityComponents/InstrumentConfig/" + remoteInterface + "/Server/Class";
                            string versionPath = "/AcquityComponents/InstrumentConfig/" + remoteInterface + "/Server/Version";
                            string tokenPath = "/AcquityComponents/InstrumentConfig/" + remoteInterface + "/Server/PublicKeyToken";
                            // A missing Module, Class, Version or PublicKeyToken element makes
                            // SelectSingleNode return null, so the InnerText access throws and the
                            // catch below records the node as failed.
                            string moduleName = components.SelectSingleNode(modPath).InnerText;
                            string className = components.SelectSingleNode(classPath).InnerText;
                            string versionString = components.SelectSingleNode(versionPath).InnerText;
                            string keyToken = components.SelectSingleNode(tokenPath).InnerText;
                            string amtClassName = AMTClassName(className, versionString);

                            // Sometimes AcquityServer contains its own instruments
                            Assembly moduleAssembly = null;
                            if (moduleName == "AcquityServer")
                                moduleAssembly = Assembly.GetExecutingAssembly();
                            else
                            {
                                string assemblyName = moduleName + ", Version=" + versionString +
                                                  ", Culture=neutral, PublicKeyToken=" +
                                                  keyToken;

                                moduleAssembly = Assembly.Load(assemblyName);
                            }

                            Type moduleType = null;
                            // The AMT type is tried first; the plain class name is the fallback
                            // when the AMT name is null or not found in the assembly.
                            if (amtClassName != null)
                                moduleType = moduleAssembly.GetType(amtClassName);
                            if (moduleType == null)
                                moduleType = moduleAssembly.GetType(className);

                            // Each instrument type is built through a constructor taking (null,
                            // instID); a type without one makes CreateInstance throw into the
                            // catch below.
                            object[] args = new Object[2];
                            args[0] = null;
                            args[1] = instID;

                            // Duplicate IDs in the system XML create only the first instance;
                            // repeats are still logged as added.
                            object index = _instrumentList[instID];
                            if (index == null)
                            {
                                // A type that does not implement IInstrumentBase yields null from
                                // the as-cast, and that null is what gets stored.
                                IInstrumentBase instr = Activator.CreateInstance(moduleType, args) as IInstrumentBase;
                                _instrumentList[instID] = instr;
                                if (Globals.IsAMTSupported)
                                {
                                    IAutomationBase playBackInstr = instr as IAutomationBase;
                                    if (playBackInstr != null)
                                        automation.AddPlayer(playBackInstr);
                                }
                            }
                            TraceLog.Write(TraceLevel.Info, "Adding : " + instID, "InitializeSystem");
                        }
                        catch (Exception procEx)
                        {
                            initialized = false;
                            TraceLog.WriteException(procEx, "RemoteInstr.InitializeSystem Error Processing " + AcquityNode.Name);
                        }
                    }

                    // The player list is closed only after the loop, so every instrument created
                    // in this pass is offered to AddPlayer first.
                    if (Globals.IsAMTSupported)
                        automation.ClosePlayerList();
				}
				catch (Exception ex)
				{
                    // Errors outside the per-node handling, such as empty input, malformed XML or
                    // an unreadable components file, are logged here and not rethrown.
                    TraceLog.Write(TraceLevel.Error, ex.Message, "RemoteInstr.InitializeSystem");
				}
            }
        }

        /// <summary>
        /// A name with "#" after its first character must match a key exactly. A bare name instead
        /// matches the first key whose part before "#" equals it, so "Pump" finds "Pump#7".
        /// Hashtable order is unspecified, so when several keys share a prefix the one returned is
        /// not fixed, and keys without "#" never match a bare name. Any exception, such as one from
        /// a null name, yields null.
        /// </summary>
        public IInstrumentBase GetRemoteInterface(string instrument)
        {
            lock (syncRoot)
            {
                IInstrumentBase remote = null;

                try
                {
                    // Check for exact match of name
                    int instLoc = instrument.IndexOf("#");
                    if (instLoc > 0)
                    {
                        if (_instrumentList.ContainsKey(instrument))
                            remote = (IInstrumentBase)_instrumentList[instrument];
                    }
                    else
                    {
                        IDictionaryEnumerator enum1 = _instrumentList.GetEnumerator();
                        while (enum1.MoveNext())
                        {
                            string instID = (string)enum1.Key;
                            instLoc = instID.IndexOf("#");
                            if (instLoc > 0)
                            {
                                string instName = instID.Remove(instLoc, instID.Length - instLoc);
                                if (instName == instrument)
                                {
                                    remote = (IInstrumentBase)_instrumentList[instID];
                                    break;
                                }
                            }
                        }
                    }
                    return remote;
                }
                catch (Exception)
                {
                    remote = null;
                }
                return remote;
            }
        }

        public IInstrumentBase[] RemoteInterfaces
        {
            get
            {
                lock (syncRoot)
                {
                    // Copies the values into a new array under the lock, so callers get a snapshot
                    // that later changes to the table do not affect.
                    IInstrumentBase[] list = new IInstrumentBase[_instrumentList.Values.Count];
                    int index = 0;
                    foreach (object o in _instrumentList.Values)
                    {
                        list[index++] = (IInstrumentBase)o;
                    }
                    return list;
                }
            }
        }
    }
}
