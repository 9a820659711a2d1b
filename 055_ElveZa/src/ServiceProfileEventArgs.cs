using System;

namespace ElveZa
{
	/// <summary>
	/// Progress text (or the finished file name) reported by ServiceProfile.
	/// </summary>
	public class ServiceProfileEventArgs : EventArgs
	{
		private string message;

		public ServiceProfileEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
		}
	}
}
