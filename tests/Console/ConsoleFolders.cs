using System.Collections.Generic;
using System.IO;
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
		public void WriteTheTestSystemsComponents()
		{
			Bin = Directory.CreateDirectory(Path.Combine(InstrumentsFolderSetUp.Root, "Bin")).FullName;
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
