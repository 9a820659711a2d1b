using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElveZa.Remote;


namespace ElveZa
{
  /// <summary>
  /// Client-side class that is intended to be designed to expose asynchronous 
  /// and/or persistent accessor methods into the CM150 DLL.  If a singleton pattern
  /// is needed, do that here.  Otherwise, this next can also be declared in the
  /// relative console code.
  /// </summary>
  public class I150_InstrumentGlobals<T> where T : class, IInstrumentBase
  {
    /// <summary>
    /// Statics are per closed type, so each T has its own lock and instance table keyed by config
    /// ID.
    /// </summary>
    private static object syncObject = new object();
    private static Dictionary<string, I150_InstrumentGlobals<T>> instances = new Dictionary<string, I150_InstrumentGlobals<T>>();

    string _ConfigID = "";
    T _RemoteInstance = default( T );

    object syncRoot = new object();

    volatile bool stopRequested = false;

    //cached values
    string cachedStatusXml = string.Empty;
    bool cachedIsOnline = false;
    bool cachedIsExclusive = false;


    public I150_InstrumentGlobals( T iremote )
    {
      _RemoteInstance = iremote;
      //start the thread
      System.Threading.Thread t = new System.Threading.Thread( new System.Threading.ThreadStart( update ) );
      t.IsBackground = true;
      t.Start();
    }

    private void update()
    {
      int count = 0;
      Stopwatch s = new Stopwatch();
      List<double> timeForCall = new List<double>( 11 );
      int sleepTime = 1500;

      while ( !stopRequested )
      {
        s.Reset();
        // Polling waits until ConfigID resolves; an empty ID is retried on each pass.
        if ( !string.IsNullOrEmpty( ConfigID ) )
        {
          try
          {
            s.Start();

            updateRemotingCalls();

            s.Stop();
          }
          catch ( Exception e )
          {
            TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "InstrumentGlobals.update" );
            if ( s.IsRunning )
              s.Stop(); //make sure the watch timer is stopped
            // A failing pass waits this extra second on top of sleepTime.
            Thread.Sleep( 1000 ); //throttle the faults
          }
        }
        Thread.Sleep( sleepTime );
        // A skipped pass records 0 because the watch was reset, and the sleep itself is never
        // timed.
        timeForCall.Add( s.ElapsedMilliseconds / 1000.0 );
        if ( timeForCall.Count > 10 )
          timeForCall.RemoveAt( 0 ); //just keep the last few entries

        //every 10 times through the loop diagnostically update how long the process takes
        if ( count % 10 == 0 )
        {
          // On the first pass count is 0, so the average covers one sample. An average of 0.5 s
          // gives 2000 ms; under 0.2 s gives 1000 ms; 0.75 s or more gives 3000 ms.
          double avgtime = timeForCall.Average();
          TraceLog.Write( TraceLevel.Info, $"updateRemotingCalls took {avgtime} seconds to complete", typeof( T ).Name );

          //go through the sequence of how long it takes on average to get all the details from the instrument
          //primarily we are trying to reduce the network traffice, so the slower the updates happen the fewer
          //the number of remoting calls will be made.
          if ( avgtime < 0.2 )
            sleepTime = 1000;
          else if ( avgtime < 0.75 )
            sleepTime = 2000;
          else
            sleepTime = 3000;
        }

        count++;
      }
    }

