using System;
using System.Collections;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
	/// <summary>
	/// The system view, the console's home page (Globals.theSystemForm): the system menu and tool
	/// bar, to which every instrument's form manager adds its own commands, the system's stack of
	/// instrument images and the control panels of the system's instruments. The form managers' system GUI is updated once a second.
	/// </summary>
	public class SystemForm : ConsoleForm, ISystemForm
	{
		private MenuControl systemMenu;
		private SystemToolBar systemToolBar;
		private FlowLayoutPanel controlPanels;
		private FlowLayoutPanel systemImage;
		private Timer updateTimer;
		private System.ComponentModel.IContainer components = null;

		public SystemForm(Form parentForm)
		{
			InitializeComponent();
			MdiParent = parentForm;
			AddMenu(this);

			foreach (IFormManager formManager in FormManagers)
			{
				try
				{
					// A control panel, the system page's or one its forms make, connects with the console's arguments,
					// which the manager needs first.
					IConsoleArguments consoleArguments = formManager as IConsoleArguments;
					if (consoleArguments != null)
						consoleArguments.ConsoleArguments = Globals.ConsoleArgs;
					formManager.SetSystemToolBar(systemToolBar);
					formManager.SetSystemMenu(systemMenu);
					// The manager's forms (IFormManager's order: after Initialize, which loading the managers did): its
					// system menu and tool bar entries ask them for their state.
					formManager.LoadForms();
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "SystemForm " + formManager.InstrumentId);
				}
			}
			UpdateSystemImage();
			updateTimer.Start();
		}

		/// <summary>
		/// The system menu: Control (start up, shut down, log entry), Options (preferences, leak sensors),
		/// Troubleshoot (the service items) and Help, as CommonForms provides them.
		/// </summary>
		public override MenuControl AddMenu(Form f)
		{
			systemMenu = Globals.CreateMenu();

			MenuCommand control = new MenuCommand(Resources.GetString("Menu_Control"));
			control.MenuCommands.AddRange(new MenuCommand[]
				{
					new MenuCommand(Resources.GetString("Menu_StartUp"), new EventHandler(OnStartUp)),
					new MenuCommand(Resources.GetString("Menu_ShutDown"), new EventHandler(OnShutDown)),
					new MenuCommand("-"),
					new MenuCommand(Resources.GetString("Menu_AddLogEntry"), new EventHandler(OnAddLogEntry))
				});
			systemMenu.MenuCommands.Add(control);

			MenuCommand options = new MenuCommand(Resources.GetString("Menu_Options"));
			options.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_Preferences"), new EventHandler(OnPreferences)));
			options.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_LeakSensors"), new EventHandler(OnLeakSensors)));
			systemMenu.MenuCommands.Add(options);

			MenuCommand troubleshoot = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
			Globals.AddServiceMenuItems(troubleshoot);
			systemMenu.MenuCommands.Add(troubleshoot);

			Globals.AddHelpMenu(systemMenu);
			f.Controls.Add(systemMenu);
			return systemMenu;
		}

		/// <summary>
		/// Shows the image and the control panel of each instrument of the system, in tree order.
		/// </summary>
		public void UpdateSystemImage()
		{
			systemImage.SuspendLayout();
			systemImage.Controls.Clear();
			foreach (IFormManager formManager in FormManagers)
			{
				try
				{
					InstrumentImage image = formManager.Image;
					if (image != null)
						systemImage.Controls.Add(image);
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "SystemForm.UpdateSystemImage image " + formManager.InstrumentId);
				}
			}
			systemImage.ResumeLayout(true);
			controlPanels.SuspendLayout();
			controlPanels.Controls.Clear();
			foreach (IFormManager formManager in FormManagers)
			{
				try
				{
					UserControl panel = formManager.ControlPanel;
					if (panel != null)
						controlPanels.Controls.Add(panel);
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "SystemForm.UpdateSystemImage " + formManager.InstrumentId);
				}
			}
			controlPanels.ResumeLayout(true);
		}

		private static IEnumerable FormManagers
		{
			get
			{
				SortedList formList = Globals.InstrumentFormList;
				ArrayList managers = new ArrayList();
				for (int i = 0; i < formList.Count; i++)
				{
					if (formList.GetByIndex(i) is IFormManager)
						managers.Add(formList.GetByIndex(i));
				}
				return managers;
			}
		}

		#region Handlers

		private void OnStartUp(object sender, EventArgs e)
		{
			SysStartupForm.RunStartup();
		}

		private void OnShutDown(object sender, EventArgs e)
		{
			SysShutdownForm.RunShutdown(true);
		}

		private void OnAddLogEntry(object sender, EventArgs e)
		{
			using (AddLogEntry addLogEntry = new AddLogEntry())
				addLogEntry.ShowDialog();
		}

		private void OnPreferences(object sender, EventArgs e)
		{
			using (PreferencesForm preferences = new PreferencesForm())
				preferences.ShowDialog();
		}

		private void OnLeakSensors(object sender, EventArgs e)
		{
			// Not disposed: its sensor controls belong to the instruments' form managers, which
			// hand the same controls to the next dialog.
			new LeakDetectorForm(Globals.theParentForm).ShowDialog();
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			foreach (IFormManager formManager in FormManagers)
			{
				try
				{
					formManager.UpdateSystemGui();
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "SystemForm.UpdateSystemGui " + formManager.InstrumentId);
				}
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.systemToolBar = new SystemToolBar();
			this.controlPanels = new FlowLayoutPanel();
			this.systemImage = new FlowLayoutPanel();
			this.updateTimer = new Timer(this.components);
			this.SuspendLayout();
			//
			// systemToolBar
			//
			this.systemToolBar.Dock = DockStyle.Top;
			this.systemToolBar.Name = "systemToolBar";
			//
			// controlPanels
			//
			this.controlPanels.AutoScroll = true;
			this.controlPanels.Dock = DockStyle.Fill;
			this.controlPanels.FlowDirection = FlowDirection.TopDown;
			this.controlPanels.Name = "controlPanels";
			//
			// systemImage
			//
			this.systemImage.AutoScroll = true;
			this.systemImage.AutoSize = true;
			this.systemImage.Dock = DockStyle.Left;
			this.systemImage.FlowDirection = FlowDirection.TopDown;
			this.systemImage.Name = "systemImage";
			//
			// updateTimer
			//
			this.updateTimer.Interval = 1000;
			this.updateTimer.Tick += new EventHandler(this.updateTimer_Tick);
			//
			// SystemForm
			//
			this.ControlBox = false;
			this.Controls.Add(this.controlPanels);
			this.Controls.Add(this.systemImage);
			this.Controls.Add(this.systemToolBar);
			this.Dock = DockStyle.Fill;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SystemForm";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
