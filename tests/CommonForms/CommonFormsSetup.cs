using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	/// <summary>
	/// Points the instruments folders at this machine through the registry value AcquitySettings reads
	/// (HKLM\SOFTWARE\Talrelor\Instruments "HTMLDirectory"; Bin, Settings and Log sit beside it); a value
	/// naming an existing folder is kept. The key itself is what Globals.IsAMTSupported opens.
	/// </summary>
	[SetUpFixture]
	public class CommonFormsSetup
	{
		public static string Bin;
		public static TestRemote Remote = new TestRemote();

		[OneTimeSetUp]
		public void PointInstrumentsFolderHere()
		{
			string root;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments"))
			{
				string html = key.GetValue("HTMLDirectory") as string;
				if (html == null || !Directory.Exists(html))
				{
					html = Path.Combine(Path.GetTempPath(), "ElveZaTests", "Instruments", "HTML");
					Directory.CreateDirectory(html);
					key.SetValue("HTMLDirectory", html);
				}
				root = Path.GetDirectoryName(html.TrimEnd('/'));
			}
			Bin = Directory.CreateDirectory(Path.Combine(root, "Bin")).FullName;

			// The system: two instruments of the log viewer's type (whose console plug-in is the console
			// itself) and one of a type the components file doesn't know.
			Remote.SystemXml = "<Instruments><Instrument><ID>LOGS#1</ID></Instrument>" +
				"<Instrument><ID>LOGS#2</ID></Instrument><Instrument><ID>XYZ#1</ID></Instrument></Instruments>";
			File.WriteAllText(Path.Combine(Bin, "ConsoleComponents.xml"),
				"<AcquityComponents><InstrumentConfig><LOGS><Client><Module>ACQUITYConsole</Module>" +
				"<FormManager>ElveZa.LogViewerManager</FormManager><TreeOrder>3</TreeOrder>" +
				"<Version>1.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></LOGS>" +
				"</InstrumentConfig></AcquityComponents>");
			Globals.Remote = Remote;
		}
	}
}
