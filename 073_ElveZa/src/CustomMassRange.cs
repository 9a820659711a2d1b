/*
 * Lets the user pick, edit, save or delete the named ranges of type Mass Range in the shared
 * IntelliStart custom-configuration store. The dropdown is filled from that store, and picking an
 * entry copies its Start and End strings into the boxes. Save validates the boxes and writes them
 * back. Delete removes the entry from both the store and the dropdown. Either action sets
 * ConfigurationChanged for the caller to read after the dialog closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Edits the custom mass ranges of IntelliStart (custom configuration "Mass Range": a name with Start and
    /// End in Da). Save stores the range under the name and closes with OK; Delete removes a writable one.
    /// </summary>
    public class CustomMassRange : ConsoleForm
    {
        private const string customType = "Mass Range";
        private readonly ComboBox nameDropdown = new ComboBox();
        private readonly TextBox startBox = new TextBox();
        private readonly TextBox endBox = new TextBox();
        /// <summary>
        /// Once set, it stays true for the rest of the dialog's life, even if later actions are
        /// cancelled.
        /// </summary>
        private bool configurationChanged = false;

        public CustomMassRange()
        {
            MSDialogLayout.Begin(this, Resources.GetString("CustomText"));
            nameDropdown.Name = "nameDropdown";
            // DropDown style lets the user type a name that is not in the list.
            nameDropdown.DropDownStyle = ComboBoxStyle.DropDown;
            IntelliStartConfiguration.Instance.LoadCustomConfiguration(customType, nameDropdown.Items, false);
            nameDropdown.SelectedIndexChanged += new EventHandler(nameDropdown_SelectedIndexChanged);
            startBox.Name = "startBox";
            endBox.Name = "endBox";
            MSDialogLayout.AddRow(this, nameDropdown);
            MSDialogLayout.AddRow(this, startBox);
            MSDialogLayout.AddRow(this, endBox);
            Button deleteButton = new Button();
            deleteButton.Name = "deleteButton";
            deleteButton.Text = Resources.GetString("Delete");
            deleteButton.Click += new EventHandler(deleteButton_Click);
            MSDialogLayout.AddRow(this, deleteButton);
            MSDialogLayout.End(this, new EventHandler(saveButton_Click));
        }

        public bool ConfigurationChanged
        {
            get { return configurationChanged; }
        }

        public string ConfigurationName
        {
            // This returns the typed or selected text, so it may name an entry that was never
            // saved.
            get { return nameDropdown.Text; }
        }

        private void nameDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The ContainsKey guard skips a listed name that the store lacks, and the boxes keep
            // their old text.
            if (nameDropdown.SelectedIndex >= 0 && IntelliStartConfiguration.Instance.CustomConfigurations[customType].ContainsKey(nameDropdown.Text))
            {
                startBox.Text = IntelliStartConfiguration.Instance.CustomConfigurations[customType][nameDropdown.Text]["Start"];
                endBox.Text = IntelliStartConfiguration.Instance.CustomConfigurations[customType][nameDropdown.Text]["End"];
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            double start, end;
            // Parsing uses the current culture. The range must be positive and strictly
            // increasing: start 0 fails, start 100 with end 100 fails, and start 100 with end 1000
            // passes.
            if (string.IsNullOrEmpty(nameDropdown.Text)
                || !double.TryParse(startBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out start)
                || !double.TryParse(endBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out end)
                || start <= 0 || end <= start)
            {
                MessageBox.Show(this, Resources.GetString("Error_validation"), Text);
                return;
            }
            // A read-only range is left unchanged, with no message, and the dialog stays open.
            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(customType, nameDropdown.Text))
                return;
            // The raw box text is stored, not the parsed numbers, so the saved value keeps the
            // user's number formatting.
            IntelliStartConfiguration.Instance.CustomConfigurations[customType][nameDropdown.Text]["Start"] = startBox.Text;
            IntelliStartConfiguration.Instance.CustomConfigurations[customType][nameDropdown.Text]["End"] = endBox.Text;
            configurationChanged = true;
            DialogResult = DialogResult.OK;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // A name that is not stored, including an empty box, does nothing.
            if (!IntelliStartConfiguration.Instance.CustomConfigurations[customType].ContainsKey(nameDropdown.Text))
                return;
            if (IntelliStartConfiguration.Instance.CustomConfigurationControl.IsReadOnly(customType, nameDropdown.Text))
            {
                string message = string.Format(Resources.GetString("CustomMassRangeDeleteError"), nameDropdown.Text);
                MessageBox.Show(message, Resources.GetString("CustomConfigurationDeleteErrorHeader"));
                return;
            }
            IntelliStartConfiguration.Instance.CustomConfigurations[customType].Remove(nameDropdown.Text);
            // The item is removed by its text before the box is cleared, because clearing first
            // would lose the name to remove.
            nameDropdown.Items.Remove(nameDropdown.Text);
            nameDropdown.Text = "";
            configurationChanged = true;
        }
    }
}
