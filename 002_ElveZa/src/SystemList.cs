using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa {
  /// <summary>
  /// Singleton list of instrument systems, keyed by system name.
  /// </summary>
  public sealed class SystemList {
    /// <summary>
    /// Cannot Instantiate ...........
    /// </summary>
    private SystemList() {
      // The table is keyed by system name and holds one InstrumentList per system.
      _systemList = new Hashtable();
    }

    // private member variables
    private volatile static SystemList instance = null;
    /// <summary>
    /// This one lock guards creation of the singleton and every lookup, add and remove on the
    /// system table.
    /// </summary>
    public static object syncRoot = new Object();
    private Hashtable _systemList;

    /// <summary>
    /// This is the standard way in C# that you ensure that a singleton is implemented in the correct way
    /// </summary>
    public static SystemList Instance {
      get {
        if (instance == null) {
          lock (syncRoot) {
            // The second null check inside the lock stops two threads that both passed the first
            // check from each creating an instance. The field is volatile so the unlocked first
            // read sees a fully built object.
            if (instance == null) instance = new SystemList();
          }
        }
        return instance;
      }
    }



    public Hashtable Items {
      get {
        return _systemList;
      }
    }

    /// <summary>
    /// Get a instrument from the hashtable using the name as the key, if the key
    /// does not exist it will be created.
    /// </summary>
    /// <param name="name">The key</param>
    /// <returns></returns>
    public InstrumentList System(string name) {

      // ensure that the name is synchronised
      InstrumentList iList;
      lock (syncRoot)
      {
        // The reference count is raised only when the entry is first created, so a repeat call for
        // the same name returns the existing list without counting it again.
        if (_systemList[name] == null)
        {
          _systemList.Add(name, new InstrumentList());
          ((InstrumentList)_systemList[name]).AddRef();
        }
        iList = (InstrumentList)_systemList[name];
      }

      return iList;
    }

    public void ReleaseSystem(string name)
    {
        lock (syncRoot)
        {
            // Release never goes below zero, so the entry is removed on the call that brings the
            // count to 0. An unknown name does nothing.
            if (_systemList[name] != null && ((InstrumentList)_systemList[name]).Release() == 0)
            {
                _systemList.Remove(name);
            }
        }
    }
  }
}
