using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// An example host of the control-panel containers: for each instrument its arguments name (the console's
	/// arguments: System=, Machine=, n=type#serial) it creates that type's container, connects it with the
	/// arguments (which creates the system and, on this machine, starts the server), hands it the instrument's
	/// id and shows it. With a Layout= argument (Tab, Horizontal, Vertical, MassLynx) it shows instead one
	/// SystemControlPanel in that layout, given the options XML built from its arguments.
	/// </summary>
	public class ContainerHost
	{
		// Instrument type, container assembly and class.
		private static readonly string[,] containers = {
			{ "W2489", "ElveZa.W2489ControlPanelContainer", "ElveZa.TUVControlPanelContainer" },
			{ "ACQ-PDA", "ElveZa.PDAControlPanelContainer", "ElveZa.PDAControlPanelContainer" },
			{ "ACQ-TUV", "ElveZa.TUVControlPanelContainer", "ElveZa.TUVControlPanelContainer" },
			{ "ACQ-ISM", "MisaFen.ConsoleISM", "MisaFen.CoreISMControlPanelContainer" },
			{ "ACQ-TQD", "ElveZa.MSDetector", "ElveZa.MSControlPanel" },
			{ "ACQ-QDA", "ElveZa.MSDetector", "ElveZa.MSControlPanel" } };

		[STAThread]
		static void Main(string[] args)
		{
			TraceLog.Initialize("ElveZa.ContainerHostLog.txt", true);
			// Layout= is the host's own argument, taken out before the console's arguments are read.
			string layout = null;
			ArrayList consoleArgList = new ArrayList();
			foreach (string arg in args)
			{
				if (arg.StartsWith("Layout=", true, CultureInfo.InvariantCulture))
					layout = arg.Substring(7);
				else
					consoleArgList.Add(arg);
			}
			args = (string[])consoleArgList.ToArray(typeof(string));
			AcquityCommandLineParameters parameters = new AcquityCommandLineParameters();
			AcquityCommandLineParser.ParseCommandLine(args, ref parameters);
			string consoleArgs = AcquityConsoleArgs(args);

			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "Control panel containers";
			FlowLayoutPanel panels = new FlowLayoutPanel();
			panels.Dock = DockStyle.Fill;
			panels.AutoScroll = true;
			form.Controls.Add(panels);
			form.Size = new System.Drawing.Size(1000, 700);

			if (layout != null)
				panels.Controls.Add(CreateSystemControlPanel(layout, parameters));
			else if (parameters.Instruments != null)
			{
				foreach (string id in parameters.Instruments)
				{
					Control container = CreateContainer(id, consoleArgs);
					if (container != null)
						panels.Controls.Add(container);
				}
			}
			Application.Run(form);
		}

		/// <summary>
		/// The container for the instrument id's type, connected and set to the instrument; a label saying
		/// so when it does not connect; null for a type no container serves.
		/// </summary>
		private static Control CreateContainer(string id, string consoleArgs)
		{
			string type = id.Split('#')[0];
			for (int i = 0; i < containers.GetLength(0); i++)
			{
				if (containers[i, 0] != type)
					continue;
				try
				{
					UserControl container = (UserControl)Assembly.Load(containers[i, 1]).CreateInstance(containers[i, 2]);
					Type t = container.GetType();
					// The ISM's container takes the arguments, then connects and shows the panel of the id.
					if (t.GetMethod("ShowBRADEREL") != null)
					{
						t.InvokeMember("SetConsoleArgs", BindingFlags.InvokeMethod, null, container, new object[] { consoleArgs });
						t.InvokeMember("ShowBRADEREL", BindingFlags.InvokeMethod, null, container, new object[] { id });
						// As an OBJECT tag's size would, the host fits the container to the panel it shows.
						container.AutoSize = true;
						return container;
					}
					if ((bool)t.InvokeMember("ConnectToServer", BindingFlags.InvokeMethod, null, container, new object[] { consoleArgs }))
					{
						// The MS control panel has no SetConfig: it finds its detector by itself.
						if (t.GetMethod("SetConfig") != null)
							t.InvokeMember("SetConfig", BindingFlags.InvokeMethod, null, container, new object[] { id });
						return container;
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex.InnerException ?? ex, "ContainerHost " + id);
				}
				Label label = new Label();
				label.AutoSize = true;
				label.Text = id + ": the container did not connect";
				return label;
			}
			return null;
		}

		/// <summary>
		/// One SystemControlPanel in the layout named (Tab, Horizontal or Vertical, given the options XML that
		/// OptionsToCommandLine reads; MassLynx, the instruments of the network scan).
		/// </summary>
		private static Control CreateSystemControlPanel(string layout, AcquityCommandLineParameters parameters)
		{
			XmlDocument options = new XmlDocument();
			XmlElement root = (XmlElement)options.AppendChild(options.CreateElement("Options"));
			root.AppendChild(options.CreateElement("MachineName")).InnerText = parameters.Machine;
			root.AppendChild(options.CreateElement("SystemName")).InnerText = parameters.System;
			XmlNode instruments = root.AppendChild(options.CreateElement("Instruments"));
			foreach (string id in parameters.Instruments)
				instruments.AppendChild(options.CreateElement("Instrument")).InnerText = id;

			UserControl panel = (UserControl)Assembly.Load("ElveZa.SystemControlPanel").CreateInstance("ElveZa.SystemControlPanel");
			object[] modeArgs = layout == "MassLynx" ? new object[0] : new object[] { options.OuterXml };
			panel.GetType().InvokeMember(layout + "Mode", BindingFlags.InvokeMethod, null, panel, modeArgs);
			return panel;
		}

		/// <summary>
		/// The command line again as one string, as Connection.ConsoleArgList splits it.
		/// </summary>
		private static string AcquityConsoleArgs(string[] args)
		{
			string[] quoted = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
				quoted[i] = args[i].IndexOf(' ') >= 0 ? "\"" + args[i] + "\"" : args[i];
			return String.Join(" ", quoted);
		}
	}
}
