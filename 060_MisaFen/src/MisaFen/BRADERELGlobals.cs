using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.IO.Ports;
using System.Reflection;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

[assembly: System.CLSCompliant(false)]

namespace MisaFen
{
	/// <summary>
	/// Static helpers for pump control; the private constructor means all access goes through
	/// static members.
	/// </summary>
	public class BRADERELGlobals
	{
		#region Constants

        public const int MaxAuxPumps = 2;

        public const float MaxFlowRate = 500.0F;

		#endregion

		#region Constructors

		/// <summary>
		/// Prevents a default instance of the BRADERELGlobals class from being created.
		/// If you use a private constructor, it means you can't inherit from this class. 
		/// Also it prevents the creation of instance of class for static class.
		/// </summary>
		private BRADERELGlobals()
		{
		}

		#endregion


        #region Accessors

        /// <summary>
        /// Returns null when there is no identity, so callers must check for null before using the
        /// form manager.
        /// </summary>
        static public IFormManager FormManager
        {
            get 
            {
                if (Identity.Info() != null)
                {
                    return Globals.GetFormManager(Identity.Info().InstrumentType);
                }

                return null;
            }
        }

        /// <summary>
        /// Null when the form manager is absent or does not implement the compatibility interface;
        /// SetFlow_Click(Input, string) dereferences it without a check.
        /// </summary>
        static public IISMFormManagerCompatibility Compat
        {
            get { return FormManager as IISMFormManagerCompatibility; }
        }

        #endregion

        #region Operation

        /// <summary>
        /// Returns null for a null or empty configID, or when the cached adapter does not implement
        /// IRemoteISM.
        /// </summary>
        static public IRemoteISM RemoteISM(string configID)
        {
            IRemoteISM iRemoteISM = null;
            if (!string.IsNullOrEmpty(configID))
            {
                iRemoteISM = Globals.GetRemoteInstrument<CachedRemoteISMAdapter>(configID) as IRemoteISM;
            }
            return iRemoteISM;
        }

        /// <summary>
        /// Current flow rate text.
        /// </summary>
        static public string FlowRateText
        {
            get { return flowRateText; }
            set { flowRateText = value; }
        }

        /// <summary>
        /// Stop flow using particular remote instrument (either main or auxiliary)
        /// </summary>
        /// <param name="iRemote">Remote instrument</param>
        static public void StopFlow(IRemoteISM iRemote)
        {
            try
            {
                // The exclusive state is cleared before the pump is stopped, even when iRemote is
                // null, so the system leaves exclusive mode in every case.
                Globals.Remote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;

                if (iRemote != null)
                {
                    iRemote.StopPump();
                }
            }
            catch (Exception ex)
            {
                // A failure in either step is logged, not thrown, so callers cannot tell whether
                // the pump stopped.
                TraceLog.WriteException(ex);
            }
        }

        static public void SetFlow(IRemoteISM iRemote, CoreISMFlowForm.Input input)
        {
            // Throws on a null iRemote; when the pump is unavailable, the dialog is silently not
            // shown.
            if (iRemote.IsAvailable)
            {
                CoreISMFlowForm form = new CoreISMFlowForm(iRemote);
                form.ShowSetFlow(input);
            }
        }

