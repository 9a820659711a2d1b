extern alias TUV;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using INSTRUMENTIFCLib;
using ElveZa.Remote;

namespace ElveZa.SamplesTests
{
	/// <summary>
	/// A console as its own process has it, in an application domain of its own: the server's Broker published
	/// over TCP, the console's main window connected to it, and the Samples plug-in's pages made as its form
	/// managers make them (new SamplesForm / EditorForm with the main window as MDI parent). The pages are worked
	/// through their menus, tool bars and grid as a user works them.
	/// </summary>
	public class SamplesConsole : MarshalByRefObject
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		ParentForm parentForm;
		Form page;
		readonly List<string> printed = new List<string>();

		public static SamplesConsole Create(out AppDomain domain)
		{
			domain = AppDomain.CreateDomain("SamplesConsole", null, AppDomain.CurrentDomain.SetupInformation);
			return (SamplesConsole)domain.CreateInstanceAndUnwrap(typeof(SamplesConsole).Assembly.FullName, typeof(SamplesConsole).FullName);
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
			properties["name"] = "SamplesTestsServer";
			properties["port"] = port;
			BinaryServerFormatterSinkProvider sink = new BinaryServerFormatterSinkProvider();
			sink.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, sink), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Broker), CompanyBrand.ServerProcessName + ".Broker",
				WellKnownObjectMode.Singleton);
			// The TUV driver's resources, initialized as the server does when it loads a driver assembly.
			foreach (Type t in Assembly.Load("ElveZa.RemoteTUV").GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });

			parentForm = new ParentForm();
			bool connected = parentForm.Connect(AcquityConsole.ConsoleArgs(args));
			parentForm.Show();
			Application.DoEvents();
			return connected;
		}

		public void Close()
		{
			if (page != null)
				page.Dispose();
			parentForm.Close();
			parentForm.Dispose();
		}

		/// <summary>The type names of the form managers the console loaded, by instrument id.</summary>
		public string[] FormManagers()
		{
			List<string> names = new List<string>();
			for (int i = 0; i < Globals.InstrumentFormList.Count; i++)
			{
				IFormManager manager = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
				names.Add(manager.InstrumentId + "=" + manager.GetType().FullName);
			}
			return names.ToArray();
		}

		public string[] Navigator()
		{
			TreeNode system = parentForm.NavigatorTree.Nodes[0];
			return new string[] { system.Text }.Concat(system.Nodes.Cast<TreeNode>().Select(n => n.Text)).ToArray();
		}

		public string Caption { get { return parentForm.Text; } }

		/// <summary>The sample list page, as SamplesFormManager.LoadForms makes it.</summary>
		public void OpenSamplesPage()
		{
			Show(new SamplesForm(parentForm));
		}

		/// <summary>A sample list page made (not shown) as SamplesFormManager.LoadForms makes it; the texts of the message boxes shown meanwhile, each closed.</summary>
		public string[] MakeSamplesPageClosingMessages()
		{
			List<string> shown = new List<string>();
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
			answer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				{
					FieldInfo text = open.GetType().GetField("msgbox_text", Any);
					if (text != null) { shown.Add((string)text.GetValue(open)); open.Close(); }
				}
			};
			answer.Start();
			try { new SamplesForm(parentForm).Dispose(); }
			finally { answer.Stop(); }
			return shown.ToArray();
		}

		/// <summary>The method editor page, as EditorFormManager.LoadForms makes it.</summary>
		public void OpenMethodPage()
		{
			Show(new EditorForm(parentForm));
		}

		void Show(Form form)
		{
			if (page != null)
				page.Dispose();
			page = form;
			page.MdiParent = parentForm;
			page.Dock = DockStyle.Fill;
			page.Show();
			page.BringToFront();
			page.Activate();
			Pump(() => false, 300);
		}

		/// <summary>Opens a file as the File menu's recent-files entries do (IMRUClient.OpenMRUFile).</summary>
		public void OpenFile(string file)
		{
			((IMRUClient)page).OpenMRUFile(file);
			Pump(() => false, 100);
		}

		/// <summary>Chooses a menu item of the page: the top menu's item, then the item of its drop-down.</summary>
		public void Choose(string menu, string item)
		{
			ToolStripMenuItem top = MenuItem(menu);
			top.ShowDropDown();
			ToolStripItem chosen = top.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item);
			chosen.PerformClick();
			top.HideDropDown();
			Pump(() => false, 200);
		}

		/// <summary>The texts of a top menu's drop-down items, as it shows them when opened.</summary>
		public string[] MenuItems(string menu)
		{
			ToolStripMenuItem top = MenuItem(menu);
			top.ShowDropDown();
			string[] items = top.DropDownItems.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Text).ToArray();
			top.HideDropDown();
			return items;
		}

		ToolStripMenuItem MenuItem(string text)
		{
			MenuStrip menu = page.Controls.OfType<MenuStrip>().First();
			return menu.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().First(i => i.Text == text);
		}

		ToolStripItem ToolButton(string text)
		{
			return page.Controls.OfType<ConsoleToolBar>().First().Items.Cast<ToolStripItem>().First(i => i.Text == text);
		}

		public bool ToolButtonEnabled(string text)
		{
			return ToolButton(text).Enabled;
		}

		/// <summary>Clicks a tool-bar button (an enabled one that no other control of the page covers: a user cannot
		/// click a disabled or hidden button).</summary>
		public bool Click(string toolButton)
		{
			ToolStripItem button = ToolButton(toolButton);
			Control bar = button.Owner;
			Point centre = page.PointToClient(bar.PointToScreen(new Point(button.Bounds.X + button.Width / 2, button.Bounds.Y + button.Height / 2)));
			if (!button.Enabled || page.GetChildAtPoint(centre) != bar)
				return false;
			button.PerformClick();
			Pump(() => false, 100);
			return true;
		}

		DataGridView Grid
		{
			get { return (DataGridView)page.GetType().GetField("dataGridView1", Any).GetValue(page); }
		}

		/// <summary>The grid's shown text of a cell.</summary>
		public string Cell(int column, int row)
		{
			return Convert.ToString(Grid[column, row].FormattedValue);
		}

		public string CellError(int column, int row)
		{
			return Grid[column, row].ErrorText;
		}

		/// <summary>Right-clicks the header of a selected row, as a user does, and chooses an item of the row menu it opens.</summary>
		public void ChooseRowMenu(int row, string item)
		{
			DataGridView grid = Grid;
			grid.Rows[row].Selected = true;
			Crownwood.DotNetMagic.Menus.PopupMenu menu = (Crownwood.DotNetMagic.Menus.PopupMenu)page.GetType().GetField("rowHeaderPopupMenu", Any).GetValue(page);
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					ContextMenuStrip strip = (ContextMenuStrip)menu.GetType().GetField("strip", Any).GetValue(menu);
					if (strip == null || !strip.Visible)
						return;
					timer.Stop();
					strip.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
					menu.Dismiss();
				};
				timer.Start();
				Rectangle header = grid.GetCellDisplayRectangle(-1, row, false);
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0);
				foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
					grid.GetType().GetMethod(raise, Any).Invoke(grid, new object[] { click });
			}
			Pump(() => false, 100);
		}

		/// <summary>Sorts the grid by a column, as a second click on its header does (descending).</summary>
		public void SortDescending(int column)
		{
			Grid.Sort(Grid.Columns[column], System.ComponentModel.ListSortDirection.Descending);
			Pump(() => false, 50);
		}

		/// <summary>Types a value into a cell and leaves the cell, as a user does.</summary>
		public void Type(int column, int row, string text)
		{
			Type(Grid, column, row, text);
		}

		/// <summary>Types a value into a cell of the grid and leaves the cell, as a user does.</summary>
		public static void Type(DataGridView grid, int column, int row, string text)
		{
			grid.CurrentCell = grid[column, row];
			grid.BeginEdit(true);
			Control editor = grid.EditingControl;
			editor.Text = text;
			((IDataGridViewEditingControl)editor).EditingControlValueChanged = true;
			grid.NotifyCurrentCellDirty(true);
			Pump(() => false, 50);
			grid.CurrentCell = grid[column == 0 ? 1 : 0, row];
			Pump(() => false, 50);
		}

		/// <summary>The method held by the editor page's control.</summary>
		public string EditorMethod
		{
			get { return Editor.Method; }
		}

		/// <summary>Types into the editor page's control: the method's text becomes the text given.</summary>
		public void EditMethod(string method)
		{
			Editor.Controls.OfType<TextBox>().First().Text = method;
			Pump(() => false, 50);
		}

		AxInstrumentEditorControlEDITMGR1Lib.AxInstrumentEditorControlEditMgr1 Editor
		{
			get { return page.Controls.OfType<AxInstrumentEditorControlEDITMGR1Lib.AxInstrumentEditorControlEditMgr1>().First(); }
		}

		/// <summary>Pumps the console's messages until the caption shows the text (up to the time given).</summary>
		public bool WaitForCaption(string caption, int milliseconds)
		{
			return Pump(() => parentForm.Text == caption, milliseconds);
		}

		public bool WaitForToolButton(string text, bool enabled, int milliseconds)
		{
			return Pump(() => ToolButton(text).Enabled == enabled, milliseconds);
		}

		/// <summary>The page's sample list status line.</summary>
		public string Status
		{
			get { return ((Control)page.GetType().GetField("sampleListStatus", Any).GetValue(page)).Text; }
		}

		public bool WaitForStatus(string status, int milliseconds)
		{
			return Pump(() => Status == status, milliseconds);
		}

		/// <summary>The sample set state the server's instrument system reports.</summary>
		public string SampleSetState
		{
			get { return ((IInternalInstrumentSystem)Globals.s_IRemote.RemoteSystem.GetInstrumentSystem()).CurrentSampleSetState.ToString(); }
		}

		public bool WaitForSampleSetState(string state, int milliseconds)
		{
			return Pump(() => SampleSetState == state, milliseconds);
		}

		/// <summary>The root element of the instrument's method section (its editor manager's).</summary>
		public string MethodRoot(string instrument)
		{
			return ((IEditorManager)Globals.s_IRemote.GetRemoteInterface(instrument)).RootXmlElement;
		}

		/// <summary>The method the instrument's device holds (its last set-up method).</summary>
		public string DeviceMethod(string instrument)
		{
			string method;
			((IInstrumentInterfaces)Globals.s_IRemote.GetRemoteInterface(instrument)).InstrumentInterface.RetrieveMethod(out method);
			return method;
		}

		public bool WaitForDeviceMethod(string instrument, string method, int milliseconds)
		{
			return Pump(() => DeviceMethod(instrument) == method, milliseconds);
		}

		/// <summary>Pumps the console's messages until the TUV's status shows the wavelength on channel A.</summary>
		public bool WaitForWavelength(string instrument, string wavelength, int milliseconds)
		{
			TUV::ElveZa.Remote.IRemoteTUV tuv = (TUV::ElveZa.Remote.IRemoteTUV)Globals.s_IRemote.GetRemoteInterface(instrument);
			XmlDocument status = new XmlDocument();
			return Pump(() => { status.LoadXml(tuv.TuvStatusXml); return status.SelectSingleNode("//ChannelA/Wavelength").InnerText == wavelength; }, milliseconds);
		}

		/// <summary>
		/// Chooses a print command; the print dialog it opens is answered with Cancel, after the text its document
		/// would print was read.
		/// </summary>
		public string[] Print(string menu, string item)
		{
			printed.Clear();
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
			answer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				{
					FieldInfo owner = open.GetType().GetField("owner", Any);
					PrintDialog dialog = owner == null ? null : owner.GetValue(open) as PrintDialog;
					if (dialog == null)
						continue;
					answer.Stop();
					ArrayList blocks = (ArrayList)typeof(AcquityPrintDocument).GetField("_printBlocks", Any).GetValue(dialog.Document);
					foreach (object block in blocks)
						printed.Add((string)block.GetType().GetField("_text", Any).GetValue(block));
					open.DialogResult = DialogResult.Cancel;
				}
			};
			answer.Start();
			Choose(menu, item);
			answer.Stop();
			return printed.ToArray();
		}

		static bool Pump(Func<bool> done, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			do
			{
				Application.DoEvents();
				if (done())
					return true;
				Thread.Sleep(20);
			}
			while (DateTime.Now < end);
			return done();
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
