/*
 * Modal dialog for choosing between voltage mode and current mode with two radio buttons. The
 * caller sets VoltageMode to preselect a radio, then shows the dialog. OK copies the radio choice
 * back into voltageMode, while Cancel leaves it as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	public class SetMSModeForm : ConsoleForm
	{
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		/// <summary>
		/// Backing field for VoltageMode; writing it directly does not update the radio buttons.
		/// </summary>
		public bool voltageMode;
		private ConsoleLabel modeLabel;
		private ConsoleRadioButton voltageRadio;
		private ConsoleRadioButton currentRadio;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetMSModeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            ElveZa.ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Provisional);
		}

		// Set/Get property indicating status.  Update all controls.
		public bool VoltageMode
		{
			get { return voltageMode; }
			// The setter stores the value and then syncs the radios through SetMode.
			set { voltageMode = value; SetMode();}
		}

		private void SetMode()
		{
			// Exactly one of the two radios ends up checked.
			currentRadio.Checked = !voltageMode;
			voltageRadio.Checked = voltageMode;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMSModeForm));
			this.okButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.modeLabel = new ElveZa.ConsoleLabel();
			this.voltageRadio = new ElveZa.ConsoleRadioButton();
			this.currentRadio = new ElveZa.ConsoleRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.voltageRadio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentRadio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Label;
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
			this.modeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Provisional;
			this.modeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Display;
			this.modeLabel.DecimalPlaces = -1;
			this.modeLabel.Exclusive = false;
			resources.ApplyResources(this.modeLabel, "modeLabel");
			this.modeLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.modeLabel.Name = "modeLabel";
			this.modeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
			this.modeLabel.Offline = false;
			this.modeLabel.WordWrap = false;
			// 
			// voltageRadio
			// 
			resources.ApplyResources(this.voltageRadio, "voltageRadio");
			this.voltageRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.voltageRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.Provisional;
			this.voltageRadio.ConsoleFontStyle = ElveZa.FontStyleType.Display;
			this.voltageRadio.Exclusive = false;
			this.voltageRadio.ForeColor = System.Drawing.Color.SlateGray;
			this.voltageRadio.HasError = false;
			this.voltageRadio.Name = "voltageRadio";
			this.voltageRadio.Offline = false;
			this.voltageRadio.TabStop = true;
			this.voltageRadio.UseVisualStyleBackColor = false;
			// 
			// currentRadio
			// 
			resources.ApplyResources(this.currentRadio, "currentRadio");
			this.currentRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.currentRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.Provisional;
			this.currentRadio.ConsoleFontStyle = ElveZa.FontStyleType.Display;
			this.currentRadio.Exclusive = false;
			this.currentRadio.ForeColor = System.Drawing.Color.SlateGray;
			this.currentRadio.HasError = false;
			this.currentRadio.Name = "currentRadio";
			this.currentRadio.Offline = false;
			this.currentRadio.TabStop = true;
			this.currentRadio.UseVisualStyleBackColor = false;
			// 
			// SetMSModeForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.voltageRadio);
			this.Controls.Add(this.currentRadio);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.modeLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetMSModeForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.voltageRadio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentRadio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DialogResult ShowDialog()
		{
			// The result is OK or Cancel, as set on the two buttons' DialogResult.
			return base.ShowDialog();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Voltage mode is taken as "current not checked"; this runs before the dialog closes
			// with OK.
			voltageMode = !currentRadio.Checked;
		}
	}
}
