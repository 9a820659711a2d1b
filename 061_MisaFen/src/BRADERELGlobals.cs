/*
 * Static helpers for a pump instrument: they find the instrument's form manager, resolve a remote
 * pump interface from a configuration ID, query pump state, stop flow, open the set-flow dialog,
 * set toolbar buttons, read seal-wash state from status XML and load assemblies by partial name.
 * Most pump queries go through RemoteISM and return false when it yields no interface. The toolbar
 * click handlers check Globals.HowManyPumps: with more than one pump they hand off to the Globals
 * handlers, otherwise they derive the single pump's configuration name from
 * Identity.Info().InstrumentType. Exceptions in the handlers are written to TraceLog and
 * swallowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using ElveZa;
using ElveZa.Remote;


namespace MisaFen
{
    public class BRADERELGlobals
    {
        public static bool isPumpExclusive = false;
        public static bool isPriming = false;

        /// <summary>
        /// Fixes the length of auxFlowRateText, one slot per auxiliary pump.
        /// </summary>
        public const int MaxAuxPumps = 2;
        public const float MaxFlowRate = 500F;

        /// <summary>
        /// Backing store for FlowRateText; it stays null until a value is assigned.
        /// </summary>
        private static string flowRateText = null;
        private static string[] auxFlowRateText = new string[MaxAuxPumps];

        public static int pumptype = 0;

        #region Constructors

        /// <summary>
        /// The private constructor keeps the class from being instantiated, since every member is
        /// static.
        /// </summary>
        private BRADERELGlobals()
        {
            //No instance
        }

        #endregion

        #region Properties

        /// <summary>
        /// Walks instrumentFormList by index and returns the value of the first entry whose
        /// FormKey.Key starts with the current instrument type. It returns null when the list is
        /// null or no key matches.
        /// </summary>
        public static IFormManager FormManager
        {
            get
            {
                if (ElveZa.Globals.instrumentFormList != null)
                {
                    for (int index = 0; (index < ElveZa.Globals.instrumentFormList.Keys.Count); index++)
                    {
                        FormKey key = ElveZa.Globals.instrumentFormList.GetKey(index) as FormKey;
                        if (key.Key.StartsWith(Identity.Info().InstrumentType))
                        {
                            // found the instruments form manager
                            return ElveZa.Globals.instrumentFormList.GetByIndex(index) as IFormManager;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null for a null or empty configID, and also when the interface found for it is
        /// not an IRemoteISM, because the cast uses "as".
        /// </summary>
        public static IRemoteISM RemoteISM(string configID)
        {
            IRemoteISM remoteISM = null;

            if (!string.IsNullOrEmpty(configID))
            {
                remoteISM = ElveZa.Globals.Remote.GetRemoteInterface(configID) as IRemoteISM;
            }

            return remoteISM;
        }

        public static string FlowRateText
        {
            get { return flowRateText; }
            set
            {
                flowRateText = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the system's exclusive operation before stopping the pump, so it is cleared even
        /// when iRemote is null.
        /// </summary>
        public static void StopFlow(IRemoteISM iRemote)
        {
            try
            {
                Globals.Remote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;
                if (iRemote != null)
                    iRemote.StopPump();
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Checks only IsAvailable, unlike SetFlow_Click(input, configID), which also requires
        /// online, not initializing and the exclusive rule. iRemote must be non-null.
        /// </summary>
        public static void SetFlow(IRemoteISM iRemote, CoreISMFlowForm.Input input)
        {
            if (iRemote.IsAvailable)
            {
                CoreISMFlowForm form = new CoreISMFlowForm(iRemote);
                form.ShowSetFlow(input);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// With several pumps, Globals decides which pump to stop. Otherwise exclusivity is cleared
        /// first and then the single pump is stopped, if its interface resolves.
        /// </summary>
        public static void StopFlow_Click(System.Object sender, ElveZa.ToolButtonEventArgs e)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                    Globals.StopFlow_click(sender, e);
                else
                {
                    ElveZa.Globals.Remote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;

                    IdentityInfo info = Identity.Info();
                    IRemoteISM remote = RemoteISM(Globals.GetInstrumentConfigName(info.InstrumentType));
                    if (remote != null)
                        remote.StopPump();
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        public static void StopFlow_Click(System.Object sender, System.EventArgs e)
        {
            // The null arguments resolve to the ToolButtonEventArgs overload as the more specific
            // type, so this call does not recurse.
            StopFlow_Click(null, null);
        }

        /// <summary>
        /// Like IsPumpOnline and IsPumpExclusive below, this returns false rather than throwing
        /// when no remote interface resolves.
        /// </summary>
        public static bool IsPumpAvailable(string configID)
        {
            IRemoteISM remote = RemoteISM(configID);
            if(remote != null)
                return remote.IsAvailable;

            return false;
        }

        public static bool IsPumpOnline(string configID)
        {
            IRemoteISM remote = RemoteISM(configID);
            if(remote != null)
                return remote.IsOnLine;

            return false;
        }

        public static bool IsPumpExclusive(string configID)
        {
            IRemoteISM remote = RemoteISM(configID);
            if (remote != null)
                return remote.IsExclusive;

            return false;
        }

        /// <summary>
        /// Reads the pump and system state once and enables the toolbar buttons from it; iRemote
        /// and toolbar must be non-null.
        /// </summary>
        public static void SetPumpButtons(IRemoteISM iRemote,ConsoleToolBar toolbar)
        {
            bool isOnline = iRemote.IsOnLine;
            bool systemFlow = Globals.HasSystemFlow;
            toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, isOnline);
            // The system tool bar's stop flow button (ISMFormManager.SetSystemToolBar) follows the same rule.
            toolbar.EnableButton(ConsoleToolBar.ToolButton.btnFlowStop, isOnline);
            // Image index 1 marks system flow and index 0 marks pump-only flow.
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.StopFlow, systemFlow ? 1 : 0);

            // An exclusive pump enables Set Flow even when offline. Otherwise the pump must be
            // online and either system flow or an interruptible function must be present. Example:
            // online, not exclusive, no system flow, not interruptible gives disabled.
            bool isAvailable = (iRemote.IsExclusive || ((systemFlow || iRemote.IsInterruptableFunction) && iRemote.IsOnLine));
            toolbar.EnableButton(ConsoleToolBar.ToolButton.SetFlow, isAvailable);
        }

        /// <summary>
        /// Returns true only for an online pump whose status XML reports a seal-wash state other
        /// than the configured "off" value.
        /// </summary>
        public static bool IsSealWashActive(string configID)
        {
            try
            {
                if (IsPumpOnline(configID))
                {
                    IRemoteISM remote = RemoteISM(configID);
                    if (remote == null)
                        return false;

                    XmlDocument xDoc = new XmlDocument();
                    // If the XML fails to parse or has no SealWashPumpState element under the
                    // root, the exception is caught and logged, and false is returned.
                    xDoc.LoadXml(remote.PumpStatusXml);

                    XmlNode root = xDoc.DocumentElement;

                    string state = root["SealWashPumpState"].InnerText;
                    IdentityInfo info = Identity.Info();
                    // The "off" text is looked up per instrument type, so the comparison uses that
                    // instrument's own enumeration string. Any other string, including an empty
                    // one, counts as active.
                    string offState = AcquityResources.GetICSEnumeration(info.InstrumentType, "tSealWashPumpState", "SealWashPumpStateOff_0");
                    bool isActive = (state != offState);
                    return isActive;
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return false;
        }

        public static void SetFlow_Click(CoreISMFlowForm.Input input, string configID)
        {
            IRemoteISM remote = RemoteISM(configID);
            if (remote != null)
            {
                // Example: online, not initializing and exclusive gives available only when the
                // remote system is interactive; a pump that is not exclusive needs just the first
                // two conditions.
                bool isAvailable = (remote.IsOnLine &&
                                    !remote.IsInitializing &&
                                    (!remote.IsExclusive || Globals.Remote.RemoteSystem.IsInteractive));

                if (isAvailable)
                {
                    IRemoteISM iRemote = RemoteISM(configID);
                    CoreISMFlowForm form = new CoreISMFlowForm(iRemote);
                    form.ShowSetFlow(input);
                }
            }
        }

        /// <summary>
        /// Opens the dialog on the Flow input. With several pumps, selection is left to
        /// Globals.SetFlow_click.
        /// </summary>
        public static void SetFlow_Click(System.Object sender, ElveZa.ToolButtonEventArgs e)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                    Globals.SetFlow_click(sender, e);
                else
                {
                    IdentityInfo info = Identity.Info();
                    SetFlow_Click(CoreISMFlowForm.Input.Flow, Globals.GetInstrumentConfigName(info.InstrumentType));
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// With more than one pump, the input argument is not passed on: Globals.SetFlow_click
        /// receives null sender and event args.
        /// </summary>
        public static void SetFlow_Click(CoreISMFlowForm.Input input)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                    Globals.SetFlow_click(null, null);
                else
                {
                    IdentityInfo info = Identity.Info();
                    SetFlow_Click(input, Globals.GetInstrumentConfigName(info.InstrumentType));
                }
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        public static void SetFlow_Click(System.Object sender, System.EventArgs e)
        {
            // A plain EventArgs click always opens the dialog on the Flow input.
            SetFlow_Click(CoreISMFlowForm.Input.Flow);
        }
        #endregion

        #region Help

        /// <summary>
        /// Produces "&lt;HelpSubFile&gt;.chm::", the compiled-help prefix that a topic path is
        /// appended to.
        /// </summary>
        public static string HelpFile
        {
            get
            {
                IdentityInfo info = Identity.Info();
                return info.HelpSubFile + ".chm::";
            }
        }

        #endregion

        #region Assembly Handling
        /// <summary>
        /// Searches in three stages and returns the first stage that succeeds: assemblies already
        /// loaded in the domain, then files in the bin directory, then the GAC folders, where the
        /// highest version found is returned. It returns null when nothing matches.
        /// </summary>
        internal static Assembly LoadWithPartialName(string partialName)
        {
            Assembly assembly;

            assembly = null;

            // Early out
            Assembly[] assemblyArr = AppDomain.CurrentDomain.GetAssemblies();
            // An assembly already loaded in the domain is returned first, matched by a
            // case-insensitive prefix of its full name that ends at a comma or the end of the
            // name, so "Foo" matches "Foo, Version=..." but not "FooBar, Version=...".
            foreach (Assembly assem in assemblyArr)
                if (assem.FullName.ToUpper().StartsWith(partialName.ToUpper()) &&
                    (assem.FullName.Length == partialName.Length || assem.FullName[partialName.Length] == ','))
                    return assem;

            // Check bin directory
            string binDirectory = AcquitySettings.BinDirectory;
            // Executables are listed before DLLs, so a same-named .exe wins over a .dll. File
            // names are compared without extension and case-insensitively.
            ArrayList list = new ArrayList(Directory.GetFiles(binDirectory, "*.exe"));
            list.AddRange(Directory.GetFiles(binDirectory, "*.dll"));
            foreach (String filename in list)
            {
                String filenameNoExt = Path.GetFileNameWithoutExtension(filename);
                if (filenameNoExt.ToUpper() == partialName.ToUpper())
                {
                    // Assembly.LoadFile loads from the exact path, bypassing the normal probing
                    // rules.
                    Assembly assemblyFile = Assembly.LoadFile(filename);

                    if (assemblyFile != null)
                        return assemblyFile;
                }
            }

            // Check GAC directory
            assembly = null;
            AssemblyName assemblyFileVersion = null;

            // The GAC roots are fixed absolute paths on drive C; if one is missing, the exception
            // ends the whole GAC search.
            string[] gacVersions = { @"c:\windows\assembly\gac", @"c:\windows\assembly\gac_32", @"c:\windows\assembly\gac_msil" };

            try
            {
                foreach (String gacVersion in gacVersions)
                {
                    // Follows the GAC layout: root, then a folder per assembly name, then a folder
                    // per version, then the DLL inside it.
                    string[] directories = Directory.GetDirectories(gacVersion);

                    foreach (string directory in directories)
                    {
                        string[] subdirectories = Directory.GetDirectories(directory);

                        foreach (string subdirectory in subdirectories)
                        {
                            string[] filenames = Directory.GetFiles(subdirectory, "*.dll");

                            foreach (String filename in filenames)
                            {
                                String filenameNoExt = Path.GetFileNameWithoutExtension(filename);
                                if (filenameNoExt.ToUpper() == partialName.ToUpper())
                                {
                                    // The first match becomes the baseline, and later matches
                                    // replace it only with a strictly higher version. Example:
                                    // 1.0, then 2.0, then 1.5 leaves 2.0. Every candidate is
                                    // loaded into the domain even when it is not kept.
                                    if (assemblyFileVersion != null)
                                    {
                                        Assembly assemblyFile = Assembly.LoadFile(filename);
                                        AssemblyName assemblyFileNameVersion = new AssemblyName(assemblyFile.FullName);
                                        if (assemblyFileNameVersion.Version.CompareTo(assemblyFileVersion.Version) > 0)
                                        {
                                            assembly = assemblyFile;
                                            assemblyFileVersion = assemblyFileNameVersion;
                                        }
                                    }
                                    else
                                    {
                                        assembly = Assembly.LoadFile(filename);
                                        assemblyFileVersion = new AssemblyName(assembly.FullName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //The GAC folders may not exist on newer Windows versions
            }

            // If an exception stops the GAC walk, the best match found before it is still
            // returned, or null if none was found.
            return assembly;
        }
        #endregion
    }
}