    /// <summary>
    /// Gets the ConfigID for the current instane.
    /// </summary>
    public string ConfigID
    {
      get
      {
        if ( string.IsNullOrEmpty( _ConfigID ) )
        {
          try
          {
            if ( _RemoteInstance != null )
              _ConfigID = _RemoteInstance.Name;
          }
          catch ( Exception e )
          {
            TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "InstrumentGlobals.ConfigID" );
            _ConfigID = "";
          }
        }
        return _ConfigID;
      }
    }

    /// <summary>
    /// Gets the current instance of the remote instrument interface object.
    /// </summary>
    public T RemoteInstance
    {
      get
      {
        if ( _RemoteInstance == null )
        {
          if ( !string.IsNullOrEmpty( ConfigID ) )
          {
            try
            {
              _RemoteInstance = Globals.Remote.GetRemoteInterface( ConfigID ) as T;
            }
            catch ( Exception e )
            {
              TraceLog.Write( System.Diagnostics.TraceLevel.Error, "Exception :" + e.Message, "InstrumentGlobals.RemoteInstance" );
              _RemoteInstance = default( T );
            }
          }
        }
        return _RemoteInstance;
      }
    }

    /// <summary>
    /// Expose an object for use as a lock for resources that this class is handling
    /// </summary>
    protected object SyncRoot
    {
      get { return syncRoot; }
    }


    /// <summary>
    /// This method will automatically be called at a regular interval.
    /// </summary>
    private void updateRemotingCalls()
    {
      if ( RemoteInstance == null )
        return;


      //and get the status of these 3 things: (other than the acquiring the lock, this should be very fast)
      string statusXml = RemoteInstance.StatusXml;
      bool isonline = RemoteInstance.IsOnLine;
      bool isExclusive = RemoteInstance.IsExclusive;


      lock ( SyncRoot )
      {
        cachedStatusXml = statusXml;
        cachedIsOnline = isonline;
        cachedIsExclusive = isExclusive;
      }

      // Runs after the cache is stored and outside the lock.
      updateAdditionalRemotingCalls( ConfigID );
    }


    /// <summary>
    /// Worker method that consolidates visiting the configured factories.
    /// </summary>
    /// <param name="configID"></param>
    protected virtual void updateAdditionalRemotingCalls( string configID )
    {
      //Does nothing in this base instance.  This will be overridden in derived classes.
    }



    #region Engine specific static members - Get the current_subclass instance
    /// <summary>
    /// Gets an instance of this object (singleton) for the specified instrument.
    /// </summary>
    protected static I150_InstrumentGlobals<T> GetInstance( string configID )
    {
      try
      {
        if ( string.IsNullOrEmpty( configID ) )
          return null;
        var stackTrace = new StackTrace();
        // Frame 1 is the caller of GetInstance; its declaring type picks which subclass is kept
        // for this ID.
        Type ownType = stackTrace.GetFrame( 1 ).GetMethod().DeclaringType;
        lock ( syncObject )
        {
          if ( !instances.ContainsKey( configID ) )
            instances.Add( configID, new I150_InstrumentGlobals<T>( Globals.Remote.GetRemoteInterface( configID ) as T ) );
          // Types are compared by Name only. A subclass caller replaces the stored instance with
          // one of its own type, reusing the existing remote interface.
          if ( instances[ configID ].GetType().Name != ownType.Name && ownType.Name != typeof( I150_InstrumentGlobals<T> ).Name )
          {
            if ( ownType.IsSubclassOf( typeof( I150_InstrumentGlobals<T> ) ) )
            {
              try
              {
                // The subclass needs a public constructor taking exactly T; otherwise Invoke
                // fails, the error is logged and the old instance stays.
                ConstructorInfo constructor = ownType.GetConstructor( new[] { typeof( T ) } );
                object newInstance = constructor.Invoke( new object[] { instances[ configID ].RemoteInstance } );
                instances[ configID ].stopRequested = true;
                instances[ configID ] = newInstance as I150_InstrumentGlobals<T>;
              }
              catch ( Exception ex )
              {
                TraceLog.WriteException( ex );
              }
            }
          }
          return instances[ configID ];
        }
      }
      catch ( Exception e )
      {
        TraceLog.WriteException( e, $"Error getting {configID}" );
        return null;
      }
    }

    /// <summary>
    /// Gets the remote instance of this object (singleton) for the specified instrument.
    /// </summary>
    protected static T RemoteInterface( string configID )
    {
      if ( string.IsNullOrEmpty( configID ) )
        return default( T );


      I150_InstrumentGlobals<T> p = GetInstance( configID );
      return p == null ? default( T ) : p.RemoteInstance;
    }

    /// <summary>
    /// These return the values cached by the last poll, not a live remote call; the first call for
    /// an ID creates the instance and starts polling, so it returns "" or false until a poll
    /// completes.
    /// </summary>
    public static string StatusXml( string configID )
    {
      I150_InstrumentGlobals<T> p = GetInstance( configID );
      if ( p == null )
        return "";

      lock ( p.SyncRoot )
        return p.cachedStatusXml;
    }

    public static bool IsOnline( string configID )
    {
      I150_InstrumentGlobals<T> p = GetInstance( configID );
      if ( p == null )
        return false;

      lock ( p.SyncRoot )
        return p.cachedIsOnline;
    }

    public static bool IsExclusive( string configID )
    {
      I150_InstrumentGlobals<T> p = GetInstance( configID );
      if ( p == null )
        return false;

      lock ( p.SyncRoot )
        return p.cachedIsExclusive;
    }
    #endregion


  }
}
