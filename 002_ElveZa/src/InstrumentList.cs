using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa {
  public sealed class InstrumentList {
    private Hashtable _instrumentList;
    private RemoteStatusCollator remoteStatusCollator;
    
    // Sync objects
    public object syncRoot = new Object();
    private System.Boolean initialized;
    // Instrument system reference counting
    private UInt32 referenceCount = 0;

    public InstrumentList() {
      _instrumentList = new Hashtable();
    }


    /// <summary>
    /// The number of active references to the system
    /// </summary>
    public UInt32 ReferenceCount {
      get {
        return referenceCount;
      }
    }

    /// <summary>
    /// Add 1 to the reference to the system
    /// </summary>
    /// <returns>New reference count</returns>
    public UInt32 AddRef()
    {
      lock (syncRoot) {
        return ++referenceCount;
      }
    }

    /// <summary>
    /// Decrement the reference to the system
    /// </summary>
    /// <returns>New reference count</returns>
    public UInt32 Release()
    {
      lock (syncRoot)
      {
        if (referenceCount > 0)
        {
          referenceCount--;
        }
        return referenceCount;
      }
    }

    public Hashtable Items
    {
      get
      {
        return _instrumentList;
      }
    }

    public IRemoteStatusCollator RemoteStatusCollator {
      get {
        return remoteStatusCollator;
      }
    }
    /// <summary>
    /// Populate the _instrumentList with the instruments from
    /// the system
    /// </summary>
    /// <param name="systemXml">XML of the system</param>
    public void Initialize( string systemXml )
    {
      lock (syncRoot)
      {
        // Initialization runs at most once per list. Later calls return at once, even with
        // different XML.
        if ( initialized ) return;

        try
        {
          remoteStatusCollator = new RemoteStatusCollator();
          // read the xml document
          XmlDocument doc = new XmlDocument();
          if( String.IsNullOrEmpty( systemXml ) )
          {
            throw new Exception( "No System Specified" );
          }
          doc.LoadXml( systemXml );

          // get the root node from the document
          XmlNode rootNode = doc.DocumentElement;

          XmlNodeList nodeList = rootNode.ChildNodes;
          // This replaces the table built in the constructor. It is sized to the number of child
          // nodes of the root.
          _instrumentList = new Hashtable( rootNode.ChildNodes.Count );

          // Now read the XML and try and instantiate each instrument
          XmlDocument xmldoc = new XmlDocument();

          string file = AcquitySettings.AcquityComponentsFile;

          xmldoc.Load(file);

          // now for each instrument in the system read the XML and call the instruments constructor
          foreach( XmlNode node in nodeList )
          {
            if( node[ "ID" ] != null )
            {
              // get the instrument name
              string nameWithHandle = node["ID"].InnerText;
              
              // Strip off the instrument handle, if there is one
              int hashPos = nameWithHandle.IndexOf( "#" );
              string name;
              // The handle is cut only when '#' is past the first character, so "Pump#2" gives
              // "Pump". A leading '#' keeps the whole string as the name.
              if( hashPos > 0 )
              {
                name = nameWithHandle.Remove( hashPos, nameWithHandle.Length - hashPos );
              }
              else
              {
                name = nameWithHandle;
              }

              // if the instrument isn't ACQUITY, just skip it
              if( name.Length > 0 )
              {
                try
                {
                  // Ensure that it is part of the ACQUITY Component XML, if it isn't then
                  // just skip it
                  string instrumentNodePath = "/AcquityComponents/InstrumentConfig/" + name;
                  // get the instrument node
                  XmlNode instrNode = xmldoc.SelectSingleNode( instrumentNodePath );
                  // Instruments with no entry in the components file are logged and skipped, and
                  // no driver is loaded for them.
                  if( instrNode == null )
                  {
                    TraceLog.Write( TraceLevel.Info, name + " is non-ACQUITY, continuing...", "InitializeSystem" );
                    continue;
                  }
                }
                catch( Exception innerEx )
                {
                  TraceLog.WriteException( innerEx, name + " is non-ACQUITY, continuing...");
                  continue;
                }
              }
              try
              {
                // work out the Module, Class, Version and PublicKeyToken from the
                // component file
                string serverModulePath = "/AcquityComponents/InstrumentConfig/" + name + "/Server/Module";
                string serverClassPath = "/AcquityComponents/InstrumentConfig/" + name + "/Server/Class";
                string serverVersionPath = "/AcquityComponents/InstrumentConfig/" + name + "/Server/Version";
                string serverPublicKeyTokenPath = "/AcquityComponents/InstrumentConfig/" + name + "/Server/PublicKeyToken";

                // A missing Module, Class, Version or PublicKeyToken node makes SelectSingleNode
                // return null. The resulting exception is caught below, and only this instrument
                // is skipped.
                string module = xmldoc.SelectSingleNode( serverModulePath ).InnerText;
                string classText = xmldoc.SelectSingleNode( serverClassPath ).InnerText;
                string version = xmldoc.SelectSingleNode( serverVersionPath ).InnerText;
                string publicKeyToken = xmldoc.SelectSingleNode( serverPublicKeyTokenPath ).InnerText;

                // To instantiate we need the type of the class we want. To do this
                // we first need to load the assembly
                Assembly assembly = null;
                // This module name resolves the class from the running assembly and ignores the
                // version and token.
                if ( module == "AcquityServer" )
                {
                  // for developer testing, search the executable's Assembly for the type.
                  assembly = Assembly.GetExecutingAssembly();
                }
                else
                {
                  // The assembly is loaded by full strong name, so the version and token must
                  // match an installed assembly exactly.
                  assembly = Assembly.Load( module + ", Version=" + version + ", Culture=neutral, PublicKeyToken=" + publicKeyToken );
                }

                Type instr_type = assembly.GetType( classText );
                // Element 0 stays null, so the driver constructor is called with (null,
                // nameWithHandle).
                object[] paramList = new Object[2];
                paramList[1] = nameWithHandle;

                object instrument = _instrumentList[ nameWithHandle ];

                // The table is keyed by the full ID, handle included. If an ID appears twice, the
                // first instance is kept.
                if ( instrument == null )
                {
                  _instrumentList[ nameWithHandle ] = Activator.CreateInstance( instr_type, paramList );
                }
                TraceLog.Write( TraceLevel.Info, "Adding : " + nameWithHandle, "InitializeSystem" );
              }
              catch( Exception innerEx )
              {
                TraceLog.WriteException( innerEx, "RemoteInstr.InitializeSystem Error Processing " + node.Name );
              }
            }
          }
        }
        catch( Exception ex )
        {
          // Only the message is logged. Instruments added before the failure stay in the list.
          TraceLog.Write( TraceLevel.Error, ex.Message, "RemoteInstr.InitializeSystem" );
        }
        // This is set even after a failure, so a bad system XML or components file is not retried
        // on later calls.
        initialized = true;
      }
    }


    /// <summary>
    /// Get the interface to the named instrument
    /// </summary>
    /// <param name="instrument">Instrument name</param>
    /// <returns></returns>
    public IInstrumentBase GetRemoteInterface( string instrument )
    {
      lock (syncRoot)
      {
        IInstrumentBase instr = null;
        try
        {
          // A null name throws here. The catch below turns that into a null return.
          int pos = instrument.IndexOf( "#" );
          // If the instrument name passed in has a # in it, then it was appended to the name
          // to make sure they are unique, so find the exact name
          if( pos > 0 )
          {
            // A name with a handle must match a key exactly.
            if (_instrumentList.ContainsKey(instrument))
            {
              instr = (IInstrumentBase)_instrumentList[instrument];
            }

          }
          else
          {
            // A name without a handle matches the first key whose part before '#' equals it.
            // Hashtable order is unspecified, so with "Pump#1" and "Pump#2" either may be
            // returned. Keys stored without '#' must equal the name exactly.
            foreach (String key in _instrumentList.Keys)
            {
              int keyPos = key.IndexOf("#");
              // If the key has a # in it, compare the name without the handle
              if (keyPos > 0)
              {
                String keyName = key.Remove(keyPos, key.Length - keyPos);
                if ( keyName == instrument)
                {
                  instr = (IInstrumentBase)_instrumentList[key];
                  break;
                }
              }
              else if (key == instrument)
              {
                instr = (IInstrumentBase)_instrumentList[key];
                break;
              }
            }
          }
          return instr;
        }
        catch( Exception )
        {
          // Eat the exception if the instrument not found in list
          instr = null;
        }
        return instr;
      }
    }

    public IInstrumentBase[] RemoteInterfaces
    {
      get
        {
        lock(syncRoot)
        {
          // The copy is taken under the lock so callers get a snapshot that does not change while
          // Initialize adds instruments. Each stored object must implement IInstrumentBase or the
          // cast throws.
          IInstrumentBase[] sysInstr = new IInstrumentBase[_instrumentList.Values.Count];
          int count = 0;
          foreach(object o in _instrumentList.Values)
          {
            sysInstr[count++] = (IInstrumentBase)o;
          }
          return sysInstr;
        }
      }
    }
  }
}
