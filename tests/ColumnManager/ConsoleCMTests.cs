extern alias ConsoleCM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElveZa.ColumnManagerTests;
using ElveZa.CommonFormsTests;
using ElveZa.Remote;
using NUnit.Framework;
using CMFormManager = ConsoleCM::ElveZa.CMFormManager;
using CMControlPanel = ConsoleCM::ElveZa.CMControlPanel;
using CMSchematicForm = ConsoleCM::ElveZa.CMSchematicForm;
using ColumnManagerTopForm = ConsoleCM::ElveZa.ColumnManagerTopForm;
using ColumnManagerTopFormOriginal = ConsoleCM::ElveZa.ColumnManagerTopFormOriginal;
using TemperatureControlForm = ConsoleCM::ElveZa.TemperatureControlForm;
using CMValvePositionForm = ConsoleCM::ElveZa.CMValvePositionForm;
using CMEcordForm = ConsoleCM::ElveZa.CMEcordForm;
using CMDocumentForm = ConsoleCM::ElveZa.CMDocumentForm;
using CMConfigPreheater = ConsoleCM::ElveZa.CMConfigPreheater;
using CMModuleConfiguration = ConsoleCM::ElveZa.CMModuleConfiguration;
using CMGlobals = ConsoleCM::ElveZa.CMGlobals;

// Not under ElveZa.ColumnManagerTests: the control panel opens the console's trace log in this process, and its
// status threads keep writing to it, so this fixture runs after the core trace log test (fixtures run in name order).
namespace ElveZa.PlugInTests.ColumnManager
{
	/// <summary>
	/// The column manager's console plug-in as the console joins it: the console's main window (ParentForm) loads
	/// the plug-in named in ConsoleComponents.xml for the system's CM and fills its navigator from the plug-in's
	/// form manager; the CM's driver (over the device stand-in) is the system's instrument. Any exception a screen
	/// lets out of the message loop is caught here (it would otherwise open Mono's modal error dialog and hang
	/// the run) and fails the test.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class ConsoleCMTests
	{
		const string Components = "<AcquityComponents><InstrumentConfig><ACQ-CM><Client><Module>ElveZa.ConsoleCM</Module>" +
			"<FormManager>ElveZa.CMFormManager</FormManager><TreeOrder>3</TreeOrder><Version>0.0.0.0</Version>" +
			"<PublicKeyToken>null</PublicKeyToken></Client></ACQ-CM></InstrumentConfig></AcquityComponents>";

		string componentsFile;
		byte[] savedComponents;
		IRemote savedRemote;
		ConsoleForm savedParentForm;
		ParentForm console;
		Form systemPage;
		RemoteCMAMT cm;
		CMFormManager manager;
		readonly List<Exception> uiErrors = new List<Exception>();

		[OneTimeSetUp]
		public void LoadThePlugIn()
		{
			new RemoteCMTests().InstallIcsResources();
			Application.ThreadException += OnThreadException;
			componentsFile = AcquitySettings.AcquityComponentsFile;
			savedComponents = File.Exists(componentsFile) ? File.ReadAllBytes(componentsFile) : null;
			File.WriteAllText(componentsFile, Components);

			cm = new RemoteCMAMT(null, "ACQ-CM#C" + DateTime.Now.Ticks % 100000 + "CP");
			TestRemote system = new TestRemote();
			system.SystemXml = "<Instruments><Instrument><ID>" + cm.Name + "</ID></Instrument></Instruments>";
			system.Instruments.Add(cm);
			savedRemote = Globals.Remote;
			Globals.Remote = system;
			ForgetSystem();
			// The plug-in's resources, initialized as the console does on loading it.
			foreach (Type t in typeof(CMFormManager).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });

			savedParentForm = Globals.theParentForm;
			console = new ParentForm();
			console.PopulateNavigator();
			console.Show();
			manager = (CMFormManager)Globals.GetFormManager("ACQ-CM");
			// The system page shows the control panel, as the console's SystemForm does.
			systemPage = new Form();
			systemPage.Controls.Add(manager.ControlPanel);
			systemPage.Show();
		}