        /// <summary>
        /// Stop flow main pump.
        /// Obsolete, use the remote or configID parameter to specify the pump to stop.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">button event arguments</param>
        static public void StopFlow_Click(object sender, ToolButtonEventArgs e)
        {
            try
            {
                // The automation server is reset before any pump is stopped.
                if (Globals.Remote is IRemoteAutomation)
                {
                    ((IRemoteAutomation)Globals.Remote).AutomationServer.Reset();
                }
                // With more than one pump, the shared handler does the stop; otherwise only the
                // main pump named by the instrument type is stopped.
                if (Globals.HowManyPumps > 1)
                {
                    Globals.StopFlow_click(sender, e);
                }
                else
                {
                    // QCLD systems must resume background scanning if not watching incoming data.
                    Globals.Remote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;

                    IdentityInfo id = Identity.Info();
                    IRemoteISM iRemote = RemoteISM(Globals.GetInstrumentConfigName(id.InstrumentType));
                    if (iRemote != null)
                    {
                        iRemote.StopPump();
                    }
                }
                // Set even when no remote was found, but not when an exception is thrown above it.
                Globals.stoppedFlow = true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Stop flow main pump.
        /// Obsolete, use the remote or configID parameter to specify the pump to stop.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        static public void StopFlow_Click(object sender, EventArgs e)
        {
            // Casting null selects the ToolButtonEventArgs overload; without the cast, this
            // overload would call itself forever. The sender and arguments passed in are dropped.
            StopFlow_Click(null, (ToolButtonEventArgs)null); // invoke the version with proper arguments
        }

        static public bool IsPumpAvailable(string configID)
        {
            IRemoteISM iRemote = RemoteISM(configID);
            // A missing remote is reported as not available rather than as an error; the two
            // methods below follow the same rule.
            return iRemote != null ? iRemote.IsAvailable : false;
        }

        static public bool IsPumpOnline(string configID)
        {
            IRemoteISM iRemote = RemoteISM(configID);
            return iRemote != null ? iRemote.IsOnLine : false;
        }

        static public bool IsPumpExclusive(string configID)
        {
            IRemoteISM iRemote = RemoteISM(configID);
            return iRemote != null ? iRemote.IsExclusive : false;
        }

        /// <summary>
        /// Set enable state of pump toolbar buttons.
        /// </summary>
        /// <param name="iRemote">Remote instrument</param>
        /// <param name="toolbar">Pump object's tool bar</param>
        static public void SetPumpButtons(IRemoteISM iRemote, ConsoleToolBar toolbar)
        {
            // iRemote must not be null; there is no check.
            bool online = iRemote.IsOnLine;

            // Flow state is read system-wide, not from this pump, so the image shows whether any
            // flow is running.
            bool currentlyFlowing = Globals.HasSystemFlow;

            // Start/Stop flow button.
            toolbar.EnableButton(ConsoleToolBar.ToolButton.StartStopFlow, online);
            // Image index 1 shows the flowing state and 0 the stopped state.
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.StartStopFlow, (int)(currentlyFlowing ? 1 : 0));

            // Pump set flow button.
            bool pumpSetFlow = iRemote.IsExclusive
                            || ((currentlyFlowing || iRemote.IsInterruptableFunction) && iRemote.IsOnLine);
            // Set flow is allowed while exclusive, or while online if flow is running or the
            // current function can be interrupted.
            toolbar.EnableButton(ConsoleToolBar.ToolButton.SetFlow, pumpSetFlow);
        }

        static public bool IsSealWashActive(string configID)
        {
            try
            {
                // An offline or missing pump counts as not seal-washing.
                if (IsPumpOnline(configID))
                {
                    IRemoteISM iRemote = RemoteISM(configID);
                    if (iRemote == null)
                    {
                        return false;
                    }

                    XmlDocument xmldoc = new XmlDocument();
                    // Malformed XML, or a missing SealWashPumpState element, throws; the catch
                    // below logs it and returns false.
                    xmldoc.LoadXml(iRemote.PumpStatusXml);

                    XmlNode parentNode = xmldoc.DocumentElement;
                    string SealWashStateValue = parentNode["SealWashPumpState"].InnerText;

                    IdentityInfo id = Identity.Info();
                    string offValue = AcquityResources.GetICSEnumeration(id.InstrumentType, "tSealWashPumpState", "SealWashPumpStateOff_0");

                    // Any state other than the off enumeration counts as active, including unknown
                    // values.
                    return (SealWashStateValue != offValue);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            return false;
        }


        /// <summary>
        /// Set flow of target instrument.
        /// </summary>
        /// <param name="input">Input entry mode.</param>
        /// <param name="configID">Configuration ID of the target instrument.</param>
        static public void SetFlow_Click(CoreISMFlowForm.Input input, string configID)
        {

            IRemoteISM iRemote = RemoteISM(configID);
            // The dialog opens only when the pump is online, the form manager is not initializing,
            // and either the pump is not exclusive or the system is interactive.
            if (iRemote != null 
                && (iRemote.IsOnLine && !Compat.IsInitializing
                && (!iRemote.IsExclusive || Globals.Remote.RemoteSystem.IsInteractive)))
            {
                // The remote is looked up a second time here instead of reusing iRemote.
                IRemoteISM remote = RemoteISM(configID);
                CoreISMFlowForm form = new CoreISMFlowForm(remote);
                form.ShowSetFlow(input);
            }
        }

        /// <summary>
        /// Set flow of main pump.
        /// Obsolete, use the remote or configID parameter to specify the pump to stop.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        static public void SetFlow_Click(object sender, ToolButtonEventArgs e)
        {
            try
            {
                // Multi-pump systems go to the shared handler, which ignores the input mode;
                // single-pump systems always open in Flow mode.
                if (Globals.HowManyPumps > 1)
                {
                    Globals.SetFlow_click(sender, e);
                }
                else
                {
                    IdentityInfo id = Identity.Info();

                    SetFlow_Click(CoreISMFlowForm.Input.Flow, Globals.GetInstrumentConfigName(id.InstrumentType));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Set flow of target instrument.
        /// </summary>
        /// <param name="input">Input entry mode.</param>
        static public void SetFlow_Click(CoreISMFlowForm.Input input)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                {
                    // The input argument is not passed to the multi-pump handler.
                    Globals.SetFlow_click(null, (EventArgs)null);
                }
                else
                {
                    IdentityInfo id = Identity.Info();

                    SetFlow_Click(input, Globals.GetInstrumentConfigName(id.InstrumentType));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Set flow of main pump.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        static public void SetFlow_Click(object sender, EventArgs e)
        {
            // Always opens in Flow entry mode.
            SetFlow_Click(CoreISMFlowForm.Input.Flow);
        }

        #endregion

        #region Utility

        static public string HelpFile
        {
            get
            {
                IdentityInfo id = Identity.Info();
                // The "::" suffix is left for the caller to append a topic path inside the .chm
                // file.
                return id.HelpSubFile + ".chm::";
            }
        }

        /// <summary>
        /// Search order: assemblies already loaded, then the bin directory, then the GAC folders.
        /// Matching ignores case. Returns null when nothing is found.
        /// </summary>
        static internal Assembly LoadWithPartialName(string partialName)
        {
            // See if the assembly is already loaded for the current domain.
            Assembly[] Assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in Assemblies)
            {
                // A prefix match on FullName that must end where a name part ends, so "Foo" does
                // not match an assembly named "FooBar".
                string fullName = assembly.FullName.ToUpper();
                string partName = partialName.ToUpper();
                if (fullName.StartsWith(partName)
                    && (fullName.Length == partName.Length || fullName[partName.Length] == ','))
                    return assembly;
            }

            // Search the GAC for the assembly and pick the one with the highest version.

            // The following code won't work for other than .Net 2.0.
            // Either exe or dll files can populate the GAC.

            // First, check the app directory.
            string directory = AcquitySettings.BinDirectory;
            ArrayList list = new ArrayList(Directory.GetFiles(directory, "*.exe"));
            list.AddRange(Directory.GetFiles(directory, "*.dll"));
            foreach (string file in list)
            {
                string partname = Path.GetFileNameWithoutExtension(file);
                // An exact file-name match, so an exe wins over a dll of the same name, because
                // exes are listed first.
                if (partname.ToUpper() == partialName.ToUpper())
                {
                    // LoadFile is used instead of a name-based load, so the same assembly can be
                    // loaded again from a different path.
                    Assembly assy = Assembly.LoadFile(file);
                    if (assy != null) return assy;
                }
            }

            Assembly Return = null;
            AssemblyName ReturnName = null;

            // See if the assembly is in the GAC.
            String[] GACDirs =
            {
                @"c:\windows\assembly\gac",
                @"c:\windows\assembly\gac_32",
                @"c:\windows\assembly\gac_msil"
            };

            // Check all three GAC dirs to get newest, if installed.
            try
            {
                foreach (string gacDir in GACDirs)
                {
                    // A missing GAC directory throws and stops the whole GAC search; whatever has
                    // been found so far is still returned.
                    String[] AssemblyLevelDir = Directory.GetDirectories(gacDir);

                    foreach (String DirIdentifier in AssemblyLevelDir)
                    {
                        String[] versionDirs = Directory.GetDirectories(DirIdentifier);

                        foreach (String versionDir in versionDirs)
                        {
                            String[] dllFiles = Directory.GetFiles(versionDir, "*.dll");

                            foreach (String Assy in dllFiles)
                            {
                                String partname = Path.GetFileNameWithoutExtension(Assy);
                                if (partname.ToUpper() == partialName.ToUpper())
                                {
                                    if (ReturnName != null)
                                    {
                                        // Every later match is loaded just to compare versions;
                                        // the loaded assemblies that lose the comparison stay
                                        // loaded.
                                        Assembly assy = Assembly.LoadFile(Assy);
                                        AssemblyName name = new AssemblyName(assy.FullName);
                                        if (name.Version.CompareTo(ReturnName.Version) > 0)
                                        {
                                            Return = assy;
                                            ReturnName = name;
                                        }
                                    }
                                    else
                                    {
                                        Return = Assembly.LoadFile(Assy);
                                        ReturnName = new AssemblyName(Return.FullName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }

            return Return;
        }

        #endregion

        /// <summary>
        /// To receive the status of main pump from Miox.
        /// If true received the status otherwise.
        /// </summary>
        static public bool isPumpExclusive = false;
        /// <summary>
        /// Public mutable state, shared by all callers without locking.
        /// </summary>
        static public bool isPriming = false;

        static private string flowRateText = null;

        /// <summary>
        /// Set flow dialog box doesn't contain mainpump & auxilary pump as per new change.
        /// Both getting single entry
        /// </summary>
        static private string[] auxFlowRateText = new string[MaxAuxPumps];

        /// <summary>
        /// >0 mean the wisp.
        /// 0 mean not the wisp
        /// Using for the MissingMaterial
        /// </summary>
        static public int pumptype = 0;
    }
}
