/*
 * Keeps one polling object for each instrument configuration ID, caching status read from a remote
 * TUV interface, and provides static helpers that set console toolbar buttons and confirm lamp and
 * wavelength-mode changes. GetInstance creates and registers an instance the first time an ID is
 * requested. Its constructor starts a background thread that keeps calling updateRemotingCalls to
 * fetch the status XML, the online and exclusive flags and availability. The static readers return
 * these cached values without calling the remote side, so they show the last completed poll. A
 * subclass that calls GetInstance puts an instance of its own type into the registry.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{    
    public class TUVGlobals
	{
		#region Private Variables
		private string _ConfigID = "";
		private IRemoteTUV _RemoteInstance = null;
        /// <summary>
        /// Guards the status XML, online and exclusive fields so that readers see a set written by
        /// a single poll.
        /// </summary>
        private object syncRoot = new object();
        private string cachedStatusXml = string.Empty;
        private bool cachedIsOnline = false;
        private bool cachedIsExclusive = false;
        private bool cachedIsAvailable = false;
        private string cachedRoleName = "";
		private static object syncObject = new object();
		/// <summary>
		/// Registry keyed by configuration ID, guarded by syncObject. An entry is replaced only
		/// when a subclass asks for it.
		/// </summary>
		private static Dictionary<string, TUVGlobals> instances = new Dictionary<string, TUVGlobals>();
		#endregion

        /// <summary>
        /// The polling thread starts here, even before ConfigID can resolve. Because it is a
        /// background thread, it does not keep the process alive.
        /// </summary>
        public TUVGlobals(IRemoteTUV iremote)
        {
            _RemoteInstance = iremote;
            Thread r = new Thread(update);
            r.IsBackground = true;
            r.Start();
        }
        
        private void update()
        {
            int i = 0;
            Stopwatch stopwatch = new Stopwatch();
            // Holds the durations of the last ten polls, in seconds. When ConfigID is empty the
            // stopwatch stays reset, so that pass adds 0.
            List<double> times = new List<double>(11);
            int sleepTime = 1500;
            for(;;)
            {         
                 stopwatch.Reset();
                // Nothing is polled until a configuration ID resolves. The loop still sleeps and
                // records a zero time.
                if(!string.IsNullOrEmpty(this.ConfigID))
                {
                    try
                    {   
                    stopwatch.Start();
                    this.updateRemotingCalls();
                    stopwatch.Stop();
                    }
                    catch (Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "TUVGlobals.update");
                        // A failed poll also waits an extra second before the normal sleep.
                        if(stopwatch.IsRunning)stopwatch.Stop();
                        Thread.Sleep(1000);
                    }       
                }
             Thread.Sleep(sleepTime);
             times.Add(stopwatch.ElapsedMilliseconds / 1000.0);
             // Drops the oldest sample, so the average covers at most the ten latest polls.
             if(times.Count > 10)
                 times.RemoveAt(0);
             // Adapts the interval on the first pass and then on every tenth pass. Example:
             // samples averaging 0.5 s give a 2000 ms sleep, 0.1 s gives 1000 ms and 1.2 s gives
             // 3000 ms.
             if(((i%10) == 0))
             {
                 double avg = times.Average();
                 TraceLog.Write(TraceLevel.Info,string.Format("updateRemotingCalls took {0} seconds to complete",avg), "IRemoteTUV");
                 if(avg < 0.2) { sleepTime = 1000; }
                 else if( avg < 0.75 ) { sleepTime = 2000; }
                 else { sleepTime = 3000; }
             }
            ++i;
        }
        }
		#region Public Properties
		public string ConfigID
		{
			get
			{
				// While empty, every get tries again to read the name from the remote instance. A
				// failure leaves the ID empty, so the next get tries once more.
				if (string.IsNullOrEmpty(_ConfigID))
				{
					//	Hook into Acquity instance for this instrument
				    try
                    {					
					//  Make sure the remoting proxy is obtained
					if(null != _RemoteInstance)
						_ConfigID = _RemoteInstance.Name;
                    }
                    catch (Exception ex)
                    {
                        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "TUVGlobals.ConfigID");
                        _ConfigID = "";
                    }
				}
				return _ConfigID;
			}
		}

		public IRemoteTUV RemoteInstance
		{
			get
			{
				// RemoteInstance resolves lazily through ConfigID; when both are unset neither
				// can resolve and null is returned.
				if (_RemoteInstance == null)
				{
					if(!string.IsNullOrEmpty(this.ConfigID))
					{
                        try
                        {
                            // Only a non-empty ConfigID reaches this point. The as-cast yields
                            // null if the remote object is not an IRemoteTUV.
                            _RemoteInstance = Globals.Remote.GetRemoteInterface(this.ConfigID) as IRemoteTUV;
                        }
                        catch (Exception ex)
                        {
                            TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "TUVGlobals.RemoteInstance");
                            _RemoteInstance = null;
                        }
					}
				}
				return _RemoteInstance;
			}
		}

        protected object SyncRoot
        {
            get { return syncRoot; }
        }

        #endregion

        #region IsOnline helper

        private void updateRemotingCalls()
        {
            // All three remote reads happen outside the lock, so a slow remote call never blocks
            // the static readers.
            if (null == RemoteInstance) return;
            string statusXml = RemoteInstance.StatusXml;
            bool isOnLine = RemoteInstance.IsOnLine;
            bool isExcl = RemoteInstance.IsExclusive;

            // The three values are published together, so a reader cannot mix values from two
            // different polls.
            lock (SyncRoot)
            {
                cachedStatusXml = statusXml;
                cachedIsOnline = isOnLine;
                cachedIsExclusive = isExcl;
            }

            // Goes through the registry by ID, not through this object, so availability comes from
            // the remote interface of the registered instance.
            updateAdditionalRemotingCalls(ConfigID);
        }

		/// <summary>
		/// Returns null for an empty ID or any failure. Frame 1 of the stack is the method that
		/// called this one, and its declaring type decides whether the entry is replaced.
		/// </summary>
		protected static TUVGlobals GetInstance(string configID)
		{
            try
            {
                if (string.IsNullOrEmpty(configID)) return null;
                StackTrace stackTrace = new StackTrace();
                Type callingType = stackTrace.GetFrame(1).GetMethod().DeclaringType;
            
                lock (syncObject)
                {
                    // First request for an ID: the new TUVGlobals starts its own polling thread at
                    // once.
                    if (!instances.ContainsKey(configID))
                        instances.Add(configID, new TUVGlobals(Globals.Remote.GetRemoteInterface(configID) as IRemoteTUV));
                    
                    // The check compares type names, not types. Calls that come through
                    // TUVGlobals' own methods never cause a swap, so they keep whichever type is
                    // registered.
                    if (instances[configID].GetType().Name != callingType.Name
                        && callingType.Name != typeof(TUVGlobals).Name)
                    {
                        // Example: if a subclass method calls GetInstance("X") while the entry is
                        // a plain TUVGlobals, the entry becomes an instance of that subclass built
                        // on the same remote instance.
                        if (callingType.IsSubclassOf(typeof(TUVGlobals)))
                        {
                            try
                            {
                                // The subclass needs a public constructor taking an IRemoteTUV.
                                // Otherwise ci is null, the invoke throws, the error is logged and
                                // the old entry stays.
                                System.Reflection.ConstructorInfo ci = callingType.GetConstructor(new Type[] { typeof(IRemoteTUV) });
                                object derivedGlobals = ci.Invoke(new object[] { instances[configID].RemoteInstance });
                                instances[configID] = derivedGlobals as TUVGlobals;
                            }
                            catch (Exception ex)
                            {
                                TraceLog.WriteException(ex);
                            }
                        }
                    }

                    return instances[configID];
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, string.Format("Error getting {0}", configID));
    			return null;
            }
		}

		protected static IRemoteTUV RemoteInterface(string configID)
		{
            // For an empty ID, returns null without touching the registry.
            if (string.IsNullOrEmpty(configID)) return null;
            else
            {
                TUVGlobals i = GetInstance(configID);
                return null != i ? i.RemoteInstance : null;
            }
		}
        /// <summary>
        /// Returns an empty string for an unknown or failed ID. Otherwise it returns the XML from
        /// the last successful poll, which is also empty before the first one.
        /// </summary>
        public static string StatusXml(string configID)
        {
            TUVGlobals i = GetInstance(configID);
            if (null == i)
                return "";
            else
                lock (i.SyncRoot)
                    return i.cachedStatusXml;
        }

        public static bool IsOnline(string configID)
        {
            TUVGlobals i = GetInstance(configID);
            if (null == i)
                return false;
            else
                lock (i.SyncRoot)
                    return i.cachedIsOnline;
        }

        public static bool IsExclusive(string configID)
        {
            TUVGlobals i = GetInstance(configID);
            if (null == i)
                return false;
            else
                lock (i.SyncRoot)
                    return i.cachedIsExclusive;
        }

        /// <summary>
        /// Stores availability on this object. The role name is always set to an empty string.
        /// </summary>
        protected void updateAdditionalRemotingCalls(string configID)
        {
            IRemoteTUV iRemote = RemoteInterface(configID);
            if (null != iRemote)
            {
                bool isAvailable = iRemote.IsAvailable;
                string roleName = "";

                cachedIsAvailable = isAvailable;
                cachedRoleName = roleName;
            }
        }

        /// <summary>
        /// Returns the cached value from the last poll, not a live query, and false when no
        /// instance can be obtained.
        /// </summary>
        public static bool IsAvailable(string configID)
        {
            if (string.IsNullOrEmpty(configID)) return false;
            else
            {
                TUVGlobals i = GetInstance(configID);
                return null != i ? i.cachedIsAvailable : false;
            }
        }


        public static string RoleName(string configID)
        {
            if (string.IsNullOrEmpty(configID)) return "";
            else
            {
                TUVGlobals i = GetInstance(configID);
                return null != i ? i.cachedRoleName : "";
            }
        }

        #endregion

        /// <summary>
        /// Returns null when the form manager for the ID does not implement the interface.
        /// </summary>
        public static ITUVFormManagerCompatibility Compat(string configID)
        {
            return Globals.GetFormManager(configID) as ITUVFormManagerCompatibility;
        }

        /// <summary>
        /// Asks the user for confirmation first. On Yes it passes the negation of doTurnOff, so
        /// true switches the lamp off. Remote errors are only logged.
        /// </summary>
        public static void SetLamp(IRemoteTUV iRemote, bool doTurnOff)
        {
            string retMsg = doTurnOff
                ? Resources.GetString("TUVControlPanel_SetLampOn")
                : Resources.GetString("TUVControlPanel_SetLampOff");
            string msg = string.Format(Resources.GetString("TUVControlPanel_SetLampCaption"), retMsg);
            DialogResult rslt = AcquityMessageBox.Show(msg, Resources.GetString("TUVControlPanel_SetLampPrompt"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question,
                (string)null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm");
            if (rslt == DialogResult.Yes)
            {
                try
                {
                    iRemote.SetLamp(!doTurnOff);
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
            }
        }

        /// <summary>
        /// Reads IsExclusive and Lamp from the status XML. If either element is missing, the
        /// exception is logged and the button is left as it was.
        /// </summary>
        public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                bool isExclusive = (XmlStatusRoot["IsExclusive"].InnerText == "true");
                string lampState = XmlStatusRoot["Lamp"].InnerText;
                bool lampOn = (lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"));
                // Any lamp state other than the on and off values counts as not ready, for example
                // a transitional state.
                bool lampNotReady = ((lampState != Resources.GetICSEnumeration("tLampState", "LampOn_3"))
                    && (lampState != Resources.GetICSEnumeration("tLampState", "LampOff_0")));
                bool SetEditFocus = ((!isOffLine) && (!isExclusive) && (!lampNotReady));
                
                // Image index 2 marks the not-ready state. The button stays disabled whether the
                // instrument is online or not.
                if (lampNotReady)
                {
                    toolBar.EnableButton(ConsoleToolBar.ToolButton.LampToggle, false,instID);
                    toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampToggle, 2,instID);
                }
                else
                {
                    // When offline or held exclusively, the button is disabled and shows image 1,
                    // whatever the lamp state.
                    if(!SetEditFocus)
                    {
                     toolBar.EnableButton(ConsoleToolBar.ToolButton.LampToggle, false,instID);
                     toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampToggle, 1,instID);
                    }
                    else
                    {
                      toolBar.EnableButton(ConsoleToolBar.ToolButton.LampToggle, true,instID);
                      // When enabled, image 1 means the lamp is on and image 0 means it is off.
                      toolBar.SetButtonImage(ConsoleToolBar.ToolButton.LampToggle, (lampOn ? 1 : 0),instID);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public static void SetWavelengthModeButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                bool isExclusive = (XmlStatusRoot["IsExclusive"].InnerText == "true");
                // Dual mode is recognised only when DataMode matches the dual enumeration; any
                // other value shows the single-mode image.
                bool isDualWavelength = ((XmlStatusRoot["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4")));
                toolBar.SetButtonImage(ConsoleToolBar.ToolButton.WavelengthMode, (isDualWavelength ? 1 : 0),instID);
                // The button image is always updated, but clicking is allowed only when the
                // instrument is online and not held exclusively.
                bool SetEditFocus = ((!isOffLine) && (!isExclusive));
                toolBar.EnableButton(ConsoleToolBar.ToolButton.WavelengthMode, SetEditFocus,instID);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
        {
            try
            {
                bool isExclusive = (XmlStatusRoot["IsExclusive"].InnerText == "true");
                // The Autozero button follows the same online and exclusive rule as the
                // wavelength-mode button.
                bool SetEditFocus = ((!isOffLine) && (!isExclusive));
                toolBar.EnableButton(ConsoleToolBar.ToolButton.Autozero, SetEditFocus,instID);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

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
        /// Toggles the mode after confirmation: isDualMode true requests single wavelength, false
        /// requests dual.
        /// </summary>
        public static void WavelengthMode(IRemoteTUV iRemote, bool isDualMode, IdentityInfo identInfo)
        {
            string retMsg = isDualMode
                ? Resources.GetString("SingleWavelengthMode")
                : Resources.GetString("DualWavelengthMode");
            string msg = string.Format(Resources.GetString("ConfirmWavelengthMode"),retMsg);
            DialogResult rslt = AcquityMessageBox.Show(msg, Resources.GetString("WavelengthModeCaption"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question,identInfo, "Setting_Wavelengths");
            if (rslt == DialogResult.Yes)
            {
                try
                {
                    // If Compat returns null because the form manager lacks the interface, the
                    // resulting exception is caught and logged, and the mode stays unchanged.
                    Compat(iRemote.Name).SetMode(isDualMode ? ServerLibEnum.TUVWavelengthMode.SingleWavelength : ServerLibEnum.TUVWavelengthMode.DualWavelength);
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
            }
        }

    }
}
