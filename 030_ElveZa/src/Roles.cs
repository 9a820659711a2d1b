using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Xml;
using Microsoft.Win32;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Assigns role numbers to instruments sharing a role root and keeps one primary pump and one
    /// primary column manager.
    /// </summary>
    public class Roles
    {
        /// <summary>
        /// Figure out roles for all instruments
        /// </summary>
        /// <param name="iRemote">remote interface with instruments that need roles</param>
        public static void ResolveRoles(IRemote iRemote)
        {
            ResolveRoles(iRemote.RemoteInterfaces);
        }

        /// <summary>
        /// Figure out roles for all instruments
        /// </summary>
        /// <param name="iRemotes">remote interfaces with instruments that need roles</param>
        public static void ResolveRoles(IEnumerable<IInstrumentBase> iRemotes)
        {
            // Order matters: saved roles are loaded before resolving and written back afterwards.
            Hashtable uniqueTypes = GetUniqueTypes(iRemotes);
            RetrieveRoleSettings(iRemotes);
            ResolveRoles(iRemotes, uniqueTypes);
            StoreRoleSettings(iRemotes);
        }

        /// <summary>
        /// Figure out roles for all instruments. In this overload the unique types need to be passed in..
        /// passing in unique types saves us having to re-create it because some external class may have already did so
        /// </summary>
        /// <param name="iRemotes">remote interfaces with instruments that need roles</param>
        public static void ResolveRoles(IEnumerable<IInstrumentBase> iRemotes, Hashtable uniqueTypes)
        {
            // Used for tracing
            StackTrace stackTrace = new StackTrace();
            // Frame 1 is the caller; it names the trace context.
            string traceContext = stackTrace.GetFrame(1).GetMethod().DeclaringType.Name;

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles START: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);

            // lock on shared acquity settings file, will be unlocked on dispose
            using (new AcquitySettingsLock()) 
            {
                try
                {
                    // Get xml document containing all settings
                    XmlDocument settingsDoc = new XmlDocument();
                    settingsDoc.XmlResolver = null;
                    settingsDoc.Load(AcquitySettings.SettingsFilePath);

                    // Loop through unique types and assign roles and role counts to each role
                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles START apply roles and role counts: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);
                    // Each value is the list of instruments sharing a RoleRoot, as built by
                    // GetUniqueTypes.
                    foreach (ArrayList role in uniqueTypes.Values)
                    {
                        if (role.Count == 1)
                        {
                            // Only one device for this role, so give it the default role
                            IInstrumentBase2 iInst1i = role[0] as IInstrumentBase2;
                            if (iInst1i != null)
                            {
                                // set the role count
                                iInst1i.RoleCount = role.Count;

                                // only one, use default role
                                iInst1i.ApplyRole(1);
                            }

                        }
                        else if (role.Count > 1)
                        {
                            // assignedRoles[r] holds the list position that took role r+1, or -1
                            // if the role is still free.
                            int[] assignedRoles = new int[role.Count];
                            for (int i = 0; i < role.Count; i++)
                                assignedRoles[i] = -1;

                            // if multiple instruments with same role, figure out role assignments according saved info
                            int[] indices = new int[role.Count];
                            for (int i = 0; i < role.Count; i++)
                                indices[i] = -1;

                            // look for any previously assigned roles and honor them
                            int unassigned = 0;
                            for (int i = 0; i < role.Count; i++)
                            {
                                // need to set role count explicitly for each instrument
                                // we are not reading count from xml anymore
                                IInstrumentBase2 iInst1i = role[i] as IInstrumentBase2;
                                if (iInst1i == null)
                                    continue;

                                iInst1i.RoleCount = role.Count;

                                int roleIndex = iInst1i.RoleIndex;
                                // A saved index is honored only if it is in range and no earlier
                                // instrument claimed it; duplicates fall to the unassigned pass.
                                if (roleIndex >= 0 && roleIndex < role.Count && assignedRoles[roleIndex] == -1)
                                {
                                    assignedRoles[roleIndex] = i;
                                    iInst1i.ApplyRole(roleIndex + 1);
                                }
                                else
                                {
                                    // indices collects, in list order, the instruments still
                                    // needing a role.
                                    indices[unassigned] = i;
                                    ++unassigned;
                                }
                            }

                            // shouldn't be possible to unassigned more than # of remotes, but check anyway to protect against infinite loops
                            if (unassigned > 0)
                            {
                                int next = 0;
                                for (int i = 0; i < role.Count; i++)
                                {
                                    if (assignedRoles[i] == -1)
                                    {
                                        // Free roles go to the waiting instruments in order.
                                        // Example: count 3, saved indices 1, 1 and 5; the first
                                        // instrument keeps role 2, the others get roles 1 and 3.
                                        assignedRoles[i] = i;
                                        ((IInstrumentBase2)role[indices[next++]]).ApplyRole(i + 1);
                                    }
                                }
                            }
                        }
                    }
                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles END apply roles and role counts: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);

                    // If it's a G/I pump and MassLynx was launched, get the new roles
                    // All the text strings used here were scraped from existing MassLynx
                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles START MassLynx Setup: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);
                    // The registry data below can override role names and primary flags when the
                    // inlet pump is a G/I pump.
                    bool isG = false;

                    RegistryKey iInletKey = Registry.LocalMachine.OpenSubKey("Software\\Velrevel\\Inlets\\InletEditor\\Current Configuration");
                    if (iInletKey != null)
                    {
                        string pump = (string)iInletKey.GetValue("Pump");
                        iInletKey.Close();

                        if (!string.IsNullOrEmpty(pump) && (pump.Contains("TalrelorGIPump")))
                            isG = true;
                    }

                    if (isG)
                    {
                        // loop through up to 3 pumps
                        for (int i = 0; i < 3; i++)
                        {
                            // Up to three numbered pump entries; the first missing or empty entry
                            // ends the scan.
                            iInletKey = Registry.LocalMachine.OpenSubKey(
                                string.Format("Software\\Talrelor\\Instruments\\WPrep\\Configurations\\WBGM_1\\BGM{0}", i + 1));
                            if (iInletKey == null) 
                                break;
                            string configuration = (string)iInletKey.GetValue("");
                            iInletKey.Close();
                            if (string.IsNullOrEmpty(configuration)) 
                                break;

                            iInletKey = Registry.LocalMachine.OpenSubKey(
                                string.Format("SOFTWARE\\Talrelor\\Instruments\\WPrep\\Configurations\\{0}", configuration));
                            if (iInletKey == null) 
                                break;

                            string model = (string)iInletKey.GetValue("Model");
                            string serialNumber = (string)iInletKey.GetValue("SN");
                            string roleName = (string)iInletKey.GetValue("Name");
                            iInletKey.Close();

                            if (string.IsNullOrEmpty(model) || string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(roleName)) 
                                break;

                            string fullName = model + "#" + serialNumber;
                            foreach (IInstrumentBase iBase in iRemotes)
                            {
                                IInstrumentBase2 iBase2 = iBase as IInstrumentBase2;
                                if (iBase2 != null)
                                {
                                    if (iBase2.Name == fullName)
                                    {
                                        iBase2.RoleName = roleName;
                                        // Is this a pump? set the primary flow property: lowest one is first
                                        IPumpBase3 iPump = iBase as IPumpBase3;
                                        if (iPump != null)
                                            iPump.IsPrimaryFlow = (i == 0);

                                        // is this a column manager? set the primary flow property: lowest one is first
                                        IColumnManagerBase2 iCM = iBase as IColumnManagerBase2;
                                        // Column managers below lace version 160 are never given a
                                        // primary flag here or below.
                                        if (iCM != null && AcquitySettings.LaceVersion(iBase) >= 160)
                                            iCM.IsPrimary = (i == 0);

                                        break;
                                    }
                                }
                            }

                        }
                    }
                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles END MassLynx Setup: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);

                    // Ensure exactly one pump and exactly one cm are designated as primary
                    bool foundPrimaryPump = false;
                    bool foundPrimaryCM = false;
                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles START determine primary devices: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);
                    // The first primary seen wins; later ones are cleared, so list order decides
                    // ties.
                    foreach (IInstrumentBase iBase in iRemotes)
                    {
                        // pumps
                        IPumpBase3 iPump = iBase as IPumpBase3;
                        if (iPump != null)
                        {
                            if (iPump.IsPrimaryFlow)
                            {
                                if (foundPrimaryPump)
                                    iPump.IsPrimaryFlow = false;
                                else
                                    foundPrimaryPump = true;
                            }
                        }

                        // column managers
                        IColumnManagerBase2 iCM = iBase as IColumnManagerBase2;
                        if (iCM != null)
                        {
                            if (AcquitySettings.LaceVersion(iBase) >= 160 && iCM.IsPrimary)
                            {
                                if (foundPrimaryCM)
                                    iCM.IsPrimary = false;
                                else
                                    foundPrimaryCM = true;
                            }
                        }
                    }

                    // Make sure at least one pump is designated as primary
                    if (!foundPrimaryPump)
                    {
                        // With no primary, the first pump in the list becomes primary.
                        foreach (IInstrumentBase iBase in iRemotes)
                        {
                            // pumps
                            IPumpBase3 iPump = iBase as IPumpBase3;
                            if (iPump != null)
                            {
                                iPump.IsPrimaryFlow = true;
                                break;
                            }
                        }
                    }

                    // Make sure at least one column manager is designated as primary
                    if (!foundPrimaryCM)
                    {
                        foreach (IInstrumentBase iBase in iRemotes)
                        {
                            IColumnManagerBase2 iCM = iBase as IColumnManagerBase2;
                            if (iCM != null && AcquitySettings.LaceVersion(iBase) >= 160)
                            {
                                iCM.IsPrimary = true;
                                break;
                            }
                        }
                    }

                    TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles END determine primary devices: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);

                }
                catch (Exception exc)
                {
                    TraceLog.WriteException(exc);
                }
            }

            TraceLog.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Roles ResolveRoles END: {0} sec", stopwatch.ElapsedMilliseconds / 1000.0), traceContext);
        }

        /// <summary>
        /// Store role settings for all known instruments
        /// </summary>
        /// <param name="iRemotes">remote interfaces with instruments that need roles</param>
        public static void StoreRoleSettings(IEnumerable<IInstrumentBase> iRemotes)
        {
            foreach (IInstrumentBase iBase in iRemotes)
            {
                // Store instrument key and role settings in ACQUITY settings
                IInstrumentBase2 iInst2i = iBase as IInstrumentBase2;
                if (iInst2i != null)
                    AcquitySettings.StoreInstrumentRole(iInst2i);

                // Store primary pump setting in ACQUITY settings
                IPumpBase3 iPump = iBase as IPumpBase3;
                if (iPump != null)
                    AcquitySettings.StorePrimaryPump(iPump);

                // Store primary column manager setting in ACQUITY settings
                IColumnManagerBase2 iCM = iBase as IColumnManagerBase2;
                if (iCM != null)
                    AcquitySettings.StorePrimaryCM(iCM);
            }
        }

        /// <summary>
        /// Retrieve role settings for all known instruments
        /// </summary>
        /// <param name="iRemotes">remote interfaces with instruments that need roles</param>
        public static void RetrieveRoleSettings(IEnumerable<IInstrumentBase> iRemotes)
        {
            foreach (IInstrumentBase iBase in iRemotes)
            {
                // Refresh instrument key and role settings from ACQUITY settings
                IInstrumentBase2 iInst2i = iBase as IInstrumentBase2;
                if (iInst2i != null)
                    AcquitySettings.RetrieveInstrumentRole(iInst2i);

                // Refresh primary pump setting from ACQUITY settings
                IPumpBase3 iPump = iBase as IPumpBase3;
                if (iPump != null)
                    AcquitySettings.RetrievePrimaryPump(iPump);

                // Refresh primary column manager setting from ACQUITY settings
                IColumnManagerBase2 iCM = iBase as IColumnManagerBase2;
                if (iCM != null)
                    AcquitySettings.RetrievePrimaryCM(iCM);
            }
        }

        /// <summary>
        /// Build table by unique role root. Each value will be an arraylist of IInstrumentBase2 instances
        /// </summary>
        /// <param name="iRemotes">remote interfaces with instruments that need roles</param>
        /// <returns>Hashtable of unique types. Key: a unique role root. Value: an ArrayList of remotes of that type.</returns>
        public static Hashtable GetUniqueTypes(IEnumerable<IInstrumentBase> iRemotes)
        {
            // A lookup key is the RoleRoot value; each list keeps instruments in input order,
            // which later decides role ties.
            Hashtable uniqueTypes = new Hashtable(20);
            foreach (IInstrumentBase iBase in iRemotes)
            {
                IInstrumentBase2 iBase2 = iBase as IInstrumentBase2;
                if (iBase2 != null)
                {
                    if (!uniqueTypes.ContainsKey(iBase2.RoleRoot))
                        uniqueTypes[iBase2.RoleRoot] = new ArrayList(5);
                    ArrayList al = (ArrayList)uniqueTypes[iBase2.RoleRoot];

                    al.Add(iBase2);
                }
            }
            return uniqueTypes;
        }

    }
}
