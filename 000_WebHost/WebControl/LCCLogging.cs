using System;
using System.Diagnostics;

namespace ElveZa
{
	/// <summary>
	/// The web layer's log: the back ends' calls and the errors they swallow go to the process's trace log.
	/// </summary>
	public static class LCCLogging
	{
		public static void LogMessage(string message, string source)
		{
			TraceLog.Write(TraceLevel.Info, message, source);
		}

		public static void LogException(Exception ex, string source)
		{
			TraceLog.WriteException(ex, source);
		}
	}
}
