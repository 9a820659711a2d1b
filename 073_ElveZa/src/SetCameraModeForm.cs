/*
 * Dialog that switches a camera between on and off using two radio buttons. Callers set CameraOn
 * before showing it so the matching button is preselected. OK copies the on button's state back
 * into cameraOn, while Cancel leaves the value as it was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	public class SetCameraModeForm : ConsoleForm
	{
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;

		public bool cameraOn;
		private ElveZa.ConsoleLabel modeLabel;
		private ElveZa.ConsoleRadioButton cameraOffRadio;
		private ElveZa.ConsoleRadioButton cameraOnRadio;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetCameraModeForm()
		{
			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.WorkArea);
		}

		/// <summary>
		/// Setting the value also checks the matching radio button, so the dialog opens showing
		/// that mode.
		/// </summary>
		public bool CameraOn
		{
			get { return cameraOn; }
			set
			{ 
				cameraOn = value;
				SetMode();
			}
		}

		private void SetMode()
		{
			cameraOnRadio.Checked = cameraOn;
			cameraOffRadio.Checked = !cameraOn;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetCameraModeForm));
			this.okButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.modeLabel = new ElveZa.ConsoleLabel();
			this.cameraOffRadio = new ElveZa.ConsoleRadioButton();
			this.cameraOnRadio = new ElveZa.ConsoleRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraOffRadio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraOnRadio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Error;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Error;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// modeLabel
			// 
			this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.modeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkArea;
			this.modeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.modeLabel.DecimalPlaces = -1;
			this.modeLabel.Exclusive = false;
			resources.ApplyResources(this.modeLabel, "modeLabel");
			this.modeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
			this.modeLabel.Offline = false;
			this.modeLabel.WordWrap = false;
			// 
			// cameraOffRadio
			// 
			resources.ApplyResources(this.cameraOffRadio, "cameraOffRadio");
			this.cameraOffRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cameraOffRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkArea;
			this.cameraOffRadio.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.cameraOffRadio.Exclusive = false;
			this.cameraOffRadio.ForeColor = System.Drawing.Color.SlateGray;
			this.cameraOffRadio.HasError = false;
			this.cameraOffRadio.Name = "cameraOffRadio";
			this.cameraOffRadio.Offline = false;
			this.cameraOffRadio.TabStop = true;
			this.cameraOffRadio.ToolTip = "";
			this.cameraOffRadio.UseVisualStyleBackColor = false;
			// 
			// cameraOnRadio
			// 
			resources.ApplyResources(this.cameraOnRadio, "cameraOnRadio");
			this.cameraOnRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.cameraOnRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.WorkArea;
			this.cameraOnRadio.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
			this.cameraOnRadio.Exclusive = false;
			this.cameraOnRadio.ForeColor = System.Drawing.Color.SlateGray;
			this.cameraOnRadio.HasError = false;
			this.cameraOnRadio.Name = "cameraOnRadio";
			this.cameraOnRadio.Offline = false;
			this.cameraOnRadio.TabStop = true;
			this.cameraOnRadio.ToolTip = "";
			this.cameraOnRadio.UseVisualStyleBackColor = false;
			// 
			// SetCameraModeForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.cameraOffRadio);
			this.Controls.Add(this.cameraOnRadio);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.modeLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetCameraModeForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraOffRadio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraOnRadio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DialogResult ShowDialog()
		{
			return base.ShowDialog();
		}

		/// <summary>
		/// Runs only for OK; the button's DialogResult then closes the dialog with the new value
		/// already stored.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			cameraOn = cameraOnRadio.Checked;
		}
	}
}
