/*
 * Shows a one-checkbox dialog built with the shared MS dialog layout helpers. The caller seeds the
 * box through ConfigureDialog, and OK sends the checked state to the remote instrument before
 * closing the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Configures the MS start-up: whether the start-up beam check runs. OK sends the choice to the instrument.
    /// </summary>
    public class ConfigureStartupForm : ConsoleForm
    {
        private readonly CheckBox beamCheckBox = new CheckBox();

        public ConfigureStartupForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("Menu_ConfigureStartup"));
            beamCheckBox.Name = "beamCheckBox";
            beamCheckBox.Text = Resources.GetString("StartupBeamCheck");
            MSDialogLayout.AddRow(this, beamCheckBox);
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        public void ConfigureDialog(bool startupBeamCheck)
        {
            beamCheckBox.Checked = startupBeamCheck;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no remote instrument present, the choice is dropped, but the dialog still
            // closes with OK.
            if (MSGlobals.RemoteMS != null)
                MSGlobals.RemoteMS.ConfigureStartupBeamCheck(beamCheckBox.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
