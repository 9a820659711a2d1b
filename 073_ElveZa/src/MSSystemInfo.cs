/*
 * Shows the instrument's serial number and the version strings read from the status XML of the
 * IRemoteMS passed to the constructor. In service mode the serial number box becomes editable and
 * an OK button appears. Clicking OK checks the new text, asks the user to confirm, and then sends
 * it back through IRemoteMS.SetSerialNumber. The constructor must run InitializeComponent before
 * filling the controls, because the fields are null until then.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for MSSystemInfo Form.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MSSystemInfo : ConsoleForm
	{
		#region private member variables
		private System.Windows.Forms.Button closeButton;
		private ConsoleLabel SerialNumberLabel;
		private ConsoleLabel instrumentSoftwareVersion;
		private ConsoleLabel instrumentSoftwareVersionLabel;
		private ConsoleLabel controlSoftwareVersion;
		private ConsoleLabel controlSoftwareVersionLabel;
		private System.Windows.Forms.TextBox serialNumber;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button OKButton;
		private ConsoleLabel instrumentFirmwareVersion;
		private ConsoleLabel firmwareVersionLabel;
		string serialNumberText = "";
		IRemoteMS iRemoteMS = null;

		#endregion

		#region Constructors

		private MSSystemInfo()
		{
		}

		public MSSystemInfo(IRemoteMS iRemoteMS)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set this viewer to be interactive
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.InteractiveBack);

			this.iRemoteMS = iRemoteMS;

			// The status is read only once, so the dialog shows what the instrument reported when
			// it was opened and does not refresh.
			string msStatusString = iRemoteMS.MSStatusXml;

			// On a null or empty status the controls keep their resource defaults and
			// serialNumberText stays "". The read-only and button setup below is also skipped.
			if (msStatusString == null || msStatusString.Length == 0)
				return;

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(msStatusString);
			XmlNode root = xmlDoc.DocumentElement;
			// Keeps the loaded value so OKButton_Click can tell whether the user actually changed
			// the serial number.
			serialNumberText = root["INSTRUMENT_SERIAL_NUMBER"].InnerText;
			serialNumber.Text = serialNumberText;
			controlSoftwareVersion.Text = root["MASSLYNX_VERSION"].InnerText;
			instrumentSoftwareVersion.Text = root["EPC_VERSION"].InnerText;
			this.instrumentFirmwareVersion.Text = root["FIRMWARE_PLD_VERSION"].InnerText;
			// Only service mode unlocks editing, and the 3D border shows that the box is editable.
			serialNumber.ReadOnly = !Globals.isServiceMode;
			serialNumber.BorderStyle = Globals.isServiceMode ? BorderStyle.Fixed3D : BorderStyle.None;

			if (serialNumber.ReadOnly)
			{
				// In read-only mode the box takes the value labels' colours and font, so the
				// serial number looks like the other read-only values.
				this.serialNumber.BackColor = this.instrumentSoftwareVersion.BackColor;
				this.serialNumber.Font = this.instrumentSoftwareVersion.Font;
				this.serialNumber.ForeColor = this.instrumentSoftwareVersion.ForeColor;
				OKButton.Visible = false;
			}
			else
			{
				OKButton.Visible = true;
				// In edit mode the close button becomes the way to leave without saving.
				closeButton.Text = "Cancel";
			}

		}
		#endregion

		#region Implementation

		#region Dispose - will cleanup resources not handled by the garbage collector.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSSystemInfo));
			this.closeButton = new System.Windows.Forms.Button();
			this.instrumentSoftwareVersion = new ElveZa.ConsoleLabel();
			this.instrumentSoftwareVersionLabel = new ElveZa.ConsoleLabel();
			this.SerialNumberLabel = new ElveZa.ConsoleLabel();
			this.controlSoftwareVersion = new ElveZa.ConsoleLabel();
			this.controlSoftwareVersionLabel = new ElveZa.ConsoleLabel();
			this.serialNumber = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.instrumentFirmwareVersion = new ElveZa.ConsoleLabel();
			this.firmwareVersionLabel = new ElveZa.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSoftwareVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSoftwareVersionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SerialNumberLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlSoftwareVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlSoftwareVersionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentFirmwareVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.firmwareVersionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// instrumentSoftwareVersion
			// 
			this.instrumentSoftwareVersion.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSoftwareVersion.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.instrumentSoftwareVersion.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveText;
			this.instrumentSoftwareVersion.DecimalPlaces = -1;
			this.instrumentSoftwareVersion.Exclusive = false;
			resources.ApplyResources(this.instrumentSoftwareVersion, "instrumentSoftwareVersion");
			this.instrumentSoftwareVersion.ForeColor = System.Drawing.Color.Navy;
			this.instrumentSoftwareVersion.Name = "instrumentSoftwareVersion";
			this.instrumentSoftwareVersion.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.instrumentSoftwareVersion.Offline = false;
			this.instrumentSoftwareVersion.WordWrap = false;
			// 
			// instrumentSoftwareVersionLabel
			// 
			this.instrumentSoftwareVersionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentSoftwareVersionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.instrumentSoftwareVersionLabel.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveTextLabel;
			this.instrumentSoftwareVersionLabel.DecimalPlaces = -1;
			this.instrumentSoftwareVersionLabel.Exclusive = false;
			resources.ApplyResources(this.instrumentSoftwareVersionLabel, "instrumentSoftwareVersionLabel");
			this.instrumentSoftwareVersionLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.instrumentSoftwareVersionLabel.Name = "instrumentSoftwareVersionLabel";
			this.instrumentSoftwareVersionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.instrumentSoftwareVersionLabel.Offline = false;
			this.instrumentSoftwareVersionLabel.WordWrap = false;
			// 
			// SerialNumberLabel
			// 
			this.SerialNumberLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.SerialNumberLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.SerialNumberLabel.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveTextLabel;
			this.SerialNumberLabel.DecimalPlaces = -1;
			this.SerialNumberLabel.Exclusive = false;
			resources.ApplyResources(this.SerialNumberLabel, "SerialNumberLabel");
			this.SerialNumberLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.SerialNumberLabel.Offline = false;
			this.SerialNumberLabel.WordWrap = false;
			// 
			// controlSoftwareVersion
			// 
			this.controlSoftwareVersion.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.controlSoftwareVersion.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.controlSoftwareVersion.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveText;
			this.controlSoftwareVersion.DecimalPlaces = -1;
			this.controlSoftwareVersion.Exclusive = false;
			resources.ApplyResources(this.controlSoftwareVersion, "controlSoftwareVersion");
			this.controlSoftwareVersion.ForeColor = System.Drawing.Color.Navy;
			this.controlSoftwareVersion.Name = "controlSoftwareVersion";
			this.controlSoftwareVersion.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.controlSoftwareVersion.Offline = false;
			this.controlSoftwareVersion.WordWrap = false;
			// 
			// controlSoftwareVersionLabel
			// 
			this.controlSoftwareVersionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.controlSoftwareVersionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.controlSoftwareVersionLabel.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveTextLabel;
			this.controlSoftwareVersionLabel.DecimalPlaces = -1;
			this.controlSoftwareVersionLabel.Exclusive = false;
			resources.ApplyResources(this.controlSoftwareVersionLabel, "controlSoftwareVersionLabel");
			this.controlSoftwareVersionLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.controlSoftwareVersionLabel.Name = "controlSoftwareVersionLabel";
			this.controlSoftwareVersionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.controlSoftwareVersionLabel.Offline = false;
			this.controlSoftwareVersionLabel.WordWrap = false;
			// 
			// serialNumber
			// 
			resources.ApplyResources(this.serialNumber, "serialNumber");
			this.serialNumber.Name = "serialNumber";
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// instrumentFirmwareVersion
			// 
			this.instrumentFirmwareVersion.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.instrumentFirmwareVersion.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.instrumentFirmwareVersion.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveText;
			this.instrumentFirmwareVersion.DecimalPlaces = -1;
			this.instrumentFirmwareVersion.Exclusive = false;
			resources.ApplyResources(this.instrumentFirmwareVersion, "instrumentFirmwareVersion");
			this.instrumentFirmwareVersion.ForeColor = System.Drawing.Color.Navy;
			this.instrumentFirmwareVersion.Name = "instrumentFirmwareVersion";
			this.instrumentFirmwareVersion.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.instrumentFirmwareVersion.Offline = false;
			this.instrumentFirmwareVersion.WordWrap = false;
			// 
			// firmwareVersionLabel
			// 
			this.firmwareVersionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.firmwareVersionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.InteractiveBack;
			this.firmwareVersionLabel.ConsoleFontStyle = ElveZa.FontStyleType.InteractiveTextLabel;
			this.firmwareVersionLabel.DecimalPlaces = -1;
			this.firmwareVersionLabel.Exclusive = false;
			resources.ApplyResources(this.firmwareVersionLabel, "firmwareVersionLabel");
			this.firmwareVersionLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.firmwareVersionLabel.Name = "firmwareVersionLabel";
			this.firmwareVersionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.firmwareVersionLabel.Offline = false;
			this.firmwareVersionLabel.WordWrap = false;
			// 
			// MSSystemInfo
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.instrumentFirmwareVersion);
			this.Controls.Add(this.firmwareVersionLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.serialNumber);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.instrumentSoftwareVersion);
			this.Controls.Add(this.instrumentSoftwareVersionLabel);
			this.Controls.Add(this.SerialNumberLabel);
			this.Controls.Add(this.controlSoftwareVersion);
			this.Controls.Add(this.controlSoftwareVersionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MSSystemInfo";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.instrumentSoftwareVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentSoftwareVersionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SerialNumberLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlSoftwareVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlSoftwareVersionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentFirmwareVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.firmwareVersionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void SysInfoScreenOKButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// Space and '#' are the characters rejected in a new serial number.
			string invalid = " #";
			char[] invalidchars = invalid.ToCharArray();

			// Nothing is sent unless the box is editable, the text differs from the loaded value
			// and an interface exists. For example, unchanged text simply lets the form close.
			if (serialNumber.ReadOnly == false
				&& serialNumber.Text != serialNumberText
				&& iRemoteMS != null)
			{
				if (serialNumber.Text.LastIndexOfAny(invalidchars) != -1)
				{
					AcquityMessageBox.Show(Resources.GetString("InvalidSerialNumber"),
					  Resources.GetString("MSInfo_WarningCaption"),
					  MessageBoxButtons.OK,
					  AcquityMessageBox.MessageType.Error);
					// OKButton's DialogResult is OK, so the form would close on return. Resetting
					// it to None keeps the dialog open so the user can correct the entry.
					this.DialogResult = DialogResult.None;
					return;
				}

				// Answering No sends nothing but still lets the form close with OK.
				if (AcquityMessageBox.Show(
					Resources.GetString("MSInfo_ChangeSerialNumberWarning"),
					Resources.GetString("MSInfo_WarningCaption"),
					MessageBoxButtons.YesNo,
					AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
				{
					iRemoteMS.SetSerialNumber(serialNumber.Text);
				}
			}

		}
		#endregion
	}
}
