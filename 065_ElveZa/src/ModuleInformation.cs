using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Shows the sample manager's serial number, firmware version, checksum and the client and server software
    /// versions; the serial number can be changed (NewSerialNumber on OK).
    /// </summary>
    public class ModuleInformation : Form
    {
        readonly TextBox serialNumber = new TextBox();

        public ModuleInformation(string serialNumber, string firmwareVersion, string checksum, string clientVersion, string serverVersion)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            int y = 10;
            AddRow(ref y, "ModuleInfo_SerialNumber", this.serialNumber);
            this.serialNumber.Text = serialNumber;
            AddRow(ref y, "ModuleInfo_FirmwareVersion", Value(firmwareVersion));
            AddRow(ref y, "ModuleInfo_Checksum", Value(checksum));
            AddRow(ref y, "ModuleInfo_ClientVersion", Value(clientVersion));
            AddRow(ref y, "ModuleInfo_ServerVersion", Value(serverVersion));

            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(170, y + 6, 75, 28);
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(255, y + 6, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(340, y + 44);
        }

        static Label Value(string text)
        {
            Label l = new Label();
            l.Text = text;
            return l;
        }

        void AddRow(ref int y, string resourceName, Control value)
        {
            Label name = new Label();
            name.Text = Resources.GetString(resourceName);
            name.SetBounds(10, y + 3, 140, 20);
            value.SetBounds(155, y, 175, 22);
            Controls.Add(name);
            Controls.Add(value);
            y += 28;
        }

        /// <summary>
        /// The serial number as the dialog shows it.
        /// </summary>
        public string NewSerialNumber
        {
            get { return serialNumber.Text; }
        }
    }
}
