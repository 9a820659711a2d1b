using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	/// <summary>
	/// The Bin folder of the instruments folders (InstrumentsFolderSetUp's) and the test system.
	/// </summary>
	[SetUpFixture]
	public class CommonFormsSetup
	{
		public static string Bin;
		public static TestRemote Remote = new TestRemote();

		[OneTimeSetUp]
		public void PointInstrumentsFolderHere()
		{
			Bin = Directory.CreateDirectory(Path.Combine(InstrumentsFolderSetUp.Root, "Bin")).FullName;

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
