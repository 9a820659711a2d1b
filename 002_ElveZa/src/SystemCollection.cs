/*
 * Keeps one process-wide table of InstrumentCollection objects keyed by system name, with the
 * singleton created lazily under double-checked locking on syncRoot. System creates a collection
 * and calls AddRef on it on the first request, then returns the existing one without another
 * AddRef; ReleaseSystem drops the entry once Release reports zero.
 */
using System;
using System.Collections;

namespace ElveZa
{
public sealed class SystemCollection
{
	#region Singleton
	private SystemCollection() 
	{
		_systemList = new Hashtable();
	}

	private static volatile SystemCollection instance = null;
	public static object syncRoot = new Object();

	public static SystemCollection Instance
	{
		get 
		{
			if (instance == null ) 
			{
				lock (syncRoot) 
				{
					if (instance == null) 
						instance = new SystemCollection();
				}
			}
			return instance;
		}
	}
	#endregion

	private Hashtable _systemList = null;
	public Hashtable Items
	{ 
		get 
		{ 
			return _systemList; 
		}
	}
	public InstrumentCollection System(string name)
	{
		lock(syncRoot) 
		{
			// Hashtable's indexer returns null for an absent key, which is what marks a first
			// request here.
			if(_systemList[name] == null)
			{
				_systemList.Add(name, new InstrumentCollection(name));
				((InstrumentCollection)_systemList[name]).AddRef();
			}
			return (InstrumentCollection)_systemList[name];
		}
	}
	public void ReleaseSystem(string name)
	{
		lock(syncRoot) 
		{
			if(_systemList[name] != null)
			{
				if(((InstrumentCollection)_systemList[name]).Release() == 0)
					_systemList.Remove(name);
			}
		}
	}
}
}
