using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The Bin folder of the instruments folders (InstrumentsFolderSetUp's) and the components file of the
	/// test system in it. The files found in Bin before are put back afterwards.
	/// </summary>
	[SetUpFixture]
	public class ConsoleFolders
	{
		public static string Bin;

		/// <summary>
		/// The console components of the test system: two pages whose form managers are the console's
		/// own (Module "ACQUITYConsole"), in tree order Counters, Plots, and a W2489 TUV detector (driver over
		/// the device stand-in, console plug-in) whose lamp counter the Counters page lists.
		/// </summary>
		const string Components =
			"<AcquityComponents><InstrumentConfig>" +
			"<W2489><Server><Module>ElveZa.RemoteTUV</Module><Class>ElveZa.RemoteTUV</Class><Version>1.60.0.0</Version>" +
			"<PublicKeyToken>null</PublicKeyToken></Server><Client><Module>ElveZa.ConsoleTUV</Module>" +
			"<FormManager>ElveZa.TUVFormManager</FormManager><TreeOrder>5</TreeOrder><Version>1.60.0.0</Version>" +
			"<PublicKeyToken>null</PublicKeyToken></Client></W2489>" +
			"<Plots><Client><Module>ACQUITYConsole</Module><FormManager>ElveZa.PlotsFormManager</FormManager>" +
			"<TreeOrder>2</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></Plots>" +
			"<Counters><Client><Module>ACQUITYConsole</Module><FormManager>ElveZa.CountersFormManager</FormManager>" +
			"<TreeOrder>1</TreeOrder><Version>0.0.0.0</Version><PublicKeyToken>null</PublicKeyToken></Client></Counters>" +
			"</InstrumentConfig></AcquityComponents>";

		readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

		[OneTimeSetUp]
		public void WriteTheTestSystemsComponents()
		{
			Bin = Directory.CreateDirectory(Path.Combine(InstrumentsFolderSetUp.Root, "Bin")).FullName;
			foreach (string file in new string[] { ConfigFile, ComponentsFile })
				saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
			File.WriteAllText(ComponentsFile, Components);
			// The TUV driver's settings key and ICS resource file.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\W2489").Close();
			string en = Directory.CreateDirectory(Path.Combine(AcquitySettings.ReadHTMLDirectory(), "W2489", "en")).FullName;
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "W2489", "en", "W2489-Resource-r100.xml"),
				Path.Combine(en, "W2489-Resource-r100.xml"), true);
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

		public static string ComponentsFile
		{
			get { return Path.Combine(Bin, "ConsoleComponents.xml"); }
		}
	}
}
