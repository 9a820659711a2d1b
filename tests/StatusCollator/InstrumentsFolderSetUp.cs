using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

// Every fixture runs on the one STA thread of the run. Under Mono the WinForms synchronization context posts to the
// thread that made the first control of the process: the plug-ins' BackgroundWorker completions (and any Post) of a
// fixture on another thread would wait on a thread that no longer pumps messages.
[assembly: Apartment(System.Threading.ApartmentState.STA)]

/// <summary>
/// Points the instruments folders at this machine through the setting AcquitySettings reads
/// (HKLM\SOFTWARE\Talrelor\Instruments "HTMLDirectory"; Bin, Settings and Log sit beside it) before any test
/// touches AcquitySettings, gives the configuration manager the registry keys it reads (InstrumentNames, Setup)
/// and the console an exe.config in Bin that traces at Info. A value that names an existing folder is kept.
/// </summary>
[SetUpFixture]
public class InstrumentsFolderSetUp
{
	public static string Root;

	[OneTimeSetUp]
	public void PointInstrumentsFolderHere()
	{
		using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments"))
		{
			string html = key.GetValue("HTMLDirectory") as string;
			if (html == null || !Directory.Exists(html))
			{
				html = Path.Combine(Path.GetTempPath(), "ElveZaTests", "Instruments", "HTML");
				Directory.CreateDirectory(html);
				key.SetValue("HTMLDirectory", html);
			}
			Root = Path.GetDirectoryName(html.TrimEnd('/'));
			key.CreateSubKey("InstrumentNames").Close();
			key.CreateSubKey("Setup").Close();
		}
		string bin = Directory.CreateDirectory(Path.Combine(Root, "Bin")).FullName;
		File.WriteAllText(Path.Combine(bin, "AcquityConsole.exe.config"),
			"<configuration><appSettings>" +
			"<add key=\"Level Switch\" value=\"3\" /><add key=\"Remoting Port\" value=\"1581\" />" +
			"<add key=\"Simulate\" value=\"true\" /><add key=\"Timeout.Seconds\" value=\"30\" />" +
			"</appSettings></configuration>");
		// The test host opens its trace log first, as a program's start does: the control panels' later
		// Initialize calls leave it as it is, and consoles run in other domains open logs of their own names.
		ElveZa.TraceLog.Initialize("CoreTraceLog.txt", true);
		// A window's message handler that throws (libgdiplus has failed a label's paint) leaves the program's
		// console running: under Mono a host that is not interactive would instead close every open form of the run.
		System.Windows.Forms.Application.ThreadException += (sender, e) => TestContext.Progress.WriteLine(e.Exception);
	}
}
