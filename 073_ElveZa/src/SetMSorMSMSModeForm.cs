/*
 * Offers two radio buttons, MS and MS/MS, and MSMode reads and writes their state.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses between MS and MS/MS mode; MSMode is true for MS.
    /// </summary>
    public class SetMSorMSMSModeForm : ConsoleForm
    {
        private readonly RadioButton msRadio = new RadioButton();
        private readonly RadioButton msmsRadio = new RadioButton();

        public SetMSorMSMSModeForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("MSMS"));
            msRadio.Name = "msRadio";
            msRadio.Text = "MS";
            msmsRadio.Name = "msmsRadio";
            msmsRadio.Text = "MS/MS";
            MSDialogLayout.AddRow(this, msRadio);
            MSDialogLayout.AddRow(this, msmsRadio);
            MSDialogLayout.End(this, null);
        }

        public bool MSMode
        {
            // Neither button starts checked, so MSMode reads false until it is set or the user
            // picks one.
            get { return msRadio.Checked; }
            set
            {
                // Both buttons are set explicitly, so false checks MS/MS even though the buttons
                // were never grouped by hand.
                msRadio.Checked = value;
                msmsRadio.Checked = !value;
            }
        }
    }
}
