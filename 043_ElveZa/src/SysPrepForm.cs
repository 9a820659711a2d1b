/*
 * Shows a modal dialog where the user picks one of three solvent options, and saves the choice to
 * the registry through SysPrepSettings. The static RunSysPrep checks the system type, looks up two
 * remote modules and makes sure both are available, restores the saved settings, and shows the
 * dialog. When the user confirms, it asks for exclusive access, sends a SysPrep command to the two
 * modules and to each Source-role module, and starts a background thread. That thread polls until
 * both modules are idle and then gives up exclusive access. The form and the thread share a static
 * stop event: disposing the form signals it, which ends polling early.
 */
namespace ElveZa
{
	using ElveZa.Remote;
	using Microsoft.Win32;
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;

	/// <summary>
	/// Summary description for SysPrepForm.
	/// </summary>
	public class SysPrepForm : System.Windows.Forms.Form
	{
		ConsoleButton cancelButton;
		/// <summary>
		/// Hold the help context that was active before this form, saved when the form is activated
		/// and restored when it is deactivated.
		/// </summary>
		string filename, keyword;
		ConsoleLabel label1;
		ConsoleRadioButton OnlyA;
		ConsoleRadioButton OnlyB;
		ConsoleRadioButton BothAandB;
		SysPrepSettings settings;
		ConsoleButton okButton;
		/// <summary>
		/// Shared with the polling thread; each settings-taking constructor replaces it with a new
		/// unsignaled event.
		/// </summary>
		static AutoResetEvent stopStatusPollingThread;
		static Thread statusPollingThread;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.ComponentModel.Container components = null;

