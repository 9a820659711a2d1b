using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// The module information dialog: serial number, firmware version, checksum and ICS version of the module.
	/// The serial number can be entered (NewSerialNumber after OK).
	/// </summary>
	public class ModuleInformation : Form
	{
		private TextBox serialNumber;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// The serial number as entered.
		/// </summary>
		public string NewSerialNumber
		{
			get { return serialNumber.Text.Trim(); }
		}

		public ModuleInformation(string serial, string firmwareVersion, string checksum, string icsVersion)
		{
			SuspendLayout();
			int y = 12;
			serialNumber = new TextBox();
			serialNumber.Text = serial;
			Add(Resources.GetString("ModuleInfo_SerialNumber"), serialNumber, ref y);
			Add(Resources.GetString("ModuleInfo_FirmwareVersion"), Value(firmwareVersion), ref y);
			Add(Resources.GetString("ModuleInfo_Checksum"), Value(checksum), ref y);
			Add(Resources.GetString("ModuleInfo_IcsVersion"), Value(icsVersion), ref y);

			okButton = new Button();
			okButton.Text = Resources.GetString("OK");
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(116, y + 8);
			cancelButton = new Button();
			cancelButton.Text = Resources.GetString("Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(200, y + 8);
			Controls.Add(okButton);
			Controls.Add(cancelButton);

			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(290, y + 44);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ModuleInformation";
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
			ResumeLayout(false);
		}

		private static Label Value(string text)
		{
			Label value = new Label();
			value.Text = text;
			return value;
		}

		private void Add(string caption, Control value, ref int y)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, y + 3);
			label.Size = new Size(120, 20);
			value.Location = new Point(136, y);
			value.Size = new Size(140, 20);
			Controls.Add(label);
			Controls.Add(value);
			y += 26;
		}
	}
}
