using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// The console of an automation system (ConsoleProcess, in a domain of its own) and what its user does on the
	/// Automation pages: menu commands of the AMT screen, the dialogs they open (answered by a timer as a user
	/// would), the journal page and its filter.
	/// </summary>
	public class AMTConsole : ConsoleProcess
	{
		public static AMTConsole CreateAMT(out AppDomain domain)
		{
			domain = AppDomain.CreateDomain("AcquityConsole", null, AppDomain.CurrentDomain.SetupInformation);
			return (AMTConsole)domain.CreateInstanceAndUnwrap(typeof(AMTConsole).Assembly.FullName, typeof(AMTConsole).FullName);
		}

		/// <summary>
		/// Starts the console's log as its Main does, under a name of its own: a control panel's later start of
		/// the log then finds it started and leaves the test host's log of that name in place.
		/// </summary>
		public void StartLog(string name)
		{
			TraceLog.Initialize(name, true);
		}

		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static object Call(object owner, string name, params object[] args)
		{
			return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
		}

		static AMTForm Screen
		{
			get { return Globals.theParentForm.MdiChildren.OfType<AMTForm>().First(); }
		}

		static IAutomationServer Server
		{
			get { return ((IRemoteAutomation)Globals.Remote).AutomationServer; }
		}

		/// <summary>The command at this menu path (texts as shown) of the screen's menu bar, updated as when its menu opens.</summary>
		static MenuCommand Command(Form form, params string[] path)
		{
			MenuCommandCollection commands = Field<MenuControl>(form, "topMenu").MenuCommands;
			MenuCommand command = null;
			foreach (string text in path)
			{
				command = commands.Cast<MenuCommand>().First(c => c.Text == text);
				commands = command.MenuCommands;
			}
			typeof(MenuCommand).GetMethod("OnUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(command, new object[] { EventArgs.Empty });
			return command;
		}

		/// <summary>Chooses the command at this menu path; one its menu shows disabled can't be chosen.</summary>
		static void Click(Form form, params string[] path)
		{
			MenuCommand command = Command(form, path);
			if (!command.Enabled)
				throw new InvalidOperationException(string.Join(" > ", path) + " is disabled");
			typeof(MenuCommand).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(command, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		/// <summary>Maintain > Admin: the administrator's commands are offered (true) or not.</summary>
		public bool Admin()
		{
			Click(Screen, "Maintain", "Admin");
			return Command(Screen, "Maintain", "Admin").Checked;
		}

		/// <summary>When a dialog of type T shows, answer runs on it (as the user's input) on the UI thread.</summary>
		static void WhenShown<T>(Action<T> answer) where T : Form
		{
			Timer timer = new Timer();
			int ticks = 0;
			timer.Interval = 100;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null && ++ticks < 100)
					return;
				timer.Stop();
				timer.Dispose();
				if (dialog != null)
					answer(dialog);
			};
			timer.Start();
		}

		static void PressOK(Form dialog)
		{
			dialog.ValidateChildren();
			Button ok = Field<Button>(dialog, "okButton");
			if (ok.DialogResult == DialogResult.OK)
				ok.PerformClick();
		}

		/// <summary>Gives the system's automation server a pump's solvent lines (AMTTestPump) as its players list.</summary>
		public void AddPump()
		{
			object server = Server;
			server.GetType().GetMethod("AddPlayer").Invoke(server, new object[] { new AMTTestPump() });
			server.GetType().GetMethod("ClosePlayerList").Invoke(server, null);
		}

		/// <summary>
		/// Configure > Solvents > Assign Solvents: the user picks the first solvent of the library for the first
		/// line and presses OK; the stored solvent of that line (setting "ACQ-BSM_A1") and of every line.
		/// </summary>
		public string ConfigureSolvents()
		{
			AutomationSettings.StoreSystemSetting("Solvents", "ACQ-BSM_A1", "");
			WhenShown<SolventConfig>(d => { d.SetSolventChoice(0, FirstSolvent()); Field<Button>(d, "okButton").PerformClick(); });
			Click(Screen, "Configure", "Solvents...", "Assign solvents");
			return AutomationSettings.LoadSystemSetting("Solvents", "ACQ-BSM_A1") + "|" + FirstSolvent();
		}

		static string FirstSolvent()
		{
			SolventCatalog catalog = new SolventCatalog();
			catalog.Load(false);
			foreach (SolventType solvent in catalog)
				if (!string.IsNullOrEmpty(solvent.ID))
					return solvent.ID;
			return null;
		}

		/// <summary>The diagram the process view shows for this view and running state: name | running node | comment | timer.</summary>
		public string ProcessView(string view, string state)
		{
			AMTForm form = Screen;
			Click(form, "Configure", "Process");
			Type viewType = typeof(AMTForm).GetNestedType("ProcessView", BindingFlags.NonPublic);
			Call(form, "SelectProcess", Enum.Parse(viewType, view));
			form.GetType().GetMethod("SetProcessState", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
				.Invoke(form, new object[] { state });
			GraphDoc doc = (GraphDoc)Field<Northwoods.Go.GoView>(form, "goView1").Document;
			return string.Join("|", doc.Location, doc.ActiveNode, doc.Comment, doc.GetTimer(state + "Time").IsRunning.ToString());
		}

		/// <summary>
		/// Chooses Enable Automation; the server's Enabled and Licensed, the stored setting and which of the menu's
		/// Enable/Disable items is then checked.
		/// </summary>
		public string EnableAutomation()
		{
			Click(Screen, "Configure", "Enable Automation");
			return string.Join("|", Server.Enabled, Server.Licensed, AutomationSettings.LoadSystemSetting(null, "Enable"),
				Command(Screen, "Configure", "Enable Automation").Checked, Command(Screen, "Configure", "Disable Automation").Checked);
		}

		/// <summary>Configure > Equilibration: the user enters a time and presses OK; the stored time.</summary>
		public string ConfigureEquilibration(float minutes)
		{
			WhenShown<EquilConfig>(d => { d.ByVolume = false; d.Time = minutes; PressOK(d); });
			Click(Screen, "Configure", "Equilibration...");
			return AutomationSettings.LoadSystemSetting("Equilibration", "EquilTime");
		}

		/// <summary>
		/// Configure > Equilibration by volume: the user types a count of system volumes out of range, then a count of
		/// column volumes in range, and presses OK (Cancel when OK leaves the dialog open); the stored count of system volumes.
		/// </summary>
		public string ConfigureEquilibrationWithAVolumeOutOfRange(int systemVolumes)
		{
			AutomationSettings.StoreSystemSetting("Equilibration", "EquilSysVolumes", systemVolumes.ToString());
			WhenShown<EquilConfig>(d =>
			{
				d.ByVolume = true;
				TypeAndLeave(Field<ConsoleTextBox2>(d, "systemVolumes"), "1000");
				TypeAndLeave(Field<ConsoleTextBox2>(d, "columnVolumes"), "5");
				Button ok = Field<Button>(d, "okButton");
				if (ok.DialogResult == DialogResult.OK)
					ok.PerformClick();
				else
					d.DialogResult = DialogResult.Cancel;
			});
			Click(Screen, "Configure", "Equilibration...");
			return AutomationSettings.LoadSystemSetting("Equilibration", "EquilSysVolumes");
		}

		/// <summary>The user types this text into the box and leaves it (its validation runs).</summary>
		static void TypeAndLeave(ConsoleTextBox2 box, string text)
		{
			box.TextBox.Text = text;
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box.TextBox, new object[] { new System.ComponentModel.CancelEventArgs() });
		}

		/// <summary>Configure > Solvent Select Valve: the user enters a flush time and presses OK; the stored time.</summary>
		public string ConfigureSolventSelectValve(float minutes)
		{
			WhenShown<SSVConfig>(d => { d.ByVolume = false; d.Time = minutes; PressOK(d); });
			Click(Screen, "Configure", "Solvent Select Valve...");
			return AutomationSettings.LoadSystemSetting("SolventSelect", "SSVTime");
		}

		/// <summary>
		/// Configure > Column Temperature: the user types a band and presses OK; the message beside the band
		/// (empty when accepted) and the stored band.
		/// </summary>
		public string ConfigureColumnTemperature(string band)
		{
			string message = null;
			WhenShown<ColTempConfig>(d =>
			{
				ConsoleTextBox2 box = Field<ConsoleTextBox2>(d, "band");
				box.TextBox.Text = band;
				d.ValidateChildren();
				message = Field<ErrorProvider>(d, "errorProvider1").GetError(box);
				if (message.Length == 0)
					PressOK(d);
				else
					d.DialogResult = DialogResult.Cancel;
			});
			Click(Screen, "Configure", "Column Temperature...");
			return message + "|" + AutomationSettings.LoadSystemSetting("TempEquilibration", "Band");
		}

		/// <summary>
		/// Adds journal entries through the server, opens the Journal page and then its filter, where the user
		/// clears the errors box; the entries the page holds before and after, whether it shows, and the journal's errors.
		/// </summary>
		public int[] JournalThroughFilter()
		{
			Server.JournalAdd("Journal_ManualWash", Journal.Group.Action);
			Server.JournalAdd("Journal_ErrorMultipleCM", Journal.Group.Error);
			Server.JournalAdd("Journal_ErrorMultipleCM", Journal.Group.Error);
			AMTLogForm page = ShowJournal();
			JournalFileCache journal = Field<JournalFileCache>(page, "journal");
			journal.Reload();
			int before = journal.Count;
			WhenShown<JournalFilter>(d => { Field<CheckBox>(d, "errorNode").Checked = false; Field<Button>(d, "okButton").PerformClick(); });
			Call(page, "filterButton_Click", null, EventArgs.Empty);
			int after = journal.Count;
			AutomationSettings.StoreSystemSetting("JournalFilters", "JournalFilter6", "true");
			System.Xml.XmlDocument file = new System.Xml.XmlDocument();
			file.Load(AMT.JournalFilePath);
			int errors = file.SelectNodes("//Entry[@group=" + (int)Journal.Group.Error + "]").Count;
			return new[] { before, after, page.Visible ? 1 : 0, errors };
		}

		/// <summary>
		/// On the journal page (refreshed) the user drags the scroll bar to the end, selects the last entry and holds Down
		/// (the key repeating) before letting go; the entry then selected and the entries the page holds.
		/// </summary>
		public int[] JournalHoldingDownAtTheEnd()
		{
			Server.JournalAdd("Journal_ManualWash", Journal.Group.Action);
			AMTLogForm page = ShowJournal();
			Call(page, "RefreshDisplay", page, EventArgs.Empty);
			JournalFileCache journal = Field<JournalFileCache>(page, "journal");
			VScrollBar bar = Field<VScrollBar>(page, "vScrollBar1");
			bar.Value = bar.Maximum;
			journal.SelectedRecord = journal.Count - 1;
			Control tree = Field<Control>(page, "consoleTreeView1");
			Call(page, "consoleTreeView1_KeyDown", tree, new KeyEventArgs(Keys.Down));
			Call(page, "consoleTreeView1_KeyDown", tree, new KeyEventArgs(Keys.Down));
			Call(page, "consoleTreeView1_KeyUp", tree, new KeyEventArgs(Keys.Down));
			return new[] { journal.SelectedRecord, journal.Count };
		}

		/// <summary>Chooses the Automation node's journal page in the navigator; the page.</summary>
		AMTLogForm ShowJournal()
		{
			TreeNode automation = NavigatorTree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Automation");
			NavigatorTree.SelectNode(automation.Nodes[0]);
			Application.DoEvents();
			return Globals.theParentForm.MdiChildren.OfType<AMTLogForm>().First(f => f.Visible);
		}

		/// <summary>
		/// Troubleshoot > Server Threads, shown in development mode (the service password's development code turns it
		/// on; off again at once, before the screen's status poll takes it up): the names listed under "Server".
		/// </summary>
		public string[] ServerThreads()
		{
			AMTFlowModule.AMTDevelopmentMode = true;
			bool shown = Command(Screen, "Troubleshoot", "Server Threads").Visible;
			AMTFlowModule.AMTDevelopmentMode = false;
			if (!shown)
				throw new InvalidOperationException("Server Threads is hidden");
			Click(Screen, "Troubleshoot", "Server Threads");
			ThreadList threads = Application.OpenForms.OfType<ThreadList>().First();
			ListView list = Field<ListView>(threads, "list");
			string[] names = list.Items.Cast<ListViewItem>().Where(i => i.Group == list.Groups["server"]).Select(i => i.SubItems[1].Text).ToArray();
			threads.Hide();
			return names;
		}

		ConsoleTreeView NavigatorTree
		{
			get { return ((ParentForm)Globals.theParentForm).NavigatorTree; }
		}
	}
}
