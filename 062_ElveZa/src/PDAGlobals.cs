/*
 * Keeps per-configuration PDA state and provides static helpers that console code calls for a PDA
 * instrument. The base class's refresh hook, updateAdditionalRemotingCalls, copies the remote role
 * name and availability into two instance fields. The static IsAvailable and RoleName look up the
 * instance for a config ID and return those cached values instead of calling the remote object.
 * The other static methods either act on a remote PDA (SetLamp after a Yes/No prompt, AutoZero
 * directly) or set toolbar buttons from a status XML node with elements such as IsExclusive, Lamp
 * and DataMode. Each of these helpers catches exceptions and writes them to TraceLog rather than
 * throwing.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    public class PDAGlobals : InstrumentGlobals<Remote.IRemotePDA>
    {
        /// <summary>
        /// Availability last read from the remote PDA; false until a refresh finds a non-null
        /// remote interface.
        /// </summary>
        private bool cachedIsAvailable;
        /// <summary>
        /// Role name last read from the remote PDA; empty until a refresh finds a non-null remote
        /// interface.
        /// </summary>
        private string cachedRoleName = "";

        public PDAGlobals(Remote.IRemotePDA iremote)
            : base(iremote)
        {
        }

        protected override void updateAdditionalRemotingCalls(string configID)
        {
            // When no remote interface is found for this config ID, the values cached by the
            // previous refresh are kept.
            Remote.IRemotePDA rmPDA = RemoteInterface(configID);
            if (null != rmPDA)
            {
                string roleName = "";
                roleName = rmPDA.RoleName;
                // Both properties are read before either field is set, so if one remote read
                // throws, neither cached value changes.
                bool trueIsAvailable = rmPDA.IsAvailable;
                cachedIsAvailable = trueIsAvailable;
                cachedRoleName = roleName;
            }
        }

        /// <summary>
        /// This cast allowed the use of Globals.GetFormManager for call instrument dependent function calls.
        /// </summary>
        public static IPDAFormManagerCompatibility Compat(string configID)
        {
            // The as cast yields null when the form manager for this config ID does not implement
            // the compatibility interface, so callers must check the result for null.
            IPDAFormManagerCompatibility PDAForm = Globals.GetFormManager(configID) as IPDAFormManagerCompatibility;
            return (PDAForm);
        }

        public static void SetLamp(Remote.IRemotePDA iRemote, bool doTurnOff)
        {
            // The remote call takes the desired state, which is the inverse of doTurnOff:
            // doTurnOff true sends SetLamp(false).
            bool onOff = !doTurnOff;
            DialogResult result = AcquityMessageBox.Show(
                string.Format(
                Resources.GetString("PDAControlPanel_SetLampCaption"),
                (doTurnOff) ? Resources.GetString("PDAControlPanel_SetLampOn") : Resources.GetString("PDAControlPanel_SetLampOff")),
                Resources.GetString("PDAControlPanel_SetLampPrompt"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Information, (IdentityInfo)null,
                "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm");

            // Any answer other than Yes leaves the lamp untouched; a failing remote call is
            // logged, not rethrown.
            if (result == DialogResult.Yes)
            {
                try
                {
                    iRemote.SetLamp(onOff);
                }
                catch(Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
            }
        }

        public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                // A missing IsExclusive or Lamp element throws inside the try, so the button keeps
                // its previous state and the exception is logged.
                if (null != toolBar)
                {
                    bool isExc = XmlStatusRoot["IsExclusive"].InnerText == "true";
                    string lampState = XmlStatusRoot["Lamp"].InnerText;
                    // Lamp text is compared with localized enumeration strings, so any value that
                    // matches neither the LampOn_3 nor the LampOff_0 string counts as in
                    // transition.
                    bool lampIsOn = (lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"));
                    bool isModeInTransition =
                        !(lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3")) &&
                        !(lampState == Resources.GetICSEnumeration("tLampState", "LampOff_0"));
                    bool isLampEnabled = !isOffLine && !isExc && !isModeInTransition;

                    // Example: a Lamp value other than the on and off strings gives a disabled
                    // button with image 2; lamp on while exclusive gives a disabled button with
                    // image 1; lamp off, online and not exclusive gives an enabled button with
                    // image 0.
                    if (isModeInTransition)
                    {
                        toolBar.EnableButton(ConsoleToolBar.ToolButton.SetLamp, false, instID);
                        toolBar.SetButtonImage(ConsoleToolBar.ToolButton.SetLamp, 2, instID);
                    }
                    else if (!isLampEnabled)
                    {
                        toolBar.EnableButton(ConsoleToolBar.ToolButton.SetLamp, false, instID);
                        toolBar.SetButtonImage(ConsoleToolBar.ToolButton.SetLamp, 1, instID);
                    }
                    else
                    {
                        toolBar.EnableButton(ConsoleToolBar.ToolButton.SetLamp, true, instID);
                        toolBar.SetButtonImage(ConsoleToolBar.ToolButton.SetLamp, (lampIsOn) ? 1 : 0, instID);//Turn lamp on/off
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public static void SetWavelengthModeButton(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                // Here the XML is read before the toolbar null check, so a malformed status node
                // is logged even when no toolbar is passed.
                bool isExc = XmlStatusRoot["IsExclusive"].InnerText == "true";
                bool lampIsOn = XmlStatusRoot["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");
                if (null != toolBar)
                {
                    // The image index is 1 when DataMode equals the DataDual_4 enumeration string
                    // and 0 otherwise; enablement depends only on being online and not exclusive.
                    toolBar.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, (lampIsOn) ? 1 : 0, instID); //Set wavelength mode
                    bool isLampEnabled = !isOffLine && !isExc;
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.ChangeWavelengthMode, isLampEnabled, instID);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                if (null != toolBar)
                {
                    bool isExc = XmlStatusRoot["IsExclusive"].InnerText == "true";
                    // Autozero is enabled only when online and not exclusive; the lamp state is
                    // not consulted.
                    bool isAutozeroEnabled = !isOffLine && !isExc;
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.AutoZero, isAutozeroEnabled, instID);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// AutoZero
        /// </summary>
        public static void AutoZero(Remote.IRemotePDA iRemote)
        {
            try
            {
                // Unlike SetLamp, no confirmation is asked first; a remote failure is only logged.
                iRemote.Autozero();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Hides the base static member and returns the value cached at the last refresh, or false
        /// for an empty config ID or when the registered instance is not a PDAGlobals.
        /// </summary>
        public static new bool IsAvailable(string configID)
        {
            if (string.IsNullOrEmpty(configID)) { return false; }
            PDAGlobals globals = InstrumentGlobals<Remote.IRemotePDA>.GetInstance(configID) as PDAGlobals;
            if (null == globals) { return false; }
            return globals.cachedIsAvailable;
        }

        /// <summary>
        /// Same lookup as IsAvailable, returning the cached role name, or an empty string when no
        /// PDAGlobals instance is found.
        /// </summary>
        public static new string RoleName(string configID)
        {
            if (string.IsNullOrEmpty(configID)) { return ""; }
            PDAGlobals pg = InstrumentGlobals<Remote.IRemotePDA>.GetInstance(configID) as PDAGlobals;
            if (null == pg) { return ""; }
            return pg.cachedRoleName;
        } 

    }
}
