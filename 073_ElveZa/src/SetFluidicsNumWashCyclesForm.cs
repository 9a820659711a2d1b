/*
 * Shows a spin box limited to 1 to 10. SetNumWashCycles loads the current count before the dialog
 * is shown, and OK copies the box back into numWashCycles.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Sets how many wash cycles the fluidics run (1 to 10); numWashCycles holds the number after OK.
    /// </summary>
    public class SetFluidicsNumWashCyclesForm : ConsoleForm
    {
        private readonly NumericUpDown cyclesBox = new NumericUpDown();
        public int numWashCycles = 1;

        public SetFluidicsNumWashCyclesForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("Menu_WashFluidics"));
            cyclesBox.Name = "cyclesBox";
            cyclesBox.Minimum = 1;
            cyclesBox.Maximum = 10;
            MSDialogLayout.AddRow(this, cyclesBox);
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
        }

        public void SetNumWashCycles(int cycles)
        {
            numWashCycles = cycles;
            // The box can't hold a value outside its range, so the shown value is clamped: 0 shows
            // 1, and 15 shows 10.
            cyclesBox.Value = Math.Max(cyclesBox.Minimum, Math.Min(cyclesBox.Maximum, cycles));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // NumericUpDown.Value is a decimal, and the box's 1 to 10 range keeps this cast within
            // int.
            numWashCycles = (int)cyclesBox.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
