using System;
using System.Collections;
using System.Drawing;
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

		/// <summary>
		/// A console of the shipped components file started with the arguments given, in a domain of its own:
		/// <paramref name="beforeStart"/> (if any) runs in that domain before the start, <paramref name="connected"/> once it
		/// is connected; the domain's data named <paramref name="result"/> is returned. The components file is put back.
		/// </summary>
		public static object Run(string[] args, CrossAppDomainDelegate beforeStart, CrossAppDomainDelegate connected, string result)
		{
			string components = ConsoleFolders.ComponentsFile;
			string before = File.ReadAllText(components);
			File.Copy(Path.Combine(NUnit.Framework.TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
			AppDomain domain;
			ConsoleProcess console = Create(out domain);
			try
			{
				if (beforeStart != null)
					domain.DoCallBack(beforeStart);
				NUnit.Framework.Assert.IsTrue(console.Start(ConsoleFolders.ConfigFile, args));
				domain.DoCallBack(connected);
				return domain.GetData(result);
			}
			finally
			{
				console.Close();
				File.WriteAllText(components, before);
				CommonFormsTests.FormTesting.UnloadDomain(domain);
			}
		}

		/// <summary>
		/// Starts the console connected to the server of this domain, or (<paramref name="serverPort"/> given) to the server
		/// serving on that port.
		/// </summary>
		public bool Start(string configFile, string[] args, int serverPort = 0)
		{
			if (serverPort == 0)
				serverPort = Serve();
			File.WriteAllText(configFile, "<configuration><appSettings><add key=\"Remoting Port\" value=\"" + serverPort + "\" />" +
				"<add key=\"Remoting Protocol\" value=\"Tcp\" /></appSettings></configuration>");

			parentForm = new ParentForm();
			bool connected = parentForm.Connect(AcquityConsole.ConsoleArgs(args));
			parentForm.Show();
			Application.DoEvents();
			return connected;
		}

		/// <summary>A TCP port of this machine that nothing listens on.</summary>
		public static int FreePort()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		/// <summary>The server's part: its Broker published on a free port, as the server publishes it; the port.</summary>
		int Serve()
		{
			int port = FreePort();

			IDictionary properties = new Hashtable();
			properties["name"] = "ConsoleTestsServer";
			properties["port"] = port;
			BinaryServerFormatterSinkProvider sink = new BinaryServerFormatterSinkProvider();
			sink.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, sink), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Broker), CompanyBrand.ServerProcessName + ".Broker",
				WellKnownObjectMode.Singleton);
			return port;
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

		/// <summary>
		/// The captions of every instrument's maintenance counters; with <paramref name="shownWhole"/>, those the
		/// Counters page shows whole (their caption inside the counter and every panel around it).
		/// </summary>
		public string[] CounterCaptions(bool shownWhole)
		{
			ICounterControl[] counters = parentForm.InstrumentFormList.Values.Cast<IFormManager>()
				.Where(m => m.CounterControls != null).SelectMany(m => m.CounterControls).ToArray();
			Form page = parentForm.MdiChildren.OfType<CountersForm>().Single();
			return counters.Where(c => !shownWhole || (c.CounterControl.FindForm() == page &&
				ShownWhole(c.CounterControl.Controls.OfType<ConsoleLabel>().Single(l => l.Text == c.Caption), page)))
				.Select(c => c.Caption).ToArray();
		}

		static bool ShownWhole(Control control, Control page)
		{
			Rectangle whole = control.RectangleToScreen(control.ClientRectangle), shown = whole;
			for (Control c = control.Parent; c != page; c = c.Parent)
				shown.Intersect(c.RectangleToScreen(c.ClientRectangle));
			return control.Visible && shown == whole;
		}

		/// <summary>
		/// Pauses or resumes the Plots page's plot as its context menu does; the texts of the page's tool buttons
		/// whose image changed with it.
		/// </summary>
		public string[] PlotToolButtonsChangedBy(bool enableUpdates)
		{
			Form page = parentForm.MdiChildren.OfType<PlotsForm>().Single();
			ToolStripItem[] buttons = page.Controls.OfType<ConsoleToolBar>().Single().Items.Cast<ToolStripItem>().ToArray();
			Image[] before = buttons.Select(b => b.Image).ToArray();
			page.Controls.OfType<StatusPlot>().Single().EnableUpdates = enableUpdates;
			return buttons.Where((b, i) => b.Image != before[i]).Select(b => b.Text).ToArray();
		}

		/// <summary>
		/// Joins a hidden page to the window as a plug-in's background loading does; whether the page shown is active
		/// afterwards (pages poll their status only while active).
		/// </summary>
		public bool ShownPageActiveAfterAHiddenPageJoins()
		{
			Form shown = parentForm.ActiveMdiChild;
			shown.Activate();
			bool active = true;
			shown.Activated += delegate { active = true; };
			shown.Deactivate += delegate { active = false; };
			using (Form hidden = new Form())
			{
				hidden.MdiParent = parentForm;
				Application.DoEvents();
				return active && parentForm.ActiveMdiChild == shown;
			}
		}

		/// <summary>
		/// Chooses a page, another, then the first again in the navigator; whether the first page is activated again
		/// and the other deactivated (pages poll their status only while active).
		/// </summary>
		public bool PageChosenAgainIsActivated(int page, int other)
		{
			Choose(page);
			Form first = parentForm.ActiveMdiChild;
			Choose(other);
			Form second = parentForm.ActiveMdiChild;
			bool activated = false, deactivated = false;
			first.Activated += delegate { activated = true; };
			second.Deactivate += delegate { deactivated = true; };
			Choose(page);
			return activated && deactivated;
		}

		public bool ChooseSystem()
		{
			parentForm.ShowSystem(this, EventArgs.Empty);
			return parentForm.NavigatorTree.SelectedNode == parentForm.NavigatorTree.Nodes[0];
		}

		public void Close()
		{
			// A start that threw before the form was made leaves nothing to close (and its exception stands).
			if (parentForm == null)
				return;
			parentForm.Close();
			parentForm.Dispose();
		}
	}
}
