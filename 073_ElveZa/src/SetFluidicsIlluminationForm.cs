/*
 * Offers three radio buttons built from one table of mode names, and IlluminationMode maps between
 * the checked button and its table entry in both directions.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses the fluidics illumination: Off, On or Auto.
    /// </summary>
    public class SetFluidicsIlluminationForm : ConsoleForm
    {
        private static readonly string[] modes = { "Off", "On", "Auto" };
        private readonly RadioButton[] buttons = new RadioButton[modes.Length];

        public SetFluidicsIlluminationForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("IlluminationMode_Auto"));
            for (int i = 0; i < modes.Length; i++)
            {
                buttons[i] = new RadioButton();
                // The button's name and its resource key both come from the table entry, for
                // example "IlluminationMode_On".
                buttons[i].Name = "IlluminationMode_" + modes[i];
                buttons[i].Text = Resources.GetString("IlluminationMode_" + modes[i]);
                MSDialogLayout.AddRow(this, buttons[i]);
            }
            MSDialogLayout.End(this, null);
        }

        public string IlluminationMode
        {
            get
            {
                for (int i = 0; i < modes.Length; i++)
                    if (buttons[i].Checked)
                        return modes[i];
                // No button checked reads as an empty string.
                return string.Empty;
            }
            set
            {
                // Matching ignores case, so "auto" checks Auto; a name that is not in the table
                // leaves every button unchecked.
                for (int i = 0; i < modes.Length; i++)
                    buttons[i].Checked = string.Equals(modes[i], value, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
