/*
 * Lists the fixed ion mode strings in a list box. The IonMode setter stores the mode and selects
 * it, and OK refuses to close until an item is selected, then stores that item.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses the MS ion mode (ES+, ES-, APcI+, ...). IonMode is the mode shown on opening and, after OK, the
    /// one chosen.
    /// </summary>
    public class SetMSIonModeForm : ConsoleForm
    {
        private static readonly string[] ionModes =
            { "ES+", "ES-", "APcI+", "APcI-", "ESCi+", "ESCi-", "APPI+", "APPI-", "NanoFlow+", "NanoFlow-" };
        private readonly ListBox ionModeList = new ListBox();
        private string ionMode = string.Empty;

        public SetMSIonModeForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("IonModeSelectTitle"));
            ionModeList.Name = "ionModeList";
            ionModeList.Items.AddRange(ionModes);
            ionModeList.Height = 140;
            MSDialogLayout.AddRow(this, ionModeList);
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        public string IonMode
        {
            get { return ionMode; }
            set
            {
                ionMode = value;
                // Selection matches by exact string equality, so "es+" or a mode that is not
                // listed does not select an item, while ionMode still holds the value.
                ionModeList.SelectedItem = value;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no selection, the error is shown and the dialog stays open.
            if (ionModeList.SelectedItem == null)
            {
                MessageBox.Show(this, Resources.GetString("IonModeSelectError"), Text);
                return;
            }
            // Only a listed string can reach this point, so IonMode after OK is always one of
            // ionModes.
            ionMode = (string)ionModeList.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
