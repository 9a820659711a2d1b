/*
 * A modal dialog for choosing the pressure unit: psi, bar or kPa. The constructor reads
 * Globals.PressureUnits and checks the matching radio button. Each radio click updates only the
 * local units field, and the OK click writes it back to Globals. Cancel leaves Globals unchanged.
 * Activation swaps in this form's F1 help context and deactivation restores the previous one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for PreferencesForm.
	/// </summary>
	public class PreferencesForm : ConsoleForm
	{
		private ConsoleGroupBox groupBox1;
		private ConsoleRadioButton psiButton;
		private ConsoleRadioButton barButton;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleRadioButton kPaButton;
		/// <summary>
		/// These three fields hold the help context captured on Activated and restored on
		/// Deactivate.
		/// </summary>
		private string previousFilename=null;
		private string previousKeyword=null;
		private string chmfilename=null;
		private ConsoleButton helpButton;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Local copy of pressure unit string. Defaults to PSI unless overriden.
		/// </summary>
		private string		units = Resources.GetString("Preferences_psi");
		
		public PreferencesForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// We need to do the radio button text here, not in the designer
				// because if we do it in the designer, then the localization
				// utility will end up trying to replace the strings with what
				// it sees in the dll, which will fail to find any English strings
				// (because there are none in the dll).  So, we put the strings into
				// the resource dll, and read them at runtime so the localization
				// utility never tries to process them.
				kPaButton.Text = Resources.GetString("Preferences_kPa");
				barButton.Text = Resources.GetString("Preferences_bar");
				psiButton.Text = Resources.GetString("Preferences_psi");

				// If the stored unit matches none of the three strings, psi is checked but units
				// keeps the unknown string. Pressing OK without clicking a button then writes that
				// string back unchanged.
				units = Globals.PressureUnits;
				
				// Matching uses localized resource strings, so the stored value must equal the
				// text in the current language. For example, a value equal to "Preferences_bar"
				// checks barButton.
				if(units == Resources.GetString("Preferences_kPa"))
					kPaButton.Checked = true;
				else if (units == Resources.GetString("Preferences_bar"))
					barButton.Checked = true;
				else if (units == Resources.GetString("Preferences_psi"))
					psiButton.Checked = true;
				else
					psiButton.Checked = true;  //Unsupported pressure unit found... switch to default.

			}
			catch(Exception e)
			{
				// Errors are logged and swallowed, so the dialog can still open with no button
				// checked.
				TraceLog.WriteException(e);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
			this.psiButton = new ElveZa.ConsoleRadioButton();
			this.barButton = new ElveZa.ConsoleRadioButton();
			this.groupBox1 = new ElveZa.ConsoleGroupBox();
			this.kPaButton = new ElveZa.ConsoleRadioButton();
			this.okButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.psiButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kPaButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// psiButton
			// 
			this.psiButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.psiButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.psiButton.ConsoleFontStyle = ElveZa.FontStyleType.n2;
			this.psiButton.Exclusive = false;
			this.psiButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.psiButton.ForeColor = System.Drawing.Color.Navy;
			this.psiButton.HasError = false;
			this.psiButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.psiButton, "psiButton");
			this.psiButton.Name = "psiButton";
			this.psiButton.Offline = false;
			this.psiButton.TabIndex = 1;
			this.psiButton.ToolTip = "";
			this.psiButton.UseVisualStyleBackColor = false;
			this.psiButton.Click += new System.EventHandler(this.psiButton_Click);
			// 
			// barButton
			// 
			this.barButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.barButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.barButton.ConsoleFontStyle = ElveZa.FontStyleType.n2;
			this.barButton.Exclusive = false;
			this.barButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.barButton.ForeColor = System.Drawing.Color.Navy;
			this.barButton.HasError = false;
			this.barButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.barButton, "barButton");
			this.barButton.Name = "barButton";
			this.barButton.Offline = false;
			this.barButton.TabIndex = 2;
			this.barButton.ToolTip = "";
			this.barButton.UseVisualStyleBackColor = false;
			this.barButton.Click += new System.EventHandler(this.barButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.groupBox1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.groupBox1.ConsoleFontStyle = ElveZa.FontStyleType.n2;
			this.groupBox1.Controls.Add(this.kPaButton);
			this.groupBox1.Controls.Add(this.psiButton);
			this.groupBox1.Controls.Add(this.barButton);
			this.groupBox1.Exclusive = false;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.groupBox1.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Offline = false;
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.ToolTip = "";
			// 
			// kPaButton
			// 
			this.kPaButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.kPaButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.kPaButton.ConsoleFontStyle = ElveZa.FontStyleType.n2;
			this.kPaButton.Exclusive = false;
			this.kPaButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.kPaButton.ForeColor = System.Drawing.Color.Navy;
			this.kPaButton.HasError = false;
			this.kPaButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.kPaButton, "kPaButton");
			this.kPaButton.Name = "kPaButton";
			this.kPaButton.Offline = false;
			this.kPaButton.TabIndex = 3;
			this.kPaButton.ToolTip = "";
			this.kPaButton.UseVisualStyleBackColor = false;
			this.kPaButton.Click += new System.EventHandler(this.kPascalButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Command;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.n1;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.TabIndex = 4;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Command;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.n1;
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
			this.cancelButton.TabIndex = 5;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancel_Click);
			// 
			// helpButton
			// 
			this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Command;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.n1;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 253;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Visible = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// PreferencesForm
			// 
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(271, 144);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PreferencesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Activated += new System.EventHandler(this.PreferencesForm_Activated);
			this.Deactivate += new System.EventHandler(this.PreferencesForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.psiButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kPaButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region control events

		/// <summary>
		/// This is the only place the choice is committed; the button's DialogResult.OK closes the
		/// dialog.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			Globals.PressureUnits = units;
		}

		/// <summary>
		/// Nothing to do here: DialogResult.Cancel closes the dialog and the local units value is
		/// discarded.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
		}

		private void psiButton_Click(object sender, System.EventArgs e)
		{
			// Updates only the local field; Globals changes only on OK.
			units = Resources.GetString("Preferences_psi");
		}

		private void barButton_Click(object sender, System.EventArgs e)
		{
			units = Resources.GetString("Preferences_bar");
		}

		private void kPascalButton_Click(object sender, System.EventArgs e)
		{
			units = Resources.GetString("Preferences_kPa");
		}
		#endregion
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			// The designer sets this button's Visible to false, so this handler runs only if the
			// button is shown.
			F1HelpFilter.ShowContextHelp();
		}

		private void PreferencesForm_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help context before replacing it with this form's help ID.
			F1HelpFilter.GetHelpID(ref previousFilename,ref previousKeyword,ref chmfilename);
			F1HelpFilter.SetContextID(this, "HelpID_PreferencesForm");
		}

		private void PreferencesForm_Deactivate(object sender, System.EventArgs e)
		{
			// Restores the help context saved on Activated.
			F1HelpFilter.SetPreviousHelpID(previousFilename, previousKeyword, chmfilename);
		}
	}
}
