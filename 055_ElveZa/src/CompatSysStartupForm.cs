/*
 * Shows a modal dialog that gathers each instrument's startup settings into prime, equilibrate and
 * characterize tabs, then runs the startup sequence on a background thread. RunStartup keeps one
 * static form, and ApplyDefaults rebuilds its tabs from the instruments' startup managers each
 * time the form is shown. A Start click validates and stores every manager's settings, starts
 * StartupProc on a new thread and closes the form. A later click, while the button shows the stop
 * text, interrupts the run. StartupProc polls the managers' StartupState and the global stop
 * flags, advances the autosampler and then the pumps, and may hand column wash or equilibration to
 * an automation server. The UI and the worker share enableStartupThread, the Globals stop flags
 * and one MessageLog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using Crownwood.DotNetMagic.Controls;
using ElveZa.Remote;
using Microsoft.Samples;

namespace ElveZa
{
    public class CompatSysStartupForm : Form
    {
        private ConsoleButton cancelButton;
        private ConsoleLabel label3;
        ConsoleTextBox primeSolventAMins;
        /// <summary>
        /// Single instance reused by RunStartup, so field values such as the start button caption
        /// and the module lists survive between showings.
        /// </summary>
        static CompatSysStartupForm compatSysStartupForm = null;
        string filename;
        string keyword;
        string chmfilename;
        /// <summary>
        /// Caption the start button had before it was switched to the stop text. It is captured on
        /// each start and put back when the run is stopped or finishes.
        /// </summary>
        string startButtonStartText = "";
        ConsoleTabControl tabControl;
        ConsoleButton setDefaultsButton;
        Crownwood.DotNetMagic.Controls.TabPage characterization;
        Crownwood.DotNetMagic.Controls.TabPage priming;
        Crownwood.DotNetMagic.Controls.TabPage equilibrate;
        ConsoleButton startButton;
        ConsoleLabel message;
        /// <summary>
        /// Cleared by Interrupt, which may run on the UI thread, and polled by StartupProc to leave
        /// its loops early. Each start click sets it again.
        /// </summary>
        bool enableStartupThread = true;
        /// <summary>
        /// Set only while the system equilibration tab is shown. When null, the lamp state is
        /// neither read from this control nor sent to the detectors.
        /// </summary>
        CompatSysEquilControl sysEquil = null;
        private IRemoteAutomation iAutomation = null;
        /// <summary>
        /// Startup managers keyed by instrument RoleID. ApplyDefaults fills it, and every settings,
        /// validation and startup loop walks it. Hashtable enumeration does not follow the sorted
        /// tab order.
        /// </summary>
        private Hashtable iStartups = new Hashtable();
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        ConsoleTabControl primeTabControl;
        ConsoleTabControl equilTabControl;
        ConsoleTabControl characterizeTabControl;
        ConsoleButton showLogButton;
        ConsoleCheckBox startupEquil;
        ConsoleCheckBox startupWash;
        ConsolePanel amtPanel;
        System.Windows.Forms.Panel panel1;
        ConsoleButton helpButton;

        // Common types
        private IInstrumentBase[] pumps = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.Solvent);
        /// <summary>
        /// These module lists are read from the remote system once, when the form object is built,
        /// so the reused form keeps that first snapshot.
        /// </summary>
        private IInstrumentBase[] detectors = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.Detector);
        private IInstrumentBase autosampler = Globals.Remote.RemoteSystem.Autosampler(0);
        private IInstrumentBase[] colInstrs = Globals.Remote.RemoteSystem.SimilarModules(SystemRole.ColumnManager);

        /// <summary>
        /// Worker that runs StartupProc. A new thread is created on each start and is never joined
        /// here.
        /// </summary>
        private Thread startupThread = null;

        /// <summary>
        /// True when the automation server was licensed at creation. It enables the wash and
        /// equilibrate checkboxes and the saving of their states.
        /// </summary>
        private bool isAMTMode = false;

        /// <summary>
        /// One log shared by every startup manager (ApplyDefaults assigns it) and opened by the log
        /// button.
        /// </summary>
        public MessageLog log = new MessageLog();

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// amtMode chooses between a form with the automation panel and its saved checkbox states,
        /// and a shorter form without that panel.
        /// </summary>
        public CompatSysStartupForm(bool amtMode)
        {
            
            // Any failure here is only traced, so the form keeps whatever setup had finished
            // before it.
            try
            {
                InitializeComponent();

                // init members
                this.iAutomation = Globals.Remote as IRemoteAutomation;

                this.isAMTMode = amtMode;
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Window);

                if (this.isAMTMode)
                {
                    this.setDefaultsButton.Visible = false;
                    // Only the exact stored string "true" checks a box; any other or absent value
                    // leaves it clear. FormClosing writes these values back.
                    this.startupWash.Checked = AutomationSettings.LoadSystemSetting("Startup", "WashColumn") == "true";
                    this.startupEquil.Checked = AutomationSettings.LoadSystemSetting("Startup", "Equilibrate") == "true";
                }
                else
                {
                    // hide AMT UI, and shrink the form
                    this.Height -= this.amtPanel.Height;
                    // The form loses exactly the panel's height, so no empty band remains where
                    // the panel was.
                    this.amtPanel.Visible = false;
                }

                // check the edit log state
                using (Microsoft.Win32.RegistryKey LocalMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments"))
                {
                    // The Log value is unboxed as int, so it must be stored as a DWORD. A positive
                    // value makes the log button visible.
                    Object n = LocalMachineKey.GetValue("Log");
                    showLogButton.Visible = (((int)n) > 0);
                }
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }


       
        /// <summary>
        /// Resolves the startup manager for an instrument form manager. A combined startup/shutdown
        /// manager yields its compat startup part, and a plain startup manager is used as is.
        /// Anything else, null included, gives null.
        /// </summary>
        private IStartupFormManager StartupFormManager(IFormManager ifm)
        {
            IStartupFormManager startupFM = null;
            if (ifm is IStartupShutdownFormManager)
                startupFM = ((IStartupShutdownFormManager)ifm).CompatStartupFormManager;
            else if (ifm is IStartupFormManager)
                startupFM = ifm as IStartupFormManager;
            return startupFM;
        }

        /// <summary>
        /// Rebuilds all three tab sets from scratch on each showing. It clears the manager table
        /// and tabs, collects managers in configured display order, adds one tab for each control a
        /// manager offers, restores saved settings and adds the optional system equilibration tab.
        /// </summary>
        public void ApplyDefaults()
        {
            this.iStartups.Clear();
            this.primeTabControl.TabPages.Clear();
            this.equilTabControl.TabPages.Clear();
            this.characterizeTabControl.TabPages.Clear();

            IInstrumentBase[] riList = Globals.Remote.RemoteInterfaces;

            //
            // Store the relevant Startup managers keyed to the instrument sequence as defined in the
            // current system role configuration.
            //

            System.Collections.Hashtable sf = new System.Collections.Hashtable();
            // Instruments without a configured position (999 or above) get 999, 1000 and so on in
            // discovery order, so they sort after every configured one. For example, positions 2
            // and 0 plus two unset instruments give keys 0, 2, 999 and 1000.
            int defaultPosition = 999;
            foreach (IInstrumentBase ie in riList)
            {
                // Only instruments exposing IInstrumentBase2 take part; the others get no tabs.
                if (ie is IInstrumentBase2)
                {
                    IInstrumentBase2 ie2 = (IInstrumentBase2)ie;

                    IFormManager ifm = null;

                    // Linear search by instrument name over the global form list; the first
                    // matching key wins.
                    foreach (FormKey formKey in Globals.InstrumentFormList.Keys)
                    {
                        if (formKey.Key == ie.Name)
                        {
                            ifm = (IFormManager)Globals.InstrumentFormList[formKey];
                            break;
                        }
                    }

                    IFormManagerEx fmEx = ifm as IFormManagerEx;

                    // Form managers that don't implement IFormManagerEx are shown. Those that do
                    // implement it must opt in through ShowInConsole.
                    if (fmEx == null || fmEx.ShowInConsole)
                    {
                        IStartupFormManager startupFM = StartupFormManager(ifm);
                        if (startupFM != null)
                        {
                            StatusControlPanelSettings settings = 
                                new StatusControlPanelSettings(ie.Name);
                            int position = settings.Position;
                            if (position >= 999) 
                                position = defaultPosition++;
                            // Keying by position means that when two instruments share a position,
                            // only the later one is kept.
                            sf[position] = startupFM;
                        }
                    }
                }
            }

            ArrayList list = new ArrayList(sf.Keys);
            // Sorting the integer keys fixes the tab order that all three inner tab controls
            // share.
            list.Sort();
            foreach (int key in list)
            {
                IStartupFormManager startupFM = (IStartupFormManager)sf[key];
                IInstrumentBase2 ie = startupFM.Instrument as IInstrumentBase2;
                startupFM.Log = log; // Share one MessageLog for all instruments
                // Hashtable.Add throws if two managers share a RoleID.
                this.iStartups.Add(ie.RoleID, startupFM);

                UserControl uc = startupFM.PrimeControl;
                if (uc != null)
                {
                    // Each tab carries its manager in Tag. AddRoleName runs before the control is
                    // added, so the role label is Controls[0], which SetRoleLabel relies on. The
                    // control sits at y = 20, below that label.
                    Crownwood.DotNetMagic.Controls.TabPage tp = new Crownwood.DotNetMagic.Controls.TabPage(ie.RoleID);
                    tp.Tag = startupFM;
                    AddRoleName(tp);
                    uc.Location = new Point(0, 20);
                    tp.Controls.Add(uc);
                    primeTabControl.TabPages.Add(tp);
                }

                // The equilibrate and characterize controls use the same layout. A manager may
                // supply any subset of the three controls.
                uc = startupFM.EquilControl;
                if (uc != null)
                {
                    Crownwood.DotNetMagic.Controls.TabPage tp = new Crownwood.DotNetMagic.Controls.TabPage(ie.RoleID);
                    tp.Tag = startupFM;
                    AddRoleName(tp);
                    uc.Location = new Point(0, 20);
                    tp.Controls.Add(uc);
                    equilTabControl.TabPages.Add(tp);
                }

                uc = startupFM.CharacterizeControl;
                if (uc != null)
                {
                    Crownwood.DotNetMagic.Controls.TabPage tp = new Crownwood.DotNetMagic.Controls.TabPage(ie.RoleID);
                    tp.Tag = startupFM;
                    AddRoleName(tp);
                    uc.Location = new Point(0, 20);
                    tp.Controls.Add(uc);
                    characterizeTabControl.TabPages.Add(tp);
                }
            }

            // Actual restore control settings from previous sessions
            foreach (IStartupFormManager startupFM in this.iStartups.Values)
                startupFM.RestoreSettings();

            // If this system supports it, add the system equilibration tab at the end of the list
            sysEquil = new CompatSysEquilControl();
            // The lamp checkbox starts from the autosampler manager's "Lamp" value; only "true"
            // checks it.
            if (sysEquil.IsNeeded())
            {
                foreach (IStartupFormManager startupFM in this.iStartups.Values)
                {
                    string v = null;
                    if (startupFM.Instrument.Name == autosampler.Name)
                    {
                        v = startupFM.Get("Lamp");
                        sysEquil.LampOnCheckbox.Checked = (v == "true");
                        break;
                    }
                }

                // This tab has no Tag, so SetRoleLabel leaves its label empty.
                Crownwood.DotNetMagic.Controls.TabPage tp = new Crownwood.DotNetMagic.Controls.TabPage(Resources.GetString("SysStartup_SysEquilCaption"));
                AddRoleName(tp);
                sysEquil.Location = new Point(0, 20);
                tp.Controls.Add(sysEquil);
                equilTabControl.TabPages.Add(tp);
            }
            else
                sysEquil = null; // don't keep a reference to the control then so LoadSettings will skip it

            // Select prime tab
            equilibrate.Title = Resources.GetString("SysStartupForm_EquilibrateMethod");
            equilibrate.Tag = "Equil";
            priming.Title = Resources.GetString("SysStartupForm_PrimeSolvents");
            priming.Tag = "Prime";
            characterization.Title = Resources.GetString("SysStartupForm_CharacterizeVolume");
            characterization.Tag = "Characterize";
            // Selecting each top-level page in turn visits equilibrate and characterize, and the
            // last assignment leaves priming selected.
            tabControl.SelectedTab = equilibrate;
            tabControl.SelectedTab = characterization;
            tabControl.SelectedTab = priming;
        }


        #region Windows Form Assembler

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer container; the base call then handles
            // the form's controls.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatSysStartupForm));
            this.cancelButton = new ConsoleButton();
            this.startButton = new ConsoleButton();
            this.label3 = new ConsoleLabel();
            this.primeSolventAMins = new ConsoleTextBox();
            this.tabControl = new ConsoleTabControl();
            this.priming = new Crownwood.DotNetMagic.Controls.TabPage();
            this.primeTabControl = new ConsoleTabControl();
            this.characterization = new Crownwood.DotNetMagic.Controls.TabPage();
            this.characterizeTabControl = new ConsoleTabControl();
            this.equilibrate = new Crownwood.DotNetMagic.Controls.TabPage();
            this.equilTabControl = new ConsoleTabControl();
            this.setDefaultsButton = new ConsoleButton();
            this.message = new ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.showLogButton = new ConsoleButton();
            this.startupEquil = new ConsoleCheckBox();
            this.startupWash = new ConsoleCheckBox();
            this.amtPanel = new ConsolePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpButton = new ElveZa.ConsoleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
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
            this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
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
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.ControlLabel;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.label3.Offline = false;
            this.label3.TabIndex = 3;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.WordWrap = false;
            // 
            // primeSolventAMins
            // 
            this.primeSolventAMins.BackColor = System.Drawing.Color.White;
            this.primeSolventAMins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.primeSolventAMins.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.primeSolventAMins.ConsoleFontStyle = ElveZa.FontStyleType.ControlData;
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
            this.primeSolventAMins.ValidationXPath = null;
            this.primeSolventAMins.Value = 1F;
            // 
            // tabControl
            // 
            this.tabControl.AllowDragReorder = false;
            this.tabControl.AllowDrop = false;
            this.tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabControl.CausesValidation = false;
            this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.ControlData;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.DragOverSelect = false;
            this.tabControl.Exclusive = false;
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tabControl.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.Offline = false;
            this.tabControl.RecordFocus = false;
            this.tabControl.SelectedIndex = 0;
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
            this.priming.SelectTextBackColor = System.Drawing.Color.Empty;
            this.priming.SelectTextColor = System.Drawing.Color.Empty;
            this.priming.TabIndex = 0;
            this.priming.Title = " Prime Solvents";
            this.priming.ToolTip = "";
            // 
            // primeTabControl
            // 
            this.primeTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.primeTabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.primeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.primeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.primeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.primeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.ControlData;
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
            this.characterizeTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.characterizeTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.characterizeTabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.characterizeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.characterizeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.characterizeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.characterizeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.ControlData;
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
            this.equilibrate.Selected = false;
            this.equilibrate.SelectTextBackColor = System.Drawing.Color.Empty;
            this.equilibrate.SelectTextColor = System.Drawing.Color.Empty;
            this.equilibrate.TabIndex = 1;
            this.equilibrate.Title = " Equilibrate to Method ";
            this.equilibrate.ToolTip = "";
            // 
            // equilTabControl
            // 
            this.equilTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.equilTabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.equilTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.equilTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.equilTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.equilTabControl.ConsoleFontStyle = ElveZa.FontStyleType.ControlData;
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
            this.setDefaultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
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
            this.message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.message.ConsoleFontStyle = ElveZa.FontStyleType.ParagraphHeader;
            this.message.DecimalPlaces = -1;
            this.message.Exclusive = false;
            this.message.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.message.ForeColor = System.Drawing.Color.Navy;
            this.message.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.message, "message");
            this.message.Name = "message";
            this.message.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.message.Offline = false;
            this.message.TabIndex = 1;
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.message.WordWrap = false;
            // 
            // showLogButton
            // 
            this.showLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showLogButton.BackColor = System.Drawing.Color.White;
            this.showLogButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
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
            this.startupEquil.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startupEquil.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.startupEquil.ConsoleFontStyle = ElveZa.FontStyleType.ControlLabel;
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
            this.startupWash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startupWash.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.startupWash.ConsoleFontStyle = ElveZa.FontStyleType.ControlLabel;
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
            this.amtPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.amtPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.amtPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.amtPanel.Controls.Add(this.startupWash);
            this.amtPanel.Controls.Add(this.startupEquil);
            this.amtPanel.Exclusive = false;
            this.amtPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.amtPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.amtPanel, "amtPanel");
            this.amtPanel.Name = "amtPanel";
            this.amtPanel.Offline = false;
            this.amtPanel.RoundedCorners = true;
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
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Access;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 254;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Visible = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // CompatSysStartupForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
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
            this.Name = "CompatSysStartupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.CompatSysStartupForm_Activated);
            this.Deactivate += new System.EventHandler(this.CompatSysStartupForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompatSysStartupForm_FormClosing);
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
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Worker-thread body. It runs each manager's startup and waits out priming, then advances
        /// the autosampler and then the pumps. Next it waits until no manager is priming or
        /// equilibrating, and finally it may queue automation functions. Stop flags raise
        /// StartupInterruptedException, which the catch below turns into Interrupt.
        /// </summary>
        private void StartupProc()
        {
            try
            {
                this.log.Post(null, "Startup procedure launched");
                string lamp = "false";
                if (this.sysEquil != null)
                {
                    // Set up framework 
                    lamp = (this.sysEquil.LampOnCheckbox.Checked) ? "true" : "false";
                    // Every detector receives the lamp state as an XML command, for example
                    // <Lamp>true</Lamp>.
                    foreach (IInstrumentBase ie in this.detectors)
                        ie.DoCommand(String.Format("<Lamp>{0}</Lamp>", lamp));
                }

                // Each manager is started in turn with the shared lamp and wash flags. The first
                // RunStartup that returns false ends the loop, and the managers after it are not
                // started.
                bool allCommandsSuccessful = true;
                foreach (IStartupFormManager sfm in iStartups.Values)
                {
                    if (this.autosampler != null)
                        if (sfm.Instrument.Name == this.autosampler.Name)
                            sfm.Set("Lamp", lamp);
                    sfm.Set("StartupWashColumn", this.startupWash.Checked ? "true" : "false");

                    allCommandsSuccessful = sfm.RunStartup();
                    if (allCommandsSuccessful == false)
                        break;
                }

                // A failed RunStartup and a stop request end the run the same way, through the
                // catch that calls Interrupt.
                if (!allCommandsSuccessful || (Globals.stoppedFlow) || Globals.stoppedStartup)
                {
                    throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
                }

                // Wait for prime to start
                Thread.Sleep(2000);
                // Polls every 2 s until no manager reports Priming. If a stop flag is seen, the
                // wait calls Interrupt and returns, and the enableStartupThread check below then
                // ends the run.
                WaitWhileAny(StState.Priming, 2000);
                if (!enableStartupThread)
                    return;

                // all but CM/TCM/CH should have finished prime and be ready to equilibrate 
                if (AllAre(StState.Equilibrating, StState.Complete))
                {
                    // Advance autosampler 
                    if (this.autosampler != null)
                    {
                        // The autosampler manager is looked up again from the global form list.
                        // After a successful advance, the loop waits in 2 s steps while it is
                        // still priming.
                        if (!this.AutosamplerStartup.AdvanceStartup())
                            this.log.Post(null, "Autosampler advance failed");
                        else
                        {
                            while (AutosamplerStartup.StartupState == StState.Priming)
                            {
                                if ((Globals.stoppedFlow) || Globals.stoppedStartup)
                                {
                                    throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
                                }
                                Thread.Sleep(2000);
                            }
                        }
                    }

                    // Advance pumps 
                    foreach (IStartupFormManager sfm in iStartups.Values)
                    {
                        // Equilibrating or CM is done, IP SRT(stop at equilibration) or not
                        foreach (IInstrumentBase pump in this.pumps)
                        {
                            // Only managers whose instrument is one of the solvent pumps are
                            // advanced here.
                            if (pump.Name == sfm.Instrument.Name)
                                sfm.AdvanceStartup();
                        }
                    }

                    // Wait for pump equilibrate to start before going round the loop
                    WaitWhileAnyPump(StState.Priming, 1000);
                }
                else
                {
                    // Even when the advance is skipped, the run goes on to the completion wait
                    // below.
                    this.log.Post(null, "Could not advance startup");
                }

                bool checkSuccess = true;
                // Completion wait. Each pass scans the managers, sleeps 1 s on the first one still
                // priming or equilibrating, then rescans. It ends when none are in those states,
                // or when Interrupt clears enableStartupThread.
                while (checkSuccess && enableStartupThread)
                {
                    checkSuccess = false;
                    foreach (IStartupFormManager sfm in iStartups.Values)
                    {
                        if (enableStartupThread && (sfm.StartupState == StState.Priming || sfm.StartupState == StState.Equilibrating))
                        {
                            checkSuccess = true;
                            if ((Globals.stoppedFlow) || Globals.stoppedStartup)
                            {
                                throw new StartupInterruptedException("Startup interrupted by stop flow/stop startup button");
                            }

                            Thread.Sleep(1000);
                            break;
                        }
                    }
                }
                if (!enableStartupThread)
                    return;

                // this is the actual completion of startup for AMT
                IAutomationServer server = (this.iAutomation == null) ? null : this.iAutomation.AutomationServer;
                // Automation runs only with a licensed, enabled server and at least one of the two
                // boxes checked.
                if (server != null && server.Licensed && server.Enabled && (startupWash.Checked == true || startupEquil.Checked == true))
                {
                    // Builds, for example, <RunFunctions><StartupSettings><Settings
                    // name="X">...</Settings></StartupSettings><Functions><Function
                    // name="WashColumn"/></Functions></RunFunctions>. Managers with empty Settings
                    // are left out, and the "g" format writes the enum member name.
                    string args = "<RunFunctions>";
                    args += "<StartupSettings>";
                    foreach (IStartupFormManager sfm in iStartups.Values)
                    {
                        foreach (IInstrumentBase ie in Globals.Remote.RemoteInterfaces)
                        {
                            if (ie.Name == sfm.Instrument.Name)
                            {
                                string s = sfm.Settings;
                                if (!string.IsNullOrEmpty(s))
                                {
                                    args += string.Format("<Settings name=\"{0}\">", ie.Name);
                                    args += sfm.Settings;
                                    args += "</Settings>";
                                }
                            }
                        }
                    }
                    args += "</StartupSettings>";
                    args += "<Functions>";
                    if (this.startupWash.Checked)
                        args += String.Format("<Function name=\"{0}\"/>", AutomationFunction.WashColumn.ToString("g"));
                    if (this.startupEquil.Checked)
                        args += String.Format("<Function name=\"{0}\"/>", AutomationFunction.EquilibrateColumn.ToString("g"));
                    args += "</Functions>";
                    args += "</RunFunctions>";

                    this.iAutomation.AutomationServer.RunFunctions(args);
                }

                // Reached only when nothing above returned early or threw. The start caption is
                // restored through the UI thread.
                ResetStartButtonText();
            }
            catch (StartupInterruptedException interruptedEx)
            {
                // A stop request is logged at info level. Interrupt then stops every manager and
                // clears the global flags.
                TraceLog.Write(TraceLevel.Info, "Exception: " + interruptedEx.Message, "CompatSysStartupForm.StartupProc()");
                Interrupt();
            }
            catch (Exception ex)
            {
                // Other errors are only traced; no interrupt is sent to the managers.
                TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "CompatSysStartupForm.StartupProc");
            }
        }

        /// <summary>
        /// Marks the worker to stop, clears both global stop flags and tells every manager to
        /// interrupt its startup.
        /// </summary>
        private void Interrupt()
        {
            this.enableStartupThread = false;
            Globals.stoppedFlow = false;
            Globals.stoppedStartup = false;
            foreach (IStartupFormManager sfm in this.iStartups.Values)
                sfm.InterruptStartup();
        }

        /// <summary>
        /// Finds the autosampler's startup manager by name in the global form list on every read.
        /// It gives null if no key matches.
        /// </summary>
        private IStartupFormManager AutosamplerStartup
        {
            get
            {
                IStartupFormManager startupFM = null;

                foreach (FormKey formKey in Globals.InstrumentFormList.Keys)
                {
                    if (formKey.Key == this.autosampler.Name)
                    {
                        IFormManager ifm = Globals.instrumentFormList[formKey] as IFormManager;
                        startupFM = StartupFormManager(ifm);
                        break;
                    }
                }

                return startupFM;
            }
        }

        /// <summary>
        /// True when every manager is in one of the two states; an empty table gives true.
        /// </summary>
        private bool AllAre(StState currentState1, StState currentState2)
        {
            foreach (IStartupFormManager sfm in iStartups.Values)
            {
                if (sfm.StartupState != currentState1 && sfm.StartupState != currentState2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks while any manager is in waitState, sleeping msec between scans. It returns early,
        /// after calling Interrupt, if a stop flag is set, and returns at once when the table is
        /// empty.
        /// </summary>
        private void WaitWhileAny(StState waitState, int msec)
        {
            bool waitAgain = true;
            while (waitAgain)
            {
                waitAgain = false;
                foreach (IStartupFormManager sfm in iStartups.Values)
                {
                    if (sfm.StartupState == waitState)
                    {
                        waitAgain = true;

                        // current procedure has stopped
                        {
                            if ((Globals.stoppedFlow) || Globals.stoppedStartup)
                            {
                                Interrupt();
                                return;
                            }
                        }

                        Thread.Sleep(msec);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pump-only variant. It resolves each pump's manager from the global form list rather than
        /// from iStartups, and skips pumps that have no form or startup manager.
        /// </summary>
        private void WaitWhileAnyPump(StState waitState, int msec)
        {
            bool waitAgain = true;
            while (waitAgain)
            {
                waitAgain = false;
                foreach (IInstrumentBase ie in this.pumps)
                {
                    IFormManager ifm = null;

                    foreach (FormKey formKey in Globals.InstrumentFormList.Keys)
                    {
                        if (formKey.Key == ie.Name)
                        {
                            ifm = (IFormManager)Globals.InstrumentFormList[formKey];
                            break;
                        }
                    }

                    if (ifm != null)
                    {
                        IStartupFormManager sfm = StartupFormManager(ifm);

                        if (sfm != null && sfm.StartupState == waitState)
                        {
                            waitAgain = true;
                            if ((Globals.stoppedFlow) || Globals.stoppedStartup)
                            {
                                Interrupt();
                                return;
                            }

                            Thread.Sleep(msec);

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parameterless callback used to re-enter ResetStartButtonText on the UI thread.
        /// </summary>
        delegate void StartButtonTextCallback();

        /// <summary>
        /// Startup-thread callers are marshalled to the UI thread with a blocking Invoke, while
        /// the closed form has no window the text is set directly.
        /// </summary>
        private void ResetStartButtonText()
        {
            if (this.startButton.InvokeRequired && this.IsHandleCreated)
            {
                StartButtonTextCallback startButtonTextCallback = new StartButtonTextCallback(ResetStartButtonText);
                this.Invoke(startButtonTextCallback);
            }
            else
            {
                this.startButton.Text = this.startButtonStartText;
            }

        }

        /// <summary>
        /// The button caption doubles as run state. The localized stop text means a run is active,
        /// because the reused form keeps that caption after closing.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (this.startButton.Text == Resources.GetString("SystemStartup_Stop"))
            {
                log.Post(null, "System Startup INTERRUPTED");
                Interrupt();
                this.startButton.Text = this.startButtonStartText;
                // Set after Interrupt, which clears it, so the flag stays raised once the form
                // closes.
                Globals.stoppedStartup = true;

                this.Close(); // Close the form and return to the console dashboard
                return;
            }

            // Remembers the current caption so later resets can restore it.
            this.startButtonStartText = this.startButton.Text;

            Globals.stoppedStartup = false;
            Globals.stoppedFlow = false;
            this.enableStartupThread = true;
            this.log.Post(null, "System Startup STARTED");

            try
            {
                // First, perform validation
                foreach (IStartupFormManager sfm in iStartups.Values)
                {
                    string errorText = "";
                    // The first manager that fails validation aborts the start; its error text is
                    // not shown here.
                    if (!sfm.Validate(out errorText))
                    {
                        this.log.Post(null, "System Startup aborted due to invalid parameters");
                        this.startButton.Text = this.startButtonStartText;
                        return;
                    }
                }

                foreach (IStartupFormManager sfm in iStartups.Values)
                {
                    // The lamp choice is copied to the autosampler manager before its settings are
                    // stored.
                    if (this.sysEquil != null)
                        if (this.autosampler != null)
                            if (sfm.Instrument.Name == this.autosampler.Name)
                                sfm.Set("Lamp", this.sysEquil.LampOnCheckbox.Checked ? "true" : "false");
                    sfm.StoreSettings();    // System Schedule needs temperature settings
                }

                this.startupThread = new Thread(new ThreadStart(StartupProc));
                this.startupThread.Name = String.Format("Startup Thread - {0}", this.Name);
                // The worker starts before the caption changes and the form closes, and
                // StartupProc keeps running after the dialog returns.
                this.startupThread.Start();
                this.startButton.Text = Resources.GetString("SystemStartup_Stop");
                this.Close();
            }
            catch (Exception expt)
            {
                TraceLog.Write(TraceLevel.Error, "Exception :" + expt.Message, "CompatSysStartupForm.startButton_Click");
            }
        }

        private bool IsNano
        {
            get { return Globals.SystemStyle.Type == SystemTypes.NanoAcquity; }
        }

        private void LoadSettings()
        {
            foreach (IStartupFormManager sfm in this.iStartups.Values)
                sfm.LoadSettings();
        }

        private void StoreSettings()
        {
            foreach (IStartupFormManager sfm in this.iStartups.Values)
                sfm.StoreSettings();
        }

        /// <summary>
        /// Does nothing for systems of type Other. The form is created once, and the licensing
        /// state decides AMT mode only at that moment. Its tabs are then rebuilt and it is shown
        /// modally.
        /// </summary>
        public static void RunStartup()
        {
            if (Globals.systemStyle.Type != SystemTypes.Other)
            {
                if (compatSysStartupForm == null)
                {
                    // create a new form if necessary
                    IRemoteAutomation r = Globals.Remote as IRemoteAutomation;
                    // AutomationServer is read only when the remote supports automation.
                    bool licensed = (r != null && r.AutomationServer.Licensed);
                    compatSysStartupForm = new CompatSysStartupForm(licensed);
                }

                compatSysStartupForm.ApplyDefaults();
                compatSysStartupForm.ShowDialog();
            }
        }

        private void resetDefaultsButton_Click(object sender, System.EventArgs e)
        {
            if (AcquityMessageBox.Show(
                Resources.GetString("SysStartupForm_ConfirmDefaults"), 
                Resources.GetString("SysStartupForm_MessageCaption"), 
                MessageBoxButtons.YesNo, 
                AcquityMessageBox.MessageType.Question) 
                == DialogResult.Yes)
            {
                // The lamp checkbox takes the current value of the first manager that answers
                // "Lamp". This happens before defaults are applied.
                foreach (IStartupFormManager sfm in this.iStartups.Values)
                {
                    string v = sfm.Get("Lamp");
                    if (v != null)
                    {
                        if (this.sysEquil != null)
                            this.sysEquil.LampOnCheckbox.Checked = (v == "true");
                        break;
                    }
                }

                // Set default nano values on all the startup managers
                if (IsNano)
                {
                    // Nano systems get their own defaults; all other systems get the standard set.
                    foreach (IStartupFormManager sfm in this.iStartups.Values)
                        sfm.DefaultNanoSettings();
                }
                else
                {
                    foreach (IStartupFormManager sfm in iStartups.Values)
                        sfm.DefaultSettings();
                }

                // Revalidates so that the message label shows the first error.
                CheckEntries();
            }
        }

        private void CompatSysStartupForm_Activated(object sender, System.EventArgs e)
        {
            // Each activation saves the previous help context and installs this form's; Deactivate
            // restores the saved one.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword, ref this.chmfilename);
            F1HelpFilter.SetContextID(this, "HelpID_CompatSysStartupForm");

            int selectTabIndex = tabControl.SelectedIndex;
            // The AMT boxes stay disabled unless the automation server is enabled. Wash also needs
            // the server to report columns.
            if (this.isAMTMode)
            {
                this.startupWash.Enabled = false;
                this.startupEquil.Enabled = false;
                if (this.iAutomation != null)
                {
                    bool licensed = this.iAutomation.AutomationServer.Enabled;
                    this.startupWash.Enabled = licensed && iAutomation.AutomationServer.Columns != null;
                    this.startupEquil.Enabled = licensed;
                }
            }
        }

        private void CompatSysStartupForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword, this.chmfilename);
        }

        /// <summary>
        /// Shows the first validation error in the message label and stops at the first failing
        /// manager. If every manager passes, the label gets whatever the last Validate call
        /// produced.
        /// </summary>
        private void CheckEntries()
        {
            string errorMessage = "";

            foreach (IStartupFormManager sfm in this.iStartups.Values)
            {
                if (!sfm.Validate(out errorMessage))
                {
                    break;
                }
            }

            this.message.Text = errorMessage;
        }

        /// <summary>
        /// Fills the role label that AddRoleName placed with the instrument's RoleName, or with
        /// ProductName if RoleName is empty. The label is blanked first, so tabs without a
        /// resolvable manager show nothing.
        /// </summary>
        private void SetRoleLabel(Crownwood.DotNetMagic.Controls.TabPage t)
        {
            if (t == null)
                return;

            IInstrumentBase2 ib2 = null;
            IStartupFormManager sfm = this.StartupFormManager(t.Tag as IFormManager);
            ConsoleLabel cl = null;
            if (t.Controls.Count > 0)
                cl = t.Controls[0] as ConsoleLabel;
            if (cl != null)
            {
                cl.TruncatedText = string.Empty;
                if (sfm != null)
                {
                    ib2 = sfm.Instrument as IInstrumentBase2;
                    if (ib2 != null)
                    {
                        cl.TruncatedText = ib2.RoleName;
                        if (string.IsNullOrEmpty(cl.TruncatedText))
                        {
                            cl.TruncatedText = ib2.ProductName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All three inner tab controls refresh the role label of the newly selected page.
        /// </summary>
        private void primeTabControl_SelectionChanged(
            Crownwood.DotNetMagic.Controls.TabControl sender, 
            Crownwood.DotNetMagic.Controls.TabPage oldPage, 
            Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            SetRoleLabel(newPage);
        }

        private void equilTabControl_SelectionChanged(
            Crownwood.DotNetMagic.Controls.TabControl sender,
            Crownwood.DotNetMagic.Controls.TabPage oldPage,
            Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            SetRoleLabel(newPage);
        }

        private void characterizeTabControl_SelectionChanged(
            Crownwood.DotNetMagic.Controls.TabControl sender,
            Crownwood.DotNetMagic.Controls.TabPage oldPage,
            Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            SetRoleLabel(newPage);
        }

        private void showLogButton_Click(object sender, System.EventArgs e)
        {
            // Raises the shared log window and shows it.
            log.BringToFront();
            log.Show();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Adds a blank 300x20 label at (5, 5). The tab's content control is placed at y = 20,
        /// below it.
        /// </summary>
        private void AddRoleName(Crownwood.DotNetMagic.Controls.TabPage t)
        {
            ConsoleLabel c = new ConsoleLabel();
            c.Location = new Point(5, 5);
            c.Size = new Size(300, 20);
            c.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Window);
            c.Font = ConsoleStyles.GetFont(FontStyleType.ControlLabel);
            c.Name = "roleNameLabel";
            c.WordWrap = false;
            t.Controls.Add(c);
        }

        /// <summary>
        /// Saves the AMT checkbox states on every close, whether started or cancelled; the
        /// constructor reads them back.
        /// </summary>
        private void CompatSysStartupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isAMTMode)
            {
                AutomationSettings.StoreSystemSetting("Startup", "WashColumn", this.startupWash.Checked ? "true" : "false");
                AutomationSettings.StoreSystemSetting("Startup", "Equilibrate", this.startupEquil.Checked ? "true" : "false");
            }
        }


    }
}
