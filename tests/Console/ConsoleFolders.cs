using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The installation the console's tests run in: the instruments folders on this machine (registry
	/// HKLM\SOFTWARE\Talrelor\Instruments "HTMLDirectory"; Bin, Settings and Log beside it), the
	/// console's exe.config naming the port of an instrument server that runs in this process (the
	/// server's Broker published over remoting as the server publishes it), and the components file.
	/// The files found in Bin before are put back afterwards.
	/// </summary>
	[SetUpFixture]
	public class ConsoleFolders
	{
		public static string Root;
		public static string Bin;
		public static int Port;
		private TcpChannel serverChannel;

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

		[OneTimeSetUp]
		public void StartServerHere()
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
			}
			Bin = Directory.CreateDirectory(Path.Combine(Root, "Bin")).FullName;

			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			foreach (string file in new string[] { ConfigFile, ComponentsFile })
				saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
			File.WriteAllText(ConfigFile,
				"<configuration><appSettings><add key=\"Remoting Port\" value=\"" + Port + "\" />" +
				"<add key=\"Remoting Protocol\" value=\"Tcp\" /></appSettings></configuration>");
			File.WriteAllText(ComponentsFile, Components);

			IDictionary properties = new Hashtable();
			properties["name"] = "ConsoleTestsServer";
			properties["port"] = Port;
			BinaryServerFormatterSinkProvider sink = new BinaryServerFormatterSinkProvider();
			sink.TypeFilterLevel = TypeFilterLevel.Full;
			serverChannel = new TcpChannel(properties, null, sink);
			ChannelServices.RegisterChannel(serverChannel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Broker), CompanyBrand.ServerProcessName + ".Broker",
				WellKnownObjectMode.Singleton);
		}

		[OneTimeTearDown]
		public void StopServer()
		{
			ChannelServices.UnregisterChannel(serverChannel);
			foreach (KeyValuePair<string, byte[]> file in saved)
			{
				if (file.Value == null)
					File.Delete(file.Key);
				else
					File.WriteAllBytes(file.Key, file.Value);
			}
		}

		readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

		static string ConfigFile
		{
			get { return Path.Combine(Bin, CompanyBrand.ClientProcessName + ".exe.config"); }
		}

		static string ComponentsFile
		{
			get { return Path.Combine(Bin, "ConsoleComponents.xml"); }
		}
	}
}
