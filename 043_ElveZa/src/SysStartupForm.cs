/*
 * A modal WinForms dialog that gathers each instrument's startup form manager, places its prime,
 * equilibrate and characterize controls in nested tab controls, and then either saves their
 * settings (configuration mode) or builds an XML startup request for the automation server's
 * startup engine. ApplyDefaults must run before ShowDialog, because it fills iStartups and the
 * tabs that every later handler uses. Managers are held as object and dispatched through Get, Set,
 * Persist and InstrumentName according to the interfaces they implement. While a run is allowed, a
 * polling thread started on Load keeps the start button caption and the tab enabling in step with
 * the engine. The enableUpdates flag is shared with that thread and ends its loop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ElveZa.LogWriter;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Controls;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Xml;
using Talrelor.Console.Printing;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace ElveZa
{
	public partial class SysStartupForm : Form
	{
		private ConsoleButton cancelButton;
		private ConsoleLabel label3;
		private ConsoleTextBox primeSolventAMins;
		private string filename;
		private string keyword;
		private ConsoleTabControl tabControl;
		private ConsoleButton setDefaultsButton;
		private Crownwood.DotNetMagic.Controls.TabPage characterization;
		private Crownwood.DotNetMagic.Controls.TabPage priming;
		private Crownwood.DotNetMagic.Controls.TabPage equilibrate;
		private ConsoleButton startButton;
		private ConsoleLabel message;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleTabControl primeTabControl;
		private ConsoleTabControl equilTabControl;
		private ConsoleTabControl characterizeTabControl;
		/// <summary>
		/// Holds the caption the designer gives the start button. It is captured in the constructor
		/// so it can be restored after "Stop", and startButton_Click chooses its action by
		/// comparing the current caption.
		/// </summary>
		private string startButtonStartText = "";
		private ConsoleButton showLogButton;
		private ConsoleCheckBox startupEquil;
		private ConsoleCheckBox startupWash;
		private ConsolePanel amtPanel;
		private SysEquilControl sysEquil = null;
		private IRemoteAutomation iAutomation = null;
		/// <summary>
		/// Maps instrument RoleID to an IStartupFormManager2 or IStartupFormManager. ApplyDefaults
		/// clears and refills it, and its iteration order is the Hashtable's order, not the
		/// panel-position order.
		/// </summary>
		private Hashtable iStartups = new Hashtable();

		private IInstrumentBase[] pumps = Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Pump);
		private IInstrumentBase[] detectors = Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Detector);
		/// <summary>
		/// Only the autosampler's name is used below, to find which manager carries the "Lamp"
		/// setting.
		/// </summary>
		private IInstrumentBase autosampler = Globals.s_IRemote.RemoteSystem.Autosampler(0);
		private IInstrumentBase[] colInstrs = Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Column);
		private bool isAMTMode = false;

		private System.Threading.Thread updateThread = null;

		private Panel panel1;

		public MessageLog log;
		/// <summary>
		/// Set only on the ConfigStartup path (not AMT mode and no run allowed), and passed to
		/// PersistStartupSettings.
		/// </summary>
		private bool amtSettings = false;
		/// <summary>
		/// When true, the form never starts the polling thread.
		/// </summary>
		private bool configOnly = false;
		/// <summary>
		/// Loop condition of UpdateProc and guard of the two state setters. Clearing it stops the
		/// polling thread the next time it checks.
		/// </summary>
		private bool enableUpdates = true;
		private System.ComponentModel.Container components = null;

		public SysStartupForm()
		{
			log = new MessageLog();
			InitializeComponent();
		}

		/// <summary>
		/// amtMode shows the wash/equilibrate checkboxes loaded from AutomationSettings, allowRun
		/// false turns the buttons into OK/Cancel, and editMethod false drops the Equilibrate tab.
		/// Any exception is written to TraceLog, and the remaining steps are skipped.
		/// </summary>
		public SysStartupForm(bool amtMode, bool allowRun, bool editMethod)
		{
			try
			{
				log = new MessageLog();
				InitializeComponent();
				if (!editMethod)
				{
					// Index 2 is the equilibrate page because InitializeComponent adds the pages
					// in the order priming, characterization, equilibrate. Nulling the field makes
					// ApplyDefaults skip system equilibration.
					tabControl.TabPages.RemoveAt(2);
					equilibrate = null;
				}
				iAutomation = Globals.Remote as IRemoteAutomation;
				isAMTMode = amtMode;
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Pane);
				configOnly = !allowRun;
				startButtonStartText = startButton.Text;

				if (isAMTMode)
				{
					setDefaultsButton.Visible = false;
					startupWash.Checked = AutomationSettings.LoadSystemSetting("Startup", "WashColumn") == "true";
					startupEquil.Checked = AutomationSettings.LoadSystemSetting("Startup", "Equilibrate") == "true";
				}
				else
				{
					// Shrinks the form by the hidden panel's height so it leaves no empty strip.
					Height -= amtPanel.Height;
					amtPanel.Visible = false;
				}

				if (allowRun == false)
				{
					// startButton_Click recognises configuration mode by this localized OK
					// caption.
					startButton.Text = Resources.GetString("AcquityMessageBox_OK");
					cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
				}
				amtSettings = isAMTMode == false && allowRun == false;
				using (RegistryKey instruments = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments"))
				{
					var val = instruments.GetValue("Log");
					// The "Log" registry value is cast to int, and the log button shows only when
					// it is above zero.
					showLogButton.Visible = (int)val > 0;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// IStartupFormManager2 is tested first. The older interface reads the instrument through
		/// IFormManager, and any other object yields null.
		/// </summary>
		private string InstrumentName(object iStartup)
		{
			string name = null;
			if (iStartup is IStartupFormManager2)
				name = ((IStartupFormManager2)iStartup).Instrument.Name;
			else if (iStartup is IStartupFormManager)
				name = ((IFormManager)iStartup).Instrument.Name;
			return name;
		}

		/// <summary>
		/// IStartupShutdownFormManager takes precedence and receives save plus amtSettings.
		/// Otherwise save true stores settings and false restores them.
		/// </summary>
		private void Persist(object iStartup, bool save)
		{
			if (iStartup is IStartupShutdownFormManager)
				((IStartupShutdownFormManager)iStartup).PersistStartupSettings(save, amtSettings);
			else if (iStartup is IStartupFormManager)
			{
				if (save)
					((IStartupFormManager)iStartup).StoreSettings();
				else
					((IStartupFormManager)iStartup).RestoreSettings();
			}
		}

		/// <summary>
		/// Returns null when the object implements neither manager interface, which
		/// resetDefaultsButton_Click treats as "no value".
		/// </summary>
		private string Get(object iStartup, string name)
		{
			if (iStartup is IStartupFormManager2)
				return ((IStartupFormManager2)iStartup).Get(name);
			else if (iStartup is IStartupFormManager)
				return ((IStartupFormManager)iStartup).Get(name);
			else
				return null;
		}

		private void Set(object iStartup, string name, string value)
		{
			if (iStartup is IStartupFormManager2)
				((IStartupFormManager2)iStartup).Set(name, value);
			else if (iStartup is IStartupFormManager)
				((IStartupFormManager)iStartup).Set(name, value);
		}

		/// <summary>
		/// Get a hashtable of Console Startup Forms, keyed by the console panel position
		/// </summary>
		/// <returns>hashtable with panel position as key and IStartupFormManager* as values</returns>
		private static Hashtable InstConfigs
		{
			// Only IInstrumentBase2 instruments are considered. Each one's form manager is the
			// first InstrumentFormList entry whose key equals the instrument name. Managers with
			// ShowInConsole false are skipped, and so are those implementing neither startup
			// interface. An instrument sharing a stored position with an earlier one replaces it.
			get
			{
				IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;
				Hashtable ordered = new Hashtable();
				// Positions of 999 or more are renumbered in discovery order. For example, two
				// unplaced instruments get 999 and 1000, so they sort after every placed
				// instrument.
				int newRole = 999;
				foreach (IInstrumentBase instr in instruments)
				{
					IInstrumentBase2 iInstr = instr as IInstrumentBase2;
					if (iInstr != null)
					{
						IFormManager fm = null;
						foreach (FormKey fKey in Globals.InstrumentFormList.Keys)
						{
							if (fKey.Key == instr.Name)
							{
								fm = (IFormManager)Globals.InstrumentFormList[fKey];
								break;
							}
						}
						IFormManagerEx fmEx = fm as IFormManagerEx;
						if (fmEx != null && fmEx.ShowInConsole == false)
							continue;

						StatusControlPanelSettings settings = new StatusControlPanelSettings(instr.Name);
						int pos = settings.Position;
						if (pos >= 999)
							pos = newRole++;
						IStartupFormManager2 iStartup2 = fm as IStartupFormManager2;
						IStartupFormManager iStartup = fm as IStartupFormManager;
						// A manager implementing both interfaces is stored as
						// IStartupFormManager2.
						if (iStartup2 != null)
							ordered[pos] = iStartup2;
						else if (iStartup != null)
							ordered[pos] = iStartup;
					}
				}
				return ordered;
			}
		}

		/// <summary>
		/// Can be called again, since it clears iStartups and all three inner tab controls first.
		/// Instruments are laid out in ascending panel position, and every manager shares this
		/// form's MessageLog. Stored settings are restored only after all tabs exist.
		/// </summary>
		public void ApplyDefaults()
		{
			iStartups.Clear();
			primeTabControl.TabPages.Clear();
			equilTabControl.TabPages.Clear();
			characterizeTabControl.TabPages.Clear();
			Hashtable ordered = InstConfigs;
			// The keys are boxed ints, so the sorted list can be enumerated as int.
			ArrayList indexes = new ArrayList(ordered.Keys);
			indexes.Sort();
			foreach (int index in indexes)
			{
				IInstrumentBase2 iInstr = null;
				IStartupFormManager2 iStartup2 = null;
				IStartupFormManager iStartup = null;
				System.Windows.Forms.UserControl prime = null;
				System.Windows.Forms.UserControl equil = null;
				System.Windows.Forms.UserControl charact = null;
				if (ordered[index] is IStartupFormManager2)
				{
					iStartup2 = (IStartupFormManager2)ordered[index];
					iInstr = iStartup2.Instrument as IInstrumentBase2;
					iStartup2.Log = log;
					prime = iStartup2.PrimeControl;
					equil = iStartup2.EquilControl;
					charact = iStartup2.CharacterizeControl;
				}
				else if (ordered[index] is IStartupFormManager)
				{
					iStartup = (IStartupFormManager)ordered[index];
					iInstr = ((IFormManager)iStartup).Instrument as IInstrumentBase2;
					iStartup.Log = log;
					prime = iStartup.PrimeControl;
					equil = iStartup.EquilControl;
					charact = iStartup.CharacterizeControl;
				}

				// configure the startups table
				if (iStartup2 != null)
					iStartups.Add(iInstr.RoleID, iStartup2);
				else if (iStartup != null)
					iStartups.Add(iInstr.RoleID, iStartup);

				// then configure the Prime controls
				if (prime != null)
				{
					TabPage t = new TabPage(iInstr.RoleID);
					// SetRoleLabel reads the manager back from the tab's Tag.
					t.Tag = iStartup2 != null ? (object)iStartup2 : iStartup;
					AddRoleName(t);
					// Places the instrument control below the role label that AddRoleName put at
					// the top of the page.
					prime.Location = new Point(0, 20);
					t.Controls.Add(prime);
					primeTabControl.TabPages.Add(t);
				}

				// then configure the Equilibrate controls
				if (equil != null)
				{
					TabPage t = new TabPage(iInstr.RoleID);
					t.Tag = iStartup2 != null ? (object)iStartup2 : iStartup;
					AddRoleName(t);
					equil.Location = new Point(0, 20);
					t.Controls.Add(equil);
					equilTabControl.TabPages.Add(t);
				}

				// finally the Characterize controls
				if (charact != null)
				{
					TabPage t = new TabPage(iInstr.RoleID);
					t.Tag = iStartup2 != null ? (object)iStartup2 : iStartup;
					AddRoleName(t);
					charact.Location = new Point(0, 20);
					t.Controls.Add(charact);
					characterizeTabControl.TabPages.Add(t);
				}
			}

			// restore the stored settings of all startups
			foreach (object iStartup in iStartups.Values)
			{
				object o = iStartup;
				// Passing false makes Persist restore rather than store.
				Persist(o, false);
			}

			if (equilibrate != null)
			{
				sysEquil = new SysEquilControl();
				// sysEquil stays non-null only when IsNeeded is true. Start, OK and reset all use
				// null to mean there is no lamp checkbox.
				if (sysEquil.IsNeeded())
				{
					// get the lamp setting
					foreach (object iStartup in iStartups.Values)
					{
						object o = iStartup;
						string val = null;
						// Only the autosampler's manager supplies the lamp state, and the search
						// stops at the first match.
						if (autosampler != null && InstrumentName(o) == autosampler.Name)
						{
							val = Get(o, "Lamp");
							sysEquil.LampOnCheckbox.Checked = val == "true";
							break;
						}
					}

					// setup the equilibration tab
					TabPage t = new TabPage(Resources.GetString("SysStartup_SysEquilCaption"));
					AddRoleName(t);
					sysEquil.Location = new Point(0, 20);
					t.Controls.Add(sysEquil);
					equilTabControl.TabPages.Add(t);
				}
				else
					sysEquil = null;

				if (equilibrate != null)
				{
					equilibrate.Title = Resources.GetString("SysStartupForm_EquilibrateMethod");
					equilibrate.Tag = "Equil";
				}
			}

			priming.Title = Resources.GetString("SysStartupForm_PrimeSolvents");
			priming.Tag = "Prime";
			characterization.Title = Resources.GetString("SysStartupForm_CharacterizeVolume");
			characterization.Tag = "Characterize";

			// Selecting the pages in turn leaves priming as the selected tab.
			if (equilibrate != null)
				tabControl.SelectedTab = equilibrate;
			tabControl.SelectedTab = characterization;
			tabControl.SelectedTab = priming;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// The tab pages are added in the order priming, characterization, equilibrate, which the
		/// constructor's RemoveAt(2) relies on. cancelButton closes the dialog through its
		/// DialogResult, without a click handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysStartupForm));
			this.cancelButton = new ElveZa.ConsoleButton();
			this.startButton = new ElveZa.ConsoleButton();
			this.label3 = new ElveZa.ConsoleLabel();
			this.primeSolventAMins = new ElveZa.ConsoleTextBox();
			this.tabControl = new ElveZa.ConsoleTabControl();
			this.priming = new Crownwood.DotNetMagic.Controls.TabPage();
			this.primeTabControl = new ElveZa.ConsoleTabControl();
			this.characterization = new Crownwood.DotNetMagic.Controls.TabPage();
			this.characterizeTabControl = new ElveZa.ConsoleTabControl();
			this.equilibrate = new Crownwood.DotNetMagic.Controls.TabPage();
			this.equilTabControl = new ElveZa.ConsoleTabControl();
			this.setDefaultsButton = new ElveZa.ConsoleButton();
			this.message = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.showLogButton = new ElveZa.ConsoleButton();
			this.startupEquil = new ElveZa.ConsoleCheckBox();
			this.startupWash = new ElveZa.ConsoleCheckBox();
			this.amtPanel = new ElveZa.ConsolePanel();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeSolventAMins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.priming.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.primeTabControl)).BeginInit();
			this.characterization.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.characterizeTabControl)).BeginInit();
			this.equilibrate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.equilTabControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.message)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showLogButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startupEquil)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startupWash)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amtPanel)).BeginInit();
			this.amtPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// cancelButton
			//
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Title;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.TabIndex = 4;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			//
			// startButton
			//
			this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.startButton.BackColor = System.Drawing.Color.White;
			this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Title;
			this.startButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.startButton.Exclusive = false;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startButton.ForeColor = System.Drawing.Color.Black;
			this.startButton.HasError = false;
			this.startButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startButton, "startButton");
			this.startButton.Name = "startButton";
			this.startButton.Offline = false;
			this.startButton.TabIndex = 3;
			this.startButton.ToolTip = "";
			this.startButton.UseVisualStyleBackColor = false;
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			//
			// label3
			//
			this.label3.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.LabelBold;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.label3.Offline = false;
			this.label3.TabIndex = 3;
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.WordWrap = false;
			//
			// primeSolventAMins
			//
			this.primeSolventAMins.BackColor = System.Drawing.Color.White;
			this.primeSolventAMins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.primeSolventAMins.ConsoleBackStyle = ElveZa.BackgroundStyleType.Title;
			this.primeSolventAMins.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.primeSolventAMins.Exclusive = false;
			this.primeSolventAMins.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeSolventAMins.ForeColor = System.Drawing.Color.Navy;
			this.primeSolventAMins.HasError = false;
			this.primeSolventAMins.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Local;
			this.primeSolventAMins.InvariantText = "1.0";
			resources.ApplyResources(this.primeSolventAMins, "primeSolventAMins");
			this.primeSolventAMins.Maximum = 60F;
			this.primeSolventAMins.Minimum = 0.1F;
			this.primeSolventAMins.Name = "primeSolventAMins";
			this.primeSolventAMins.OffIsZero = false;
			this.primeSolventAMins.Offline = true;
			this.primeSolventAMins.TabIndex = 2;
			this.primeSolventAMins.ToolTip = "Duration of priming for solvent A";
			this.primeSolventAMins.ValidationElement = "";
			this.primeSolventAMins.ValidationSchema = "";
			this.primeSolventAMins.ValidationXPath = null;
			this.primeSolventAMins.Value = 1F;
			//
			// tabControl
			//
			this.tabControl.AllowDragReorder = false;
			this.tabControl.AllowDrop = false;
			this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.tabControl.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.tabControl.ButtonActiveColor = System.Drawing.Color.Navy;
			this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.tabControl.CausesValidation = false;
			this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.DragOverSelect = false;
			this.tabControl.Exclusive = false;
			this.tabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.tabControl.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.Offline = false;
			this.tabControl.RecordFocus = false;
			this.tabControl.SelectedIndex = 2;
			this.tabControl.ShowArrows = false;
			this.tabControl.ShowClose = false;
			this.tabControl.TabIndex = 0;
			this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.priming,
            this.characterization,
            this.equilibrate});
			this.tabControl.TextColor = System.Drawing.Color.Navy;
			this.tabControl.TextTips = true;
			this.tabControl.ToolTip = "";
			this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControl_SelectionChanged);
			this.tabControl.EnabledChanged += tabControl_EnabledChanged;
			//
			// priming
			//
			this.priming.Controls.Add(this.primeTabControl);
			this.priming.InactiveBackColor = System.Drawing.Color.Empty;
			this.priming.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.priming.InactiveTextColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.priming, "priming");
			this.priming.Name = "priming";
			this.priming.SelectBackColor = System.Drawing.Color.Empty;
			this.priming.Selected = false;
			this.priming.SelectTextBackColor = System.Drawing.Color.Empty;
			this.priming.SelectTextColor = System.Drawing.Color.Empty;
			this.priming.TabIndex = 0;
			this.priming.Title = " Prime Solvents";
			this.priming.ToolTip = "";
			//
			// primeTabControl
			//
			this.primeTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.primeTabControl.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.primeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.primeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.primeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.primeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.primeTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.primeTabControl.Exclusive = false;
			this.primeTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeTabControl.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.primeTabControl, "primeTabControl");
			this.primeTabControl.Name = "primeTabControl";
			this.primeTabControl.Offline = false;
			this.primeTabControl.ShowArrows = false;
			this.primeTabControl.ShowClose = false;
			this.primeTabControl.TabIndex = 13;
			this.primeTabControl.TextColor = System.Drawing.Color.Navy;
			this.primeTabControl.TextTips = true;
			this.primeTabControl.ToolTip = "";
			this.primeTabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.primeTabControl_SelectionChanged);
			//
			// characterization
			//
			this.characterization.Controls.Add(this.characterizeTabControl);
			this.characterization.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.characterization.InactiveBackColor = System.Drawing.Color.Empty;
			this.characterization.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.characterization.InactiveTextColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.characterization, "characterization");
			this.characterization.Name = "characterization";
			this.characterization.SelectBackColor = System.Drawing.Color.Empty;
			this.characterization.Selected = false;
			this.characterization.SelectTextBackColor = System.Drawing.Color.Empty;
			this.characterization.SelectTextColor = System.Drawing.Color.Empty;
			this.characterization.TabIndex = 2;
			this.characterization.Title = " Optional: Characterize Volume ";
			this.characterization.ToolTip = "";
			//
			// characterizeTabControl
			//
			this.characterizeTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.characterizeTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.characterizeTabControl.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.characterizeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.characterizeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.characterizeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.characterizeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.characterizeTabControl.Exclusive = false;
			this.characterizeTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.characterizeTabControl.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.characterizeTabControl, "characterizeTabControl");
			this.characterizeTabControl.Name = "characterizeTabControl";
			this.characterizeTabControl.Offline = false;
			this.characterizeTabControl.ShowArrows = false;
			this.characterizeTabControl.ShowClose = false;
			this.characterizeTabControl.TabIndex = 0;
			this.characterizeTabControl.TextColor = System.Drawing.Color.Navy;
			this.characterizeTabControl.TextTips = true;
			this.characterizeTabControl.ToolTip = "";
			this.characterizeTabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.characterizeTabControl_SelectionChanged);
			//
			// equilibrate
			//
			this.equilibrate.Controls.Add(this.equilTabControl);
			this.equilibrate.InactiveBackColor = System.Drawing.Color.Empty;
			this.equilibrate.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.equilibrate.InactiveTextColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.equilibrate, "equilibrate");
			this.equilibrate.Name = "equilibrate";
			this.equilibrate.SelectBackColor = System.Drawing.Color.Empty;
			this.equilibrate.SelectTextBackColor = System.Drawing.Color.Empty;
			this.equilibrate.SelectTextColor = System.Drawing.Color.Empty;
			this.equilibrate.TabIndex = 1;
			this.equilibrate.Title = " Equilibrate to Method ";
			this.equilibrate.ToolTip = "";
			//
			// equilTabControl
			//
			this.equilTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.equilTabControl.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.equilTabControl.ButtonActiveColor = System.Drawing.Color.Navy;
			this.equilTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.equilTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.equilTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Regular;
			this.equilTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.equilTabControl.Exclusive = false;
			this.equilTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.equilTabControl.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.equilTabControl, "equilTabControl");
			this.equilTabControl.Name = "equilTabControl";
			this.equilTabControl.Offline = false;
			this.equilTabControl.ShowArrows = false;
			this.equilTabControl.ShowClose = false;
			this.equilTabControl.TabIndex = 0;
			this.equilTabControl.TextColor = System.Drawing.Color.Navy;
			this.equilTabControl.TextTips = true;
			this.equilTabControl.ToolTip = "";
			this.equilTabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.equilTabControl_SelectionChanged);
			//
			// setDefaultsButton
			//
			this.setDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.setDefaultsButton.BackColor = System.Drawing.Color.White;
			this.setDefaultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Title;
			this.setDefaultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.setDefaultsButton.Exclusive = false;
			this.setDefaultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.setDefaultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.setDefaultsButton.ForeColor = System.Drawing.Color.Black;
			this.setDefaultsButton.HasError = false;
			this.setDefaultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.setDefaultsButton, "setDefaultsButton");
			this.setDefaultsButton.Name = "setDefaultsButton";
			this.setDefaultsButton.Offline = false;
			this.setDefaultsButton.TabIndex = 2;
			this.setDefaultsButton.ToolTip = "";
			this.setDefaultsButton.UseVisualStyleBackColor = false;
			this.setDefaultsButton.Click += new System.EventHandler(this.resetDefaultsButton_Click);
			//
			// message
			//
			this.message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.message.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pane;
			this.message.ConsoleFontStyle = ElveZa.FontStyleType.RegularLarge;
			this.message.DecimalPlaces = -1;
			this.message.Exclusive = false;
			this.message.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.message.ForeColor = System.Drawing.Color.Navy;
			this.message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.message, "message");
			this.message.Name = "message";
			this.message.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
			this.message.Offline = false;
			this.message.TabIndex = 1;
			this.message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.message.WordWrap = false;
			//
			// showLogButton
			//
			this.showLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.showLogButton.BackColor = System.Drawing.Color.White;
			this.showLogButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Title;
			this.showLogButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.showLogButton.Exclusive = false;
			this.showLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.showLogButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.showLogButton.ForeColor = System.Drawing.Color.Black;
			this.showLogButton.HasError = false;
			this.showLogButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.showLogButton, "showLogButton");
			this.showLogButton.Name = "showLogButton";
			this.showLogButton.Offline = false;
			this.showLogButton.TabIndex = 6;
			this.showLogButton.ToolTip = "";
			this.showLogButton.UseVisualStyleBackColor = false;
			this.showLogButton.Visible = false;
			this.showLogButton.Click += new System.EventHandler(this.showLogButton_Click);
			//
			// startupEquil
			//
			this.startupEquil.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.startupEquil.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.startupEquil.ConsoleFontStyle = ElveZa.FontStyleType.LabelBold;
			this.startupEquil.Exclusive = false;
			this.startupEquil.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.startupEquil.ForeColor = System.Drawing.Color.Navy;
			this.startupEquil.HasError = false;
			resources.ApplyResources(this.startupEquil, "startupEquil");
			this.startupEquil.Name = "startupEquil";
			this.startupEquil.Offline = false;
			this.startupEquil.TabIndex = 11;
			this.startupEquil.ToolTip = "";
			this.startupEquil.UseVisualStyleBackColor = false;
			//
			// startupWash
			//
			this.startupWash.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.startupWash.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.startupWash.ConsoleFontStyle = ElveZa.FontStyleType.LabelBold;
			this.startupWash.Exclusive = false;
			this.startupWash.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.startupWash.ForeColor = System.Drawing.Color.Navy;
			this.startupWash.HasError = false;
			resources.ApplyResources(this.startupWash, "startupWash");
			this.startupWash.Name = "startupWash";
			this.startupWash.Offline = false;
			this.startupWash.TabIndex = 10;
			this.startupWash.ToolTip = "";
			this.startupWash.UseVisualStyleBackColor = false;
			//
			// amtPanel
			//
			this.amtPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.amtPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.amtPanel.ConsoleFontStyle = ElveZa.FontStyleType.Lite;
			this.amtPanel.Controls.Add(this.startupWash);
			this.amtPanel.Controls.Add(this.startupEquil);
			this.amtPanel.Exclusive = false;
			this.amtPanel.Font = new System.Drawing.Font("Courier New", 12F);
			this.amtPanel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.amtPanel, "amtPanel");
			this.amtPanel.Name = "amtPanel";
			this.amtPanel.Offline = false;
			this.amtPanel.RoundedCorners = false;
			this.amtPanel.TabIndex = 13;
			//
			// panel1
			//
			this.panel1.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.TabIndex = 14;
			//
			// SysStartupForm
			//
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
			this.ClientSize = new System.Drawing.Size(466, 418);
			this.ControlBox = false;
			this.Controls.Add(this.amtPanel);
			this.Controls.Add(this.showLogButton);
			this.Controls.Add(this.message);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.setDefaultsButton);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SysStartupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.SysStartupForm_Deactivate);
			this.Load += new System.EventHandler(this.SysStartupForm_Load);
			this.Activated += new System.EventHandler(this.SysStartupForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysStartupForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeSolventAMins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.priming.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.primeTabControl)).EndInit();
			this.characterization.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.characterizeTabControl)).EndInit();
			this.equilibrate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.equilTabControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setDefaultsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.message)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showLogButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startupEquil)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startupWash)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.amtPanel)).EndInit();
			this.amtPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private delegate void StartButtonTextCallback();
		/// <summary>
		/// Calls itself through Invoke when called off the UI thread, so the caption is only set on
		/// the UI thread.
		/// </summary>
		private void ResetStartButtonText()
		{
			if (startButton.InvokeRequired)
			{
				// It's on a different thread, so use Invoke.
				StartButtonTextCallback d = new StartButtonTextCallback(ResetStartButtonText);
				this.Invoke(d, new object[] { });
			}
			else
			{
				startButton.Text = startButtonStartText;
			}
		}

		/// <summary>
		/// The current caption picks the action: OK saves all settings and closes, "Stop"
		/// interrupts the running engine, and otherwise a run is validated, built and started.
		/// </summary>
		private void startButton_Click(object sender, EventArgs e)
		{
			if (startButton.Text == Resources.GetString("AcquityMessageBox_OK"))
			{
				foreach (object iStartup in iStartups.Values)
				{
					// The lamp checkbox value is copied into the autosampler's manager before
					// persisting, so it is saved with that instrument.
					if (sysEquil != null && autosampler != null && InstrumentName(iStartup) == autosampler.Name)
						Set(iStartup, "Lamp", sysEquil.LampOnCheckbox.Checked ? "true" : "false");
					Persist(iStartup, true);
				}
				enableUpdates = false;
				// The pause equals UpdateProc's sleep interval. The polling loop checks
				// enableUpdates at the top of each cycle.
				System.Threading.Thread.Sleep(1000);
				Close();
			}
			else if (startButton.Text == Resources.GetString("SystemStartup_Stop"))
			{
				log.Post(null, "System Startup INTERRUPTED");
				((IAutomationServer2)iAutomation.AutomationServer).StartupEngine.Interrupt();
				startButton.Text = startButtonStartText;
			}
			else
			{
				log.Post(null, "System Startup STARTED");
				try
				{
					foreach (object iStartup in iStartups.Values)
					{
						string msg = "";
						// The first manager that fails validation aborts the run. Nothing is
						// persisted or sent, and the form stays open.
						if ((iStartup is IStartupFormManager2 && !((IStartupFormManager2)iStartup).Validate(out msg)) ||
							(iStartup is IStartupFormManager && !((IStartupFormManager)iStartup).Validate(out msg)))
						{
							log.Post(null, "System Startup aborted due to invalid parameters");
							startButton.Text = startButtonStartText;
							return;
						}
					}
					Hashtable iStartupSettings = new Hashtable();
					foreach (object iStartup in iStartups.Values)
					{
						if (sysEquil != null && autosampler != null && InstrumentName(iStartup) == autosampler.Name)
							Set(iStartup, "Lamp", sysEquil.LampOnCheckbox.Checked ? "true" : "false");
						string settings = null;
						// Each manager's settings string is keyed by instrument name. Null or
						// empty strings are left out of the request.
						if (iStartup is IStartupShutdownFormManager)
							settings = ((IStartupShutdownFormManager)iStartup).PersistStartupSettings(true, amtSettings);
						else if (iStartup is IStartupFormManager)
							settings = ((IStartupFormManager)iStartup).Settings;
						if (!string.IsNullOrEmpty(settings))
							iStartupSettings[InstrumentName(iStartup)] = settings;
					}
					// Defaults to "true" when no system equilibration tab exists.
					string lampOnOff = "true";
					if (sysEquil != null)
						lampOnOff = sysEquil.LampOnCheckbox.Checked ? "true" : "false";

					IStartupEngine iStartupSrv = ((IAutomationServer2)iAutomation.AutomationServer).StartupEngine;
					// With no startup engine nothing is run, but the form still closes.
					if (iStartupSrv != null)
					{
						StringBuilder bu = new StringBuilder();
						XmlWriterSettings paramSettings = new XmlWriterSettings();
						paramSettings.ConformanceLevel = ConformanceLevel.Fragment;
						paramSettings.OmitXmlDeclaration = true;
						paramSettings.Indent = true;
						// Produces <Startup mode="manual" system=...> with LampOn, StartupWash and
						// StartupEquil elements, then <Instruments> holding one <Settings
						// name=...> per instrument. WriteRaw inserts each settings string
						// unescaped, so it must already be well-formed markup.
						XmlWriter param = XmlWriter.Create(bu, paramSettings);
						param.WriteStartElement("Startup");
						param.WriteAttributeString("mode", "manual");
						param.WriteAttributeString("system", AcquitySettings.SystemName);
						param.WriteElementString("LampOn", lampOnOff);
						param.WriteElementString("StartupWash", startupWash.Checked ? "true" : "false");
						param.WriteElementString("StartupEquil", startupEquil.Checked ? "true" : "false");
						param.WriteStartElement("Instruments");
						foreach (string instr in iStartupSettings.Keys)
						{
							param.WriteStartElement("Settings");
							param.WriteAttributeString("name", AcquitySettings.ElementName(instr));
							param.WriteRaw((string)iStartupSettings[instr]);
							param.WriteEndElement();
						}
						param.WriteEndElement();
						param.WriteEndElement();
						param.Flush();
						param.Close();

						iStartupSrv.Run(bu.ToString(), false);
					}
					enableUpdates = false;
					System.Threading.Thread.Sleep(1000);
					Close();
				}
				catch (Exception ex)
				{
					// A failure is only traced, and the dialog stays open.
					TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "SysStartupForm.RunStartup");
				}
			}
		}

		private bool IsNano
		{
			get { return Brand.Get() == "nanoAcquity"; }
		}

#region Startup Methods

		private void LoadSettings()
		{
			foreach (object iStartup in iStartups.Values)
			{
				if (iStartup is IStartupFormManager2)
					((IStartupFormManager2)iStartup).LoadSettings();
				else if (iStartup is IStartupFormManager)
					((IStartupFormManager)iStartup).LoadSettings();
			}
		}

		private void StoreSettings()
		{
			foreach (object iStartup in iStartups.Values)
				Persist(iStartup, true);
		}

		/// <summary>
		/// Static method to conditionally display the startup form and kick off system startup
		/// </summary>
		public static void RunStartup()
		{
			// Does nothing for the "HPLC" brand.
			if (Brand.Get() != "HPLC")
			{
				bool isAMT = Globals.IsAMTSupportedAndLicensed;
				Hashtable ht = InstConfigs;
				bool newConsole = true;
				// newConsole stays true only if every manager implements IStartupFormManager2,
				// which includes the case of no managers at all.
				foreach (object o in ht.Values)
				{
					if (!(o is IStartupFormManager2))
					{
						newConsole = false;
						break;
					}
				}

				//return back to old style behavior for pre-3.0
				if (Globals.IsServer140 || Globals.IsServer145 || Globals.IsServer150 || !newConsole)
				{
					// Older server versions, or any manager without IStartupFormManager2, use
					// CompatSysStartupForm instead.
					CompatSysStartupForm ssf = new CompatSysStartupForm(false);
					ssf.ApplyDefaults();
					ssf.ShowDialog();
				}
				else
				{
					SysStartupForm ssf = new SysStartupForm(isAMT, true, true);
					ssf.ApplyDefaults();
					ssf.ShowDialog();
				}
			}
		}

		/// <summary>
		/// static method to manage method startup from the method editor
		/// </summary>
		public static void ConfigStartup()
		{
			if (Brand.Get() != "HPLC")
			{
				// Configuration mode: OK/Cancel captions, no Equilibrate tab, amtSettings true and
				// no polling thread.
				SysStartupForm ssf = new SysStartupForm(false, false, false);
				ssf.ApplyDefaults();
				ssf.ShowDialog();
			}
		}
#endregion

		private void resetDefaultsButton_Click(object sender, EventArgs e)
		{
			// Runs only after the user confirms.
			if (AcquityMessageBox.Show(Resources.GetString("SysStartupForm_ConfirmDefaults"),
					Resources.GetString("SysStartupForm_MessageCaption"), MessageBoxButtons.YesNo,
					AcquityMessageBox.MessageType.Warning) == DialogResult.Yes)
			{
				// preserve the lamp setting
				foreach (object iStartup in iStartups.Values)
				{
					// The first non-null Lamp value from any manager is read before the reset, so
					// the checkbox keeps its value after the defaults are applied.
					string val = Get(iStartup, "Lamp");
					if (val != null)
					{
						if (sysEquil != null)
							sysEquil.LampOnCheckbox.Checked = val == "true";
						break;
					}
				}
				foreach (object iStartup in iStartups.Values)
				{
					if (iStartup is IStartupShutdownFormManager)
						((IStartupShutdownFormManager)iStartup).DefaultStartupSettings();
					else if (iStartup is IStartupFormManager)
						((IStartupFormManager)iStartup).DefaultSettings();
				}
				// Revalidates so the message label reflects the defaulted values.
				CheckEntries();
			}
		}

		private void SysStartupForm_Activated(object sender, EventArgs e)
		{
			// Saves the previously active help context so Deactivate can restore it.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetContextID(this, "HelpID_SysStartupForm");
			int index = tabControl.SelectedIndex;
			if (isAMTMode)
			{
				bool amtInitialized = iAutomation.AutomationServer.Enabled;
				// Wash needs an enabled automation server with non-null Columns, and equilibrate
				// needs only an enabled server.
				startupWash.Enabled = (amtInitialized && iAutomation.AutomationServer.Columns != null);
				startupEquil.Enabled = amtInitialized;
			}
		}

		private void SysStartupForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		/// <summary>
		/// Verify all settings and update the static message when appropriate
		/// </summary>
		private void CheckEntries()
		{
			// Stops at the first failed validation and shows its message. If all pass, the label
			// shows whatever the last validated manager returned, possibly an empty string.
			string msg = "";
			foreach (object iStartup in iStartups.Values)
			{
				if (iStartup is IStartupFormManager2)
				{
					if (((IStartupFormManager2)iStartup).Validate(out msg) == false)
						break;
				}
				else if (iStartup is IStartupFormManager)
					if (((IStartupFormManager)iStartup).Validate(out msg) == false)
						break;
			}
			message.Text = msg;
		}

		/// <summary>
		/// Relies on AddRoleName adding the label before the instrument control, making it
		/// Controls[0]. The label shows the role name, or the product name if that is empty. Pages
		/// whose Tag is not IStartupFormManager2, including the system equilibration page with no
		/// Tag, get an empty label.
		/// </summary>
		private void SetRoleLabel(TabPage t)
		{
			if (t == null)
				return;

			IInstrumentBase2 instr = null;
			IStartupFormManager2 iStartup2 = t.Tag as IStartupFormManager2;
			ConsoleLabel label = null;
			if (t.Controls.Count > 0)
				label = t.Controls[0] as ConsoleLabel;
			if (label != null)
			{
				if (iStartup2 != null)
				{
					instr = iStartup2.Instrument as IInstrumentBase2;
					label.TruncatedText = instr.RoleName;
					if (string.IsNullOrEmpty(label.TruncatedText))
						label.TruncatedText = instr.ProductName;
				}
				else
					label.TruncatedText = String.Empty;
			}
		}

		private void primeTabControl_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void equilTabControl_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void characterizeTabControl_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void showLogButton_Click(object sender, EventArgs e)
		{
			log.BringToFront();
			log.Show();
		}

		/// <summary>
		/// The label is added before the instrument control, which SetRoleLabel depends on.
		/// </summary>
		private void AddRoleName(TabPage t)
		{
			ConsoleLabel lbl = new ConsoleLabel();
			lbl.Location = new Point(5, 5);
			lbl.Size = new Size(300, 20);
			lbl.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Pane);
			lbl.Font = ConsoleStyles.GetFont(FontStyleType.LabelBold);
			lbl.Name = "roleNameLabel";
			lbl.WordWrap = false;
			t.Controls.Add(lbl);
		}

		/// <summary>
		/// Runs for every close path, OK, Start or Cancel. It stops polling and, in AMT mode, saves
		/// both checkbox states.
		/// </summary>
		private void SysStartupForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			enableUpdates = false;
			if (isAMTMode)
			{
				AutomationSettings.StoreSystemSetting("Startup", "WashColumn", startupWash.Checked ? "true" : "false");
				AutomationSettings.StoreSystemSetting("Startup", "Equilibrate", startupEquil.Checked ? "true" : "false");
			}
		}

		private void SysStartupForm_Load(object sender, EventArgs e)
		{
			// The polling thread runs only when startup is allowed.
			if (!configOnly)
			{
				updateThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateProc));
				updateThread.Start();
			}
		}

		private delegate void UpdateCallback();
		/// <summary>
		/// Check the startup state and set the button appropriately
		/// </summary>
		private void SetStartButtonState()
		{
			// Called from the polling thread and re-invoked on the UI thread. Any exception,
			// including one from Invoke on a disposed form, is swallowed, so polling continues
			// until enableUpdates is cleared.
			if (IsDisposed || enableUpdates == false)
				return;

			try
			{
				if (startButton.InvokeRequired)
				{
					// It's on a different thread, so use Invoke.
					UpdateCallback d = new UpdateCallback(SetStartButtonState);
					Invoke(d, new object[] { });
				}
				else
				{
					if (iAutomation.AutomationServer.IsStartupRunning)
						startButton.Text = Resources.GetString("SystemStartup_Stop");
					else
						startButton.Text = startButtonStartText;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Disable the tabs while the startup is running
		/// </summary>
		private void SetTabControlState()
		{
			if (IsDisposed || enableUpdates == false)
				return;

			try
			{
				if (tabControl.InvokeRequired)
				{
					// It's on a different thread, so use Invoke.
					UpdateCallback d = new UpdateCallback(SetTabControlState);
					Invoke(d, new object[] { });
				}
				else
				{
					// Changing Enabled raises tabControl_EnabledChanged, which toggles ReadOnly on
					// the page controls.
					if (iAutomation.AutomationServer.IsStartupRunning)
						tabControl.Enabled = false;
					else
						tabControl.Enabled = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Thread procedure that polls the startup state once a second
		/// </summary>
		private void UpdateProc()
		{
			// Polls once a second until the form clears enableUpdates.
			while (enableUpdates)
			{
				SetStartButtonState();
				SetTabControlState();
				System.Threading.Thread.Sleep(1000);
			}
		}


		private void tabControl_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
		{
		}

		private void tabControl_EnabledChanged(object sender, EventArgs e)
		{
			// Only the direct children of each top-level page are checked, not controls nested
			// inside the inner tab controls.
			foreach (TabPage page in tabControl.TabPages)
			{
				foreach(Control ctl in page.Controls)
				{
					if (ctl is IParameterControl2)
					{
						((IParameterControl2)ctl).ReadOnly = !tabControl.Enabled;
					}
				}
			}
		}
	}
}
