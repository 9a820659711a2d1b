using System;
using System.Runtime.Remoting;
using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// The host of the web back ends: it publishes them as its config file names them (a TCP channel on port
	/// 8584, each back end a singleton at its class name) and, given console arguments (System=..., Machine=...),
	/// connects to that system at once as the console does; otherwise the first web call connects to the system
	/// it names.
	/// </summary>
	public static class WebHost
	{
		public static void Main(string[] args)
		{
			// The back ends' log (LCCLogging) in the Log folder; the host is a client of the server, like the console.
			TraceLog.Initialize("ElveZa.WebHostLog.txt", true);
			Publish(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
			if (args.Length > 0)
				Globals.CreateRemoteSystem(string.Join(" ", args));
			Console.WriteLine("Web back ends published.");
			Thread.Sleep(Timeout.Infinite);
		}

		public static void Publish(string configFile)
		{
			RemotingConfiguration.Configure(configFile, false);
		}
	}
}
