// Stand-in for the compact device's host program, which the project does not hold (outside code): it does the host's part for the
// compact clients (019 CM, 052 PDA, 053 TUV) so that their pages can be shown and used on this machine.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// Arguments: the client assemblies (e.g. ElveZa.CMControl ElveZa.PDAControl ElveZa.TUVControl), optionally
	/// Address=host:port and System=name (else App.config's ServiceAddress and SystemName).
	/// </summary>
	public static class CompactHost
	{
		[STAThread]
		public static void Main(string[] args)
		{
			string address = ConfigurationManager.AppSettings["ServiceAddress"];
			string system = ConfigurationManager.AppSettings["SystemName"];
			List<string> clients = new List<string>();
			foreach (string arg in args)
			{
				if (arg.StartsWith("Address=", StringComparison.OrdinalIgnoreCase))
					address = arg.Substring(8);
				else if (arg.StartsWith("System=", StringComparison.OrdinalIgnoreCase))
					system = arg.Substring(7);
				else
					clients.Add(arg);
			}
			Application.EnableVisualStyles();
			Application.Run(new CompactHostForm(LoadInterfaces(clients, address, system)));
		}

		/// <summary>
		/// Builds each client's instrument interface (its XInterface: the interface class nothing derives from),
		/// ordered by status priority.
		/// </summary>
		public static List<InstrumentPageInterface> LoadInterfaces(IEnumerable<string> clients, string address, string system)
		{
			InstrumentPageInterface.TheSystemName = system;
			List<InstrumentPageInterface> interfaces = new List<InstrumentPageInterface>();
			foreach (string client in clients)
			{
				Assembly assembly = Assembly.Load(client);
				List<Type> types = new List<Type>(assembly.GetTypes());
				foreach (Type type in types)
					if (typeof(InstrumentPageInterface).IsAssignableFrom(type) && !type.IsAbstract
						&& !types.Exists(t => t.BaseType == type))
						interfaces.Add((InstrumentPageInterface)Activator.CreateInstance(type, address));
			}
			interfaces.Sort((a, b) => b.StatusPriority.CompareTo(a.StatusPriority));
			return interfaces;
		}
	}

	/// <summary>
	/// The device's screen: a menu with each instrument's main item and its commands, the page of the chosen
	/// instrument below it, and the menu displays (acknowledge panels) at the bottom.
	/// </summary>
	public class CompactHostForm : Form
	{
		readonly MenuStrip menu = new MenuStrip();
		readonly Panel pageArea = new Panel();
		readonly Dictionary<ToolStripMenuItem, BaseMenuItem> items = new Dictionary<ToolStripMenuItem, BaseMenuItem>();
		readonly List<InstrumentPageInterface> interfaces;

		public CompactHostForm(List<InstrumentPageInterface> interfaces)
		{
			this.interfaces = interfaces;
			Text = InstrumentPageInterface.TheSystemName;
			ClientSize = new Size(320, 240);
			pageArea.Dock = DockStyle.Fill;
			Controls.Add(pageArea);
			Controls.Add(menu);
			MainMenuStrip = menu;
			foreach (InstrumentPageInterface instrument in interfaces)
				AddInstrument(instrument);
			if (interfaces.Count > 0)
				ShowPage(interfaces[0]);
		}

		public MenuStrip Menu
		{
			get { return menu; }
		}

		public Control CurrentPage
		{
			get { return pageArea.Controls.Count > 0 ? pageArea.Controls[0] : null; }
		}

		void AddInstrument(InstrumentPageInterface instrument)
		{
			BaseMenuItem main = instrument.MainMenuItem;
			ToolStripMenuItem top = new ToolStripMenuItem(main.Text);
			items[top] = main;
			top.DropDownOpening += delegate
			{
				ShowPage(instrument);
				main.PerformClick();
				foreach (ToolStripItem entry in top.DropDownItems)
				{
					BaseMenuItem item = items[(ToolStripMenuItem)entry];
					entry.Text = item.Text;
					entry.Enabled = item.IsSelectable(instrument.PageControlInstance.Offline);
				}
			};
			foreach (BaseMenuItem item in main.MenuItems)
			{
				BaseMenuItem command = item;
				ToolStripMenuItem entry = new ToolStripMenuItem(item.Text);
				items[entry] = item;
				entry.Click += delegate { command.PerformSelect(); };
				top.DropDownItems.Add(entry);
				if (item.MenuDisplay != null)
				{
					item.MenuDisplay.Dock = DockStyle.Bottom;
					Controls.Add(item.MenuDisplay);
				}
			}
			menu.Items.Add(top);
		}

		void ShowPage(InstrumentPageInterface instrument)
		{
			Control page = instrument.PageControlInstance;
			if (CurrentPage == page)
				return;
			pageArea.Controls.Clear();
			page.Dock = DockStyle.Fill;
			pageArea.Controls.Add(page);
		}
	}
}
