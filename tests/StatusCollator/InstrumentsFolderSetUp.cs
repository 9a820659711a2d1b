using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

/// <summary>
/// Points the instruments folders at this machine through the setting AcquitySettings reads
/// (HKLM\SOFTWARE\Talrelor\Instruments "HTMLDirectory"; Log and Settings sit beside it), before any test
/// touches AcquitySettings. A value that names an existing folder is kept.
/// </summary>
[SetUpFixture]
public class InstrumentsFolderSetUp
{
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
		}
	}
}
