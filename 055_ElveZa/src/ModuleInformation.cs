/*
 * Builds a fixed dialog of label and value rows for a module's details, with an editable serial
 * number box. Both public constructors forward to the private one and pass their version rows as a
 * flat array of resource name and value pairs. AddRow places each row and moves a shared y offset
 * down by 28, and the buttons and client height follow the last row. NewSerialNumber reads the box
 * back after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Shows the module's serial number, firmware version, checksum and the versions given
    /// (ICS, or client and server software); the serial number can be changed (NewSerialNumber on OK).
    /// One dialog for every plug-in's top form (Configure > View Module Information).
    /// </summary>
    public class ModuleInformation : Form
    {
        /// <summary>
        /// This is the only editable row, and NewSerialNumber reads it after the dialog closes.
        /// </summary>
        readonly TextBox serialNumber = new TextBox();

        public ModuleInformation(string serialNumber, string firmwareVersion, string checksum, string version)
            : this(serialNumber, firmwareVersion, checksum, new string[] { "ModuleInfo_IcsVersion", version })
        {
        }

        public ModuleInformation(string serialNumber, string firmwareVersion, string checksum, string clientVersion, string serverVersion)
            : this(serialNumber, firmwareVersion, checksum, new string[] { "ModuleInfo_ClientVersion", clientVersion, "ModuleInfo_ServerVersion", serverVersion })
        {
        }

        /// <summary>
        /// versions alternates resource name and value, so its length must be even; an odd length
        /// makes versions[i + 1] throw.
        /// </summary>
        ModuleInformation(string serialNumber, string firmwareVersion, string checksum, string[] versions)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // y is the top of the next row, and each AddRow adds 28. With one version pair it goes
            // 10, 38, 66, 94 and ends at 122, so the buttons sit at 128 and the client height is
            // 166.
            int y = 10;
            AddRow(ref y, "ModuleInfo_SerialNumber", this.serialNumber);
            this.serialNumber.Text = serialNumber;
            AddRow(ref y, "ModuleInfo_FirmwareVersion", Value(firmwareVersion));
            AddRow(ref y, "ModuleInfo_Checksum", Value(checksum));
            for (int i = 0; i < versions.Length; i += 2)
                AddRow(ref y, versions[i], Value(versions[i + 1]));

            Button ok = new Button();
            ok.Text = Resources.GetString("AcquityMessageBox_OK");
            ok.SetBounds(170, y + 6, 75, 28);
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = Resources.GetString("AcquityMessageBox_Cancel");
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
            // The text is trimmed, so leading or trailing spaces typed by the user are dropped.
            get { return serialNumber.Text.Trim(); }
        }
    }
}
