/*
 * Builds one radio button per reservoir key, in the order that gives the 1-based numbers used in
 * selection. SetCurrentReservoir checks the button for a number before the dialog is shown, and OK
 * copies the checked button's number back.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses the fluidics reservoir: 1 A, 2 B, 3 C, 4 wash. selection holds the choice after OK.
    /// </summary>
    public class SetFluidicsReservoirForm : ConsoleForm
    {
        private static readonly string[] reservoirKeys = { "Fluidics_ReservoirA", "Fluidics_ReservoirB", "Fluidics_ReservoirC", "Fluidics_ReservoirWash" };
        private readonly RadioButton[] buttons = new RadioButton[reservoirKeys.Length];
        public int selection = 0;

        public SetFluidicsReservoirForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("Menu_ChangeReservoir"));
            for (int i = 0; i < reservoirKeys.Length; i++)
            {
                buttons[i] = new RadioButton();
                buttons[i].Name = reservoirKeys[i];
                buttons[i].Text = Resources.GetString(reservoirKeys[i]);
                MSDialogLayout.AddRow(this, buttons[i]);
            }
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        public void SetCurrentReservoir(int reservoir)
        {
            selection = reservoir;
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].Checked = (i + 1 == reservoir);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no button checked, selection keeps the value SetCurrentReservoir stored.
            for (int i = 0; i < buttons.Length; i++)
                if (buttons[i].Checked)
                    selection = i + 1;
            DialogResult = DialogResult.OK;
        }
    }
}
