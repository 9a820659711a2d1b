/*
 * A dialog that asks for a service password and shows whether service mode is on, along with the
 * components file path. OK runs the password check and closes with DialogResult.OK only on a
 * match. Cancel and Escape close with DialogResult.Cancel through the designer settings. While the
 * dialog is active it uses its own F1 help context, and it restores the previous context when
 * deactivated.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ElveZa;

#endregion

namespace ElveZa
{
	public class ServicePassword : ConsoleForm
	{		
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleTextBox password;
		private ConsoleLabel prompt;
		private ConsoleButton cancelButton;
		private ConsoleButton okButton;
		private ConsoleLabel status;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string filename;
		private string keyword;
		private ConsoleLabel serviceInfo;

		public ServicePassword()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// The texts follow the current value of Globals.isServiceMode. Errors are logged
				// so that the form still opens.
				if (true == Globals.isServiceMode)
				{
					this.status.Text = Resources.GetString("Service_ModeIsActive");
					this.prompt.Text = Resources.GetString("Service_PasswordDeactivate");
				}
				else
				{
					this.status.Text = Resources.GetString("Service_ModeIsInactive");
					this.prompt.Text = Resources.GetString("Service_PasswordActivate");
				}

				this.serviceInfo.Text = AcquitySettings.AcquityComponentsFile;
			}		
			catch(Exception ee)
			{
				TraceLog.WriteException(ee);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicePassword));
			this.password = new ElveZa.ConsoleTextBox();
			this.prompt = new ElveZa.ConsoleLabel();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.okButton = new ElveZa.ConsoleButton();
			this.status = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.serviceInfo = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.password)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.status)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// password
			// 
			this.password.BackColor = System.Drawing.Color.White;
			this.password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.password.ConsoleBackStyle = ElveZa.BackgroundStyleType.H1H3H5;
			this.password.ConsoleFontStyle = ElveZa.FontStyleType.LabelClosed;
			this.password.Exclusive = false;
			this.password.Font = new System.Drawing.Font("Tahoma", 8F);
			this.password.ForeColor = System.Drawing.Color.Navy;
			this.password.HasError = false;
			this.password.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.password.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.IsNull;
			this.password.InvariantText = "";
			this.password.IsSimpleText = true;
			resources.ApplyResources(this.password, "password");
			this.password.Name = "password";
			this.password.OffIsZero = false;
			this.password.Offline = false;
			this.password.PasswordChar = '*';
			this.password.TabIndex = 2;
			this.password.ToolTip = "";
			this.password.ValidationElement = null;
			this.password.ValidationSchema = null;
			this.password.ValidationXPath = null;
			this.password.Value = 0;
			// 
			// prompt
			// 
			this.prompt.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.prompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.H2;
			this.prompt.ConsoleFontStyle = ElveZa.FontStyleType.LabelOpen;
			this.prompt.DecimalPlaces = -1;
			this.prompt.Exclusive = false;
			this.prompt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.prompt.ForeColor = System.Drawing.Color.Navy;
			this.prompt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.prompt, "prompt");
			this.prompt.Name = "prompt";
			this.prompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SI;
			this.prompt.Offline = false;
			this.prompt.TabIndex = 1;
			this.prompt.WordWrap = false;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.H1H2;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.SingleCommandButtonClosed;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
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
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.H1H2;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.SingleCommandButtonClosed;
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.TabIndex = 3;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// status
			// 
			this.status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.status.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.status.ConsoleBackStyle = ElveZa.BackgroundStyleType.H2;
			this.status.ConsoleFontStyle = ElveZa.FontStyleType.LabelOpen;
			this.status.DecimalPlaces = -1;
			this.status.Exclusive = false;
			this.status.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.status.ForeColor = System.Drawing.Color.Navy;
			this.status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.status, "status");
			this.status.Name = "status";
			this.status.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SI;
			this.status.Offline = false;
			this.status.TabIndex = 0;
			this.status.WordWrap = true;
			// 
			// serviceInfo
			// 
			this.serviceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.serviceInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.serviceInfo.ConsoleBackStyle = ElveZa.BackgroundStyleType.H1H3;
			this.serviceInfo.ConsoleFontStyle = ElveZa.FontStyleType.LabelClosed;
			this.serviceInfo.DecimalPlaces = -1;
			this.serviceInfo.Exclusive = false;
			this.serviceInfo.Font = new System.Drawing.Font("Tahoma", 8F);
			this.serviceInfo.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.serviceInfo, "serviceInfo");
			this.serviceInfo.Name = "serviceInfo";
			this.serviceInfo.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.SI;
			this.serviceInfo.Offline = false;
			this.serviceInfo.TabIndex = 5;
			this.serviceInfo.WordWrap = true;
			// 
			// ServicePassword
			// 
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(215, 140);
			this.ControlBox = false;
			this.Controls.Add(this.serviceInfo);
			this.Controls.Add(this.status);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.password);
			this.Controls.Add(this.prompt);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(205, 178);
			this.Name = "ServicePassword";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.ServicePassword_Deactivate);
			this.Activated += new System.EventHandler(this.ServicePassword_Activated);
			((System.ComponentModel.ISupportInitialize)(this.password)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.status)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void okButton_Click(object sender, EventArgs e)
		{
			// The brand password is matched case-insensitively through ToUpper. Two fixed entries
			// are matched exactly, and one of them also turns on AMTFlowModule.AMTDevelopmentMode
			// before the dialog closes. Any other entry shows an error and leaves the dialog open.
			if(this.password.InvariantText.ToUpper() == CompanyBrand.ServicePassword.ToUpper())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
      else if (this.password.InvariantText == "1147")
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      else if (this.password.InvariantText == "01757")
      {
          ElveZa.AMTFlowModule.AMTDevelopmentMode = true;
        this.DialogResult = DialogResult.OK;
        this.Close();
        
      }
      else
			{
				AcquityMessageBox.Show(
					Resources.GetString("Service_InvalidPasswordMessage"), 
					Resources.GetString("ErrorCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error	);
			}


		}

		//F1 Help Filtering.
		private void ServicePassword_Activated(object sender, EventArgs e)
		{
            // Saves the current help ID into filename and keyword before setting this form's ID,
            // so Deactivate can restore it.
            ElveZa.F1HelpFilter.GetHelpID(ref filename, ref keyword);
            ElveZa.F1HelpFilter.SetContextID(this, "HelpID_ServicePassword");
		}
		//F1 Help Filtering.
		private void ServicePassword_Deactivate(object sender, EventArgs e)
		{
            ElveZa.F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}


	}
}
