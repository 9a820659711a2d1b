using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// The console program (CompanyBrand.ClientProcessName). Command line as AcquityCommandLineParser
	/// reads it: System=, Machine=, n=instrument id, InitialForm=, UI=, Language=, STANDALONE.
	/// </summary>
	public class AcquityConsole
	{
		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				TraceLog.Initialize(CompanyBrand.ClientProcessName + "Log.txt", true);
				Thread.GetDomain().AssemblyLoad += new AssemblyLoadEventHandler(AcquityConsole_AssemblyLoad);
				Utilities.DemandLoad();

				AcquityCommandLineParameters parameters = new AcquityCommandLineParameters();
				AcquityCommandLineParser.ParseCommandLine(args, ref parameters);

				Application.EnableVisualStyles();
				using (ParentForm parentForm = new ParentForm())
				{
					if (!parentForm.Connect(ConsoleArgs(args)))
					{
						AcquityMessageBox.Show(String.Format(Resources.GetString("ParentForm_NotConnected"), AcquitySettings.SystemName, parameters.Machine),
							Resources.GetString("ParentForm_NotConnectedCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
						return 1;
					}
					parentForm.ShowInitialForm(parameters.InitialForm);
					Application.Run(parentForm);
				}
				Globals.DisposeInstruments();
				return 0;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "AcquityConsole.Main");
				return 1;
			}
		}

		/// <summary>
		/// The command line again as one string, as Connection.ConsoleArgList splits it.
		/// </summary>
		public static string ConsoleArgs(string[] args)
		{
			string[] quoted = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
				quoted[i] = args[i].IndexOf(' ') >= 0 ? "\"" + args[i] + "\"" : args[i];
			return String.Join(" ", quoted);
		}

		/// <summary>
		/// Initializes the resources of every type marked [InitializeResources] in each of our
		/// assemblies as it loads (the console plug-ins among them).
		/// </summary>
		private static void AcquityConsole_AssemblyLoad(Object sender, AssemblyLoadEventArgs args)
		{
			Assembly asm = args.LoadedAssembly;
			if (!asm.FullName.Contains(CompanyBrand.AssemblyPrefix))
				return;

			try
			{
				foreach (Type t in asm.GetTypes())
				{
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
							null, null, new object[] { asm });
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "AcquityConsole_AssemblyLoad");
			}
		}
	}
}
