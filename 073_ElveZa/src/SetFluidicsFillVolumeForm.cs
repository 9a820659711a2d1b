/*
 * Lets the user pick a syringe fill volume, either from a fixed list read from a settings file or
 * by typing a number. Setting FillVolumeSettingsFile fills the combo box and locks it to that
 * list, so it should be set before FillVolume, whose setter selects or types depending on that
 * style. OK then reads the box back through FillVolume and either accepts the value or shows an
 * error and keeps the dialog open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses the syringe fill volume (µl): from the volumes listed in the fill-volume settings file the
    /// instrument names (one per line), or any volume from 1 to 1000 without one.
    /// </summary>
    public class SetFluidicsFillVolumeForm : ConsoleForm
    {
        private readonly ComboBox volumeBox = new ComboBox();
        private string fillVolumeSettingsFile = string.Empty;

        public SetFluidicsFillVolumeForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("Fluidics_FillVolumeUnits"));
            volumeBox.Name = "volumeBox";
            MSDialogLayout.AddRow(this, volumeBox);
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        public string FillVolumeSettingsFile
        {
            get { return fillVolumeSettingsFile; }
            set
            {
                fillVolumeSettingsFile = value;
                // Each assignment starts from an empty list. A blank or missing path leaves the
                // list empty, and an empty list is what lets OK accept free values up to 1000.
                volumeBox.Items.Clear();
                if (!string.IsNullOrEmpty(value) && File.Exists(value))
                {
                    // Lines are trimmed and blank ones are skipped, so " 100 " is listed as "100"
                    // and the FillVolume setter's value.ToString() can match it.
                    foreach (string line in File.ReadAllLines(value))
                        if (line.Trim().Length > 0)
                            volumeBox.Items.Add(line.Trim());
                    volumeBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }
        }

        public int FillVolume
        {
            // Blank or non-numeric text reads as 0, which OK always rejects.
            get { int v; return int.TryParse(volumeBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out v) ? v : 0; }
            set
            {
                if (volumeBox.DropDownStyle == ComboBoxStyle.DropDownList)
                    volumeBox.SelectedItem = value.ToString();
                else
                    volumeBox.Text = value.ToString();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            int v = FillVolume;
            // Example: with no list, 250 passes and 1500 fails; with a list, only values below 1
            // fail.
            if (v < 1 || (volumeBox.Items.Count == 0 && v > 1000))
            {
                MessageBox.Show(this, Resources.GetString("Error_validation"), Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
