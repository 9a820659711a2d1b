/*
 * Shows a modal dialog that collects each instrument's startup settings on three sets of tabs
 * (prime, equilibrate, characterize) and then runs the startup sequence on a background thread.
 * ApplyDefaults builds the tabs from each instrument's startup form manager and keys those
 * managers by role ID in iStartups, which every later step iterates. The Start button validates
 * and stores settings, launches StartupProc and closes the dialog. StartupProc starts each
 * manager, polls their states, advances the autosampler and then the pumps, waits for completion
 * and can send an automation request. Interrupt clears enableStartupThread, which StartupProc
 * checks between its waits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Threading;
using Microsoft.Samples;
using Microsoft.Win32;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menu;
using Crownwood.DotNetMagic.Common;

using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;

using ElveZa.Remote;
using ElveZa.LogWriter;
using Log = ElveZa.LogWriter.Log;

using ElveZa.AMT.Utilities;

namespace ElveZa
{
  //=============================================================================
  /// <summary>
  /// Summary description for StartupForm.
  /// </summary>
	public class CompatSysStartupForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Single shared instance, created by the first RunStartup call and reused afterwards, so
		/// the log, iStartups and the Start button text carry over between showings.
		/// </summary>
		static CompatSysStartupForm compatSysStartupForm = null;

		private ConsoleButton cancelButton;
		private ConsoleLabel label3;
		private ConsoleTextBox primeSolventAMins;
		private string filename=null;
		private string keyword=null;
		private ConsoleTabControl tabControl;
		private ConsoleButton setDefaultsButton;
		private Crownwood.DotNetMagic.Controls.TabPage characterization;
		private Crownwood.DotNetMagic.Controls.TabPage priming;
		private Crownwood.DotNetMagic.Controls.TabPage equilibrate;
		private ConsoleButton startButton;
		/// <summary>
		/// Start button caption saved when a run begins, so it can be restored after a stop or when
		/// StartupProc finishes.
		/// </summary>
		private string startButtonStartText = "";
		/// <summary>
		/// Cleared by Interrupt; StartupProc checks it after its waits and returns early when it is
		/// false.
		/// </summary>
		private bool enableStartupThread = true;
		/// <summary>
		/// Replaced by ApplyDefaults and kept only when IsNeeded is true; otherwise null, which
		/// StartupProc and the click handlers test before touching the lamp checkbox.
		/// </summary>
		CompatSysEquilControl sysEquil = null;
		private ConsoleLabel message;
		private IRemoteAutomation iAutomation = null;

		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleTabControl primeTabControl;
		private ConsoleTabControl equilTabControl;
		private ConsoleTabControl characterizeTabControl;

		/// <summary>
		/// Role ID to IStartupFormManager, filled by ApplyDefaults; Hashtable enumeration order is
		/// unspecified, so startup runs in no particular instrument order.
		/// </summary>
		private Hashtable iStartups = new Hashtable();

		/// <summary>
		/// These field initializers run before the constructor body, so the instrument lists are
		/// read once per form instance and are not refreshed by ApplyDefaults.
		/// </summary>
		private IInstrumentBase[] pumps =        Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Pump);
		private IInstrumentBase[] detectors =    Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Detector);
		private IInstrumentBase   autosampler =  Globals.s_IRemote.RemoteSystem.Autosampler(0);
		private IInstrumentBase[] colInstrs =    Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.ColorCell);
		private System.Threading.Thread startupThread = null;
		private ConsoleButton showLogButton;
		private ConsoleCheckBox startupEquil;
		private ConsoleCheckBox startupWash;
		private ConsolePanel amtPanel;
		private System.Windows.Forms.Panel panel1;
		bool isAMTMode = false;

    public MessageLog log = new MessageLog();
		private System.ComponentModel.Container components = null;
    private delegate void StartButtonTextCallback();
      
    /// <summary>
    /// In AMT mode the Set Defaults button is hidden and the two checkboxes are loaded from saved
    /// settings, where only the exact string "true" checks them. Otherwise the AMT panel is hidden.
    /// Any exception is traced, and the steps after it are skipped.
    /// </summary>
    public CompatSysStartupForm(bool amtMode)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				iAutomation = Globals.Remote as IRemoteAutomation;
        isAMTMode = amtMode;
				ConsoleStyles.ChangeBackground( this, BackgroundStyleType.Generic );

        if (isAMTMode)
        {
          this.setDefaultsButton.Visible = false;

          this.startupWash.Checked = (AutomationSettings.LoadSystemSetting("Startup", "WashColumn") == "true");
          this.startupEquil.Checked = (AutomationSettings.LoadSystemSetting("Startup", "Equilibrate") == "true");
        }
        else
        {
            // Shrinks the form by the panel's height so the hidden panel leaves no empty band.
            this.Height -= this.amtPanel.Height;
            this.amtPanel.Visible = false;
        }
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments"))
				{
					object o = k.GetValue("Log");
					
					// The registry value is cast to int, so a missing key or a non-integer value
					// throws into the catch below and the log button keeps its designer default of
					// hidden.
					this.showLogButton.Visible = (((int)o) > 0) ? true : false;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
				return;
			}
		}

    /// <summary>
    /// Prefers the compat manager exposed by the combined startup/shutdown interface and otherwise
    /// tries a direct cast; a null or unrelated ifm yields null.
    /// </summary>
    private IStartupFormManager StartupFormManager(IFormManager ifm)
    {
      IStartupFormManager ret=null;
      IStartupShutdownFormManager ismif = ifm as IStartupShutdownFormManager;
      
      if (ismif != null)
        ret = ismif.CompatStartupFormManager;
      else 
        ret = ifm as IStartupFormManager;
      return ret;
    }

		/// <summary>
		/// Rebuilds every instrument tab from scratch. Tabs are ordered by saved position:
		/// positions below 999 are used as is, and the rest get 999, 1000 and so on in encounter
		/// order. For example, saved positions 2, unset, 0 and unset become keys 2, 999, 0 and
		/// 1000, which sort to 0, 2, 999, 1000. Two instruments with the same saved position share
		/// a key, and the later one replaces the earlier.
		/// </summary>
		public void ApplyDefaults()
		{
			iStartups.Clear();

			primeTabControl.TabPages.Clear();
			equilTabControl.TabPages.Clear();
			characterizeTabControl.TabPages.Clear();

			// Add each instrument to the tab control
			IInstrumentBase[] insts = Globals.s_IRemote.RemoteInterfaces;
			Hashtable ht = new Hashtable();
			int nextpos = 999;
			foreach (IInstrumentBase inst in insts)
			{
				if (inst is IInstrumentBase2)
				{
					IInstrumentBase2 inst2 = (IInstrumentBase2)inst;

					// This is needed to force saving of property values in the right place
					IFormManager fm = null;

					// A linear search by instrument name; if nothing matches, fm stays null,
					// StartupFormManager returns null and the instrument gets no tab.
					foreach (FormKey fk in Globals.InstrumentFormList.Keys)
					{
						if (fk.Key == inst.Name)
						{
							fm = (IFormManager)Globals.InstrumentFormList[fk];
							break;
						}
					}

					IFormManagerEx iWithVisibility = fm as IFormManagerEx;
					// Managers without the visibility interface are always included.
					if (iWithVisibility == null || iWithVisibility.ShowInConsole)
					{
						IStartupFormManager sfm = StartupFormManager(fm);
						if (sfm != null)
						{
							StatusControlPanelSettings settings = new StatusControlPanelSettings(inst.Name);
							int position = settings.Position;
							if (!(position < 999)) position = nextpos++;
							ht[position] = sfm;
						}
					}
				}
			}

			// Re-order the tabs based on the saved order
			ArrayList al = new ArrayList(ht.Keys);
			al.Sort();

			foreach (int position in al)
			{
				IStartupFormManager sfm = (IStartupFormManager)ht[position];
				IInstrumentBase2 inst2 = sfm.Instrument as IInstrumentBase2;

				sfm.Log = log;
				// Add throws if two managers report the same role ID.
				iStartups.Add(inst2.RoleID, sfm);

				UserControl prime = sfm.PrimeControl;
				if (prime != null)
				{
					// AddRoleName runs before the instrument control is added, so the label is
					// Controls[0], which SetRoleLabel depends on; the control is placed at y = 20,
					// below it.
					TabPage tp = new TabPage(inst2.RoleID);
					tp.Tag = sfm;
					AddRoleName(tp);

					prime.Location = new Point(0, 20);
					tp.Controls.Add(prime);
					this.primeTabControl.TabPages.Add(tp);
				}

				UserControl equil = sfm.EquilControl;
				if (equil != null)
				{
					TabPage tp = new TabPage(inst2.RoleID);
					tp.Tag = sfm;
					AddRoleName(tp);

					equil.Location = new Point(0, 20);
					tp.Controls.Add(equil);
					this.equilTabControl.TabPages.Add(tp);
				}

				UserControl character = sfm.CharacterizeControl;
				if (character != null)
				{
					TabPage tp = new TabPage(inst2.RoleID);
					tp.Tag = sfm;
					AddRoleName(tp);

					character.Location = new Point(0, 20);
					tp.Controls.Add(character);
					this.characterizeTabControl.TabPages.Add(tp);
				}
			}

			foreach (IStartupFormManager sfm in iStartups.Values)
			{
				// Runs only after all tabs are built, so each manager restores its values into
				// controls that are already attached.
				sfm.RestoreSettings();
			}

			// Deal with System Equilibrate stuff now
			sysEquil = new CompatSysEquilControl();
			// The lamp checkbox starts from the autosampler manager's "Lamp" value, and only
			// "true" checks it.
			if (sysEquil.IsNeeded())
			{
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					string lampstate = null;
					if (sfm.Instrument.Name == autosampler.Name)
					{
						lampstate = sfm.Get("Lamp");

						sysEquil.LampOnCheckbox.Checked = (lampstate == "true");
						break;
					}
				}

				// This tab has no Tag, so SetRoleLabel finds no manager and blanks its role label.
				TabPage tp = new TabPage(Resources.GetString("SysStartup_SysEquilCaption")); 
				AddRoleName(tp);
				sysEquil.Location = new Point(0, 20);
				tp.Controls.Add(sysEquil);
				this.equilTabControl.TabPages.Add(tp);
			}
			else sysEquil = null;

			// Setting selected tab to the equilibrate tab makes sure that the Role
			// labels are set in the prime and characterize tabs too.
			equilibrate.Title = Resources.GetString("SysStartupForm_EquilibrateMethod");
			equilibrate.Tag = "Equil";

			priming.Title = Resources.GetString("SysStartupForm_PrimeSolvents");
			priming.Tag = "Prime";

			characterization.Title = Resources.GetString("SysStartupForm_CharacterizeVolume");
			characterization.Tag = "Characterize";

			// The final assignment leaves Prime Solvents as the visible outer tab.
			tabControl.SelectedTab = equilibrate;
			tabControl.SelectedTab = characterization;
			tabControl.SelectedTab = priming;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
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
			this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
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
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.GroupHeading;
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
			this.primeSolventAMins.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.primeSolventAMins.ConsoleFontStyle = ElveZa.FontStyleType.Edit;
			this.primeSolventAMins.Exclusive = false;
			this.primeSolventAMins.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeSolventAMins.ForeColor = System.Drawing.Color.Navy;
			this.primeSolventAMins.HasError = false;
			this.primeSolventAMins.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Double;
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
			this.tabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.tabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tabControl.CausesValidation = false;
			this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.Edit;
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
			this.primeTabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.primeTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.primeTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.primeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.primeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Edit;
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
			this.characterizeTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.characterizeTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Edit;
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
			this.equilTabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.equilTabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.equilTabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.equilTabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.equilTabControl.ConsoleFontStyle = ElveZa.FontStyleType.Edit;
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
			this.setDefaultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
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
			this.message.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.message.ConsoleBackStyle = ElveZa.BackgroundStyleType.Generic;
			this.message.ConsoleFontStyle = ElveZa.FontStyleType.DialogText;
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
			this.showLogButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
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
			this.startupEquil.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.startupEquil.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.startupEquil.ConsoleFontStyle = ElveZa.FontStyleType.GroupHeading;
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
			this.startupWash.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.startupWash.ConsoleFontStyle = ElveZa.FontStyleType.GroupHeading;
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
			this.amtPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Content;
			this.amtPanel.ConsoleFontStyle = ElveZa.FontStyleType.Generic;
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
			// CompatSysStartupForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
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
			this.Name = "CompatSysStartupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.CompatSysStartupForm_Deactivate);
			this.Activated += new System.EventHandler(this.CompatSysStartupForm_Activated);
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
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs on the startup thread. It sends the lamp state to the detectors, starts each
		/// manager, and stops at the first failure. It then waits, advances the autosampler and
		/// pumps only if every manager is ready or stopped, waits for all managers to finish and
		/// optionally requests automation functions.
		/// </summary>
		private void StartupProc()
		{
      log.Post(null, "Startup procedure launched");
			string lampstate = "false";
			if (sysEquil != null)
			{
				lampstate = (sysEquil.LampOnCheckbox.Checked) ? "true" : "false";
				foreach (IInstrumentBase det in detectors)
				{
					// For example, with the checkbox ticked each detector receives
					// "<Lamp>true</Lamp>".
					det.DoCommand(string.Format("<Lamp>{0}</Lamp>", lampstate));
				}
			}

			bool canContinue = true;
			foreach (IStartupFormManager sfm in iStartups.Values)
			{
				if (autosampler != null && sfm.Instrument.Name == autosampler.Name)
					sfm.Set("Lamp", lampstate);

				sfm.Set("StartupWashColumn", (startupWash.Checked) ? "true" : "false");

				// canContinue is overwritten on each pass, and the break keeps a false result so
				// the check below can interrupt all managers.
				canContinue = sfm.RunStartup();

				if (!canContinue)
				{
					break;
				}
			}

			if (!canContinue)
			{
				Interrupt();
				return;
			}

			try
			{
				Thread.Sleep(2000);
				// Polls every 2 s until no manager is Running; the flag check after it catches a
				// stop pressed meanwhile.
				WaitWhileAny(StState.Running, 2000);
				if (!enableStartupThread)
					return;

				// A single manager in any other state, such as Running or a failure state, skips
				// the whole advance step and only logs.
				if (AllAre(StState.AdvanceReady, StState.Stopped))
				{

					if (autosampler != null)
					{
						// The autosampler is advanced first and polled every 2 s until it leaves
						// Running, so the pumps are advanced only afterwards.
						if (AutosamplerStartup.AdvanceStartup())
						{
							while (AutosamplerStartup.StartupState == StState.Running)
								Thread.Sleep(2000);
						}
						else log.Post(null, "Autosampler advance failed");
					}

					foreach (IStartupFormManager sfm in iStartups.Values)
					{
						foreach (IInstrumentBase pump in pumps)
						{
							if (pump.Name == sfm.Instrument.Name) sfm.AdvanceStartup();
						}
					}

					// Waits on pump managers only, looked up afresh rather than taken from
					// iStartups.
					WaitWhileAnyPump(StState.Running, 1000);
				}
				else
				{
					log.Post(null, "Could not advance startup");
				}
			}
			finally
			{
			}

			// Final wait: rescans every second until no manager is Running or AdvanceReady, or
			// until Interrupt clears the flag.
			bool anyrunning = true;
			while (anyrunning && enableStartupThread)
			{
				anyrunning = false;
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					if (enableStartupThread && (sfm.StartupState == StState.Running || sfm.StartupState == StState.AdvanceReady))
					{
						anyrunning = true;
						Thread.Sleep(1000);
						break;
					}
				}
			}
			if (!enableStartupThread)
				return;

			IAutomationServer autoserver = iAutomation == null ? null : iAutomation.AutomationServer;
			// Automation runs only if the server exists, is licensed and enabled, and at least one
			// of the wash or equilibrate boxes is ticked.
			if (autoserver != null && autoserver.Licensed && autoserver.Enabled &&
				(startupWash.Checked || startupEquil.Checked))
			{
				// Builds, for example, <RunFunctions><StartupSettings><Settings
				// name="X">…</Settings></StartupSettings><Functions><Function
				// name="WashColumn"/></Functions></RunFunctions>; managers with empty settings are
				// left out, and ToString("g") gives the enum member name.
				string cmd = "<RunFunctions>";
				// Need to get current instrument settings from each form 
				// manager so automation can use these instead of MDL 
				cmd += "<StartupSettings>";
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					foreach (IInstrumentBase inst in Globals.Remote.RemoteInterfaces)
					{
						if (inst.Name == sfm.Instrument.Name)
						{
							string settings = sfm.Settings;
							if (!String.IsNullOrEmpty(settings))
							{
								cmd += string.Format(@"<Settings name=""{0}"">", inst.Name);
								cmd += sfm.Settings;
								cmd += @"</Settings>";
							}
						}
					}
				}
				cmd += "</StartupSettings>";
				cmd += @"<Functions>";
				if (startupWash.Checked)
					cmd += string.Format(@"<Function name=""{0}""/>", AutomationFunction.WashColumn.ToString("g"));
				if (startupEquil.Checked)
					cmd += string.Format(@"<Function name=""{0}""/>", AutomationFunction.EquilibrateColumn.ToString("g"));
				cmd += @"</Functions>";
				cmd += "</RunFunctions>";
				iAutomation.AutomationServer.RunFunctions(cmd);
			}
			// Reached only on a full run; the early returns above leave the caption unchanged.
			ResetStartButtonText();
		}

		/// <summary>
		/// Clears the flag before interrupting the managers, so StartupProc returns at its next
		/// check instead of advancing further.
		/// </summary>
		void Interrupt()
		{
			enableStartupThread = false;
			foreach (IStartupFormManager sfm in iStartups.Values) sfm.InterruptStartup();
		}

		/// <summary>
		/// Looked up by autosampler name on each access; returns null if no form manager matches.
		/// </summary>
		IStartupFormManager AutosamplerStartup
		{
			get
			{
				IStartupFormManager asSfm = null;
				foreach (FormKey fk in Globals.InstrumentFormList.Keys)
				{
					if (fk.Key == autosampler.Name)
					{
						IFormManager fm = Globals.instrumentFormList[fk] as IFormManager;
						asSfm = this.StartupFormManager(fm);
						break;
					}
				}
				return asSfm;
			}
		}

		/// <summary>
		/// True when every manager is in either state; also true when iStartups is empty.
		/// </summary>
		bool AllAre(StState currentState1, StState currentState2)
		{
			foreach (IStartupFormManager sfm in iStartups.Values)
			{
				if (sfm.StartupState != currentState1 && sfm.StartupState != currentState2) return false;
			}
			return true;
		}

		/// <summary>
		/// Restarts the scan after each sleep and returns only when no manager is in waitState; it
		/// does not read enableStartupThread.
		/// </summary>
		void WaitWhileAny(StState waitState, int msec)
		{
			bool anywaiting = true;
			while (anywaiting)
			{
				anywaiting = false;
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					if (sfm.StartupState == waitState)
					{
						anywaiting = true;
						Thread.Sleep(msec);
						break;
					}
				}
			}
		}

		void WaitWhileAnyPump(StState waitState, int msec)
		{
			bool anywaiting = true;

			while (anywaiting)
			{
				anywaiting = false;
				foreach (IInstrumentBase pump in pumps)
				{
					IFormManager fm = null;
					foreach (FormKey fk in Globals.InstrumentFormList.Keys)
					{
						if (fk.Key == pump.Name)
						{
							fm = (IFormManager)Globals.InstrumentFormList[fk];
							break;
						}
					}

					if (fm != null)
					{
						IStartupFormManager sfm = this.StartupFormManager(fm);

						if (sfm != null && sfm.StartupState == waitState)
						{
							anywaiting = true;
							Thread.Sleep(msec);
							break;
						}
					}
				}
			}
		}

    /// <summary>
    /// Called from the startup thread, so the caption change is marshalled onto the UI thread with
    /// Invoke.
    /// </summary>
    private void ResetStartButtonText()
    {
      if (startButton.InvokeRequired)
      {
        StartButtonTextCallback cb = new StartButtonTextCallback(ResetStartButtonText);
        this.Invoke(cb);
      }
      else
      {
        startButton.Text = startButtonStartText;
      }
    }

		/// <summary>
		/// The caption decides the mode: if it equals the localized Stop text the click interrupts,
		/// otherwise it starts. Because the instance is reused, the next showing still reads Stop
		/// while a run is active.
		/// </summary>
		private void startButton_Click(object sender, System.EventArgs e)
		{
			if (startButton.Text == Resources.GetString("SystemStartup_Stop"))
			{
        log.Post(null, "System Startup INTERRUPTED");
				Interrupt();
				startButton.Text = startButtonStartText;
			}
			else
			{
				startButtonStartText = startButton.Text;
				enableStartupThread = true;
        log.Post(null, "System Startup STARTED");
				try
				{
					foreach (IStartupFormManager sfm in iStartups.Values)
					{
						string err = "";
						// The first failing manager aborts the start; its error text is discarded
						// here.
						if (!sfm.Validate(out err))
						{
              log.Post(null, "System Startup aborted due to invalid parameters");
							startButton.Text = startButtonStartText;
							return;
						}
					}

					foreach (IStartupFormManager sfm in iStartups.Values)
					{
						if (sysEquil != null && autosampler != null && sfm.Instrument.Name == autosampler.Name)
							sfm.Set("Lamp", (sysEquil.LampOnCheckbox.Checked) ? "true" : "false");
						sfm.StoreSettings();
					}

					startupThread = new Thread(new ThreadStart(StartupProc));
					startupThread.Name = string.Format("Startup Thread - {0}", this.Name);
					startupThread.Start();

					startButton.Text = Resources.GetString("SystemStartup_Stop");
					// The dialog closes at once while the startup thread keeps running.
					this.Close();
				}
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "CompatSysStartupForm.RunStartup");
				}
			}
		}
		
		bool IsNano
		{
			get
			{
				return (Globals.SystemStyle.Type == SystemTypes.NanoDallenor);
			}
		}

		void LoadSettings()
		{
			foreach (IStartupFormManager sfm in iStartups.Values) sfm.LoadSettings();
		}

		void StoreSettings()
		{
			foreach (IStartupFormManager sfm in iStartups.Values) sfm.StoreSettings();
		}

		/// <summary>
		/// Entry point for the startup dialog
		/// </summary>
		public static void RunStartup()
		{
			// Does nothing on systems of type Other.
			if (Globals.systemStyle.Type == SystemTypes.Other) return;

			if (compatSysStartupForm == null)
			{
				IRemoteAutomation iAutomation = Globals.Remote as IRemoteAutomation;
				// AMT mode is fixed when the single instance is first created.
				bool amt = iAutomation != null && iAutomation.AutomationServer.Licensed;
				compatSysStartupForm = new CompatSysStartupForm(amt);
			}

			// Do this every time to make sure current role names are used
      compatSysStartupForm.ApplyDefaults();
			// Blocks until the dialog closes; Start closes it right after launching the thread.
			compatSysStartupForm.ShowDialog();
		}

		private void resetDefaultsButton_Click(object sender, System.EventArgs e)
		{
			if (DallenorMessageBox.Show(Resources.GetString("SysStartupForm_ConfirmDefaults"),
				Resources.GetString("SysStartupForm_MessageCaption"),
				MessageBoxButtons.YesNo, DallenorMessageBox.MessageType.Question) != DialogResult.Yes) return;

			// Some default settings allow defaults to be set for system as a whole
			// (eg lamp). So get these from any of the forms - they should all have
			// the same setting anyway
			foreach (IStartupFormManager sfm in iStartups.Values)
			{
				// Takes the first manager that returns a non-null "Lamp" value.
				string lampstate = sfm.Get("Lamp");
				if (lampstate != null)
				{
					if (sysEquil != null) sysEquil.LampOnCheckbox.Checked = (lampstate == "true");
					break;
				}
			}

			// Nano systems get a separate set of defaults from each manager.
			if (IsNano)
			{
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					sfm.DefaultNanoSettings();
				}
			}
			else
			{
				foreach (IStartupFormManager sfm in iStartups.Values)
				{
					sfm.DefaultSettings();
				}
			}

			// Shows the first validation error for the new defaults.
			CheckEntries();
		}

		private void CompatSysStartupForm_Activated(object sender, System.EventArgs e)
		{
			//Disable the help menuitem in the parent form and Enable Context sensitive help for this dialog
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetContextID(this, "HelpID_SysStartupForm");
		
			int page = tabControl.SelectedIndex;
            if (isAMTMode)
            {
                // Both boxes stay disabled unless an automation server is enabled; washing also
                // needs a non-null Columns value.
                this.startupWash.Enabled = false;
                this.startupEquil.Enabled = false;

                if (this.iAutomation != null)
                {
                    bool enabled = iAutomation.AutomationServer.Enabled;
                    this.startupWash.Enabled = enabled && (iAutomation.AutomationServer.Columns != null);
                    this.startupEquil.Enabled = enabled;
                }
            }
		}

		private void CompatSysStartupForm_Deactivate(object sender, System.EventArgs e)
		{
			//Restore the help context that was active before this dialog
			F1HelpFilter.SetPreviousHelpID(filename,keyword);
		}

		/// <summary>
		/// Check entries and display setting accordingly
		/// </summary>
		void CheckEntries()
		{
			// Validate each instrument
			string err = "";
			// Stops at the first failure, so message shows that error; if all pass it shows err
			// from the last call, and with no managers it shows an empty string.
			foreach (IStartupFormManager sfm in iStartups.Values)
			{
				if (!sfm.Validate(out err))
				{
					break;
				}
			}
			message.Text = err;
		}

		void SetRoleLabel(TabPage t)
		{
			if (t == null) return;

			IInstrumentBase2 inst = null;
			IStartupFormManager sfm = this.StartupFormManager(t.Tag as IFormManager);
			ConsoleLabel roleLabel = null;

			// The role label is the first control because AddRoleName runs before the instrument
			// control is added.
			if (t.Controls.Count > 0) roleLabel = t.Controls[0] as ConsoleLabel;
			if (roleLabel != null)
			{
				if (sfm != null)
				{
					inst = sfm.Instrument as IInstrumentBase2;
					// Use specific role name if there is one, otherwise use name (of class)
					// as returned by Remote interface
					roleLabel.TruncatedText = inst.RoleName;
					// Falls back to the product name when the role name is empty; a tab without a
					// manager gets an empty label.
					if (string.IsNullOrEmpty(roleLabel.TruncatedText)) roleLabel.TruncatedText = inst.ProductName;
				}
				else roleLabel.TruncatedText = string.Empty;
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

    private void showLogButton_Click(object sender, System.EventArgs e)
    {
      // Shows the message log window that the managers write to through the shared log.
      log.BringToFront();
      log.Show();
    }

		/// <summary>
		/// Must be called before the instrument control is added so this label lands at index 0.
		/// </summary>
		void AddRoleName(TabPage t)
		{
			ConsoleLabel newLabel = new ConsoleLabel();
			newLabel.Location = new Point(5, 5);
			newLabel.Size = new Size(300, 20);
			newLabel.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Generic);
			newLabel.Font = ConsoleStyles.GetFont(FontStyleType.GroupHeading);
			newLabel.Name = "roleNameLabel";
			newLabel.WordWrap = false;

			t.Controls.Add(newLabel);
		}

		private void CompatSysStartupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // Saves the checkbox states as "true" or "false", the strings the constructor compares
            // against when loading.
            if (isAMTMode)
            {
                // store startup checkbox settings whenever the form closes
			    AutomationSettings.StoreSystemSetting("Startup", "WashColumn", (startupWash.Checked) ? "true" : "false");
			    AutomationSettings.StoreSystemSetting("Startup", "Equilibrate", (startupEquil.Checked) ? "true" : "false");
            }
		}
	}
}
