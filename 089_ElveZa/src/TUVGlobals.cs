using System;
using System.Xml;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Instrument specific glabals, named TUVGlobals to match the Iremote class name "IRemoteTUV" for multicolumn consistency
    /// </summary>
    public class TUVGlobals : InstrumentGlobals<IRemoteTUV>
    {
        public TUVGlobals(IRemoteTUV iremote)
            : base(iremote)
        {
        }

        /// <summary>
        /// Copied from the remote interface by updateAdditionalRemotingCalls so the static getters
        /// below can answer without a remoting call. Until the first update they read false and an
        /// empty name.
        /// </summary>
        bool cachedIsAvailable = false;
        string cachedRoleName = "";

        protected override void updateAdditionalRemotingCalls(string configID)
        {
            // When no remote is found for configID, the cached values keep what the last
            // successful update stored.
            IRemoteTUV remote = RemoteInterface(configID);
            if (remote != null)
            {
                // Both values are read before either field is written, so an exception from
                // RoleName leaves the pair from the previous update intact.
                bool availability = remote.IsAvailable;
                string roleName = "";
                roleName = remote.RoleName;
                cachedIsAvailable = availability;
                cachedRoleName = roleName;
            }
        }

        /// <summary>
        /// Returns whether the instrument is available,
        /// </summary>
        /// <param name="configID">configID of an instrument in the system</param>
        /// <returns></returns>
        public static bool IsAvailable(string configID)
        {
            // this should never happen, until the instrument server supports multiple tuv's this will never be an issue.
            if (string.IsNullOrEmpty(configID))
                return false;
            // The as-cast yields null when the instance for configID is not a TUVGlobals, and that
            // is reported as unavailable.
            TUVGlobals globals = GetInstance(configID) as TUVGlobals;
            if (globals != null)
                return globals.cachedIsAvailable;
            return false;
        }

        public static string RoleName(string configID)
        {
            // this should never happen, until the instrument server supports multiple tuv's this will never be an issue.
            if (string.IsNullOrEmpty(configID))
                return "";
            TUVGlobals globals = GetInstance(configID) as TUVGlobals;
            if (globals == null)
                return "";
            return globals.cachedRoleName;
        }

        /// <summary>
        /// This is handling backward compatibility for one platform version.
        /// When the time comes for platform version support to end, delete this method.
        /// 
        /// - NOTE:
        ///   DO NOT USE THIS METHOD TO ACCESS INSTRUMENT LEVEL METHODS IN A NEW APPLICATION OR CONSOLE COMPONENT CODE DEVELOPMENT.
        /// </summary>
        /// <param name="config">Configuration for an instrument</param>
        /// <returns>Access to properties and methods in the instument module</returns>
        /// <remarks>
        ///   This method is to support backwards compatibility with the previous platform version because we cannot change 
        ///   the server interface whereas, marking it to be deprecated and get support for property and method access from this form manager. 
        ///   In near future, this medium is to tunnel into the instrument level methods or properties from the 
        ///   application and console component code in a scalable and robust way.
        /// </remarks>
        public static ITUVFormManagerCompatibility Compat(string configID)
        {
            // Null when the form manager for configID does not implement the compatibility
            // interface; callers that dereference the result then throw.
            return Globals.GetFormManager(configID) as ITUVFormManagerCompatibility;
        }

        /// <summary>
        /// Calls the instrument interface method SetLamp() to turn the lamp on or off.
        /// </summary>
        /// <param name="iRemote">RemoteTUV Interface</param>
        /// <param name="doTurnOff">true for off, and false for on</param>
        public static void SetLamp(IRemoteTUV iRemote, bool doTurnOff)
        {
			// The current F1 help context is saved before the prompt, which uses its own help ID,
			// and restored afterwards whether the user answers Yes or No.
			string capHelpID = string.Empty;
			string capContextHelpFile = string.Empty;
			string capHelpPath = string.Empty;
			F1HelpFilter.GetHelpID(ref capHelpID, ref capContextHelpFile, ref capHelpPath);
            if (DialogResult.Yes == AcquityMessageBox.Show(string.Format(Resources.GetString("TUVControlPanel_SetLampCaption"),
                        doTurnOff ? Resources.GetString("TUVControlPanel_SetLampOn") : Resources.GetString("TUVControlPanel_SetLampOff")),
                    Resources.GetString("TUVControlPanel_SetLampPrompt"),
                    MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question))
                try
                {
                    // The flag is inverted because SetLamp takes true for on. A remote failure is
                    // only logged.
                    iRemote.SetLamp(!doTurnOff);
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e);
                }
			F1HelpFilter.SetPreviousHelpID(capHelpID, capContextHelpFile, capHelpPath);            
        }

        /// <summary>
        /// Toggles the state of the ToggleButton according to the Lamp Status
        /// </summary>
        /// <param name="toolBar">Empower toolbar</param>
        /// <param name="isOffLine">indicates wether the instrument is offline or not</param>
        /// <param name="xmlStatusRoot">Tuv lamp status xml root node</param>
        public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            // A missing IsExclusive or Lamp element makes the indexer return null and InnerText
            // throw; that is logged and the button keeps its previous state.
            try
            {
                bool tuvStatusExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
                string lamp = XmlStatusRoot["Lamp"].InnerText;
                bool isLampOn = lamp == Resources.GetICSEnumeration("tLampState", "LampOn_3");
                // Any lamp value other than the LampOn_3 or LampOff_0 enumeration strings counts
                // as a transition, including values this code does not know.
                bool isInTransition = !(lamp == Resources.GetICSEnumeration("tLampState", "LampOn_3") || lamp == Resources.GetICSEnumeration("tLampState", "LampOff_0"));
                // isExclusive here means the button may be used: online, the status IsExclusive
                // flag is not "true", and the lamp is settled. Any one failing disables the
                // button.
                bool isExclusive = !isOffLine && !tuvStatusExclusive && !isInTransition;
                // A transition takes priority and shows image 2 even when the instrument is also
                // offline. Otherwise a disabled button shows image 1, and an enabled one shows 1
                // for lamp on and 0 for off.
                if (isInTransition)
                {
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.Option2, false, instID);
                    toolBar.SetButtonImage(ConsoleToolBar.ToolButton.Option2, 2, instID);
                }
                else if (!isExclusive)
                {
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.Option2, false, instID);
                    toolBar.SetButtonImage(ConsoleToolBar.ToolButton.Option2, 1, instID);
                }
                else
                {
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.Option2, true, instID);
                    toolBar.SetButtonImage(ConsoleToolBar.ToolButton.Option2, isLampOn ? 1 : 0, instID);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This method will set the state of the Wavelength Mode button on the toolbar depending upon the Lamp Status
        /// </summary>
        /// <param name="toolBar">Empower toolbar</param>
        /// <param name="isOffLine">indicates wether the instrument is offline or not</param>
        /// <param name="xmlStatusRoot">Tuv lamp status xml root node</param>
        public static void SetWavelengthModeButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                bool tuvStatusExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
                // The image follows the data mode even when the button ends up disabled. Image 1
                // is dual, 0 is single.
                bool isDualMode = XmlStatusRoot["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");
                toolBar.SetButtonImage(ConsoleToolBar.ToolButton.Option1, isDualMode ? 1 : 0, instID);
                bool isExclusive = !isOffLine && !tuvStatusExclusive;
                toolBar.EnableButton(ConsoleToolBar.ToolButton.Option1, isExclusive, instID);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This method will set the state of the Auto-Zero button on the toolbar depending upon the Lamp Status
        /// </summary>
        /// <param name="toolBar">Empower toolbar</param>
        /// <param name="isOffLine">indicates wether the instrument is offline or not</param>
        /// <param name="xmlStatusRoot">Tuv lamp status xml root node</param>
        public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                bool tuvStatusExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
                bool isExclusive = !isOffLine && !tuvStatusExclusive;
                toolBar.EnableButton(ConsoleToolBar.ToolButton.Option0, isExclusive, instID);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Calls the instrument interface method Autozero() to Autozero the TUV.
        /// </summary>
        /// <param name="iRemote">RemoteTUV Interface</param>
        public static void AutoZero(IRemoteTUV iRemote)
        {
            try
            {
                iRemote.Autozero();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Calls the instrument interface method SetMode() to set the wavelength mode.
        /// </summary>
        /// <param name="iRemote">RemoteTUV Interface</param>
        /// <param name="isDualMode">True - Set to Dual mode, False: Set to Single mode</param>
        /// <param name="identInfo"></param>
        public static void WavelengthMode(IRemoteTUV iRemote, bool isDualMode, IdentityInfo identInfo)
        {
			string capHelpID = string.Empty;
			string capContextHelpFile = string.Empty;
			string capHelpPath = string.Empty;
			F1HelpFilter.GetHelpID(ref capHelpID, ref capContextHelpFile, ref capHelpPath);
            // isDualMode is taken as the current mode: true offers and sends single mode, false
            // dual, matching the Option1 image set from DataMode.
            if (DialogResult.Yes == AcquityMessageBox.Show(string.Format(
                    Resources.GetString("ConfirmWavelengthMode"),
                    isDualMode ? Resources.GetString("SingleWavelengthMode") : Resources.GetString("DualWavelengthMode")),
                    Resources.GetString("WavelengthModeCaption"),
                    MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question))
                try
                {
                    // If Compat returns null this throws; that is logged like any failure from
                    // SetMode.
                    TUVGlobals.Compat(iRemote.Name).SetMode(isDualMode ?
                        ServerLibEnum.TUVWavelengthMode.SingleMode :
                        ServerLibEnum.TUVWavelengthMode.DualMode);
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e);
                }
			F1HelpFilter.SetPreviousHelpID(capHelpID, capContextHelpFile, capHelpPath);            
        }
    }
}
