using System;

namespace ElveZa
{
	/// <summary>
	/// Thrown when a system startup is stopped by the stop flow / stop startup button.
	/// </summary>
	public class StartupInterruptedException : Exception
	{
		public StartupInterruptedException(string message) : base(message)
		{
		}
	}
}
