/*
 * Builds one radio button per valve position and tags each with the position number the caller
 * uses. It chooses between two tables using the connected instrument's model flags.
 * CurrentFlowState reads and writes the choice only through those tags, so the order of the
 * buttons and the numbers do not depend on each other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Chooses the fluidics valve position. CurrentFlowState is the position's number in the caller's table:
    /// MSGlobals.MSValvePositions for the standard fluidics, the divert valve's numbers (Infusion 7, Waste 1,
    /// Combined 3, LC 5) for IDEX fluidics (the models MSFormManager gives the IDEX fluidics page).
    /// </summary>
    public class SetFluidicsValveForm : ConsoleForm
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();

        public SetFluidicsValveForm()
        {
            MSDialogLayout.Begin(this, Resources.GetString("ValvePos_Unknown"));
            // With no connected instrument (RemoteMS null), the standard table is used.
            bool idex = MSGlobals.RemoteMS != null && (MSGlobals.RemoteMS.IsSpitfire || MSGlobals.RemoteMS.IsVulcan ||
                MSGlobals.RemoteMS.IsSQD2 || MSGlobals.RemoteMS.IsTQD2 || MSGlobals.RemoteMS.IsKestrel || MSGlobals.RemoteMS.IsKestrelTandem);
            if (idex)
            {
                // These numbers are tags, not indexes: Infusion is listed first but carries 7.
                Add(7, "SelectValvePos_Infusion");
                Add(1, "SelectValvePos_Waste");
                Add(3, "SelectValvePos_Combined");
                Add(5, "SelectValvePos_LC");
            }
            else
            {
                Add((int)MSGlobals.MSValvePositions.Infusion, "ValvePos_Infusion");
                Add((int)MSGlobals.MSValvePositions.ReFill, "ValvePos_Refill");
                Add((int)MSGlobals.MSValvePositions.Waste, "ValvePos_Waste");
                Add((int)MSGlobals.MSValvePositions.CombinedInfusion, "ValvePos_CombinedInfusion");
                Add((int)MSGlobals.MSValvePositions.CombinedRefill, "ValvePos_CombinedRefill");
                Add((int)MSGlobals.MSValvePositions.LC, "ValvePos_LC");
            }
            MSDialogLayout.End(this, null);
        }

        private void Add(int position, string textKey)
        {
            RadioButton b = new RadioButton();
            b.Name = textKey;
            b.Text = Resources.GetString(textKey);
            // The tag is a boxed int, and CurrentFlowState unboxes it with (int), so it must stay
            // an int.
            b.Tag = position;
            buttons.Add(b);
            MSDialogLayout.AddRow(this, b);
        }

        public int CurrentFlowState
        {
            get
            {
                foreach (RadioButton b in buttons)
                    if (b.Checked)
                        return (int)b.Tag;
                // -1 is returned when no button is checked.
                return -1;
            }
            set
            {
                foreach (RadioButton b in buttons)
                    b.Checked = ((int)b.Tag == value);
            }
        }
    }
}
