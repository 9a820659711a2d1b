/*
 * Dialog that views and edits a no-flow shutdown time in minutes through an IRemoteISM connection.
 * Each time the form is activated it reads the current setting from the remote, shows it in the
 * edit box and swaps the form's F1 help topic. OK validates the typed value and writes it back
 * before closing. Zero, shown as the localized off text, turns the shutdown off.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;


namespace MisaFen
{
	/// <summary>
	/// Summary description for NoFlowShutdownConfigForm.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CoreISMNoFlowShutdownConfigForm : ElveZa.ConsoleForm
	{
		private ElveZa.ConsoleLabel label2;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		/// <summary>
		/// filename and keyword hold the help ID that was active before this form took over F1
		/// help, so Deactivate can restore it.
		/// </summary>
		private string filename;
		private string keyword;
		private ElveZa.ConsoleLabel label1;
		public ElveZa.ConsoleTextBox minutesEditBox;
		
		/// <summary>
		/// When null, as with the parameterless constructor, nothing is read or written and OK
		/// simply closes the form.
		/// </summary>
		private IRemoteISM iRemoteISM = null;

		public CoreISMNoFlowShutdownConfigForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception e)
			{
				ElveZa.TraceLog.WriteException(e);
			}
		}
/// <overloads>Initializes a new instance of the CoreISMNoFlowShutdownConfigForm class.</overloads>
		public CoreISMNoFlowShutdownConfigForm(IRemoteISM iRemote)
		{
			try
			{
				iRemoteISM = iRemote;
				InitializeComponent();
			}
			catch (Exception)
			{
			}		
		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMNoFlowShutdownConfigForm));
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.okButton = new ElveZa.ConsoleButton();
			this.minutesEditBox = new ElveZa.ConsoleTextBox();
			this.label2 = new ElveZa.ConsoleLabel();
			this.label1 = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.CausesValidation = false;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ScreenText;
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
			this.cancelButton.TabIndex = 90;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ScreenText;
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.TabIndex = 89;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// minutesEditBox
			// 
			this.minutesEditBox.BackColor = System.Drawing.Color.White;
			this.minutesEditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.minutesEditBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
			this.minutesEditBox.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.minutesEditBox.DecimalPlaces = 0;
			this.minutesEditBox.Exclusive = false;
			this.minutesEditBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.minutesEditBox.ForeColor = System.Drawing.Color.Navy;
			this.minutesEditBox.HasError = false;
			this.minutesEditBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.NormalBox;
			this.minutesEditBox.InvariantText = "999";
			resources.ApplyResources(this.minutesEditBox, "minutesEditBox");
			this.minutesEditBox.Maximum = 999;
			this.minutesEditBox.Minimum = 5;
			this.minutesEditBox.Name = "minutesEditBox";
			this.minutesEditBox.OffIsZero = true;
			this.minutesEditBox.Offline = false;
			this.minutesEditBox.TabIndex = 1;
			this.minutesEditBox.ToolTip = "";
			this.minutesEditBox.ValidationElement = null;
			this.minutesEditBox.ValidationSchema = "";
			this.minutesEditBox.ValidationXPath = "";
			this.minutesEditBox.Value = 999;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = "";
			this.label2.AccessibleName = "";
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currents;
			this.label2.Offline = false;
			this.label2.TabIndex = 2;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.WordWrap = false;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = "";
			this.label1.AccessibleName = "";
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.ControlText;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Currents;
			this.label1.Offline = false;
			this.label1.TabIndex = 0;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.WordWrap = false;
			// 
			// CoreISMAutoShutdownConfigForm
			// 
			this.AccessibleDescription = "";
			this.AccessibleName = "";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(285, 103);
			this.ControlBox = false;
			this.Controls.Add(this.minutesEditBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CoreISMAutoShutdownConfigForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.AutoShutdownConfigForm_Deactivate);
			this.Activated += new System.EventHandler(this.AutoShutdownConfigForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void acceptButton_Click(object sender, System.EventArgs e)
		{
			// Empty text stays 0 and is saved as off.
			int inputValue = 0;

			if (minutesEditBox.Text.Length > 0)
			{
				// The off text matches regardless of letter case and maps to 0.
				if (minutesEditBox.Text.ToLower() == Resources.GetString("EditBoxOffText").ToLower())
					inputValue = 0;
				else
					inputValue = Convert.ToInt32(minutesEditBox.Text);
			}

			// With the designer limits of 5 to 999, an entry of 3 fails this test, so the box is
			// cleared and the form stays open.
			if (inputValue == 0 || (inputValue >= minutesEditBox.Minimum && inputValue <= minutesEditBox.Maximum) 
				  )
			{
				if(iRemoteISM != null)
					iRemoteISM.SetNoFlowShutdownConfiguration(inputValue);
				this.Close();

			}
			else
				minutesEditBox.Text = "";
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AutoShutdownConfigForm_Activated(object sender, System.EventArgs e)
		{
			int noFlowMinShutdownValue;
			if(iRemoteISM != null)
			{
				iRemoteISM.GetNoFlowShutdownConfiguration(out noFlowMinShutdownValue);
				minutesEditBox.Text = Convert.ToString(noFlowMinShutdownValue);
				// A stored 0 replaces the number with the off text, so the user sees the same word
				// that OK maps back to 0.
				if(noFlowMinShutdownValue == 0)
					minutesEditBox.Text = Resources.GetString("EditBoxOffText");
			}
			minutesEditBox.SelectAll();
			//Setup Help
			ElveZa.F1HelpFilter.GetHelpID(ref filename, ref keyword);
			ElveZa.F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile,"/Preparing_the_Isocratic_Solvent_Manager/no_flow_shutdown.htm");
		}

		private void AutoShutdownConfigForm_Deactivate(object sender, System.EventArgs e)
		{
			// Restore F1 settings on the form
			ElveZa.F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
	}
}
