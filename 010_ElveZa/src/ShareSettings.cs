using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Export of the automation settings: the Automation section of Settings.xml written to a file the user
    /// picks, to share with another system.
    /// </summary>
    public class ShareSettings : Form
    {
        public ShareSettings()
        {
            Button export = new Button();
            export.Text = "Export...";
            export.SetBounds(12, 12, 100, 23);
            export.Click += new EventHandler(export_Click);
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            close.SetBounds(118, 12, 100, 23);
            Controls.Add(export);
            Controls.Add(close);
            CancelButton = close;
            ClientSize = new Size(230, 47);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.GetString("AMTName");
        }

        private void export_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML (*.xml)|*.xml";
                dialog.FileName = "AutomationSettings.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Export(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the Automation element of Settings.xml (empty when there is none) as its own document.
        /// </summary>
        public static void Export(string path)
        {
            XmlDocument settings = new XmlDocument();
            using (AcquitySettingsLock settingsLock = new AcquitySettingsLock())
                settings.Load(AcquitySettings.SettingsFilePath);
            XmlDocument export = new XmlDocument();
            XmlNode automation = settings.SelectSingleNode("//Automation");
            export.AppendChild(automation != null ? export.ImportNode(automation, true) : export.CreateElement("Automation"));
            export.Save(path);
        }
    }
}
