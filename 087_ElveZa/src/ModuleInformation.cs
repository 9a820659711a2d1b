using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Shows the detector's serial number, firmware, checksum and ICS versions; OK takes the serial
	/// number as typed (NewSerialNumber).
	/// </summary>
	public class ModuleInformation : Form
	{
		private TextBox serialNumberBox = new TextBox();

		public ModuleInformation(string serialNumber, string firmwareVersion, string checksum, string icsVersion)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 165);

			string[] captions = { "ModuleInfo_SerialNumber", "ModuleInfo_FirmwareVersion", "ModuleInfo_Checksum", "ModuleInfo_IcsVersion" };
			string[] values = { serialNumber, firmwareVersion, checksum, icsVersion };
			for (int i = 0; i < captions.Length; i++)
			{
				Controls.Add(new Label { Text = Resources.GetString(captions[i]), Location = new Point(10, 12 + 28 * i), Size = new Size(130, 20) });
				if (i == 0)
				{
					serialNumberBox.Text = serialNumber;
					serialNumberBox.Location = new Point(145, 10);
					serialNumberBox.Size = new Size(145, 20);
					Controls.Add(serialNumberBox);
				}
				else
					Controls.Add(new Label { Text = values[i], Location = new Point(145, 12 + 28 * i), Size = new Size(145, 20) });
			}
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 130), Size = new Size(75, 25) };
			Button cancel = new Button { Text = Resources.GetString("Button_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(215, 130), Size = new Size(75, 25) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string NewSerialNumber
		{
			get { return serialNumberBox.Text.Trim(); }
		}
	}
}
