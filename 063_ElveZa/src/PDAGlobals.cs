using ElveZa.Remote;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElveZa
{
  /// <summary>
  /// The top level class consolidates information about PDA instruments common across console. 
  /// Every form has a dependency on this class.
  /// The status values are refreshed by a background thread and read from a cache.
  /// PDAGlobals store only basic information which is required for console.
  /// </summary>
  public class PDAGlobals
  {
    #region Static Methods

    #region Data members

    private static object syncObject = new object();

    private static Dictionary<string, PDAGlobals> instances = new Dictionary<string, PDAGlobals>();
    #endregion Data members

    #region Methods

    protected static PDAGlobals GetInstance(string configID)
    {
      try
      {
        // A null or empty configID never creates an entry, so callers get their empty default (""
        // or false).
        if (string.IsNullOrEmpty(configID))
          return null;
        // The declaring type of the calling method decides which class the cached instance must
        // be, so a derived class's static GetInstance call ends up returning its own type.
        Type currentType = new StackTrace().GetFrame(1).GetMethod().DeclaringType;
        lock (syncObject)
        {
          // One instance per configID, and each one starts its own background thread. Creating it
          // inside the lock keeps two threads from both adding the same key.
          if (!instances.ContainsKey(configID))
            instances.Add(configID, new PDAGlobals(Globals.Remote.GetRemoteInterface(configID) as IRemotePDA));
          // Replacement only goes from base to subclass. A PDAGlobals caller never swaps a derived
          // instance back, so once a derived instance is stored it stays.
          if (instances[configID].GetType().Name != currentType.Name
                && currentType.Name != typeof(PDAGlobals).Name
                && currentType.IsSubclassOf(typeof(PDAGlobals)))
          {
            // need to replace the base with the derived class instance (to ensure type casting)
            // Eg: LMSGlobals.GetInstance, followed by PDAGlobals.GetInstance
            try
            {
              // The subclass needs a public constructor taking IRemotePDA. If it has none,
              // GetConstructor returns null, Invoke throws, the exception is logged, and the base
              // instance is kept.
              object derivedGlobals = currentType.GetConstructor(new Type[] { typeof(IRemotePDA) }).Invoke(new object[] { instances[configID].RemoteInstance });
              // The replaced instance's background thread is never stopped, so each replacement
              // leaves one more polling loop running.
              instances[configID] = derivedGlobals as PDAGlobals;
            }
            catch (Exception e)
            {
              TraceLog.WriteException(e);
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

    protected static IRemotePDA RemoteInterface(string configID)
    {
      if (String.IsNullOrEmpty(configID))
        return null;
      PDAGlobals instance = GetInstance(configID);
      if (instance == null)
        return null;
      return instance.RemoteInstance;
    }

    /// <summary>
    /// Returns the current Xml status of the instrument.
    /// </summary>
    /// <returns></returns>
    public static string StatusXml(string configID)
    {
      PDAGlobals instanceGlobals = GetInstance(configID);
      if (instanceGlobals == null)
        return "";
      lock (instanceGlobals.SyncRoot)
      {
        // This returns the last value cached by the background thread and never calls the
        // instrument. Until the first poll finishes it is string.Empty.
        return instanceGlobals.cachedStatusXml;
      }
    }

    /// <summary>
    /// Returns true if the UI is online.
    /// </summary>
    /// <param name="configID"></param>
    /// <returns></returns>
    public static bool IsOnline(string configID)
    {
      PDAGlobals instanceGlobals = GetInstance(configID);
      if (instanceGlobals == null)
        return false;
      lock (instanceGlobals.SyncRoot)
      {
        return instanceGlobals.cachedIsOnline;
      }
    }

    /// <summary>
    /// Returns true if the UI has exclusive control of the instrument.
    /// </summary>
    /// <param name="configID"></param>
    /// <returns></returns>
    public static bool IsExclusive(string configID)
    {
      PDAGlobals instanceGlobals = GetInstance(configID);
      if (instanceGlobals == null)
        return false;
      lock (instanceGlobals.SyncRoot)
      {
        return instanceGlobals.cachedIsExclusive;
      }
    }

    protected void updateAdditionalRemotingCalls(string configID)
    {
      IRemotePDA iremote = RemoteInterface(configID);
      if (iremote != null)
      {
        string rn = "";

          rn = iremote.RoleName;

        // If the remote object does not implement IInstrumentBase, the cast gives null and this
        // throws. The exception reaches update(), which logs it and sleeps an extra second.
        bool avail = iremote.IsAvailable;
        // These two fields are written without SyncRoot, unlike the status fields.
        cachedIsAvailable = avail;
        cachedRoleName = rn;
      }
    }

    #endregion Methods

    #endregion  Static Methods

    #region Data Members

    private IRemotePDA _RemoteInstance;
    private string _ConfigID = "";
    private object syncRoot = new object();
    #endregion Data Members

    #region Protected Methods

    // constructor class
    public PDAGlobals(IRemotePDA iremote)
    {
      _RemoteInstance = iremote;

      // The constructor starts polling right away. update() does nothing until ConfigID resolves
      // to a non-empty name.
      Thread myThread = new Thread(new ThreadStart(update));
      myThread.IsBackground = true;
      myThread.Start();
    }

    // background thread to update status & other values
    private void update()
    {
      // this part of the code is for performance optimization.
      // Because, this is a background thread running with 1 second sleep for every cycle, the UI acknowledges
      // the changes only after 1 second. Therefore, when some bottleneck happens at the hardware level (like a gradient run)
      // this thread works very hard. To avoid that scenario, update the 'varyingSleep' time, after every iteration
      // using a rolling average method.

      int steps = 0;
      Stopwatch runTime = new Stopwatch();
      List<double> windowOfRunTimes = new List<double>(11);  // arbitrary size of window
      // 1500 ms applies only to the first cycle. At step 0 the average is recalculated, and after
      // that the sleep is 1000, 2000 or 3000 ms.
      int varyingSleep = 1500;
      while (true)
      {
        runTime.Reset();
        if (!string.IsNullOrEmpty(ConfigID))
        {
          try
          {
            runTime.Start();
            updateRemotingCalls();
            runTime.Stop();
          }
          catch (Exception ex)
          {
            // throw away any exception.
            TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.update");
            if (runTime.IsRunning)
              runTime.Stop();
            // After a failure the loop waits this second plus varyingSleep, which spaces out
            // retries against a failing instrument.
            Thread.Sleep(1000);
          }
        }
        // update timeout to reduce CPU bottleneck.
        Thread.Sleep(varyingSleep);
        // The measured time covers only updateRemotingCalls, not the sleep. When ConfigID is
        // empty, 0 is recorded.
        windowOfRunTimes.Add(runTime.ElapsedMilliseconds / 1000.0);  // convert from ms to sec.
        if (windowOfRunTimes.Count > 10)
        {
          windowOfRunTimes.RemoveAt(0);
        }
        // The sleep is retuned every 10 steps from the last 10 run times. For example, an average
        // of 0.5 s gives a 2000 ms sleep and 0.8 s gives 3000 ms.
        if (steps % 10 == 0)
        {
          double averageSeconds = windowOfRunTimes.Average();
          TraceLog.Write(TraceLevel.Info, string.Format("updateRemotingCalls took {0} seconds to complete", averageSeconds), typeof(IRemotePDA).Name);
          if (averageSeconds < 0.2)
            varyingSleep = 1000;
          else if (averageSeconds < 0.75)
            varyingSleep = 2000;
          else
            varyingSleep = 3000;
        }     // get the latest average
        steps++;
      }
    }

    #endregion Protected Methods

    #region Public Methods

    private void updateRemotingCalls()
    {
      if (RemoteInstance == null)
        return;
      // All three values are read outside the lock, so slow remote calls never block UI readers.
      // Only the assignment of the cached values is locked.
      string sxml = RemoteInstance.StatusXml;
      bool online = RemoteInstance.IsOnLine;
      bool excl = RemoteInstance.IsExclusive;

      // The three values are published together, so readers never see status from one poll mixed
      // with online or exclusive values from another.
      lock (SyncRoot)
      {
        // Cache the static status.
        cachedStatusXml = sxml;
        cachedIsOnline = online;
        cachedIsExclusive = excl;
      }

      updateAdditionalRemotingCalls(ConfigID);
    }
    #endregion Public Methods

    public string ConfigID
    {
      get
      {
        // The name is fetched lazily and retried on every access until it is non-empty. A failure
        // is logged and leaves it empty.
        if (string.IsNullOrEmpty(_ConfigID))
        {
          try
          {
            if (_RemoteInstance != null)
            {
              _ConfigID = _RemoteInstance.Name;
            }
          }
          catch (Exception ex)
          {
            TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.ConfigID");
            _ConfigID = "";
          }
        }
        return _ConfigID;
      }
    }

    public IRemotePDA RemoteInstance
    {
      get
      {
        // The interface is re-resolved only when the constructor was given null. This needs
        // ConfigID, which itself needs RemoteInstance, so with a null interface the name stays
        // empty.
        if (_RemoteInstance == null && !String.IsNullOrEmpty(ConfigID))
        {
          try
          {
            _RemoteInstance = Globals.Remote.GetRemoteInterface(ConfigID) as IRemotePDA;
          }
          catch (Exception ex)
          {
            TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "InstrumentGlobals.RemoteInstance");
            _RemoteInstance = null;
          }
        }
        return _RemoteInstance;
      }
    }

    protected object SyncRoot
    {
      get { return syncRoot; }
    }

    // The following fields are cached versions of the mine state (ie AcquityPDAServer.ICS)       
    #region Mine state

    private string cachedStatusXml = string.Empty;
    private bool cachedIsOnline = false;
    private bool cachedIsExclusive = false;

    private string cachedRoleName = "";
    private bool cachedIsAvailable = false;

    #endregion Mine state

    #region Static Methods (ICS Console version only)

    #region PDA

    /// <summary>
    /// Asks the user for confirmation, then switches the lamp.
    /// </summary>
    /// <param name="doTurnOff">True = Turn Off; False = Turn On</param>
    public static void SetLamp(IRemotePDA iRemote, bool doTurnOff)  
    {
      // doTurnOff selects the "On" text and !doTurnOff is what gets sent, so the caption text and
      // the command are opposite to the parameter.
      if (AcquityMessageBox.Show(string.Format(Resources.GetString("PDAControlPanel_SetLampCaption"), doTurnOff ? Resources.GetString("PDAControlPanel_SetLampOn") : Resources.GetString("PDAControlPanel_SetLampOff")),
               Resources.GetString("PDAControlPanel_SetLampPrompt"),
               MessageBoxButtons.YesNo,
                        AcquityMessageBox.MessageType.Question,
               (string)null, "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm") == DialogResult.Yes)
      {
        try
        {
          iRemote.SetLamp(!doTurnOff);
        }
        catch (Exception e)
        {
          TraceLog.WriteException(e);
        }
      }
    }

    /// <summary>
    /// A control may define its own SetLampControl for more explicit control.
    /// The logic here is for general purpose instruments.
    /// </summary>
    /// <param name="toolBar"></param>
    /// <param name="isOffLine"></param>
    /// <param name="XmlStatusRoot"></param>
    /// <param name="instID"></param>
    public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
    {
      try
      {
        if (toolBar != null)
        {
          bool isExclusive;
          bool isLampOn;
          bool lampCannotBeTurnedOn;
          bool allowLampStateToBeChanged;

          // Missing IsExclusive or Lamp elements throw a NullReferenceException, which is logged,
          // and the button is left as it was.
          isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
          string lampState = XmlStatusRoot["Lamp"].InnerText;

          isLampOn = lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3");

          // Any lamp state other than on or off, such as a transitional or fault state, disables
          // the button with image 2.
          lampCannotBeTurnedOn = lampState != Resources.GetICSEnumeration("tLampState", "LampOn_3")
                                && lampState != Resources.GetICSEnumeration("tLampState", "LampOff_0");

          // Exclusive here means another client holds control, so an exclusive or offline
          // instrument greys out the button with the "on" image 1.
          allowLampStateToBeChanged = !isOffLine && !isExclusive && !lampCannotBeTurnedOn;

          if (lampCannotBeTurnedOn)
          {
            toolBar.EnableButton(ConsoleToolBar.ToolButton.TBB_LAMP, false, instID);
            toolBar.SetButtonImage(ConsoleToolBar.ToolButton.TBB_LAMP, 2, instID);
          }
          else if (!allowLampStateToBeChanged)
          {
            toolBar.EnableButton(ConsoleToolBar.ToolButton.TBB_LAMP, false, instID);
            toolBar.SetButtonImage(ConsoleToolBar.ToolButton.TBB_LAMP, 1, instID);
          }
          else
          {
            toolBar.EnableButton(ConsoleToolBar.ToolButton.TBB_LAMP, true, instID);
            // Image 1 shows the lamp is on and image 0 shows it is off.
            toolBar.SetButtonImage(ConsoleToolBar.ToolButton.TBB_LAMP, isLampOn ? 1 : 0, instID);
          }
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    /// <summary>
    /// Classes can have their own specific implementation.
		/// This is just a general place to put common code for:
    /// PDA, Acquity and Quattro LS
    /// </summary>
    /// <param name="toolBar"></param>
    /// <param name="isOffLine"></param>
    /// <param name="XmlStatusRoot"></param>
    /// <param name="instID"></param>
    public static void SetWavelengthModeButton(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
    {
      try
      {
        bool isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";

        // Image 1 means dual data mode, and any other DataMode value shows image 0.
        bool isDataDual = XmlStatusRoot["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");

        if (toolBar != null)
        {
          toolBar.SetButtonImage(ConsoleToolBar.ToolButton.TBB_WAVELENGTH, isDataDual ? 1 : 0, instID);
          bool allowChangeMode = !isOffLine && !isExclusive;
          toolBar.EnableButton(ConsoleToolBar.ToolButton.TBB_WAVELENGTH, allowChangeMode, instID);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static void SetAutozeroButton(ConsoleToolBar toolBar, bool isOffLine, System.Xml.XmlNode XmlStatusRoot, string instID)
    {
      try
      {
        if (toolBar != null)
        {
          bool isExclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";
          bool allowAutoZero = !isOffLine && !isExclusive;

          toolBar.EnableButton(ConsoleToolBar.ToolButton.TBB_AUTOZERO, allowAutoZero, instID);
        }
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    public static void AutoZero(IRemotePDA iRemote)
    {
      try
      {
        iRemote.Autozero();
      }
      catch (Exception e)
      {
        TraceLog.WriteException(e);
      }
    }

    #endregion PDA

    /// <summary>
    /// Returns true if the instrument is available.
    /// </summary>
    /// <param name="configID"></param>
    /// <returns></returns>
    public static bool IsAvailable(string configID)
    {
      if (String.IsNullOrEmpty(configID))
        return false;
      PDAGlobals instance = GetInstance(configID);
      if (instance == null)
        return false;
      // This is read without SyncRoot, and it stays false until the first poll has completed.
      return instance.cachedIsAvailable;
    }

    /// <summary>
    /// Gets the role name from the instrument.
    /// </summary>
    /// <returns></returns>
    public static string RoleName(string configID)
    {
      if (String.IsNullOrEmpty(configID))
        return "";
      PDAGlobals instance = PDAGlobals.GetInstance(configID);
      if (instance == null)
        return "";
      return instance.cachedRoleName;
    }

    #endregion Static Methods (ICS Console version only)

    public static IPDAFormManagerCompatibility Compat(string configID)
    {
      return Globals.GetFormManager(configID) as IPDAFormManagerCompatibility;
    }
  }
}
