/*
 * Client-side wrapper that passes each IRemoteAMT call straight to the instance given to its
 * constructor and returns its result unchanged. It adds no checks, caching or translation of its
 * own. ClassInterfaceType.None keeps COM from generating a class interface, so COM clients reach
 * it only through IRemoteAMT.
 */
using System;
using System.Runtime.InteropServices;

using ElveZa.Remote;

namespace ElveZa.RemoteStatus
{
	/// <summary>
	/// Wraps the server's IRemoteAMT of one instrument for the client, as RemoteBuffer wraps IRemoteBuffer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class RemoteAMT : IRemoteAMT
	{
		private IRemoteAMT _amt;

		public RemoteAMT(IRemoteAMT amt)
		{
			// Kept as given. Every member calls through it, so a null here fails on the first
			// call, not at construction.
			_amt = amt;
		}

		public bool IsAutomationEnabled()
		{
			return _amt.IsAutomationEnabled();
		}

		public bool IsAutomationEnabled(AutomationFunction f)
		{
			return _amt.IsAutomationEnabled(f);
		}

		public int GetAutomationState()
		{
			return _amt.GetAutomationState();
		}

		public string GetAutomationError()
		{
			return _amt.GetAutomationError();
		}

		public void SetAutomationError(string s)
		{
			_amt.SetAutomationError(s);
		}

		public void JournalAdd(string msgResID, int icon, string xml)
		{
			_amt.JournalAdd(msgResID, icon, xml);
		}

		public void OnSetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
		{
			_amt.OnSetupMethod(methodXML, bApplyInitialConditions, bDoNotRunEvents, xmlMethodParameters);
		}

		public void OnStopMethod()
		{
			_amt.OnStopMethod();
		}

		public void OnRunFunction(AutomationFunction f, bool force, string xml)
		{
			_amt.OnRunFunction(f, force, xml);
		}

		public bool GetColumnPresent(int index)
		{
			return _amt.GetColumnPresent(index);
		}

		public bool GetSolventPresent(int index, int sel)
		{
			return _amt.GetSolventPresent(index, sel);
		}

		public string GetColumnId(int index)
		{
			return _amt.GetColumnId(index);
		}

		public string GetSolvent(int index, int pos)
		{
			return _amt.GetSolvent(index, pos);
		}
	}
}
