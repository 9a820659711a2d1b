/*
 * Two disposable guards wrap named mutexes created without security settings. WorkerContext waits
 * indefinitely on its mutex. AutomationLock waits up to five seconds, or without limit, and
 * records a "thread:caller" label on a shared stack. Each guard releases its mutex on Dispose only
 * if the wait succeeded.
 */
using System;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Collections.Generic;
using ElveZa;

namespace ElveZa
{
	public class WorkerContext : IDisposable
	{
		// Ctors
		public WorkerContext() { Lock();}

		// Helpers
		private void Lock()
		{
			if(m==null)
			{
				MutexSecurity.MutexCreator mc = new MutexSecurity.MutexCreator();
				m = mc.CreateMutexNoSecurity("WorkerContext");
			}

			isLocked = m.WaitOne();
		}

		// Props
		public bool IsLocked { get { return isLocked; } }

		// Fields
		static Mutex m = null;
		bool isLocked = false;

		public void Dispose() { if (isLocked) m.ReleaseMutex(); }
	}

	public class AutomationLock : IDisposable
	{
		private AutomationLock() { }
		public AutomationLock(string caller) { Lock(caller, timeoutMsec); }
		/// <summary>
		/// A forever value of true maps to 0, which Lock treats as an unbounded WaitOne.
		/// </summary>
		public AutomationLock(string caller, bool forever) { Lock(caller, forever ? 0 : timeoutMsec); }

		// Helpers
		private void Lock(string caller, int msec)
		{
			if(m==null)
			{
				MutexSecurity.MutexCreator mc = new MutexSecurity.MutexCreator();
				m = mc.CreateMutexNoSecurity("AutomationLock");
			}

			caller = string.Format("{0}:{1}", Thread.CurrentThread.Name, caller);
			lock (callers) callers.Push(caller);
			// After a timed-out wait isLocked stays false, but the caller was already pushed, so
			// Dispose still pops it.
			if(msec == 0) isLocked = m.WaitOne(); else isLocked = m.WaitOne(msec);
		}

		// Props
		public bool IsLocked { get { return isLocked; } }

		public override string ToString()
		{
			string ret = "";
			// For example, "Locked; T1:Save, T1:Init" lists the newest caller first, because a
			// stack enumerates from its top.
			if(callers.Count > 0)
			{
				string[] array;
				lock (callers) array = callers.ToArray();
				foreach(string s in array)
				{
					if(ret.Length > 0) ret += ", ";
					ret += s;
				}
			}
			string lockState = isLocked ? "Locked" : "NOT locked";
			if (ret.Length > 0)
				lockState += "; " + ret;

			return lockState;
		}

		// Fields
		static Mutex m = null;
		public bool isLocked = false;
		private int timeoutMsec = 5000;
		static Stack<string> callers = new Stack<string>(); // this is called recursively, so keep track of the callers

		public void Dispose() { lock (callers) callers.Pop(); if (isLocked) m.ReleaseMutex(); }		
	}
}
