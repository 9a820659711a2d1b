using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// The SFC module's information: serial number, firmware version, checksum and ICS version. The serial
	/// number can be edited; NewSerialNumber holds it after OK.
	/// </summary>
	internal class ModuleInformation : Form
	{
		private readonly TextBox serialNumber = new TextBox();

		public ModuleInformation(string serialNumber, string firmware, string checksum, string icsVersion)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 175);
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.Text = serialNumber;
			string[] names = { "ModuleInfo_SerialNumber", "ModuleInfo_Firmware", "ModuleInfo_Checksum", "ModuleInfo_IcsVersion" };
			string[] values = { null, firmware, checksum, icsVersion };
			for (int i = 0; i < names.Length; i++)
			{
				Controls.Add(new Label { Text = Resources.GetString(names[i]), Location = new Point(10, 12 + i * 28), AutoSize = true });
				Control value = values[i] == null ? (Control)this.serialNumber : new Label { Text = values[i], AutoSize = true };
				value.Location = new Point(150, 10 + i * 28);
				value.Width = 190;
				Controls.Add(value);
			}
			Button ok = new Button { Text = Resources.GetString("OK"), DialogResult = DialogResult.OK, Location = new Point(180, 135) };
			Button cancel = new Button { Text = Resources.GetString("Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(270, 135) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string NewSerialNumber
		{
			get { return serialNumber.Text.Trim(); }
		}
	}
}
