using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// The function grid's check boxes, the polarity fields, the default function table in the registry and the
    /// grid's event handlers.
    /// </summary>
    public partial class ManualOptimisationForm : ConsoleForm
    {
        private readonly object lockObject = new object();

        /// <summary>
        /// The MS health of the last status ("ready", "not_ready", ...).
        /// </summary>
        private string msStatus = "not_ready";

        private const string configurationKey = @"SOFTWARE\Velrevel\ManualOptimisation\Configuration";

        /// <summary>
        /// Writes the default function settings under the configuration key and loads them into the tables.
        /// </summary>
        private void CreateDefaultInRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(configurationKey))
            {
                key.SetValue("Parent", "500");
                key.SetValue("Daughter", "200");
                key.SetValue("Cone", "30");
                key.SetValue("Collision", "20");
                key.SetValue("Mass", "500");
                key.SetValue("Scan Type", Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"));
                key.SetValue("Span", "0.5");
                this.GetDefaultFromRegistry(key);
            }
        }

        /// <summary>
        /// The function table of the scan type shown.
        /// </summary>
        private FunctionTable CurrentFunctionTable
        {
            get
            {
                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_MRM_TEXT"))
                    return objMrm;
                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_SIR_TEXT"))
                    return objSir;
                if (ScanType == Resources.GetString("IDS_ACQEXP_QUAD_DAUGHTER_TEXT"))
                    return objDaughter;
                return objMsscan;
            }
        }

        /// <summary>
        /// The number of functions checked in the grid.
        /// </summary>
        private int GetTotalChecked()
        {
            int total = 0;
            for (int i = 0; i < functionParameterDataGridView.RowCount && i < FunctionTable.NumberOfFunctions; i++)
            {
                object value = functionParameterDataGridView["enableRowParam", i].Value;
                if (value is bool && (bool)value)
                    total++;
            }
            return total;
        }

        /// <summary>
        /// Checks the grid's functions as the shown scan type's table has them, keeping at least one checked.
        /// </summary>
        private void SetInitialCheckBoxStatus()
        {
            FunctionTable table = CurrentFunctionTable;
            for (int i = 0; i < functionParameterDataGridView.RowCount && i < FunctionTable.NumberOfFunctions; i++)
                functionParameterDataGridView["enableRowParam", i].Value = table.GetCheckStatus(i);
            if (functionParameterDataGridView.RowCount > 0)
                SetFunctionCheck();
        }

        /// <summary>
        /// Enables the source fields of an ion mode's polarity: capillary for electrospray and nanoflow, corona for
        /// APcI, both for ESCi, repeller for APPI.
        /// </summary>
        private void EnablePolarityParams(string ionMode)
        {
            if (string.IsNullOrEmpty(ionMode))
                return;
            bool positive = ionMode.EndsWith("+");
            bool capillary = ionMode.StartsWith("ES") || ionMode.StartsWith("NanoFlow");
            bool corona = ionMode.StartsWith("APcI") || ionMode.StartsWith("ESCi");
            bool repeller = ionMode.StartsWith("APPI");
            if (positive)
            {
                capillaryPositiveTextBox.Enabled |= capillary;
                coronaPositiveTextBox.Enabled |= corona;
                coronaCurrentPositiveTextBox.Enabled |= corona;
                repellerPositiveTextBox.Enabled |= repeller;
            }
            else
            {
                capillaryNegativeTextBox.Enabled |= capillary;
                coronaNegativeTextBox.Enabled |= corona;
                coronaCurrentNegativeTextBox.Enabled |= corona;
                repellerNegativeTextBox.Enabled |= repeller;
            }
        }

        /// <summary>
        /// The number of TIC curves shown.
        /// </summary>
        private int GetTotalPlots()
        {
            int total = 0;
            for (int i = 0; i < FunctionTable.NumberOfFunctions && i < manualOptStatusPlot.plotDrawable2D.grobs.Count; i++)
            {
                ElveZa.TalriLia.GrCurve curve = manualOptStatusPlot.plotDrawable2D.grobs[i] as ElveZa.TalriLia.GrCurve;
                if (curve != null && curve.visible)
                    total++;
            }
            return total;
        }

        /// <summary>
        /// An ion mode chosen in the grid takes effect at once.
        /// </summary>
        private void iMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            functionParameterDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridView_Leave(object sender, EventArgs e)
        {
            functionParameterDataGridView.EndEdit();
        }

        /// <summary>
        /// A check box change is committed at once, so the click handler sees the new state.
        /// </summary>
        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (functionParameterDataGridView.IsCurrentCellDirty && functionParameterDataGridView.CurrentCell is DataGridViewCheckBoxCell)
                functionParameterDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The grid's values are checked when an edit ends (CellEndEdit); an entry the grid cannot take keeps its
        /// old value.
        /// </summary>
        private void functionParameterDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        private void functionParameterDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// A click on a function's check box toggles the function as a double click does, with the box's new value
        /// committed first (the click comes before the grid commits it).
        /// </summary>
        private void functionParameterDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            functionParameterDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            functionParameterDataGridView_CellContentDoubleClick(sender, e);
        }
    }
}
