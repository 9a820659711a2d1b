namespace ElveZa
{
    using System;
    using System.Collections;
    using Microsoft.Win32;
    using System.Threading;
    using System.Xml;
    using System.IO;
    using ElveZa.Remote;
    using System.Text;
    using Crownwood.DotNetMagic.Menus;
    using System.Windows.Forms;

    /// <summary>
    /// The Globals Class defines application wide common data.
    /// </summary>
    public class MSGlobals
    {
        #region Public Member Data

        /// <summary>
        /// Exclusive mode state.
        /// </summary>
        public static bool isExclusive = false;

        /// <summary>
        /// Are we acquiring?
        /// </summary>
        public static bool isAcquiring = false;

        /// <summary>
        /// Is the acquiring control switch on or off?
        /// </summary>
        public static bool isAcquringControlOn = false;

        /// <summary>
        /// Is an SEC Batch acquiring?
        /// </summary>
        public static bool isEmpowerBatchAcquiring = false;

        /// <summary>
        /// The fluidics system can refill syringe?
        /// </summary>
        public static bool refillAvailable = false;

        /// <summary>
        /// The fluidics system can purge syringe?
        /// </summary>
        public static bool purgeAvailable = false;

        /// <summary>
        /// The fluidics system is able to wash?
        /// </summary>
        public static bool washAvailable = false;

        /// <summary>
        /// The fluidics system can change activated reservoir?
        /// </summary>
        public static bool changeReservoirAvailable = false;

        /// <summary>
        /// The fluidics system is refilling?
        /// </summary>
        public static bool isRefilling = false;

        /// <summary>
        /// The fluidics system is purging?
        /// </summary>
        public static bool isPurging = false;

        /// <summary>
        /// The fluidics system is washing?
        /// </summary>
        public static bool isWashing = false;

        /// <summary>
        /// Fluidics system wash cycles count
        /// </summary>
        public static int numWashCycles = 0;

        /// <summary>
        /// integer to string look up table
        /// </summary>
        public static Hashtable selectValveLookup;

        private static string projectPath;
        private static int selectedReservoirIndex = 0;

        #endregion

        #region Member Data

        /// <summary>
        /// Cache for the MS proxy. The RemoteMS getter fills it lazily and the setter can replace
        /// or clear it.
        /// </summary>
        static private IRemoteMS iRemoteMS = null;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        private MSGlobals()
        {
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Retrieve the IRemoteMS remote object.
        /// </summary>
        public static IRemoteMS RemoteMS
        {
            get
            {
                try
                {
                    // With no host remote object, the getter returns null without touching the
                    // cache. Every caller below checks for null before use.
                    if (Globals.s_IRemote == null)
                    {
                        return null;
                    }

                    // The registry lookup runs only while the cache is empty. If
                    // GetRemoteInterface returns null, the lookup is repeated on the next access.
                    if (iRemoteMS == null)
                    {
                        // When this key is absent, OpenSubKey returns null and the GetValue call
                        // below throws. The getter then raises instead of returning null.
                        RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments", false);
                        try
                        {
                            // The value must be a string. Any other registry type makes this cast
                            // throw.
                            string subKey = (string)reg.GetValue("MSDetector");
                            iRemoteMS = (IRemoteMS)Globals.s_IRemote.GetRemoteInterface(subKey);
                        }
                        finally
                        {
                            // Guards the dispose because OpenSubKey returns null for a missing
                            // key.
                            if (reg != null)
                            {
                                reg.Dispose();
                            }
                        }
                    }

                    return iRemoteMS;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            set
            {
                // Setting null makes the next get redo the registry lookup, provided
                // Globals.s_IRemote is set.
                iRemoteMS = value;
            }
        }

        /// <summary>
        /// Retrieve the connection table for Looking up instrument to instrument connections.
        /// </summary>
        public static string ConnectionArgs
        {
            get { return MSGlobals.connectionArgs; }
            set { MSGlobals.connectionArgs = value; }
        }

        /// <summary>
        /// Return Empower IPR.
        /// </summary>
        public static string EmpowerIpr
        {
            get
            {
                string publicDirectory = AcquitySettings.InstrumentsDirectory + @"\HTML\";
                string instrumentType = RemoteMS.InstrumentType;

                // The comparison is exact and case-sensitive. Every other type, including null,
                // maps to the ACQ-SQD folder. For example, "ACQ-TQD" gives InstrumentsDirectory +
                // "\HTML\ACQ-TQD\TRINITY.ipr". This needs a connected RemoteMS, or it throws.
                if ("ACQ-TQD" == instrumentType)
                {
                    publicDirectory += @"ACQ-TQD\";
                }
                else
                {
                    publicDirectory += @"ACQ-SQD\";
                }

                publicDirectory += @"TRINITY.ipr";
                return publicDirectory;
            }
        }

        /// <summary>
        /// Return Empower Calibration.
        /// </summary>
        public static string EmpowerCal
        {
            get
            {
                string publicDirectory = AcquitySettings.InstrumentsDirectory + @"\HTML\";
                string instrumentType = RemoteMS.InstrumentType;

                // Same folder rule as EmpowerIpr, with the .cal file instead of .ipr.
                if ("ACQ-TQD" == instrumentType)
                {
                    publicDirectory += @"ACQ-TQD\";
                }
                else
                {
                    publicDirectory += @"ACQ-SQD\";
                }

                publicDirectory += @"TRINITY.cal";
                return publicDirectory;
            }
        }

        /// <summary>
        /// Return Mass Lynx directory.
        /// </summary>
        public static string MassLynxDir
        {
            get
            {
                string vendorMassLynxPath = AcquitySettings.InstrumentsDirectory + @"\MassSpec\MassLynx\";
                string rsMassLynxPath = @"C:\MassLynx\";

                // Default.pro is tested with Directory.Exists, so it must be a folder. Empower
                // prefers the instrument folder, and other data systems prefer C:\MassLynx.
                if (DataSystemCheck.IsEmpower())
                {
                    if (Directory.Exists(vendorMassLynxPath + @"Default.pro"))
                    {
                        return vendorMassLynxPath;
                    }
                }
                else
                {
                    if (Directory.Exists(rsMassLynxPath + @"Default.pro"))
                    {
                        return rsMassLynxPath;
                    }
                }

                // If the preferred folder has no Default.pro, either location is accepted,
                // C:\MassLynx first.
                if (Directory.Exists(rsMassLynxPath + @"Default.pro"))
                {
                    return rsMassLynxPath;
                }

                if (Directory.Exists(vendorMassLynxPath + @"Default.pro"))
                {
                    return vendorMassLynxPath;
                }

                // An empty result means neither folder has Default.pro. Callers that append a file
                // name then get a bare name, which File.Exists resolves against the current
                // directory.
                return "";
            }
        }

        /// <summary>
        /// Gets or sets the LC Flow rate.
        /// </summary>
        public static double LCFlowRate
        {
            get
            {
                return lcFlowRate;
            }

            set
            {
                lcFlowRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the project folder path.
        /// </summary>
        public static string ProjectPath
        {
            get
            {
                // Null until a valid directory has been assigned. UpdateProjectFilename then
                // builds names starting with a backslash.
                return projectPath;
            }

            set
            {
                try
                {
                    // Null, empty or nonexistent paths are ignored, and the previous value is
                    // kept. No error reaches the caller.
                    if ((false == string.IsNullOrEmpty(value)) && Directory.Exists(value))
                    {
                        projectPath = value;
                    }
                }
                catch (Exception)
                {
                    // Just ignore.
                }
            }
        }
        #endregion

        #region Globals Interface

        /// <summary>
        /// Returns the name of the instrument from the registry
        /// </summary>
        /// <returns>the instrument name</returns>
        public static string GetInstrumentName()
        {
            // "ZQ" is returned only when the key is missing. If the key exists without an
            // InstrumentName value, GetValue gives null and so does this method.
            string instrumentName = "ZQ";
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel", false);
            if (reg != null)
            {
                instrumentName = (string)reg.GetValue("InstrumentName");
                reg.Close();
            }
            return instrumentName;
        }

        /// <summary>
        /// Reports the root directory string.
        /// </summary>
        /// <returns>The root string as defined in the registry.</returns>
        public static string GetRootDirectory()
        {
            // Stays null when either the key or the MLynx value is missing.
            string rootDirectory = null;

            using (RegistryKey rkRead = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel", false))
            {
                if (rkRead != null)
                {
                    rootDirectory = (string)rkRead.GetValue("MLynx");
                }
            }

            return rootDirectory;
        }

        /// <summary>
        /// Power.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        public static void Power_click(object sender, EventArgs e)
        {
            try
            {
                if (Globals.s_IRemote != null)
                {
                    // The Power command goes to every registered instrument interface, not only
                    // the MS detector.
                    IInstrumentBase[] remoteMSs = Globals.s_IRemote.RemoteInterfaces;

                    foreach (IInstrumentBase remoteMS in remoteMSs)
                    {
                        // Each send has its own try, so one failing interface does not stop the
                        // rest from receiving the command.
                        try
                        {
                            remoteMS.DoCommand("<Power></Power>");
                        }
                        catch (Exception)
                        {
                            // This would happen if MSInterface is in a bad state already, so just ignore
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches failures in reading RemoteInterfaces itself. They are logged, not shown.
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// On set power.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        public static void OnSetPower(object sender, EventArgs e)
        {
            try
            {
                if (RemoteMS != null)
                {
                    string statusXml = RemoteMS.MSStatusXml;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(statusXml);
                    XmlNode root = xmlDoc.DocumentElement;
                    // The status XML must have an Operate child under its root. Otherwise
                    // root["Operate"] is null, and the exception is logged by the catch below.
                    string valOp = root["Operate"].InnerText;
                    // Convert.ToBoolean accepts only "true"/"false" in any case. Text such as "1"
                    // throws FormatException, and no power change is sent.
                    bool operate = Convert.ToBoolean(valOp);
                    // Toggles from the state in the status XML, whereas OnOperateStandby toggles
                    // from IsOperate.
                    RemoteMS.SetPower(!operate);
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Change the operate toolbar button appearance depending on state.
        /// </summary>
        /// <param name="toolBar">The main menu toolbar.</param>
        /// <param name="isOffLine">Are we offline?</param>
        public static void SetOperateControl(MSToolBar toolBar, bool isOffLine)
        {
            try
            {
                if ((RemoteMS == null) || (isOffLine))
                {
                    toolBar.EnableButton("Operate", false);
                }
                else
                {
                    toolBar.EnableButton("Operate", true);
                    // Image 1 means operating and 0 means standby. The tooltip names the action
                    // the button will perform, the opposite of the current state.
                    toolBar.SetButtonImage("Operate", RemoteMS.IsOperate ? 1 : 0);
                    toolBar.SetButtonTooltip("Operate", RemoteMS.IsOperate ? Resources.GetString("ToolBarButton_StandbyTooltip") : Resources.GetString("ToolBarButton_OperateTooltip"));
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Adjust the gas toolbar button to the controlled state of the instrument.
        /// </summary>
        /// <param name="toolBar">The main menu toolbar.</param>
        /// <param name="isOffLine">Are we offline?</param>
        public static void SetGasControl(MSToolBar toolBar, bool isOffLine)
        {
            try
            {
                if ((RemoteMS == null) || (isOffLine))
                {
                    toolBar.EnableButton("Gas", false);
                }
                else
                {
                    toolBar.EnableButton("Gas", true);
                    // Same pattern as the operate button: image 1 for gas on, and the tooltip
                    // offers the opposite action.
                    toolBar.SetButtonImage("Gas", RemoteMS.IsGasOn ? 1 : 0);
                    toolBar.SetButtonTooltip("Gas", RemoteMS.IsGasOn ? Resources.GetString("ToolBarButton_GasOffTooltip") : Resources.GetString("ToolBarButton_GasOnTooltip"));
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Adjust the collision gas toolbar button to the controlled state of the instrument.
        /// </summary>
        /// <param name="toolBar">The main menu toolbar.</param>
        /// <param name="isOffLine">Are we offline?</param>
        public static void SetCollisionGasControl(MSToolBar toolBar, bool isOffLine)
        {
            try
            {
                if ((RemoteMS == null) || (isOffLine))
                {
                    toolBar.EnableButton("CollisionGas", false);
                }
                else
                {
                    toolBar.EnableButton("CollisionGas", true);
                    toolBar.SetButtonImage("CollisionGas", RemoteMS.IsCollisionGasOn ? 1 : 0);
                    toolBar.SetButtonTooltip("CollisionGas", RemoteMS.IsCollisionGasOn ? Resources.GetString("ToolBarButton_CollisionGasOffTooltip") : Resources.GetString("ToolBarButton_CollisionGasOnTooltip"));
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Adjust the tune toolbar button to the controlled state of the instrument.
        /// </summary>
        /// <param name="toolBar">The main menu toolbar.</param>
        /// <param name="isOffLine">Are we offline?</param>
        public static void SetTuneControl(MSToolBar toolBar, bool isOffLine)
        {
            try
            {

                // Reads the iRemoteMS field directly. That relies on the RemoteMS check to its
                // left having run first and filled the cache, so keep this order. Kestrel
                // instruments get the Tune button only in service mode.
                if ((RemoteMS == null) || isOffLine || ((iRemoteMS.IsKestrel) && (Globals.isServiceMode == false)))
                {
                    toolBar.EnableButton("Tune", false);
                }
                else
                {
                    toolBar.EnableButton("Tune", true);
                    // Only the tooltip tracks tune page visibility. The button image is not
                    // changed here.
                    toolBar.SetButtonTooltip("Tune", RemoteMS.IsTunePageVisible ? Resources.GetString("ToolBarButton_TuneHideTooltip") : Resources.GetString("ToolBarButton_TuneShowTooltip"));
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Event handler to display the tune page.
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="e">The event args</param>
        public static void OnShowTunePage(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                RemoteMS.ShowTunePage();
            }
        }

        /// <summary>
        /// Context menu items text.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OperateStandbyMenuItemUpdate(object sender, EventArgs e)
        {
            // Handlers wired to anything other than a MenuCommand do nothing. The text always
            // names the action that reverses the current state.
            MenuCommand me = sender as MenuCommand;

            if ((RemoteMS != null) && (me != null))
            {
                if (RemoteMS.IsOperate)
                {
                    me.Text = Resources.GetString("Menu_Standby");
                }
                else
                {
                    me.Text = Resources.GetString("Menu_Operate");
                }
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnOperateStandby(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                if (RemoteMS.IsOperate)
                {
                    RemoteMS.SetPower(false);
                }
                else
                {
                    RemoteMS.SetPower(true);
                }
            }
        }

        /// <summary>
        /// Context menu items text.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void GasOnOffMenuItemUpdate(object sender, EventArgs e)
        {
            MenuCommand me = sender as MenuCommand;

            if ((RemoteMS != null) && (me != null))
            {
                if (RemoteMS.IsGasOn)
                {
                    me.Text = Resources.GetString("Menu_GasOff");
                }
                else
                {
                    me.Text = Resources.GetString("Menu_GasOn");
                }
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnGasOnOff(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                // No state is read here. The instrument side decides which way to switch.
                RemoteMS.TurnGasOnOrOff();
            }
        }

        /// <summary>
        /// Context menu items text.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void CollisionGasOnOffMenuItemUpdate(object sender, EventArgs e)
        {
            MenuCommand me = sender as MenuCommand;

            if ((RemoteMS != null) && (me != null))
            {
                if (RemoteMS.IsCollisionGasOn)
                {
                    me.Text = Resources.GetString("Menu_CollisionGasOff");
                }
                else
                {
                    me.Text = Resources.GetString("Menu_CollisionGasOn");
                }
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnCollisionGasOnOff(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                RemoteMS.TurnCollisionGasOnOrOff();
            }
        }

        /// <summary>
        /// Context menu items text.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void VentPumpMenuItemUpdate(object sender, EventArgs e)
        {
            MenuCommand me = sender as MenuCommand;

            if ((MSGlobals.RemoteMS != null) && (me != null))
            {
                if (MSGlobals.RemoteMS.IsPumping)
                {
                    me.Text = Resources.GetString("Menu_Vent");
                }
                else
                {
                    me.Text = Resources.GetString("Menu_Pump");
                }
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnVentPump(object sender, EventArgs e)
        {
            if (MSGlobals.RemoteMS != null)
            {
                // Only venting a pumping instrument asks for confirmation. Starting the pumps goes
                // straight through.
                if (MSGlobals.RemoteMS.IsPumping)
                {
                    string thetitle = Resources.GetString("VentInstrument_Title");
                    string msg = Resources.GetString("VentInstrument_Question");
                    DialogResult buttonAnswer = AcquityMessageBox.Show(msg, thetitle, MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Question);
                    if (buttonAnswer == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // One call covers both directions, chosen by the instrument's current state.
                MSGlobals.RemoteMS.PumpOrVentInstrument();
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnRefillSyringe(object sender, EventArgs e)
        {
            if (MSGlobals.RemoteMS != null)
            {
                MSGlobals.RemoteMS.FluidicsRefill();
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnPurgeFluidics(object sender, EventArgs e)
        {
            if (MSGlobals.RemoteMS != null)
            {
                MSGlobals.RemoteMS.FluidicsPurge();
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnWashFluidics(object sender, EventArgs e)
        {
            if (MSGlobals.RemoteMS != null)
            {
                // While isWashing is set, the item sends FluidicsWash(0) without prompting. The
                // cycle dialog appears only when no wash is running.
                if (isWashing)
                {
                    MSGlobals.RemoteMS.FluidicsWash(0);
                    return;
                }        

                SetFluidicsNumWashCyclesForm form = new SetFluidicsNumWashCyclesForm();
                // The dialog is prefilled with the last known cycle count.
                form.SetNumWashCycles(MSGlobals.numWashCycles);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog sends nothing.
                    MSGlobals.RemoteMS.FluidicsWash(form.numWashCycles);
                }            
            }
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnChangeReservoir(object sender, EventArgs e)
        {
            // Returns at once without a connected RemoteMS.
            // The XML must contain a FLUIDICS_RESERVOIR element.
            if (MSGlobals.RemoteMS == null)
            {
                return;
            }

            string statusXml = MSGlobals.RemoteMS.MSStatusXml;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(statusXml);
            XmlNode root = xmlDoc.DocumentElement;
            MSGlobals.SetSelectedReservoir(root["FLUIDICS_RESERVOIR"].InnerText);
            // Index 0 means the reservoir text was not recognised. In that case no dialog is shown
            // and nothing is sent.
            if (selectedReservoirIndex != 0)
            {
                SetFluidicsReservoirForm form = new SetFluidicsReservoirForm();
                form.SetCurrentReservoir(selectedReservoirIndex);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    int selection = form.selection;
                    if (MSGlobals.RemoteMS != null)
                    {
                        MSGlobals.RemoteMS.FluidicsReservoirChange(selection);
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the SourceLED button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        public static void OnClickSourceLed(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                // LedSwitch is passed as its integer value, OFF as 0 and ON as 1.
                if (RemoteMS.CheckSourceLedOnOrOff())
                {
                    RemoteMS.SetSourceLedOnOrOff((int)LedSwitch.OFF);
                }
                else
                {
                    RemoteMS.SetSourceLedOnOrOff((int)LedSwitch.ON);
                }
            }
        }

        /// <summary>
        /// Title text depends on the state of SourceLED.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        public static void OnUpdateSourceLed(object sender, EventArgs e)
        {
            MenuCommand me = sender as MenuCommand;

            if ((RemoteMS != null) && (me != null))
            {
                if (RemoteMS.CheckSourceLedOnOrOff())
                {
                    me.Text = Resources.GetString("Menu_Source_LED_Off");
                }
                else
                {
                    me.Text = Resources.GetString("Menu_Source_LED_On");
                }
            }
        }

        /// <summary>
        /// Sets the currently selected reservoirs.
        /// </summary>
        /// <param name="selectedReservoir">
        /// The selected reservoir.
        /// </param>
        public static void SetSelectedReservoir(string selectedReservoir)
        {
            // Needs a connected RemoteMS. The model flags only affect how "C" is numbered.
            bool present = (MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan);

            switch (selectedReservoir)
            {
                case "A":
                    selectedReservoirIndex = 1;
                    break;
                case "B":
                    selectedReservoirIndex = 2;
                    break;
                case "C":
                    // On Spitfire or Vulcan, "C" is 3. On other models, "C" shares index 4 with
                    // "Wash".
                    selectedReservoirIndex = (present ? 3 : 4);
                    break;
                case "Wash":
                    selectedReservoirIndex = 4;
                    break;
                // Matching is case-sensitive. Null, "a" or any other text gives 0, which
                // OnChangeReservoir treats as nothing to change.
                default:
                    selectedReservoirIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Return the selected Reservoir Index.
        /// </summary>
        /// <returns>The selected reservoir index.</returns>
        public static int SelectedReservoir()
        {
            return selectedReservoirIndex;
        }

        /// <summary>
        /// Context menu items actions.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public static void OnResetMS(object sender, EventArgs e)
        {
            if (RemoteMS != null)
            {
                // Offline, the reset needs an explicit Yes. Online, it proceeds without asking.
                if (RemoteMS.IsOffline)
                {
                    string msg = Resources.GetString("targetOfflineWarning");

                    DialogResult dr = System.Windows.Forms.MessageBox.Show(msg, Resources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (DialogResult.Yes != dr)
                    {
                        return;
                    }
                }

                RemoteMS.ResetInstrument();
            }
        }

        /// <summary>
        /// Gets the existing help file.
        /// </summary>
        /// <returns>The names of the chm help file.</returns>
        public static string HelpFile()
        {
            // The "::" suffix follows HTML Help syntax, so a topic path from HelpLink can be
            // appended, e.g. "acqsq.chm::/MS_Detector_Status_page.htm".
            return HelpFileChm() + "::";
        }

        /// <summary>
        /// Gets the existing chm help file.
        /// </summary>
        /// <returns>The name of existing chm help file.</returns>
        public static string HelpFileChm()
        {
            // Needs a connected RemoteMS. The first matching model flag wins, so the order of
            // these branches decides the file for an instrument that reports more than one flag.
            if (MSGlobals.RemoteMS.IsSpitfire)
            {
                // helpLinks is created only by HelpLink. Before its first call, the built-in names
                // are used.
                if (helpLinks != null && helpLinks.Initialised)
                {
                    // Returned without checking that the file exists, unlike the Vulcan and
                    // Kestrel branches.
                    return helpLinks.HelpFileChm;
                }
                else
                {
                    return "xevotqms.chm";
                }
            }
            else if (MSGlobals.RemoteMS.IsVulcan)
            {
                if (helpLinks != null && helpLinks.Initialised)
                {
                    //being initialised when each xml format help record has a specified help chm file
                    //determine that the version of the chm file specified exists at this instrument.
                    //if it does not set to fallback value of xevotqs.chm

                    string helpFileName = MSGlobals.MassLynxDir + helpLinks.HelpFileChm;
                    // MassLynxDir ends in a backslash or is empty, e.g. "C:\MassLynx\" +
                    // "xevotqs.chm".
                    string fallbackName = "xevotqs.chm";
                    if (System.IO.File.Exists(helpFileName))
                    {
                        return helpLinks.HelpFileChm;
                    }
                    else
                    {
                        //even if the help name passed from helpLinkInterface.xml is not preset, store the fallbackName back in case xml used for other things
                        helpLinks.HelpFileChm = fallbackName;
                        // After the fallback is stored, later calls test the fallback name instead
                        // of the configured one.
                        return fallbackName;
                    }
                }
                else
                {

                    return "xevotqs.chm";
                }
            }
            else if (MSGlobals.RemoteMS.IsSQ)
            {
                return "acqsq.chm";
            }
            else if (MSGlobals.RemoteMS.IsTQ)
            {
                return "acqtq.chm";
            }
            else if (MSGlobals.RemoteMS.IsGQ)
            {
                return "acqgc.chm";
            }
            else if (MSGlobals.RemoteMS.Is3100)
            {
                return "3100.chm";
            }
            else if (MSGlobals.RemoteMS.IsSQD2)
            {
                return "acqsqd2.chm";
            }
            else if (MSGlobals.RemoteMS.IsTQD2)
            {
                return "xevotqd.chm";
            }
            else if (MSGlobals.RemoteMS.IsKestrel)
            {
                //determine that the version of the chm file specified exists at this instrument.
                //if it does not set to fallback value of acqqda.chm

                if (helpLinks == null)
                {
                    return "acqqda.chm";
                }

                string helpFileName = MSGlobals.MassLynxDir + helpLinks.HelpFileChm;
                // Before HelpLink has run, the fallback name above is used.
                string fallbackName = "acqqda.chm";
                if (System.IO.File.Exists(helpFileName))
                {
                    return helpLinks.HelpFileChm;
                }
                else
                {
                    //even if the help name passed from helpLinkInterface.xml is not preset, store the fallbackName back in case xml used for other things
                    helpLinks.HelpFileChm = fallbackName;
                    return fallbackName;
                }
            }
            else if (MSGlobals.RemoteMS.IsKestrelTandem)
            {
                return "acqtqda.chm";
            }
            else
            { //Unknown instrument type
                // Models matching no flag use the SQ help file.
                return "acqsq.chm";
            }
        }

        /// <summary>
        /// Determine if the logging information for Velrevel area of the registry has told us not to log.
        /// </summary>
        /// <returns>Do not log true or false.</returns>
        public static bool LoggingDisabled()
        {
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Velrevel", false);

            if (reg != null)
            {
                string loggingDisabled = (string)reg.GetValue("LogOutputDisabled");
                reg.Close();
                // Only the exact lowercase string "true" disables logging. "True" does not. A
                // non-string value makes the cast above throw.
                return ("true" == loggingDisabled);
            }

            return false;
        }

        /// <summary>
        /// Custom Harrier SQD help pages.
        /// </summary>
        /// <param name="help">The unique page help id.</param>
        /// <returns>The name of the help file label.</returns>
        public static string HarrierSQDHelp(string help)
        {
            string helpFile = "";

            // Null, empty or unlisted ids give an empty string, which the caller treats as no
            // page.
            if ((help != null) && (help != ""))
            {
                switch (help)
                {
                    case "MSDetector_StatusPage":
                        helpFile = "/automated instrument setup/set up the instrument automatically using intellistart.htm";
                        break;
                    case "MSConsole_IntelliStart":
                        helpFile = "/automated instrument setup/optimize instrument resolution.htm";
                        break;
                    case "TroubleShoot_MonitorCounters":
                        helpFile = "/lab mgmt/monitor the instrument's status.htm";
                        break;
                    case "MSConsole_ControlingFluidics":
                        helpFile = "/lab mgmt/control fluids and flow states.htm";
                        break;
                    case "MSConsole_MSDetectorSchematic":
                        helpFile = "/lab mgmt/Monitor the instrument's status.htm";
                        break;
                    case "TroubleShoot_RearPanelConnections":
                        helpFile = "/lab mgmt/troubleshooting the mass spectrometer/troubleshoot rear panel connections.htm";
                        break;
                    case "MSConsole_ManualOptimisation":
                        helpFile = "/automated instrument setup/optimize the instrument setup.htm";
                        break;
                    case "MSConsole_LCMSSystemCheck":
                        helpFile = "/automated instrument setup/run a system check.htm";
                        break;
                }
            }

            return helpFile;
        }

        /// <summary>
        /// Custom Harrier TQD help pages.
        /// </summary>
        /// <param name="help">The unique page help id.</param>
        /// <returns>The name of the help file label.</returns>
        public static string HarrierTQDHelp(string help)
        {
            string helpFile = "";

            if ((help != null) && (help != ""))
            {
                // The table is currently identical to HarrierSQDHelp's, but each copy is edited
                // separately.
                switch (help)
                {
                    case "MSDetector_StatusPage":
                        helpFile = "/automated instrument setup/set up the instrument automatically using intellistart.htm";
                        break;
                    case "MSConsole_IntelliStart":
                        helpFile = "/automated instrument setup/optimize instrument resolution.htm";
                        break;
                    case "TroubleShoot_MonitorCounters":
                        helpFile = "/lab mgmt/monitor the instrument's status.htm";
                        break;
                    case "MSConsole_ControlingFluidics":
                        helpFile = "/lab mgmt/control fluids and flow states.htm";
                        break;
                    case "MSConsole_MSDetectorSchematic":
                        helpFile = "/lab mgmt/Monitor the instrument's status.htm";
                        break;
                    case "TroubleShoot_RearPanelConnections":
                        helpFile = "/lab mgmt/troubleshooting the mass spectrometer/troubleshoot rear panel connections.htm";
                        break;
                    case "MSConsole_ManualOptimisation":
                        helpFile = "/automated instrument setup/optimize the instrument setup.htm";
                        break;
                    case "MSConsole_LCMSSystemCheck":
                        helpFile = "/automated instrument setup/run a system check.htm";
                        break;
                }
            }

            return helpFile;

        }

       
        /// <summary>
        /// Custom Kestrel help pages.
        /// </summary>
        /// <param name="help">The unique page help id.</param>
        /// <returns>The name of the help file label.</returns>
        public static string KestrelHelp(string help)
        {
            string helpFile = "";

            if ((help != null) && (help != ""))
            {
                switch (help)
                {
                    case "MSDetector_StatusPage":
                        // Under Empower, every listed id opens the same overview page. Other data
                        // systems get a page per topic. Ids not listed, such as IntelliStart or
                        // fluidics, give an empty string.
                        if (DataSystemCheck.IsEmpower())
                        {
                            helpFile = "/features_of_the_acquity_qda_detector.htm";
                        }
                        else
                        {
                            helpFile = "/the acquity qda detector.htm";
                        }
                        break;
                    case "TroubleShoot_MonitorCounters":
                        if (DataSystemCheck.IsEmpower())
                        {
                            helpFile = "/features_of_the_acquity_qda_detector.htm";
                        }
                        else
                        {
                            helpFile = "/maintain the detector.htm";
                        }
                        break;
                    case "MSConsole_MSDetectorSchematic":
                        if (DataSystemCheck.IsEmpower())
                        {
                            helpFile = "/features_of_the_acquity_qda_detector.htm";
                        }
                        else
                        {
                            helpFile = "/the acquity qda detector.htm";
                        }
                        break;
                    case "TroubleShoot_RearPanelConnections":
                        if (DataSystemCheck.IsEmpower())
                        {
                            helpFile = "/features_of_the_acquity_qda_detector.htm";
                        }
                        else
                        {
                            helpFile = "/maintain the detector.htm";
                        }
                        break;
                }
            }

            return helpFile;
        }

        /// <summary>
        /// Retrieves the existing html help file that matches the supplied key.
        /// </summary>
        /// <param name="help">Unique id of the help chapter required.</param>
        /// <returns>The help filename.</returns>
        public static string HelpLink(string help)
        {
            string helpFile = "";

            // An uninitialised HelpLinks stands for "no file loaded" and sends every lookup to the
            // built-in tables below.
            if (helpLinks == null)
            {
                helpLinks = new HelpLinks();
            }

            // The file is loaded at most once per process. While it is missing, the check repeats
            // on every call, so a file added later is still picked up.
            if (!helpLinks.Initialised && System.IO.File.Exists(MSGlobals.helpLinkInterface))
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(HelpLinks));
                System.IO.TextReader textReader = new System.IO.StreamReader(MSGlobals.helpLinkInterface);
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are skipped, and with no resolver no external resources are fetched during
                // parsing.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(textReader, readerSettings))
                {
                    helpLinks = (HelpLinks)serializer.Deserialize(xmlReader);
                }
                textReader.Close();
                // Set only after deserialisation succeeds. An exception from Deserialize leaves
                // the old empty object in place.
                helpLinks.Initialised = true;
            }

            // if we have initialised then check the list or use the default href list.
            if (helpLinks.Initialised)
            {
                helpFile = helpLinks.RetrieveHelpLinkItem(help);
            }

            // An empty result from the file falls through to the per-model tables. Unlisted ids
            // end up as an empty string.
            if (helpFile == "")
            {
                // Custom help pages for harrier instruments.
                if (MSGlobals.RemoteMS.IsTQD2)
                {
                    helpFile = HarrierTQDHelp(help);
                }
                else if (MSGlobals.RemoteMS.IsSQD2)
                {
                    helpFile = HarrierSQDHelp(help);
                }
                else if (MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem)
                {
                    helpFile = KestrelHelp(help);
                }
                else
                {

                    // The default table for models without their own help map.
                    switch (help)
                    {
                        case "MSDetector_StatusPage":
                            helpFile = @"/MS_Detector_Status_page.htm";
                            break;
                        case "MSConsole_IntelliStart":
                            helpFile = @"/MS_Console/IntelliStart.htm";
                            break;
                        case "TroubleShoot_MonitorCounters":
                            helpFile = @"/Troubleshooting/Monitoring_counters_to_plan_MS_maintenance.htm";
                            break;
                        case "MSConsole_ControlingFluidics":
                            helpFile = @"/MS_Console/Controlling_the_fluidics.htm";
                            break;
                        case "MSConsole_MSDetectorSchematic":
                            helpFile = @"/MS_Console/viewing_the_ms_detectors_schematic_diagram.htm";
                            break;
                        case "TroubleShoot_RearPanelConnections":
                            helpFile = @"/Troubleshooting/Troubleshooting_rear_panel_connections.htm";
                            break;
                        case "MSConsole_ManualOptimisation":
                            helpFile = @"/Tuning_and_developing_methods/optimizing_source_parameters_manually.htm";
                            break;
                        case "MSConsole_LCMSSystemCheck":
                            helpFile = @"/Tuning_and_developing_methods/running_lc_ms_system_checks.htm";
                            break;
                    }
                }
            }
            return helpFile;
        }

        /// <summary>
        /// Update the filename to be relative to the project path.
        /// </summary>
        /// <param name="filename">The original filename.</param>
        /// <param name="dir">The project subdirectory (e.g. Methods).</param>
        /// <param name="extension">Extention (e.g. .pro)</param>
        /// <returns>The updated filename.</returns>
        public static string UpdateProjectFilename(string filename, string dir, string extension)
        {
            if (string.IsNullOrEmpty(filename))
            {
                // An empty string is rejected too, with the same ArgumentNullException.
                throw new ArgumentNullException("filename", "UpdateProjectFilename - null filename");
            }

            string newFilename = string.Empty;

            // Only bare names are placed under the project. A name with any directory part is kept
            // as given. For example, ("Tune", "Methods", ".pro") with ProjectPath "C:\P" gives
            // "C:\P\Methods\Tune.pro", and "D:\x\Tune.pro" stays unchanged.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(filename)))
            {
                // We need to resolve the filename to the path for this instrument
                newFilename += MSGlobals.ProjectPath;
                newFilename += "\\";
                if (!string.IsNullOrEmpty(dir))
                {
                    newFilename += dir;
                    newFilename += "\\";
                }
            }

            newFilename += filename;

            // We need to resolve the extension
            if ((false == string.IsNullOrEmpty(extension)) && (Path.GetExtension(filename).ToUpper() != extension.ToUpper()))
            {
                newFilename += extension;
            }

            return newFilename;
        }

        /// <summary>
        /// Sets up the hash table at startup or when connection changes.
        /// </summary>
        public static void FluidicsSelectValvePositionSetup()
        {
            // A new table on every call, so repeating the setup does not hit Hashtable.Add's
            // duplicate-key exception. Keys are valve positions 1, 3, 5 and 7 to 10. The first
            // ValvePositionInfo argument runs 0 to 6 in key order. Hashtable enumeration does not
            // follow insertion order.
            MSGlobals.selectValveLookup = new Hashtable();

            // Values must be ordered.
            MSGlobals.selectValveLookup.Add(1, new IdexFluidicsControl.ValvePositionInfo(0, "SelectValvePos_ReservoirA", "ReservoirA"));
            MSGlobals.selectValveLookup.Add(3, new IdexFluidicsControl.ValvePositionInfo(1, "SelectValvePos_ReservoirB", "ReservoirB"));
            MSGlobals.selectValveLookup.Add(5, new IdexFluidicsControl.ValvePositionInfo(2, "SelectValvePos_Wash",       "Wash"));
            MSGlobals.selectValveLookup.Add(7, new IdexFluidicsControl.ValvePositionInfo(3, "SelectValvePos_LC",         "LC"));
            MSGlobals.selectValveLookup.Add(8, new IdexFluidicsControl.ValvePositionInfo(4, "SelectValvePos_Waste",      "Waste"));
            MSGlobals.selectValveLookup.Add(9, new IdexFluidicsControl.ValvePositionInfo(5, "SelectValvePos_Combined",   "Combined"));
            MSGlobals.selectValveLookup.Add(10, new IdexFluidicsControl.ValvePositionInfo(6, "SelectValvePos_Infusion",  "Infusion"));
        }

        #endregion

        /// <summary>
        /// Enumerates source led on/off.
        /// </summary>
        public enum LedSwitch
        {
            /// <summary>
            /// The numeric values are sent to the instrument through SetSourceLedOnOrOff.
            /// Reordering these members changes what is sent.
            /// </summary>
            OFF,
            ON
        }

        /// <summary>
        /// Enumerates source led states.
        /// </summary>
        public enum LedState
        {
            Ready,
            NotReady,
            Offline,
            // Other names the display forms give the health "ready" / not ready states.
            Normal = Ready, Standby = Ready,
            Busy = NotReady, Warning = NotReady, Error = NotReady, Operate = NotReady
        }

        /// <summary>
        /// The fluidics status number of the status XML (its text is the resource "FluidicsStatus" + number): the
        /// number MiniFluidicsControl gives the same state (3 idle, 4 purging, 6 error, 7 refilling), the others their own.
        /// </summary>
        public enum FluidicsStatus
        {
            Ready = 3,
            Refill = 7,
            PrimeTubing = 4,
            WashDown = 0,
            WashDownComplete = 9,
            Error = 6,
            ResetNeeded = 10,
            InvalidIntegratedSyringe = 11
        }

        /// <summary>
        /// The fluidics valve position number as the screens read it: the status XML's VALVE_POSITION_STATUS plus 1.
        /// </summary>
        public enum MSValvePositions
        {
            Infusion = 1,
            ReFill = 2,
            Waste = 3,
            CombinedInfusion = 5,
            CombinedRefill = 6,
            LC = 7
        }

        /// <summary>
        /// Indexes of the off / on images of a two-state tool button.
        /// </summary>
        public const int STATE_OFF = 0;
        public const int STATE_ON = 1;

        private static GetMSReadyConfigForm getMSReadyConfigForm = null;

        /// <summary>
        /// The GetMSReady wizard's set-up dialog, created on first use.
        /// </summary>
        public static GetMSReadyConfigForm intelliStartSetup
        {
            get
            {
                if (getMSReadyConfigForm == null || getMSReadyConfigForm.IsDisposed)
                    getMSReadyConfigForm = new GetMSReadyConfigForm();
                return getMSReadyConfigForm;
            }
        }

        #region Source Led On/Off

        /// <summary>
        /// Flag indicating if source led on.
        /// </summary>
        public static bool isSourceLedOn = false;

        /// <summary>
        /// Flag indicating if source led off.
        /// </summary>
        public static bool isSourceLedOff = false;

        #endregion

        /// <summary>
        /// Flag indicates whether it is online.
        /// </summary>
        public static bool isOnLine = true;

        #region members
        /// <summary>
        /// Flowrate communicated from lc client
        /// </summary>
        private static double lcFlowRate = 0.0;

        /// <summary>
        /// Name for help interface xml file.
        /// </summary>
        private static string helpLinkInterface = @"C:\Masslynx\MSHelpLinkInterface.xml";

        /// <summary>
        /// Local holder for the interface built from the helpLinkInterface.xml
        /// </summary>
        private static HelpLinks helpLinks = null;

        /// <summary>
        /// Connection arguments for the remote instrument.
        /// </summary>
        private static string connectionArgs = string.Empty;
        #endregion        
    }
}
