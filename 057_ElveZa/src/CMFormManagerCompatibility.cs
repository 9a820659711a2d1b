/*
 * Gives a CM module the startup form-manager interfaces. The constructor fetches the module's
 * remote interface by instrument id. RestoreSettings creates the settings from the registry, and a
 * lazily built equilibration control shows them. RunStartup starts StartupProc on a worker thread,
 * which sets the valve position and column temperature, then polls until the remote side is idle
 * or the stage is reset. The stage and state are plain fields shared by the caller and the worker
 * without locking; InterruptStartup, AdvanceStartup or a second RunStartup set the stage to Null,
 * which ends the worker's wait loops. Log must be set before any method that posts to it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa
{
	public partial class CMFormManagerCompatibility : IStartupFormManager, ElveZa.Remote.IStartup, IFormManager2, IFormManager
	{
        /// <summary>
        /// Crosses the IStartup boundary as an int through StartupStage, so Null is 0 and
        /// SettingMethod is 1.
        /// </summary>
        private enum Stage : int
        {
            Null = 0,
            SettingMethod,
        }

        private ElveZa.Remote.StState startupState;
        private CMFormManagerCompatibility.Stage startupStage = Stage.Null;
        private MessageLog log = null;
        private CompatCMStartupSettings cmStartupSettings = null;
        private Thread startupThread = null;
        private CMEquilControl cmEquilControl = null;
        private string instId = null;
        private ElveZa.Remote.IRemoteCM iRemoteCM = null;
        private CMFormManagerCompatibility() { }
        private CMFormManager iFormManager = null;
        internal bool checkValveVisibility = false;
        internal bool redrawModule = false;

        public CMFormManagerCompatibility(CMFormManager fm, String id)
        {
            iFormManager = fm;
            instId = id;
            // The cast throws InvalidCastException if the interface returned for this id is not
            // IRemoteCM.
            iRemoteCM = (ElveZa.Remote.IRemoteCM)Globals.s_IRemote.GetRemoteInterface(instId);
        }

        /// <summary>
        /// Posts to the log only when the state really changes, so log must already be set.
        /// </summary>
        private void SetState(ElveZa.Remote.StState newState)
        {
            if (startupState != newState)
            {
                log.Post(this, String.Format("In Stage {0}, changing state from {1} to {2}",
                    startupStage.ToString(), startupState.ToString(), newState.ToString()));
                startupState = newState;
            }
        }

        /// <summary>
        /// Worker-thread body that sets the stage through the property so the change is logged.
        /// </summary>
        private void StartupProc()
        {            
            StartupStage = (int)Stage.SettingMethod;
            SetState(ElveZa.Remote.StState.ssBusy);

            try
            {
                CompatCMStartupParameters p = cmStartupSettings.parameters;
                iRemoteCM.SetValvePosition(3, p.valvePosition);
                Thread.Sleep(3000); // Enough time to start rotating
                // Temperature control is enabled only for a positive setting; with the default 0.0
                // it sends false and 0.0. The poll after this checks every 2 s until the remote
                // reports idle or another thread sets the stage to Null.
                iRemoteCM.SetColumnTemp(p.temperature > 0, p.temperature);
                while (!iRemoteCM.IsIdle && startupStage != Stage.Null) Thread.Sleep(2000);                
                while (startupStage != Stage.SettingMethod && startupStage != Stage.Null) Thread.Sleep(1000);
                if (startupStage == Stage.SettingMethod)
                {
                    SetState(ElveZa.Remote.StState.ssPaused);
                    while (startupStage != Stage.SettingMethod && startupStage != Stage.Null) Thread.Sleep(2000);
                    if (startupStage == Stage.SettingMethod) SetState(ElveZa.Remote.StState.ssIdle);
                }                
            }
            catch (Exception ex)
            {
                // A failing remote call is traced and the state goes to Idle, and the stage
                // is still reset below.
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteSM.RunStartup");
                SetState(ElveZa.Remote.StState.ssIdle);
            }            
            // Reached on every path because exceptions are caught above, so the stage always ends
            // as Null when the worker finishes.
            StartupStage = (int)Stage.Null;
        }

        #region IStartupFormManager Members
        public System.Windows.Forms.UserControl CharacterizeControl
        {
            get { return null; }
        }

        /// <summary>
        /// Created on first use with the remote interface; the other methods cast this property
        /// back to CMEquilControl.
        /// </summary>
        public System.Windows.Forms.UserControl EquilControl
        {
            get {
                if (cmEquilControl == null) cmEquilControl = new CMEquilControl(iRemoteCM);
                return cmEquilControl;
            }
        }

        public string Get(string parameter)
        {
            return null;
        }

        public void LoadSettings()
        {
        }

        public MessageLog Log
        {
            get { return log; }
            set { log = value; }
        }

        public System.Windows.Forms.UserControl PrimeControl
        {
            get { return null; }
        }

        public void Set(string parameter, string value)
        {

        }

        public void UpdateData(bool readFromForms)
        {

        }

        /// <summary>
        /// Always passes, with an empty message.
        /// </summary>
        public bool Validate(out string msg)
        {
            msg = "";
            return true;
        }

        /// <summary>
        /// Each get returns a new empty document, so nothing written to it is kept.
        /// </summary>
        public System.Xml.XmlDocument doc
        {
            get { return new XmlDocument(); }
        }
        #endregion

        #region IStartup Members
        /// <summary>
        /// Succeeds only while the state is Paused and the stage is SettingMethod; it then sets the
        /// stage to Null, which the worker checks before going idle.
        /// </summary>
        public bool AdvanceStartup()
        {
            if (StartupState == StState.ssPaused)
            {
                if (startupStage == Stage.SettingMethod)
                {
                    StartupStage = (int)Stage.Null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs RestoreSettings to have created the settings first; it copies the defaults and
        /// then pushes them into the control.
        /// </summary>
        public void DefaultNanoSettings()
        {
            log.Post(this, "Setting nano defaults");
            cmStartupSettings.SetNanoDefaults();
            ((CMEquilControl)EquilControl).Apply(cmStartupSettings.parameters);
        }

        public void DefaultSettings()
        {
            log.Post(this, "Setting defaults");
            cmStartupSettings.SetDefaults();
            ((CMEquilControl)EquilControl).Apply(cmStartupSettings.parameters);
        }

        /// <summary>
        /// Sets the state to Idle first and then the stage to Null, so the worker leaves its
        /// polling loops at its next check. A remote call already in progress still completes.
        /// </summary>
        public void InterruptStartup()
        {
            SetState(StState.ssIdle);
            StartupStage = (int)Stage.Null;
        }

        public bool LogResult(string functionName, string instrumentName, string context)
        {
            return true;
        }

        public void RestoreSettings()
        {
            // The settings object is created only here, on first restore, and is kept for all
            // later calls.
            if (cmStartupSettings == null) cmStartupSettings = new CompatCMStartupSettings(instId);
            cmStartupSettings.Restore();
            ((CMEquilControl)EquilControl).Apply(cmStartupSettings.parameters);
        }

        /// <summary>
        /// If a worker is still alive, no second one starts; instead the stage is set to Null,
        /// which tells the running worker to stop waiting, and false is returned.
        /// </summary>
        public bool RunStartup()
        {
            log.Post(this, "RunStartup() begins");
            if (startupThread != null && startupThread.IsAlive)
            {
                StartupStage = (int)Stage.Null;
                return false;
            }
            else
            {
                try
                {
                    startupThread = new Thread(StartupProc);
                    startupThread.Name = String.Format("Startup Thread - {0}", instId);
                    startupThread.Start();
                    return true;
                }
                catch (Exception ex)
                {
                    TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotenBSM.RunStartup");
                    return false;
                }
            }
        }

        /// <summary>
        /// Needs RestoreSettings to have run, since both accessors use the settings object
        /// directly.
        /// </summary>
        public string Settings
        {
            get
            {
                return cmStartupSettings.ToString();
            }
            set
            {
                cmStartupSettings.Set(value);
            }
        }

        public int StartupStage
        {
            get
            {
                return (int) startupStage;
            }
            set
            {
                // Logs only real changes. The cast does not check range, so any int is stored even
                // if it is not a named Stage.
                if ((int)startupStage != value)
                    log.Post(this, String.Format("Changing stage {0} --> {1}", 
                        startupStage.ToString(), ((Stage)value).ToString()));
                startupStage = (Stage)value;
            }
        }

        public ElveZa.Remote.StState StartupState
        {
            get { return startupState; }
        }

        /// <summary>
        /// Copies the control's current values into the parameters before writing, so the registry
        /// gets what the control shows.
        /// </summary>
        public void StoreSettings()
        {
            ((CMEquilControl)EquilControl).Retrieve(cmStartupSettings.parameters);
            cmStartupSettings.Store();
        }
        #endregion

        /// <summary>
        /// Exposes the remote CM interface, fetched once in the constructor, as the generic
        /// instrument interface.
        /// </summary>
        public IInstrumentBase Instrument
        {
            get { return iRemoteCM; }
        }

        public string InstrumentId
        {
            get { return instId; }
        }
    }
}
