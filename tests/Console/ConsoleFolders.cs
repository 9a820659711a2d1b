using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The installation the console's tests run in: the instruments folders on this machine (registry
	/// HKLM\SOFTWARE\Talrelor\Instruments "HTMLDirectory"; Bin, Settings and Log beside it; a value naming
	/// an existing folder is kept) and the components file of the test system. The files found in Bin
	/// before are put back afterwards.
	/// </summary>
	[SetUpFixture]
	public class ConsoleFolders
	{
		public static string Bin;

		/// <summary>
		/// The console components of the test system: two pages whose form managers are the console's
		/// own (Module "ACQUITYConsole"), in tree order Counters, Plots.
		/// </summary>
		const string Components =
			"<AcquityComponents><InstrumentConfig>" +
			"<Plots><Client><Module>ACQUITYConsole</Module><FormManager>ElveZa.PlotsFormManager</FormManager>" +
			"<TreeOrder>2</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></Plots>" +
			"<Counters><Client><Module>ACQUITYConsole</Module><FormManager>ElveZa.CountersFormManager</FormManager>" +
			"<TreeOrder>1</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></Counters>" +
			"</InstrumentConfig></AcquityComponents>";

		readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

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
				Bin = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(html.TrimEnd('/')), "Bin")).FullName;
			}
			foreach (string file in new string[] { ConfigFile, ComponentsFile })
				saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
			File.WriteAllText(ComponentsFile, Components);
		}

		[OneTimeTearDown]
		public void PutFilesBack()
		{
			foreach (KeyValuePair<string, byte[]> file in saved)
			{
				if (file.Value == null)
					File.Delete(file.Key);
				else
					File.WriteAllBytes(file.Key, file.Value);
			}
		}

		public static string ConfigFile
		{
			get { return Path.Combine(Bin, CompanyBrand.ClientProcessName + ".exe.config"); }
		}

		static string ComponentsFile
		{
			get { return Path.Combine(Bin, "ConsoleComponents.xml"); }
		}
	}
}
