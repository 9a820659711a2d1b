/*
 * A process-wide singleton maps system names to InstrumentCollection objects. It creates a
 * collection on first request and removes it once its reference count reaches zero. All map
 * changes run under the static syncRoot.
 */
using System.Collections;

namespace ElveZa
{
	public sealed class SystemCollection
	{
		public static object syncRoot = new object ();

		private Hashtable _systemList = null;

		private SystemCollection() 
		{
			_systemList = new Hashtable();
		}

		public static SystemCollection Instance
		{
			get
			{
				// Double-checked locking: the volatile field lets this unlocked test skip the lock
				// once the instance exists.
				if (instance == null)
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

		public Hashtable Items 
		{
			get { return _systemList; }
		}

		public InstrumentCollection System(string name) 
		{
			lock (syncRoot)
			{
				// A new collection starts with one reference; later calls for the same name return
				// it without AddRef.
				if (_systemList[name] == null)
				{
					_systemList.Add(name, new InstrumentCollection(name));
					((InstrumentCollection)_systemList[name]).AddRef();
				}
				return (InstrumentCollection)_systemList[name];
			}
		}

		public void ReleaseSystem(string name)
		{
			lock (syncRoot)
			{
				if (_systemList[name] != null)
				{
					if (((InstrumentCollection)_systemList[name]).Release() == 0)
						_systemList.Remove(name);
				}
			}
		}

		static volatile SystemCollection instance = null;
	}
}