		[OneTimeTearDown]
		public void CloseTheConsole()
		{
			systemPage.Dispose();
			console.Dispose();
			Globals.theParentForm = savedParentForm;
			Application.ThreadException -= OnThreadException;
			Globals.Remote = savedRemote;
			ForgetSystem();
			if (savedComponents == null)
				File.Delete(componentsFile);
			else
				File.WriteAllBytes(componentsFile, savedComponents);
		}

		[TearDown]
		public void NoScreenFailed()
		{
			Exception[] errors = uiErrors.ToArray();
			uiErrors.Clear();
			Assert.That(errors, Is.Empty, "exceptions out of the screens' message loop");
		}

		void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			uiErrors.Add(e.Exception);
		}

		/// <summary>The console reads the system once per process; here it starts afresh as a new console would.</summary>
		static void ForgetSystem()
		{
			Globals.instrumentFormList = null;
			typeof(Globals).GetField("systemConfigXml", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
		}

		static string Text(Control owner, string field)
		{
			return FormTesting.Field<Control>(owner, field).Text;
		}

		/// <summary>
		/// Answers the next dialog of type T the screen opens (ShowDialog runs its own message loop, in which this timer
		/// ticks), as a user would; the dialog is closed with Cancel if the answer leaves it open.
		/// </summary>
		static void WhenShown<T>(Action<T> answer) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
				if (dialog == null)
					return;
				timer.Dispose();
				answer(dialog);
				if (dialog.Visible)
					dialog.DialogResult = DialogResult.Cancel;
			};
			timer.Start();
		}

		/// <summary>The message of the message box shown while the action runs (closed at once).</summary>
		static string MessageShownBy(Action action)
		{
			string message = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
				if (box == null)
					return;
				timer.Dispose();
				message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.Close();
			};
			timer.Start();
			action();
			timer.Dispose();
			return message;
		}

		static string Status(IRemoteCM cm, string element)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(cm.ColumnManagerStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>Chooses the node of the CM's navigator entry whose text is given (the entry itself for null).</summary>
		T Choose<T>(string node) where T : Form
		{
			TreeNode cmNode = console.NavigatorTree.Nodes[0].Nodes[0];
			console.NavigatorTree.SelectNode(node == null ? cmNode : cmNode.Nodes.Cast<TreeNode>().First(n => n.Text == node));
			Application.DoEvents();
			T page = console.MdiChildren.OfType<T>().FirstOrDefault(f => f.Visible);
			// The activation a window manager gives the page (Xvfb has none): the page's status updates start with it.
			if (page != null)
				typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { EventArgs.Empty });
			return page;
		}

		[Test]
		public void TheConsoleListsTheColumnManagerWithItsPages()
		{
			Assert.That(manager, Is.Not.Null, "the console loaded the plug-in named in the components file");
			TreeNode node = console.NavigatorTree.Nodes[0].Nodes[0];
			Assert.That(node.Text, Does.StartWith("Column Manager"));
			Assert.That(node.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "eCord 1", "eCord 2", "Care and Use" }));
			Assert.That(manager.Image, Is.Not.Null);
		}

		[Test]
		public void TheControlPanelShowsTheSetPointTheDeviceTakes()
		{
			CMControlPanel panel = (CMControlPanel)manager.ControlPanel;
			cm.SetTemperature("42.0");
			Assert.That(FormTesting.PumpUntil(() => Text(panel, "columnTempSet") == "42.0"), Is.True, "the panel shows the new set point");
			Assert.That(Text(panel, "caption"), Is.EqualTo("Column Manager"));
		}

		[Test]
		public void TheTopFormOpensFromTheNavigatorAndFollowsTheStatus()
		{
			Form top = Choose<ColumnManagerTopForm>(null);
			Assert.That(top, Is.Not.Null);
			// The compartment (at ambient) heats toward the new set point: the device reports it is waiting for it.
			cm.SetTemperature("80.0");
			Assert.That(FormTesting.PumpUntil(() => Text(top, "stateText") == "Waiting for column temperature"), Is.True,
				"the top form shows the state the command brought: " + Text(top, "stateText"));
			cm.SetTemperature("OFF");
		}

		[Test]
		public void ThePagesRowsStandLevelAndTheOriginalPagesPlotIsTheCMAPagesSize()
		{
			// Column n's number stands on its zone's line (columns 3+4 share zone 3, 5+6 zone 4); the original CM's
			// page plots across the page as the CM-A page does.
			Form top = Choose<ColumnManagerTopForm>(null);
			int[] zoneOfColumn = { 1, 2, 3, 0, 4, 0, 5, 6 };
			for (int n = 1; n <= 8; n++)
				if (zoneOfColumn[n - 1] != 0)
					foreach (string value in new[] { "readback", "setpoint" })
						Assert.That(FormTesting.Field<Control>(top, value + zoneOfColumn[n - 1]).Top,
							Is.EqualTo(FormTesting.Field<Control>(top, "num" + n).Top), value + zoneOfColumn[n - 1] + " beside column " + n);
			using (Form original = new ColumnManagerTopFormOriginal(cm))
				Assert.That(FormTesting.Field<Control>(original, "cmPlot").Size, Is.EqualTo(FormTesting.Field<Control>(top, "cmPlot").Size));
		}

		[Test]
		public void ThePagesSetPointComesBackOnTheControlPanel()
		{
			// The page's set point (the row of column 1, in zone 1 by the column map) goes to the device through the
			// driver's SetTempZone; the control panel shows the selected column's.
			cm.SetValvePosition(3, 1);
			Form top = Choose<ColumnManagerTopForm>(null);
			WhenShown<ParameterForm>(dialog =>
			{
				dialog.Setting = "40";
				((Button)dialog.AcceptButton).PerformClick();
			});
			ConsoleLabel setPoint = FormTesting.Field<ConsoleLabel>(top, "setpoint3");
			Assert.That(FormTesting.PumpUntil(() => !setPoint.Offline), Is.True, "the page is on line");
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(setPoint, new object[] { EventArgs.Empty });
			Assert.That(FormTesting.PumpUntil(() => Text(manager.ControlPanel, "columnTempSet") == "40.0"), Is.True,
				"the control panel shows the page's set point: " + Text(manager.ControlPanel, "columnTempSet"));
			Assert.That(FormTesting.PumpUntil(() => setPoint.Text == "40.0"), Is.True, "the page's row shows it: " + setPoint.Text);
			cm.SetTemperature("OFF");
		}
	

		[Test]
		public void InAdvancedModeThePageShowsTheLeftAndRightValvesPositions()
		{
			// Valves Configuration's Advanced mode: the page reads each valve's position from the status's valve list.
			cm.SetValvePosition(3, 2);
			cm.SetAdvancedMode(true);
			try
			{
				Form top = Choose<ColumnManagerTopForm>(null);
				Assert.That(FormTesting.PumpUntil(() => Text(top, "leftValvePosition") == "Position 2" && Text(top, "rightValvePosition") == "Position 2"),
					Is.True, "the page shows the valves' positions: " + Text(top, "leftValvePosition") + " / " + Text(top, "rightValvePosition"));
			}
			finally
			{
				cm.SetAdvancedMode(false);
				cm.SetValvePosition(3, 1);
			}
		}

		[Test]
		public void TheControlPanelsTemperatureDialogSetsTheDevice()
		{
			CMControlPanel panel = (CMControlPanel)manager.ControlPanel;
			WhenShown<ParameterForm>(dialog =>
			{
				dialog.Setting = "45.0";
				((Button)dialog.AcceptButton).PerformClick();
			});
			Assert.That(panel.ShowSetColumnTemp(), Is.True);
			Assert.That(FormTesting.PumpUntil(() => Status(cm, "ColumnTemperatureSetPoint") == "45.0"), Is.True, "the device took the set point");
		}

		[Test]
		public void TheControlPanelsColumnDialogMovesTheValve()
		{
			CMControlPanel panel = (CMControlPanel)manager.ControlPanel;
			WhenShown<CMValvePositionForm>(dialog =>
			{
				dialog.Controls.OfType<ListBox>().First().SelectedIndex = 1;
				((Button)dialog.AcceptButton).PerformClick();
			});
			panel.ShowSetColumnSelection();
			Assert.That(FormTesting.PumpUntil(() => Status(cm, "ValveCurrentPosition") == "Column 2"), Is.True, "the device moved the valve");
			Assert.That(FormTesting.PumpUntil(() => Text(panel, "columnSelectionLabel") == "Column 2"), Is.True, "the panel shows the column");
		}

		[Test]
		public void ATemperatureOutOfRangeGetsTheCodesMessage()
		{
			string message = null;
			WhenShown<TemperatureControlForm>(dialog =>
			{
				dialog.HeaterOn = true;
				dialog.SetPoint = "120";
				message = MessageShownBy(() => ((Button)dialog.AcceptButton).PerformClick());
			});
			Form top = Choose<ColumnManagerTopForm>(null);
			typeof(ColumnManagerTopForm).GetMethod("tempControl_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(top, new object[] { null, EventArgs.Empty });
			Assert.That(message, Is.EqualTo("Enter a temperature from 4 to 90 °C."));
		}

		[Test]
		public void TheInteractiveDisplayOpensByName()
		{
			manager.ShowForm("Interactive Display");
			Form schematic = console.MdiChildren.FirstOrDefault(f => f.Visible && f is CMSchematicForm);
			Assert.That(schematic, Is.Not.Null);
			Assert.That(console.Text, Does.EndWith("Interactive Display"));
		}

		[Test]
		public void ShutdownOptionsComeFromTheDriversStrings()
		{
			Assert.That(manager.ShutdownOptions.Cast<ShutdownOption>().Select(o => o.prompt),
				Is.EqualTo(new[] { "Turn the column heater off", "Set the column valve to bypass" }));
		}
	

		[Test]
		public void CombinedFontStylesGiveTheStylesFontWithTheirFlags()
		{
			// label10's designer style: Bold | Default | Underline | Centered.
			System.Drawing.Font font = FormTesting.Field<Control>(manager.ControlPanel, "label10").Font;
			Assert.That(new[] { font.Bold, font.Underline, font.Italic }, Is.EqualTo(new[] { true, true, false }));
			Assert.That(font.Size, Is.EqualTo(ConsoleStyles.Fonts[(int)FontStyleType.FontNotSet].fontSize));
		}
	

		[Test]
		public void TheECordPageShowsTheColumnOnTheChip()
		{
			Form page = Choose<CMEcordForm>("eCord 1");
			Assert.That(page, Is.Not.Null);
			Assert.That(FormTesting.PumpUntil(() => Text(page, "columnName") == "Column 1"), Is.True, "the page shows the column the eCord names");
		}
	

		[Test]
		public void TheColumnQCPageFollowsTheECordWhileTheECordPageIsHidden()
		{
			// Troubleshoot > Column QC; the eCord page is then hidden while the Column QC page stays shown (the Batch QC
			// page is not): the Column QC page's eCord state still follows the device's (idle: no text).
			CMEcordForm page = Choose<CMEcordForm>("eCord 1");
			bool updated = false;
			WhenShown<CMDocumentForm>(qc =>
			{
				page.Visible = false;
				FormTesting.PumpUntil(() => false, 2500);
				qc.eCordStateText.Text = "stale";
				updated = FormTesting.PumpUntil(() => qc.eCordStateText.Text == "", 3000);
			});
			page.MenuClickShowColumnQCForm(null, EventArgs.Empty);
			page.Visible = true;
			Assert.That(updated, Is.True);
		}

		[Test]
		public void SystemStartupsEquilibrateTabListsTheModulesColumns()
		{
			// Control > Start up system... puts each module's equilibrate control on its Equilibrate tab.
			UserControl equil = manager.EquilControl;
			ComboBox columns = (ComboBox)equil.Controls.Find("columnSelectionDropDown", true)[0];
			Assert.That(columns.Items.Count, Is.GreaterThan(0));
		}

		[Test]
		public void ThePreheaterDialogShowsEachColumnsPreheaterAsTheModuleHasIt()
		{
			// Column 1 sits in slot 3, column 2 in slot 5 (the stand-in's column map); column 2's preheater is disabled.
			cm.SetPreheaterConfig(2, 2);
			Assert.That(FormTesting.PumpUntil(() => CMGlobals.StatusXml(cm.Name) != null && CMGlobals.GetPreHeaterConfig(cm.Name, 2) == "Disabled"), Is.True, "the console's status has it");
			string[] rows = null;
			WhenShown<CMConfigPreheater>(dialog =>
			{
				typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { EventArgs.Empty });
				FormTesting.PumpUntil(() => Text(dialog, "readback5") == "Present");
				rows = new[] { Text(dialog, "readback3"), dialog.dropdown3.Text, Text(dialog, "readback5"), dialog.dropdown5.Text };
			});
			typeof(ColumnManagerTopForm).GetMethod("preheater_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Choose<ColumnManagerTopForm>(null), new object[] { null, EventArgs.Empty });
			cm.SetPreheaterConfig(1, 2);
			Assert.That(rows, Is.EqualTo(new[] { "Present", "Active", "Present", "Disabled" }));
		}

		[Test]
		public void ThePreheaterDialogsOKWithoutAChangeAsksForNoRestart()
		{
			string message = "not answered";
			WhenShown<CMConfigPreheater>(dialog =>
			{
				typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { EventArgs.Empty });
				// The restart message is closed unanswered, so no restart follows.
				message = MessageShownBy(() => typeof(CMConfigPreheater).GetMethod("ok_Clicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty }));
			});
			typeof(ColumnManagerTopForm).GetMethod("preheater_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Choose<ColumnManagerTopForm>(null), new object[] { null, EventArgs.Empty });
			Assert.That(message, Is.Null);
		}

		[Test]
		public void TheModuleConfigurationStaysOpenToMendARepeatedPosition()
		{
			string message = null;
			DialogResult result = DialogResult.Abort;
			WhenShown<CMModuleConfiguration>(dialog =>
			{
				// Both columns put in position 1.
				ComboBox[] positions = FormTesting.Field<ComboBox[]>(dialog, "comboBox").Where(box => box.Visible).ToArray();
				positions[0].SelectedItem = positions[1].SelectedItem = 1;
				message = MessageShownBy(() => FormTesting.Field<Button>(dialog, "okbutton").PerformClick());
				result = dialog.DialogResult;
			});
			typeof(ColumnManagerTopForm).GetMethod("moduleConfig_Click").Invoke(Choose<ColumnManagerTopForm>(null), new object[] { null, EventArgs.Empty });
			Assert.That(message, Is.Not.Null);
			Assert.That(result, Is.EqualTo(DialogResult.None));
		}

		[Test]
		public void TheConfigureMenusDialogsOpen()
		{
			Form top = Choose<ColumnManagerTopForm>(null);
			List<string> shown = new List<string>();
			foreach (string handler in new[] { "valveConfig_Click", "preheater_Click", "OnMenuShowInfo" })
			{
				WhenShown<Form>(dialog => shown.Add(dialog.GetType().Name));
				typeof(ColumnManagerTopForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(top, new object[] { null, EventArgs.Empty });
			}
			Assert.That(shown, Is.EqualTo(new[] { "CMConfigurationForm", "CMConfigPreheater", "ModuleInformation" }));
		}
	}
}
