using System;
using System.Reflection;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// An example host of the control-panel containers: for each instrument its arguments name (the console's
	/// arguments: System=, Machine=, n=type#serial) it creates that type's container, connects it with the
	/// arguments (which creates the system and, on this machine, starts the server), hands it the instrument's
	/// id and shows it.
	/// </summary>
	public class ContainerHost
	{
		// Instrument type, container assembly and class.
		private static readonly string[,] containers = {
			{ "W2489", "ElveZa.W2489ControlPanelContainer", "ElveZa.TUVControlPanelContainer" },
			{ "ACQ-PDA", "ElveZa.PDAControlPanelContainer", "ElveZa.PDAControlPanelContainer" },
			{ "ACQ-TUV", "ElveZa.TUVControlPanelContainer", "ElveZa.TUVControlPanelContainer" } };

		[STAThread]
		static void Main(string[] args)
		{
			TraceLog.Initialize("ElveZa.ContainerHostLog.txt", true);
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

			if (parameters.Instruments != null)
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
					if ((bool)t.InvokeMember("ConnectToServer", BindingFlags.InvokeMethod, null, container, new object[] { consoleArgs }))
					{
						t.InvokeMember("SetConfig", BindingFlags.InvokeMethod, null, container, new object[] { id });
						return container;
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "ContainerHost " + id);
				}
				Label label = new Label();
				label.AutoSize = true;
				label.Text = id + ": the container did not connect";
				return label;
			}
			return null;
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
