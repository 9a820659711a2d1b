using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Configure > Plates: which plate (a .plate file of the plates folder) stands at each of the sample manager's
    /// two plate positions. The positions are chosen on the SMPlateSetup control (IPlateSetup); the plates offered
    /// are the sample manager's GetPlateNames, the ones shown first are those of its bed layout, and OK hands the
    /// choice to SetPlateNames, which writes the sample manager's plate setup and sends it the new bed layout.
    /// </summary>
    public class PlateSetup : Form
    {
        readonly IRemoteSM iRemoteSM;
        readonly SMPlateSetup positions = new SMPlateSetup();
        IPlateSetup plateSetup;

        public PlateSetup(IRemoteSM remote)
        {
            iRemoteSM = remote;
            plateSetup = positions;
            Text = Resources.GetString("PlateSetup_Caption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            positions.Location = new Point(10, 10);
            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(positions.Right - 160, positions.Bottom + 10, 75, 28);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(positions.Right - 75, positions.Bottom + 10, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { positions, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(positions.Right + 10, ok.Bottom + 10);

            plateSetup.AvailablePlates = iRemoteSM.GetPlateNames();
            plateSetup.Plates = CurrentPlates(iRemoteSM.BedLayout);
        }

        /// <summary>
        /// The plates the bed layout holds, by position (Plates/Plate: Position, and PlateDef/Name), under its root: BedLayout
        /// as the driver writes it, PlateSetup as the instrument system's plate setup (an automation run) writes it.
        /// </summary>
        public static Dictionary<int, string> CurrentPlates(string bedLayout)
        {
            Dictionary<int, string> plates = new Dictionary<int, string>();
            if (string.IsNullOrEmpty(bedLayout))
                return plates;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(bedLayout);
            foreach (XmlNode plate in doc.SelectNodes("/*/Plates/Plate"))
            {
                int position;
                XmlNode name = plate.SelectSingleNode("PlateDef/Name");
                if (plate["Position"] != null && int.TryParse(plate["Position"].InnerText, out position) && name != null)
                    plates[position] = name.InnerText;
            }
            return plates;
        }

        /// <summary>
        /// The positions and plates chosen.
        /// </summary>
        public Dictionary<int, string> Plates
        {
            get { return plateSetup.Plates; }
        }

        void ok_Click(object sender, EventArgs e)
        {
            iRemoteSM.SetPlateNames(Plates);
            DialogResult = DialogResult.OK;
        }
    }
}
