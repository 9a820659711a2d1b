/*
 * Builds a modal dialog that gathers each instrument's startup settings into priming,
 * volume-characterization and, optionally, equilibration tabs, then either stores them or sends an
 * XML startup request to the automation server's startup engine. ApplyDefaults must run before the
 * dialog is shown. It fetches the instrument form managers from InstConfigs, orders them by panel
 * position, fills iStartups keyed by role ID and gives each supplied control its own tab page. The
 * Get, Set, Persist and InstrumentName helpers dispatch on whichever form-manager interface an
 * object implements. In run mode a background thread polls once a second and mirrors the running
 * state onto the start button and the tabs. The shared enableUpdates flag stops that thread.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Threading;
using System.Resources;
using System.Reflection;
using Microsoft.Samples;
using Microsoft.Win32;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The dialog runs in one of three ways. The static RunStartup and ConfigStartup entry points
	/// pick the mode, and the start button's current label picks the action taken on click.
	/// </summary>
	public class SysStartupForm : System.Windows.Forms.Form
	{
		private ConsoleButton cancelButton;
		private ConsoleLabel label3;
		private ConsoleTextBox primeSolventAMins;
		private string filename, keyword, chmfilename;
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
		private ConsoleButton showLogButton;
		private ConsoleCheckBox startupEquil;
		private ConsoleCheckBox startupWash;
		private ConsolePanel amtPanel;
		private System.Windows.Forms.Panel panel1;
		private ConsoleButton helpButton;

		private string startButtonStartText = "";
        SysEquilControl sysEquil = null;

		/// <summary>
		/// These initializers run before the constructor body and read the system once. RunStartup
		/// reuses a cached form, so these lists are not re-read when the dialog is shown again.
		/// </summary>
		IInstrumentBase[] pumps = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.Pump);
		IInstrumentBase[] detectors = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.Detector);
		IInstrumentBase   autosampler = Globals.Remote.RemoteSystem.Autosampler(0);
		IInstrumentBase[] colInstrs = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.ColumnInstrument);
		IRemoteAutomation iAutomation = null;

        /// <summary>
        /// Maps instrument role ID to the form manager of either interface. Hashtable enumeration
        /// order is not the sorted position order used to build the tabs.
        /// </summary>
        Hashtable iStartups = new Hashtable();

		private bool isAMTMode = false;
        
		/// <summary>
		/// This log is handed to every form manager in ApplyDefaults, so all modules post to the
		/// same window that showLogButton brings up.
		/// </summary>
		public MessageLog log = new MessageLog();
        /// <summary>
        /// True only when neither AMT mode nor running is allowed, which is the ConfigStartup case.
        /// It is passed through to PersistStartupSettings.
        /// </summary>
        private bool amtSettings = false;

		/// <summary>
		/// When set, neither Load nor Activated starts the polling thread.
		/// </summary>
		private bool configOnly = false;

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls only. None of the mode setup done by the three-argument constructor
        /// runs, so iAutomation stays null and configOnly stays false.
        /// </summary>
        public SysStartupForm()
        {
            InitializeComponent();
        }

        public SysStartupForm(bool amtMode, bool allowRun, bool editMethod)
		{
			// Any exception in this setup is traced and swallowed. The form is left in whatever
			// state it had reached at that point.
			try
			{
				//
				// Required for Windows Form Designer support
				//

				InitializeComponent();

				// edit method mode toggles usage of equilibrate tab
				if (!editMethod)
				{
					// remove equilibrate tab page
					this.tabControl.TabPages.RemoveAt(2);
					// ApplyDefaults and the tab-cycling code test this field for null to learn
					// that the equilibrate tab is gone. RemoveAt(2) depends on equilibrate being
					// the third page in the AddRange call inside InitializeComponent.
					this.equilibrate = null;
				}

				this.iAutomation      = Globals.Remote as IRemoteAutomation;
				this.isAMTMode        = amtMode;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Editable);

                // Started as console, start config only
				if (!allowRun)
				{
					this.configOnly = true;
				}

				// Activate start button
				startButtonStartText = this.startButton.Text;

				// Only for AMT/nAM/nAC mode
				if (this.isAMTMode)
                {
                    this.setDefaultsButton.Visible = false;

                    // Only the exact stored string "true" checks the box. A null value or any
                    // other value leaves it unchecked.
                    this.startupWash.Checked  = (AutomationSettings.LoadSystemSetting("Startup", "WashColumn") == "true");
                    this.startupEquil.Checked = (AutomationSettings.LoadSystemSetting("Startup", "Equilibrate") == "true");
                }
				else
				{
					// Hide AMT vars
					this.Height -= this.amtPanel.Height;
					this.amtPanel.Visible = false;
				}
				//
				// Default Start/Cancel
				//
				if (!allowRun)
				{
					// edit method mode
					this.startButton.Text  = Resources.GetString("AcquityMessageBox_OK");
					this.cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
				}
				// Example: ConfigStartup passes (false, false, false), which gives true.
				// RunStartup passes allowRun true, which gives false.
				this.amtSettings = !amtMode && !allowRun;

				// Hide Show Log button if not supported
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments"))
				{
					// If the key or the value is absent, or the value is not an integer, the
					// exception goes to the catch below. The button then stays hidden, as
					// InitializeComponent left it.
					object logInstrument = key.GetValue("Log");
					this.showLogButton.Visible = (int)logInstrument > 0;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

        /// <summary>
        /// Checks IStartupFormManager2 before IStartupFormManager. Any other object yields null.
        /// </summary>
        static string InstrumentName(object iStartup)
        {
            string name = null;
            if (iStartup is IStartupFormManager2)
                name = ((IStartupFormManager2)iStartup).Instrument.Name;
            else if (iStartup is IStartupFormManager)
                name = ((IStartupFormManager)iStartup).Instrument.Name;

            return name;
        }

        /// <summary>
        /// A manager that implements IStartupShutdownFormManager takes this path ahead of the older
        /// interface. save true stores the settings, and false restores them.
        /// </summary>
        void Persist(object iStartup, bool save)
        {
            if (iStartup is IStartupShutdownFormManager)
                ((IStartupShutdownFormManager)iStartup).PersistStartupSettings(save, this.amtSettings);
            else if (iStartup is IStartupFormManager) {
                if (save)
                    ((IStartupFormManager)iStartup).StoreSettings();
                else
                    ((IStartupFormManager)iStartup).RestoreSettings();
            }
        }
        
        /// <summary>
        /// Returns null when the object implements neither interface. Callers treat that null as
        /// "no value".
        /// </summary>
        string Get(object iStartup, string name)
        {
            if (iStartup is IStartupFormManager2)
                return ((IStartupFormManager2)iStartup).Get(name);
            else if (iStartup is IStartupFormManager)
                return ((IStartupFormManager)iStartup).Get(name);

            return null;
        }

        /// <summary>
        /// Does nothing silently when the object implements neither interface.
        /// </summary>
        void Set(object iStartup, string name, string value)
        {
            if (iStartup is IStartupFormManager2)
                 ((IStartupFormManager2)iStartup).Set(name, value);
            else if (iStartup is IStartupFormManager)
                 ((IStartupFormManager)iStartup).Set(name, value);
        }

        /// <summary>
        /// Rebuilds the table on every read. Keys are panel positions and values are form managers.
        /// Only IInstrumentBase2 instruments whose manager is visible and implements a startup
        /// interface are included.
        /// </summary>
        static Hashtable InstConfigs
        {
            get {
                IInstrumentBase[] interfaces = Globals.Remote.RemoteInterfaces;

                Hashtable startUps = new Hashtable();
                // Every position below 999 sorts ahead of these fallback numbers.
                int k = 999;

                foreach (IInstrumentBase instrObject in interfaces)
                {
                    if (instrObject is IInstrumentBase2)
				    {
					    IInstrumentBase2 instrBase = (IInstrumentBase2)instrObject;

					    // Get the form managers for this instrument
					    IFormManager formManager = null;
						// The first form key whose Key equals the instrument name wins. If none
						// matches, formManager stays null and nothing is added.
						foreach (FormKey formKey in Globals.InstrumentFormList.Keys)
						{
							if (formKey.Key == instrObject.Name)
							{
								formManager = (IFormManager)Globals.InstrumentFormList[formKey];
								break;
							}
						}

					    // If its an IFormManagerEx it may have ShowInConsole=false and is to be 
					    // rejected here; else, we add it
					    IFormManagerEx formManagerEx = formManager as IFormManagerEx;
					    if (formManagerEx == null || formManagerEx.ShowInConsole)
					    {
						    // Retrieve the position ordering from the registry
						    StatusControlPanelSettings settings = new StatusControlPanelSettings(instrObject.Name);
						    int position = settings.Position; 
						    // Example: two instruments with stored positions of 999 or more get
						    // 999 and 1000, in the order the interfaces list them. Two instruments
						    // with the same stored position below 999 collide, and the later one
						    // replaces the earlier one.
						    if (!(position < 999))
							    position = k++;

						    IStartupFormManager2 sfm  = formManager as IStartupFormManager2;
						    IStartupFormManager sfm_v = formManager as IStartupFormManager;
						    // IStartupFormManager2 is preferred when a manager implements both
						    // interfaces.
						    if (sfm != null)
							    startUps[position] = sfm;
						    else if (sfm_v != null)
							    startUps[position] = sfm_v;
                        }
                    }
                }
                return startUps;
            }
        }

		/// <summary>
		/// Rebuilds every module page from scratch, so repeated calls on the cached form do not
		/// duplicate tabs. It then restores saved settings into the managers and adds the system
		/// equilibration page when one is needed.
		/// </summary>
		public void ApplyDefaults()
		{
			this.iStartups.Clear();
			this.primeTabControl.TabPages.Clear();
			this.equilTabControl.TabPages.Clear();
			this.characterizeTabControl.TabPages.Clear();

			Hashtable startUps = InstConfigs;
			// All keys are boxed ints, so ArrayList.Sort orders them numerically and the tabs
			// follow the panel position order.
			ArrayList posl = new ArrayList(startUps.Keys);
			posl.Sort();
			foreach (int position in posl)
			{
				IInstrumentBase2      instr = null;
				IStartupFormManager2  sfm   = null;
				IStartupFormManager   sfm_v = null;
				UserControl priControl = null;
				UserControl eqControl  = null;
				UserControl chControl  = null;
				if (startUps[position] is IStartupFormManager2) {
					sfm     = (IStartupFormManager2)startUps[position];
					instr   = sfm.Instrument as IInstrumentBase2;
					sfm.Log = this.log;
					priControl = sfm.PrimeControl;
					eqControl  = sfm.EquilControl;
					chControl  = sfm.CharacterizeControl;
				} else if (startUps[position] is IStartupFormManager) {
					sfm_v   = (IStartupFormManager)startUps[position];
					instr   = sfm_v.Instrument as IInstrumentBase2;
					sfm_v.Log = this.log;
					priControl = sfm_v.PrimeControl;
					eqControl  = sfm_v.EquilControl;
					chControl  = sfm_v.CharacterizeControl;
				}

				// Hashtable.Add throws if two instruments share a role ID, which ends
				// ApplyDefaults at that point.
				if (sfm != null) 
					iStartups.Add(instr.RoleID, sfm); 
				else if (sfm_v != null)
					iStartups.Add(instr.RoleID, sfm_v);

				// Each of the module's pages is tagged with its form manager, of either kind.
				object manager = sfm != null ? sfm : sfm_v;

				if (priControl != null)
				{
					// AddRoleName must add the label before the module control so that the label
					// is Controls[0], which is where SetRoleLabel looks for it.
					Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(instr.RoleID);
					page.Tag = manager;
					AddRoleName(page);
					// Allow space for role label
					priControl.Location = new System.Drawing.Point(0, 20);
					page.Controls.Add(priControl);
					this.primeTabControl.TabPages.Add(page);
				}

				if (eqControl != null)
				{
					Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(instr.RoleID);
					page.Tag = manager;
					AddRoleName(page);
					// Allow space for role label
					eqControl.Location = new System.Drawing.Point(0, 20);
					page.Controls.Add(eqControl);
					this.equilTabControl.TabPages.Add(page);
				}

				if (chControl != null)
				{
					Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(instr.RoleID);
					page.Tag = manager;
					AddRoleName(page);
					// Allow space for role label
					chControl.Location = new System.Drawing.Point(0, 20);
					page.Controls.Add(chControl);
					this.characterizeTabControl.TabPages.Add(page);
				}
			}

			// Settings are restored only after every manager's controls are placed on their pages.
			foreach (Object iStartup in iStartups.Values)
				Persist(iStartup, false);

			// Column equilibration...
			if (this.equilibrate != null)
			{
				// A new control is created on every call. It is set back to null when not needed,
				// and startButton_Click and resetDefaultsButton_Click test for that null.
				sysEquil = new SysEquilControl();

				if (sysEquil.IsNeeded())
				{
					foreach (Object iStartup in iStartups.Values)
					{
						String val = null;
						// The lamp state comes only from the manager whose instrument name equals
						// the autosampler's name. With no autosampler, the checkbox keeps its
						// default.
						if (autosampler != null && InstrumentName(iStartup) == autosampler.Name)
						{
						    val = Get(iStartup, "Lamp");
						    sysEquil.LampOnCheckbox.Checked = (val == "true");
						    break;
						}
					}

					// Add Equilibrate outside of any Module tab
					Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(Resources.GetString("SysStartup_SysEquilCaption"));
					// This page has no Tag, so SetRoleLabel clears its label text.
					AddRoleName(page);
					// Allow space for role label
					sysEquil.Location = new System.Drawing.Point(0, 20);
					page.Controls.Add(sysEquil);
					this.equilTabControl.TabPages.Add(page);
				}
				else
					sysEquil = null;

				if (this.equilibrate != null)
				{
					this.equilibrate.Title = Resources.GetString("SysStartupForm_EquilibrateMethod");
					this.equilibrate.Tag = "Equil";
				}
			}

			this.priming.Title = Resources.GetString("SysStartupForm_PrimeSolvents");
			this.priming.Tag   = "Prime";

			this.characterization.Title = Resources.GetString("SysStartupForm_CharacterizeVolume");
			this.characterization.Tag   = "Characterize";

			// cycle through tabs to populate
			if (this.equilibrate != null)
				this.tabControl.SelectedTab = this.equilibrate;
			this.tabControl.SelectedTab = this.characterization;
			this.tabControl.SelectedTab = this.priming;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.helpButton = new ElveZa.ConsoleButton();
            this.cancelButton.BeginInit();
            this.startButton.BeginInit();
            this.label3.BeginInit();
            this.primeSolventAMins.BeginInit();
            this.tabControl.BeginInit();
            this.tabControl.SuspendLayout();
            this.priming.SuspendLayout();
            this.primeTabControl.BeginInit();
            this.characterization.SuspendLayout();
            this.characterizeTabControl.BeginInit();
            this.equilibrate.SuspendLayout();
            this.equilTabControl.BeginInit();
            this.setDefaultsButton.BeginInit();
            this.message.BeginInit();
            this.showLogButton.BeginInit();
            this.startupEquil.BeginInit();
            this.startupWash.BeginInit();
            this.amtPanel.BeginInit();
            this.amtPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.helpButton.BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotEditable;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotEditable;
            this.startButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.label3.Offline = false;
            this.label3.TabIndex = 3;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.WordWrap = false;
            // 
            // primeSolventAMins
            // 
            this.primeSolventAMins.BackColor = System.Drawing.Color.White;
            this.primeSolventAMins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.primeSolventAMins.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotEditable;
            this.primeSolventAMins.ConsoleFontStyle = ElveZa.FontStyleType.Editable;
            this.primeSolventAMins.Exclusive = false;
            this.primeSolventAMins.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeSolventAMins.ForeColor = System.Drawing.Color.Navy;
            this.primeSolventAMins.HasError = false;
            this.primeSolventAMins.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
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
            this.primeSolventAMins.ValidationXPath = ((string)(null));
            this.primeSolventAMins.Value = 1F;
            // 
            // tabControl
            // 
            this.tabControl.AllowDragReorder = false;
            this.tabControl.AllowDrop = false;
            this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.tabControl.ButtonActiveColor = System.Drawing.Color.Navy;
            this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.tabControl.CausesValidation = false;
            this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.Editable;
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
            this.tabControl.EnabledChanged += new System.EventHandler(tabControl_EnabledChanged);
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
            this.primeTabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.primeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.primeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.primeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.primeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Editable;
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
            this.characterizeTabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.characterizeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.characterizeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.characterizeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.characterizeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Editable;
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
            this.equilTabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.equilTabControl.ButtonActiveColor = System.Drawing.Color.Navy;
            this.equilTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.equilTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.equilTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Editable;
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
            this.setDefaultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotEditable;
            this.setDefaultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.message.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
            this.message.ConsoleFontStyle = ElveZa.FontStyleType.Heading;
            this.message.DecimalPlaces = -1;
            this.message.Exclusive = false;
            this.message.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.message.ForeColor = System.Drawing.Color.Navy;
            this.message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.message, "message");
            this.message.Name = "message";
            this.message.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.message.Offline = false;
            this.message.TabIndex = 1;
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.message.WordWrap = false;
            // 
            // showLogButton
            // 
            this.showLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showLogButton.BackColor = System.Drawing.Color.White;
            this.showLogButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NotEditable;
            this.showLogButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.startupEquil.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.startupEquil.ConsoleBackStyle = ElveZa.BackgroundStyleType.Leader;
            this.startupEquil.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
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
            this.startupWash.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.startupWash.ConsoleBackStyle = ElveZa.BackgroundStyleType.Leader;
            this.startupWash.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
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
            this.amtPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.amtPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Leader;
            this.amtPanel.ConsoleFontStyle = ElveZa.FontStyleType.Empty;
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
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Empty;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 255;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SysStartupForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ClientSize = new System.Drawing.Size(466, 418);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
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
            this.Activated += new System.EventHandler(this.SysStartupForm_Activated);
            this.Deactivate += new System.EventHandler(this.SysStartupForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SysStartupForm_FormClosing);
            this.Load += new System.EventHandler(this.SysStartupForm_Load);
            this.cancelButton.EndInit();
            this.startButton.EndInit();
            this.label3.EndInit();
            this.primeSolventAMins.EndInit();
            this.tabControl.EndInit();
            this.tabControl.ResumeLayout(false);
            this.priming.ResumeLayout(false);
            this.primeTabControl.EndInit();
            this.characterization.ResumeLayout(false);
            this.characterizeTabControl.EndInit();
            this.equilibrate.ResumeLayout(false);
            this.equilTabControl.EndInit();
            this.setDefaultsButton.EndInit();
            this.message.EndInit();
            this.showLogButton.EndInit();
            this.startupEquil.EndInit();
            this.startupWash.EndInit();
            this.amtPanel.EndInit();
            this.amtPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.helpButton.EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Cached instances that RunStartup reuses for every later call. ApplyDefaults is run again
		/// before each show.
		/// </summary>
		private static CompatSysStartupForm compatSysStartupForm = null;
		private static SysStartupForm sysStartupForm = null;

		private delegate void StartButtonTextCallback();

		/// <summary>
		/// Callable from any thread. Off the UI thread it re-enters itself through Invoke, which
		/// blocks until the UI thread has set the text.
		/// </summary>
		private void ResetStartButtonText()
		{
			if (this.startButton.InvokeRequired)
			{
				StartButtonTextCallback d = new StartButtonTextCallback(ResetStartButtonText);
				this.Invoke(d, new object[] { });
			}
			else
			{
				this.startButton.Text = startButtonStartText;
			}
		}

        /// <summary>
        /// The action depends on the button's current label text. The OK label saves and closes,
        /// the Stop label interrupts a running startup, and any other label starts one. Changing
        /// those resource strings changes which branch runs.
        /// </summary>
        private void startButton_Click(object sender, System.EventArgs e)
        {

			if (this.startButton.Text == Resources.GetString("AcquityMessageBox_OK"))
			{
                // Store relevant settings
                foreach (Object iStartup in iStartups.Values) {
                    // The lamp checkbox value is copied into the autosampler's manager before
                    // Persist, so the stored settings include it.
                    if (sysEquil != null && autosampler != null && InstrumentName(iStartup) == autosampler.Name)
                        Set(iStartup, "Lamp", (sysEquil.LampOnCheckbox.Checked) ? "true" : "false");

                    Persist(iStartup, true);
                }

                // The polling loop sleeps one second between checks, so this one-second pause
                // gives it a pass to see the cleared flag before the form closes.
                enableUpdates = false;

                System.Threading.Thread.Sleep(1000);

				this.Close();
            }
            else
            {
				if (this.startButton.Text == Resources.GetString("SystemStartup_Stop"))
				{
                    log.Post(null, "System Startup INTERRUPTED");
					((IAutomationServer2)iAutomation.AutomationServer).StartupEngine.Interrupt();
					this.startButton.Text = startButtonStartText;
					// Globals.stoppedStartup records the user's interrupt for code outside this
					// form.
					Globals.stoppedStartup = true;
					Close();
                    
				}
				else
				{
				    log.Post(null, "System Startup STARTED");

					// Recaptured here so that later resets return to the label that was showing
					// when the run began.
					startButtonStartText = this.startButton.Text;

					Globals.stoppedStartup = false;
					Globals.stoppedFlow    = false;

			        string invalidationMessage = "";
                    try
					{
						// Abort if incomplete / invalid
						foreach (object iStartup in iStartups.Values) {
                            invalidationMessage = "";
                            if ((iStartup is IStartupFormManager2 && !((IStartupFormManager2)iStartup).Validate(out invalidationMessage)) ||
                                (iStartup is IStartupFormManager && !((IStartupFormManager)iStartup).Validate(out invalidationMessage))) {

                                log.Post(null, "System Startup aborted due to invalid parameters");
                            
								this.startButton.Text = startButtonStartText;

                                return;
                            }
                        }

						// Keyed by instrument name. A manager whose settings come back null or
						// empty is left out of the Instruments element.
						Hashtable iSettings = new Hashtable();
                        foreach (object iStartup in iStartups.Values) {
                            // Store relevant settings
                            if (sysEquil != null && autosampler != null && InstrumentName(iStartup) == autosampler.Name)
                                Set(iStartup, "Lamp", (sysEquil.LampOnCheckbox.Checked) ? "true" : "false");

                            string settings = null;
                            // PersistStartupSettings(true, …) both stores the settings and returns
                            // them as a string. Older managers only expose their current Settings.
                            if (iStartup is IStartupShutdownFormManager)
                                settings = ((IStartupShutdownFormManager)iStartup).PersistStartupSettings(true, amtSettings);
                            else if (iStartup is IStartupFormManager)
                                settings = ((IStartupFormManager)iStartup).Settings;

							if (!string.IsNullOrEmpty(settings))
								iSettings[InstrumentName(iStartup)] = settings;
						}

						String lampOn = "true";
						if (sysEquil != null)
							lampOn = (sysEquil.LampOnCheckbox.Checked) ? "true" : "false";

						// Example output: <Startup mode="manual"
						// system="S"><LampOn>true</LampOn><StartupWash>false</StartupWash><StartupEquil>false</StartupEquil><Instruments><Settings
						// name="N">…</Settings></Instruments></Startup>. WriteRaw copies each
						// settings string unchecked, so each string must already be well-formed
						// XML content.
						IStartupEngine engineXml = ((IAutomationServer2)iAutomation.AutomationServer).StartupEngine;
						// If the server has no startup engine, no request is sent. The form still
						// relabels the button and closes below.
						if (engineXml != null)
						{
							StringBuilder sb = new StringBuilder(); 
							XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
							xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
							xmlWriterSettings.OmitXmlDeclaration = true;
							xmlWriterSettings.Indent             = true;
							XmlWriter xmlWriter = XmlWriter.Create(sb, xmlWriterSettings);
							xmlWriter.WriteStartElement("Startup");
							xmlWriter.WriteAttributeString("mode", "manual");
                            xmlWriter.WriteAttributeString("system", AcquitySettings.SystemName);

							xmlWriter.WriteElementString("LampOn", lampOn);
							xmlWriter.WriteElementString("StartupWash", (startupWash.Checked) ? "true":"false");
							xmlWriter.WriteElementString("StartupEquil", (startupEquil.Checked) ? "true":"false");

							xmlWriter.WriteStartElement("Instruments");
							foreach (string iStartup in iSettings.Keys) {
								xmlWriter.WriteStartElement("Settings");
                                xmlWriter.WriteAttributeString("name", AcquitySettings.ElementName(iStartup));
								xmlWriter.WriteRaw((string)iSettings[iStartup]);
								xmlWriter.WriteEndElement();
							}
							xmlWriter.WriteEndElement();

							xmlWriter.WriteEndElement();
							xmlWriter.Flush();
							xmlWriter.Close();

							engineXml.Run(sb.ToString(), false);
						}

                        enableUpdates = false;

						System.Threading.Thread.Sleep(1000); // one second

						this.startButton.Text = Resources.GetString("SystemStartup_Stop");
						Close();
					}
					catch (Exception ef)
					{
						// The exception is only traced. The form stays open with its current
						// label.
						TraceLog.Write(TraceLevel.Error, "Exception :" + ef.Message, "SysStartupForm.startButton_Click");
					}
				}
			}
        }

		private bool IsNano
		{
			get { return (Brand.Get() == "nanoAcquity"); }
		}

		private void LoadSettings()
        {
            foreach (object iStartup in iStartups.Values)
                if (iStartup is IStartupFormManager2)
                    ((IStartupFormManager2)iStartup).LoadSettings();
                else if (iStartup is IStartupFormManager)
                    ((IStartupFormManager)iStartup).LoadSettings();
        }

        private void StoreSettings()
        {
            foreach (object iStartup in iStartups.Values)
                Persist(iStartup, true);
        }

		/// <summary>
		/// Does nothing for one fixed brand value. It uses the compatibility form for the listed
		/// server versions, or when any manager lacks IStartupFormManager2. An empty instrument
		/// list counts as all IStartupFormManager2, so the newer form is used.
		/// </summary>
		public static void RunStartup()
		{
            if (Brand.Get() != "HPLC")
            {
                bool isAMT = Globals.IsAMTSupportedAndLicensed;

                Hashtable iStartups = InstConfigs;
                bool allConsole = true;
                foreach (object iStartup in iStartups.Values) {
                    if (!(iStartup is IStartupFormManager2)) {
                        allConsole = false;
                        break;
                    }
                }

				if (Globals.IsServer140 || Globals.IsServer145 || Globals.IsServer150 || !allConsole)
				{
	                if (compatSysStartupForm == null)
	                    compatSysStartupForm = new CompatSysStartupForm(false);

                    compatSysStartupForm.ApplyDefaults();

	                compatSysStartupForm.ShowDialog();
				}
				else
				{
					if (sysStartupForm == null)
						sysStartupForm = new SysStartupForm(isAMT, true, true);

					sysStartupForm.ApplyDefaults();

					sysStartupForm.ShowDialog();
				}
            }
		}

		/// <summary>
		/// Creates a new, uncached form each time. That form is config-only, has no AMT panel, and
		/// has the equilibrate tab removed, so the start button acts as OK.
		/// </summary>
		public static void ConfigStartup()
		{
            if (Brand.Get() != "HPLC")
            {
				SysStartupForm sysStartupForm = new SysStartupForm(false, false, false);
				sysStartupForm.ApplyDefaults();
				sysStartupForm.ShowDialog();
			}
		}

        private void resetDefaultsButton_Click(object sender, System.EventArgs e)
        {
			// Any answer other than Yes leaves every setting unchanged.
			if (AcquityMessageBox.Show(Resources.GetString("SysStartupForm_ConfirmDefaults"), Resources.GetString("SysStartupForm_MessageCaption"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) != DialogResult.Yes)
				return;

			// The lamp checkbox takes its value from the first manager that reports a non-null
			// "Lamp" value. This read happens before the defaults below are applied.
			foreach (Object iStartup in iStartups.Values)
			{
				string val = Get(iStartup, "Lamp");
				if (val != null)
				{
					if (sysEquil != null)
					    sysEquil.LampOnCheckbox.Checked = (val == "true");
					break;
				}
			}

            foreach (Object iStartup in iStartups.Values)
                if (iStartup is IStartupShutdownFormManager)
                    ((IStartupShutdownFormManager)iStartup).DefaultStartupSettings();
                else if (iStartup is IStartupFormManager)
                    ((IStartupFormManager)iStartup).DefaultSettings();

			// After the defaults are applied, the message label shows the validation result for
			// the new values.
			CheckEntries();
        }

        private void SysStartupForm_Activated(object sender, System.EventArgs e)
        {
            // The previous help context is saved here, before this form's context is set, so that
            // Deactivate can restore it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetContextID(this, "HelpID_SysPrepForm");

            int tabIndex = tabControl.SelectedIndex;

            // Resume status polling when a cached form is shown again
            if (!this.configOnly)
            {
                enableUpdates = true;
                // A cached form that was closed earlier has a finished thread, so showing it again
                // starts a new one.
                if (updateThread == null || !updateThread.IsAlive)
                {
                    updateThread = new Thread(new ThreadStart(UpdateProc));
                    updateThread.Start();
                }
            }

            // Retain equilibrate state
            if (this.isAMTMode)
            {
                bool enabled = this.iAutomation.AutomationServer.Enabled;

                // The wash option also needs the server to report a non-null Columns value. The
                // equilibrate option needs only the server to be enabled.
                this.startupWash.Enabled   = enabled && this.iAutomation.AutomationServer.Columns != null;
                this.startupEquil.Enabled  = enabled;
            }
        }

        private void SysStartupForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// Each Validate call overwrites incomplete, and the loop stops at the first failure.
        /// Example: with managers A (valid, message "x") and B (invalid, message "y"), the label
        /// shows "y". With no managers, the label shows an empty string.
        /// </summary>
        private void CheckEntries()
        {
            string incomplete = "";
            
			foreach (object iStartup in iStartups.Values) {
                if (iStartup is IStartupFormManager2) 
                {
					if (!((IStartupFormManager2)iStartup).Validate(out incomplete))
						break;
				} 
                else if (iStartup is IStartupFormManager) 
                {
					if (!((IStartupFormManager)iStartup).Validate(out incomplete))
						break;
				}
			}

			this.message.Text = incomplete;
        }

		private void SetRoleLabel(Crownwood.DotNetMagic.Controls.TabPage t)
		{
			if (t == null)
				return;

			IInstrumentBase2 base2 = null;
			// Only IStartupFormManager2 tags produce a label. Pages tagged with an older manager,
			// and the untagged equilibration page, end up with an empty label.
			IStartupFormManager2 sfm = t.Tag as IStartupFormManager2;
            ConsoleLabel label = null;
			if (t.Controls.Count > 0)
				label = t.Controls[0] as ConsoleLabel;

			if (label != null)
			{
				label.TruncatedText = string.Empty;
				if (sfm != null)
				{
					base2 = sfm.Instrument as IInstrumentBase2;
					if (base2 != null)
					{
						label.TruncatedText = base2.RoleName;
						// Falls back to the product name when the role name is null or empty.
						if (string.IsNullOrEmpty(label.TruncatedText))
							label.TruncatedText = base2.ProductName;
					}
				}
			}
		}


		private void primeTabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void equilTabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void characterizeTabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			SetRoleLabel(newPage);
		}

		private void showLogButton_Click(object sender, System.EventArgs e)
		{
			this.log.BringToFront();
			this.log.Show();
		}

        /// <summary>
        /// Adds a bold 300-by-20 label at (5, 5). Callers add the module control after this, which
        /// keeps the label at Controls[0].
        /// </summary>
        private void AddRoleName(Crownwood.DotNetMagic.Controls.TabPage t)
        {
            ConsoleLabel label = new ConsoleLabel();
			label.Location = new System.Drawing.Point(5, 5);
			label.Size = new System.Drawing.Size(300, 20);
			label.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Editable);
			label.Font = ConsoleStyles.GetFont(FontStyleType.Bold);
			label.Name = "roleNameLabel";
			label.WordWrap = false;
			t.Controls.Add(label);
        }

		private void SysStartupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Clearing the flag lets UpdateProc's loop end on its next check.
			enableUpdates = false;

			if (this.isAMTMode)
			{
				// Written as "true" or "false", which are the values the constructor compares
				// against when it reads them back.
				AutomationSettings.StoreSystemSetting("Startup", "WashColumn", (this.startupWash.Checked) ? "true" : "false");
				AutomationSettings.StoreSystemSetting("Startup", "Equilibrate", (this.startupEquil.Checked) ? "true" : "false");
			}
		}

        Thread updateThread = null;

		/// <summary>
		/// Load runs before the first Activated event, so Activated finds this thread alive and
		/// does not start a second one.
		/// </summary>
		private void SysStartupForm_Load(object sender, System.EventArgs e)
		{
			if (!this.configOnly) {
				updateThread = new Thread(new ThreadStart(UpdateProc));
				updateThread.Start();
			}
		}

		/// <summary>
		/// Shared between the UI thread and UpdateProc. Clearing it makes both the loop and the two
		/// Set… methods stop doing work.
		/// </summary>
		private bool enableUpdates = true;

		delegate void UpdateCallback();

		private void SetStartButtonState()
		{
			// Checked again on re-entry through Invoke, so an update queued while the form was
			// closing does nothing.
			if (this.IsDisposed || !enableUpdates)
				return;

			try {
				if (this.startButton.InvokeRequired) 
				{
					UpdateCallback d = new UpdateCallback(SetStartButtonState);
					this.Invoke(d);
				} else {
                    if (this.iAutomation.AutomationServer.IsStartupRunning)
						this.startButton.Text = Resources.GetString("SystemStartup_Stop");
					else
						this.startButton.Text = startButtonStartText;
				}
            }
            catch (Exception) {
				return;
			}
		}

		/// <summary>
		/// 
        /// Keep the tab controls enabled state updated with the startup state
		/// 
		/// </summary>
		private void SetTabControlState()
		{
			if (this.IsDisposed || !enableUpdates)
				return;

			try {
				if (this.tabControl.InvokeRequired) 
				{
					UpdateCallback d = new UpdateCallback(SetTabControlState);
					this.Invoke(d);
				} 
				else 
				{
					// Changing Enabled raises EnabledChanged, which updates the read-only state of
					// the parameter controls.
					if (this.iAutomation.AutomationServer.IsStartupRunning)
						this.tabControl.Enabled = false;
					else
						this.tabControl.Enabled = true;
				}
			}
			catch (Exception)
			{
				return;
			}
		}

		/// <summary>
		/// Polls once a second until enableUpdates is cleared by start, OK, stop or closing; it does not
		/// check IsDisposed itself and depends on the called methods for that.
		/// </summary>
		private void UpdateProc()
		{
			while (enableUpdates) {
				SetStartButtonState();
				SetTabControlState();
				System.Threading.Thread.Sleep(1000);
			}
		}

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
		}

		/// <summary>
		/// Sets ReadOnly on the IParameterControl2 controls that are direct children of each outer
		/// tab page. They become read-only while startup is running and editable otherwise.
		/// </summary>
		private void tabControl_EnabledChanged(object sender, System.EventArgs e)
		{
			foreach (Crownwood.DotNetMagic.Controls.TabPage pg in this.tabControl.TabPages)
				foreach (Control ctrl in pg.Controls)
					if (ctrl is IParameterControl2)
						((IParameterControl2)ctrl).ReadOnly = !tabControl.Enabled;
		}
	}
}
