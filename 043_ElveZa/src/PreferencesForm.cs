/*
 * A modal dialog for picking the pressure unit from psi, bar and kPa, with the labels and values
 * both taken from localized resource strings. The constructor reads Globals.PressureUnits and
 * checks the matching radio button, falling back to psi. Clicking a radio button only changes the
 * private units field, and OK copies that field into Globals.PressureUnits, while Cancel leaves it
 * unchanged. Activated saves the current F1 help ID and sets this form's ID, and Deactivate
 * restores the saved one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Samples;

namespace ElveZa
{
	/// <summary>
	/// Dialog for choosing the pressure units.
	/// </summary>
	public class PreferencesForm : ElveZa.ConsoleForm
	{
		private ElveZa.ConsoleGroupBox groupBox1;
		private ElveZa.ConsoleRadioButton psiButton;
		private ElveZa.ConsoleRadioButton barButton;
		private ElveZa.ConsoleButton okButton;
		private ElveZa.ConsoleButton cancelButton;
		private ElveZa.ConsoleRadioButton kPaButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the chosen unit string; the constructor overwrites it with the current global
		/// setting.
		/// </summary>
		private string units = Resources.GetString("Preferences_psi");
		
		private string previousFilename;
		private string previousKeyword;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		public PreferencesForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

   				//
				// Update radio buttons from external resources
				//
				kPaButton.Text = Resources.GetString( "Preferences_kPa" );
                barButton.Text = Resources.GetString("Preferences_bar");
				psiButton.Text = Resources.GetString( "Preferences_psi" );

				// If the stored value matches none of the three strings, psi is checked but units
				// keeps the unmatched value. Pressing OK without clicking a radio button then
				// writes that same value back.
				units = Globals.PressureUnits;
				if( units == Resources.GetString( "Preferences_kPa" ) )
					kPaButton.Checked = true;
                else if (units == Resources.GetString("Preferences_bar"))
                    barButton.Checked = true;
				else if ( units == Resources.GetString( "Preferences_psi" ) )
					psiButton.Checked = true;
				else 
					psiButton.Checked = true;
			}
			catch (Exception x)
			{
				TraceLog.WriteException(x);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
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
			((System.ComponentModel.ISupportInitialize)(this.psiButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kPaButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// psiButton
			// 
			this.psiButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.psiButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
			this.psiButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.barButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.barButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
			this.barButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.groupBox1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
			this.groupBox1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.kPaButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.kPaButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
			this.kPaButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Default;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Default;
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
			this.cancelButton.TabIndex = 5;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancel_Click);
			// 
			// PreferencesForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PreferencesForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.PreferencesForm_Deactivate);
			this.Activated += new System.EventHandler(this.PreferencesForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.psiButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kPaButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers

		private void ok_Click(object sender, System.EventArgs e)
		{
			// The only place the global unit changes; the OK button's DialogResult then closes the
			// dialog.
			Globals.PressureUnits = units;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			// ignore
		}

		#endregion

		private void psiButton_Click(object sender, System.EventArgs e)
		{
			units = Resources.GetString( "Preferences_psi" );
		}

		private void barButton_Click(object sender, System.EventArgs e)
		{
			units = Resources.GetString( "Preferences_bar" );
		}

		private void kPascalButton_Click(object sender, System.EventArgs e)
		{
			units = Resources.GetString( "Preferences_kPa" );
		}

		private void PreferencesForm_Activated(object sender, System.EventArgs e)
		{
			// Saves the help ID that was active before this form, so Deactivate can restore it.
			F1HelpFilter.GetHelpID(out previousFilename, out previousKeyword);
			F1HelpFilter.SetContextID(this, Resources.GetString("HelpID_PreferencesForm"));
		}

		private void PreferencesForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(previousFilename, previousKeyword);
		}
	}
}