		#region Windows Form Designer generated code
		// Constructor
		public SysPrepForm()
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				// This constructor leaves settings null and creates no stop event.
				InitializeComponent();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public SysPrepForm(SysPrepSettings s)
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				InitializeComponent();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelBlue);
				stopStatusPollingThread = new AutoResetEvent(false);
				this.settings = s;
				// Must run after settings is assigned, because it reads settings.solvents.
				UpdateControls();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		// Dispose method
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Signaling the event makes the poll's WaitOne return true, so the loop exits and
				// releases exclusive access even if the modules are still busy.
				if (stopStatusPollingThread != null)
					stopStatusPollingThread.Set();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// Deisgner code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysPrepForm));
			this.cancelButton = new ElveZa.ConsoleButton();
			this.okButton = new ElveZa.ConsoleButton();
			this.label1 = new ElveZa.ConsoleLabel();
			this.OnlyA = new ElveZa.ConsoleRadioButton();
			this.OnlyB = new ElveZa.ConsoleRadioButton();
			this.BothAandB = new ElveZa.ConsoleRadioButton();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OnlyA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OnlyB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BothAandB)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonLightBlue;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.TabIndex = 5;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.okButton.BackColor = System.Drawing.Color.White;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonDarkBlue;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.ImageIndex = 0;
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.okButton.TabIndex = 4;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Section;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.Offline = false;
			this.label1.TabIndex = 0;
			this.label1.WordWrap = false;
			// 
			// OnlyA
			// 
			this.OnlyA.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.OnlyA.Checked = true;
			this.OnlyA.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
			this.OnlyA.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnly;
			this.OnlyA.Exclusive = false;
			this.OnlyA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OnlyA.ForeColor = System.Drawing.Color.Navy;
			this.OnlyA.HasError = false;
			this.OnlyA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OnlyA.Name = "OnlyA";
			this.OnlyA.Offline = false;
			this.OnlyA.TabIndex = 1;
			this.OnlyA.TabStop = true;
            resources.ApplyResources(this.OnlyA, "OnlyA");
			this.OnlyA.ToolTip = "";
			this.OnlyA.UseVisualStyleBackColor = false;
			// 
			// OnlyB
			// 
			this.OnlyB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.OnlyB.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
			this.OnlyB.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnly;
			this.OnlyB.Exclusive = false;
			this.OnlyB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OnlyB.ForeColor = System.Drawing.Color.Navy;
			this.OnlyB.HasError = false;
			this.OnlyB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OnlyB.Name = "OnlyB";
			this.OnlyB.Offline = false;
			this.OnlyB.TabIndex = 2;
            resources.ApplyResources(this.OnlyB, "OnlyB");
			this.OnlyB.ToolTip = "";
			this.OnlyB.UseVisualStyleBackColor = false;
			// 
			// BothAandB
			// 
			this.BothAandB.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.BothAandB.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBlue;
			this.BothAandB.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnly;
			this.BothAandB.Exclusive = false;
			this.BothAandB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BothAandB.ForeColor = System.Drawing.Color.Navy;
			this.BothAandB.HasError = false;
			this.BothAandB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.BothAandB.Name = "BothAandB";
			this.BothAandB.Offline = false;
			this.BothAandB.TabIndex = 3;
            resources.ApplyResources(this.BothAandB, "BothAandB");
			this.BothAandB.ToolTip = "";
			this.BothAandB.UseVisualStyleBackColor = false;
			// 
			// SysPrepForm
			// 
            resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ControlBox = false;
			this.Controls.Add(this.BothAandB);
			this.Controls.Add(this.OnlyB);
			this.Controls.Add(this.OnlyA);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SysPrepForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.SysPrepForm_Deactivate);
			this.Activated += new System.EventHandler(this.SysPrepForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OnlyA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OnlyB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BothAandB)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		//
		// Handle the event handler to store the settings in the registry
		//
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Read the settins from the form and store settings.
			if (OnlyA.Checked)
				settings.solvents = 1;
			else if (OnlyB.Checked)
				settings.solvents = 2;
			else if (BothAandB.Checked)
				settings.solvents = 3;
			else
				settings.solvents = 0;

			// The radio buttons map to solvents as 1 = only A, 2 = only B, 3 = both, and 0 = none;
			// the choice is saved before the dialog closes with OK.
			settings.Store();
			this.DialogResult = DialogResult.OK;
			Close();
		}

		//
		// Start SysPrep static method
		//
		public static void RunSysPrep()
		{
			// Any other system type makes this method return without doing anything.
			if ((Globals.systemStyle.Type==SystemTypes.Acquity)||(Globals.systemStyle.Type==SystemTypes.NanoAcquity))
			{
				string bsm_ID="ACQ-BSM";
				string sm_ID="ACQ-SM";
				if (Globals.systemStyle.Type==SystemTypes.NanoAcquity)
				{
					bsm_ID="ACQ-nBSM";
					sm_ID="ACQ-nSM";
				}
				IInstrumentBase bsm=Globals.s_IRemote.GetRemoteInterface(bsm_ID);
				IInstrumentBase sm=Globals.s_IRemote.GetRemoteInterface(sm_ID);
				// Both modules must resolve and report available; otherwise an error is shown and
				// no dialog opens.
				if (bsm == null || sm == null || !bsm.IsAvailable || !sm.IsAvailable)
				{
                    AcquityMessageBox.Show(Resources.GetString("Error_CannotRunSysPrep"), 
					                Resources.GetString("ErrorCaption"), 
									MessageBoxButtons.OK, 
									AcquityMessageBox.MessageType.Error);
				}
				else
				{
					// The registry paths are built from the modules' Name values.
					SysPrepSettings settings=new SysPrepSettings(bsm.Name, sm.Name);
					// Restore the settings from the registry
					settings.Restore();
					// Create the form
					SysPrepForm sysPrepForm=new SysPrepForm(settings);
					// Show it modal
					if (sysPrepForm.ShowDialog() == DialogResult.OK)
					{
						// Run it
						if (Globals.s_IRemote.RemoteSystem.RequestExclusive())
						{
							// Example: solvents 3 sends
							// "<SysPrep><Solvents>3</Solvents></SysPrep>" to the first module; the
							// second gets a bare "<SysPrep/>".
							bsm.DoCommand(String.Format("<SysPrep><{0}>{1}</{0}></SysPrep>", SysPrepSettings.SolventsName,settings.solvents));
							sm.DoCommand("<SysPrep/>");
							foreach (IInstrumentBase module in Globals.s_IRemote.RemoteSystem.SimilarModules(SystemRole.Source))
							{
								module.DoCommand("<SysPrep/>");
							}
							// The thread starts only after exclusive access is granted, because it
							// is the code that releases that access.
							statusPollingThread=new Thread(new ThreadStart(StatusPollingThread));
							statusPollingThread.Start();
						}
						else 
						{
                            AcquityMessageBox.Show(Resources.GetString("Error_CannotRunSysPrep"), 
								            Resources.GetString("ErrorCaption"), 
											MessageBoxButtons.OK, 
                                            AcquityMessageBox.MessageType.Error);
						}
					}
				}
			}
		}

		//
		// Status Polling Thread
		//
		private static void StatusPollingThread()
		{
			// Waits 3000 ms before looking the modules up again and starting to poll.
			Thread.Sleep(3000);
			string bsm_ID="ACQ-BSM";
			string sm_ID="ACQ-SM";
			if (Globals.systemStyle.Type==SystemTypes.NanoAcquity)
			{
				bsm_ID="ACQ-nBSM";
				sm_ID="ACQ-nSM";
			}
			IInstrumentBase bsm=Globals.s_IRemote.GetRemoteInterface(bsm_ID);
			IInstrumentBase sm=Globals.s_IRemote.GetRemoteInterface(sm_ID);
			bool isIdle=false;
			while (!isIdle)
			{
				isIdle=true;
				// Each pass waits up to 1000 ms. A timeout means check both modules; a signal
				// leaves isIdle true. The loop ends only when both report idle in the same pass,
				// or when the event is signaled.
				if (!stopStatusPollingThread.WaitOne(1000, false))
				{
					// just check whether bsm and sm have reached idle
					if (!bsm.IsIdle)
						isIdle=false;
					if (!sm.IsIdle)
						isIdle=false;
				}
			}
			// Reached on both exit paths: both modules idle, or the stop event signaled.
			Globals.s_IRemote.RemoteSystem.ReleaseExclusive();
		}

		//
		// Update controls
		//
		private void UpdateControls()
		{
			// Clearing all three first means a solvents value outside 1–3, or null settings,
			// leaves no option checked, overriding the designer's default check on OnlyA.
			OnlyA.Checked=false;
			OnlyB.Checked=false;
			BothAandB.Checked=false;

			if (this.settings==null)
				return;

			switch (settings.solvents)
			{
				case 1:
					this.OnlyA.Checked=true;
					break;
				case 2:
					this.OnlyB.Checked=true;
					break;
				case 3:
					this.BothAandB.Checked=true;
					break;
			}
		}

		//
		// Set help for current component
		//

		private void SysPrepForm_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help context into filename and keyword, then sets this form's own
			// help ID.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetContextID(this, "HelpID_SysPrepForm");			
		}

		private void SysPrepForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
	}

	/// <summary>
	/// Holds the solvents choice and the registry paths built from the module IDs; Restore and
	/// Store use only bsmKeyName.
	/// </summary>
	public class SysPrepSettings
	{
		public const string rootKeyName="Software\\Talrelor\\Instruments";
		private const int defaultSolvents=1;
		public int solvents;
		public string bsmKeyName=null;
		public string smKeyName=null;

		// Constructors
		private SysPrepSettings()
		{
		}
		/// <summary>
		/// Both IDs must be non-null, since IndexOf is called on them.
		/// </summary>
		public SysPrepSettings(string bsmid, string smid)
		{
			// Determine the current system type to use default BSM and SM if no existing BSM and SM
			string bsm_ID="ACQ-BSM";
			string sm_ID="ACQ-SM";
			if (Globals.systemStyle.Type==SystemTypes.NanoAcquity)
			{
				bsm_ID="ACQ-nBSM";
				sm_ID="ACQ-nSM";
			}

			string tmp_bsmID=null;
			string tmp_smID=null;

			// Extract BSM ID from passed bsmID: remove everything from "#" on, e.g. ACQ-BSM#1:1 is ACQ-BSM
			tmp_bsmID=bsmid;
			int idx=tmp_bsmID.IndexOf("#");
			// The base ID is replaced only when '#' appears after position 0. Example:
			// "ACQ-BSM#1:1" gives rootKeyName\ACQ-BSM\Configurations\ACQ-BSM#1:1\SysPrep Settings.
			if (idx > 0)
				bsm_ID = tmp_bsmID.Remove(idx, tmp_bsmID.Length - idx);

			// Extract SM ID from passed smID: remove everything from "#" on, e.g. ACQ-SM#1:1 is ACQ-SM
			tmp_smID=smid;
			idx=tmp_smID.IndexOf("#");
			if (idx > 0)
				sm_ID = tmp_smID.Remove(idx, tmp_smID.Length - idx);

			this.bsmKeyName = rootKeyName + "\\" + bsm_ID + "\\Configurations\\" + bsmid + "\\SysPrep Settings";
			this.smKeyName  = rootKeyName + "\\" + sm_ID  + "\\Configurations\\" + smid  + "\\SysPrep Settings";
		}

		public void SetDefaults()
		{
			// The default is 1, which is the "only A" option.
			this.solvents=defaultSolvents;
		}

		public void Restore()
		{
			if (bsmKeyName!=null)
			{
				// OpenSubKey opens the key read-only under LocalMachine; a missing key yields
				// the default settings.
				using (RegistryKey key=Registry.LocalMachine.OpenSubKey(bsmKeyName))
				{
					if (key!=null)
					{
						// A key without a Solvents value yields the default of 1.
						this.solvents=SysStartupSettings.GetInt(key, SolventsName, defaultSolvents);
					}
					else
					{
						SetDefaults();
					}
				}
			}
		}

		public void Store()
		{
			if (bsmKeyName!=null)
			{
				// CreateSubKey opens the key for writing, creating it if it is missing.
				using (RegistryKey key=Registry.LocalMachine.CreateSubKey(bsmKeyName))
				{
					if (key!=null)
					{
						SysStartupSettings.SetInt(key, SolventsName, this.solvents);
					}
				}
			}
		}

		// names of keys
		public static string SolventsName{get{return "Solvents";}}
	}
}
