/*
 * Edits named collision energy ranges kept under "Collision Energy Range" in the shared
 * IntelliStartConfiguration. Choosing a stored name loads its Start and End text into the two
 * boxes. Save writes both values back and closes the dialog with OK, and Delete removes the entry.
 * Every key-up in the name or value boxes, and every selection change, recomputes which controls
 * are enabled. Callers read ConfigurationChanged, ConfigurationName, StartValue and EndValue after
 * the dialog closes.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;


namespace ElveZa
{
    public partial class CustomCollisionEnergy : ConsoleForm
    {
        /// <summary>
        /// Set to true only by a successful save or delete.
        /// </summary>
        private bool configurationChanged = false;

        public CustomCollisionEnergy()
        {
			InitializeComponent();

            // Replaces the designer's DropDownList style so a new name can be typed as well as
            // picked.
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(@"Collision Energy Range", nameDropdown.Items, false);
            // Clears the text after loading so no stored name starts selected; with an empty name,
            // Save stays disabled.
            nameDropdown.Text = "";

            // The initial values come from the default settings, not from any stored range.
            startCollisionEnergy.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Collision Energy Start"];
            endCollisionEnergy.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Collision Energy End"];
        }

        private void EnableControls()
        {
            bool readOnly = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(@"Collision Energy Range", nameDropdown.Text);
            // Example: stored entry "A" holds Start "2" and End "120". With both boxes showing
            // exactly that, saved is true and Save stays off. Changing End to "100" makes saved
            // false, so Save turns on for the non-read-only name.
            bool saved = SettingSaved(@"Start", startCollisionEnergy.Text) && SettingSaved(@"End", endCollisionEnergy.Text);
            bool named = !string.IsNullOrEmpty(nameDropdown.Text);

            // Delete follows only whether a list item is selected, not the typed text.
            deleteButton.Enabled = (nameDropdown.SelectedIndex >= 0);  

            saveButton.Enabled = readOnly || saved ? false : named;
            startCollisionEnergy.Enabled = !readOnly;
            endCollisionEnergy.Enabled = !readOnly;
        }

        /// <summary>
        /// Returns true only when the current name exists, has this setting, and stores exactly
        /// this string, so "2.0" against a stored "2" counts as unsaved.
        /// </summary>
        private bool SettingSaved(string settingName, string value)
        {
            bool result = false;

            if (string.IsNullOrEmpty(nameDropdown.Text) == false)
            {
                if (IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"].ContainsKey(nameDropdown.Text))
                {
                    if (IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text].ContainsKey(settingName))
                    {
                        if (IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text][settingName] == value)
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        public bool ConfigurationChanged
        {
            get { return configurationChanged; }
        }

        public string ConfigurationName
        {
            get { return nameDropdown.Text; }
        }

        public string StartValue
        {
            get { return startCollisionEnergy.Text; }
        }

        public string EndValue
        {
            get { return endCollisionEnergy.Text; }
        }

        private void ContentsChanged(object sender, KeyEventArgs e)
        {
            EnableControls();
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real list selection loads stored values; typing a name leaves the boxes as
            // they are.
            if (nameDropdown.SelectedIndex >= 0)
            {
                startCollisionEnergy.Text = IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text][@"Start"];
                endCollisionEnergy.Text = IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text][@"End"];
                // Drops any error icons left by earlier input, because the loaded text replaces
                // what produced them.
                startCollisionEnergy.errorProvider.Clear();
                startCollisionEnergy.errorProvider.SetIconAlignment(startCollisionEnergy, ErrorIconAlignment.MiddleLeft);
                endCollisionEnergy.errorProvider.Clear();
                endCollisionEnergy.errorProvider.SetIconAlignment(endCollisionEnergy, ErrorIconAlignment.MiddleLeft);
            }

            EnableControls();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Save does nothing when either box shows a validation error or the name is read-only.
            if (string.IsNullOrEmpty(startCollisionEnergy.errorProvider.GetError(startCollisionEnergy)) && string.IsNullOrEmpty(endCollisionEnergy.errorProvider.GetError(endCollisionEnergy)))
            {
                if (!IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(@"Collision Energy Range", nameDropdown.Text))
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text][@"Start"] = startCollisionEnergy.Text;
                    IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"][nameDropdown.Text][@"End"] = endCollisionEnergy.Text;

                    configurationChanged = true;
                    // Setting OK before Close lets a caller of ShowDialog tell a save from a
                    // cancel.
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Names that are not stored are ignored. Read-only entries get a message instead of
            // being removed.
            if (IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"].ContainsKey(nameDropdown.Text))
            {
                if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(@"Collision Energy Range", nameDropdown.Text))
                {
                    string errorText = string.Format(Resources.GetString("CustomCollisionEnergyRangeDeleteError"), nameDropdown.Text);
                    MessageBox.Show(errorText, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                }
                else
                {
                    IntelliStartConfiguration.Instance.CustomConfigurations[@"Collision Energy Range"].Remove(nameDropdown.Text);
                    nameDropdown.Items.Remove(nameDropdown.Text);
                    // Clearing the name means the following EnableControls call disables Save.
                    nameDropdown.Text = "";

                    configurationChanged = true;
                    EnableControls();
                }
            }
        }
    }
}
