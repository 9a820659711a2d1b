using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// A console as its own process has it, in an application domain of its own (Globals and the remoting
	/// registrations are per domain): the instrument server's Broker published over TCP as the server
	/// publishes it, the console's exe.config naming that port, and the console's main window.
	/// </summary>
	public class ConsoleProcess : MarshalByRefObject
	{
		ParentForm parentForm;

		public static ConsoleProcess Create(out AppDomain domain)
		{
			domain = AppDomain.CreateDomain("AcquityConsole", null, AppDomain.CurrentDomain.SetupInformation);
			return (ConsoleProcess)domain.CreateInstanceAndUnwrap(typeof(ConsoleProcess).Assembly.FullName, typeof(ConsoleProcess).FullName);
		}

		public bool Start(string configFile, string[] args)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			File.WriteAllText(configFile, "<configuration><appSettings><add key=\"Remoting Port\" value=\"" + port + "\" />" +
				"<add key=\"Remoting Protocol\" value=\"Tcp\" /></appSettings></configuration>");

			IDictionary properties = new Hashtable();
			properties["name"] = "ConsoleTestsServer";
			properties["port"] = port;
			BinaryServerFormatterSinkProvider sink = new BinaryServerFormatterSinkProvider();
			sink.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, sink), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Broker), CompanyBrand.ServerProcessName + ".Broker",
				WellKnownObjectMode.Singleton);

			parentForm = new ParentForm();
			bool connected = parentForm.Connect(AcquityConsole.ConsoleArgs(args));
			parentForm.Show();
			Application.DoEvents();
			return connected;
		}

		/// <summary>The navigator's nodes: the system node's text, then its children's.</summary>
		public string[] Navigator()
		{
			TreeNode system = parentForm.NavigatorTree.Nodes[0];
			return new string[] { system.Text }.Concat(system.Nodes.Cast<TreeNode>().Select(n => n.Text)).ToArray();
		}

		public bool IsParentForm { get { return Globals.theParentForm == parentForm; } }

		public bool SystemViewShown { get { return Globals.theSystemForm.Visible; } }

		public string Caption { get { return parentForm.Text; } }

		/// <summary>Chooses an instrument in the navigator; the names of the window's visible pages.</summary>
		public string[] Choose(int instrument)
		{
			parentForm.NavigatorTree.SelectNode(parentForm.NavigatorTree.Nodes[0].Nodes[instrument]);
			Application.DoEvents();
			return parentForm.MdiChildren.Where(f => f.Visible).Select(f => f.GetType().Name).ToArray();
		}

		public bool ChooseSystem()
		{
			parentForm.ShowSystem(this, EventArgs.Empty);
			return parentForm.NavigatorTree.SelectedNode == parentForm.NavigatorTree.Nodes[0];
		}

		public void Close()
		{
			parentForm.Close();
			parentForm.Dispose();
		}
	}
}
