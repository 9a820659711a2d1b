/*
 * Lets the user pick or type a name for a custom cone voltage range, edit its start and end
 * voltages, and save or delete it in the "Cone Voltage Range" custom configuration of
 * IntelliStartConfiguration.Instance. The constructor fills the name list and default values. Key
 * presses and selection changes route through EnableControls, which compares the text boxes with
 * the stored entry to decide which buttons are live. Save writes both values, marks the
 * configuration changed and closes with OK. Delete removes the entry and keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// This form is used to enter a custom cone voltage range.
    /// </summary>
    public partial class CustomConeVoltage : ConsoleForm
    {
        /// <summary>
        /// Set by a successful save or delete and never cleared, so it stays true even if the
        /// dialog later closes without OK.
        /// </summary>
        private bool configurationChanged;

        /// <summary>
        /// Whether a custom configuration was saved or deleted.
        /// </summary>
        public bool ConfigurationChanged
        {
            get
            {
                return configurationChanged;
            }
        }

        /// <summary>
        /// The configuration name that was entered in the form.
        /// </summary>
        public string ConfigurationName
        {
            get
            {
                return nameDropdown.Text;
            }
        }

        /// <summary>
        /// The start value that was entered in the form.
        /// </summary>
        public string StartValue
        {
            get
            {
                return startConeVoltage.Text;
            }
        }

        /// <summary>
        /// The end value that was entered in the form.
        /// </summary>
        public string EndValue
        {
            get
            {
                return endConeVoltage.Text;
            }
        }

        /// <summary>
        /// Creates an instance of the form.
        /// </summary>
        public CustomConeVoltage()
        {
            InitializeComponent();
            // The designer sets DropDownList; switching to DropDown lets the user type a new name
            // as well as pick a saved one.
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration("Cone Voltage Range", nameDropdown.Items, false);
            // Starts with no name, so SelectedIndex is -1 and delete stays off until a saved entry
            // is picked.
            nameDropdown.Text = "";
            startConeVoltage.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Cone Voltage Start"];
            endConeVoltage.Text = IntelliStartConfiguration.Instance.DefaultSetting["Custom Cone Voltage End"];
        }

        private void EnableControls()
        {
            // Read-only entries lock both voltage boxes and can't be saved.
            bool valueReadOnly = IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Cone Voltage Range", nameDropdown.Text);
            bool valueSaved = SettingSaved("Start", startConeVoltage.Text) && SettingSaved("End", endConeVoltage.Text);
            bool nameEntered = !string.IsNullOrEmpty(nameDropdown.Text);
            deleteButton.Enabled = nameDropdown.SelectedIndex >= 0;
            // Save is on only for an entered name that is not read-only and whose values differ
            // from the stored ones. Example: with entry "A" stored as Start "2", End "100" and
            // those texts unchanged, valueSaved is true and save stays off; typing "3" in start
            // turns it on.
            saveButton.Enabled = valueReadOnly || valueSaved ? false : nameEntered;
            startConeVoltage.Enabled = !valueReadOnly;
            endConeVoltage.Enabled = !valueReadOnly;
        }

        /// <summary>
        /// Compares raw text, not numbers, so "02" against a stored "2" counts as unsaved. Returns
        /// false when no name is entered or the name has no stored entry.
        /// </summary>
        private bool SettingSaved(string settingName, string value)
        {
            bool  savedValue = false;
            if (!string.IsNullOrEmpty(nameDropdown.Text) && IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"].ContainsKey(nameDropdown.Text))
            {
                Dictionary<string, string> entry = IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][nameDropdown.Text];
                if (entry.ContainsKey(settingName) && entry[settingName] == value)
                    savedValue = true;
            }
            return savedValue;
        }

        /// <summary>
        /// Hooked to KeyUp of the name box and both voltage boxes, so button states follow each
        /// keystroke.
        /// </summary>
        private void ContentsChanged(object sender, KeyEventArgs e)
        {
            EnableControls();
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A typed name leaves SelectedIndex at -1, so values are loaded only for a picked list
            // entry.
            if (nameDropdown.SelectedIndex >= 0)
            {
                startConeVoltage.Text = IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][nameDropdown.Text]["Start"];
                endConeVoltage.Text = IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][nameDropdown.Text]["End"];
                // Stored values replace whatever was typed, so old validation icons are cleared.
                startConeVoltage.errorProvider.Clear();
                startConeVoltage.errorProvider.SetIconAlignment(startConeVoltage, ErrorIconAlignment.MiddleLeft);
                endConeVoltage.errorProvider.Clear();
                endConeVoltage.errorProvider.SetIconAlignment(endConeVoltage, ErrorIconAlignment.MiddleLeft);
            }
            EnableControls();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Does nothing while either voltage box shows a validation error.
            if  (!string.IsNullOrEmpty(startConeVoltage.errorProvider.GetError(startConeVoltage)) ||
                 !string.IsNullOrEmpty(endConeVoltage.errorProvider.GetError(endConeVoltage)))
                return;

            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Cone Voltage Range", nameDropdown.Text))
                return;
            IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][nameDropdown.Text]["Start"] = startConeVoltage.Text;
            IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"][nameDropdown.Text]["End"] = endConeVoltage.Text;
            configurationChanged = true;
            // Setting DialogResult before Close lets the caller tell a save from a plain close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Only names already in the stored configuration can be deleted.
            if (!IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"].ContainsKey(nameDropdown.Text))
                return;

            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly("Cone Voltage Range", nameDropdown.Text))
            {
                string errorMessage = string.Format(Resources.GetString("CustomConeVoltageRangeDeleteError"), nameDropdown.Text);
                MessageBox.Show(errorMessage, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                return;
            }

            IntelliStartConfiguration.Instance.CustomConfigurations["Cone Voltage Range"].Remove(nameDropdown.Text);
            nameDropdown.Items.Remove(nameDropdown.Text);
            // Clearing the name makes nameEntered false, so EnableControls turns save off.
            nameDropdown.Text = "";
            configurationChanged = true;
            EnableControls();
        }
    }
}
