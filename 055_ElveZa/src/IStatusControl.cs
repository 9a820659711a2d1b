/*
 * Declares a status display that can be refreshed, reports a rank and threshold text, and
 * exchanges XML strings through ShowInstDialog.
 */
using System;

namespace ElveZa
{
    public interface IStatusControl
    {
        void UpdateControl();
        string MaintenanceThresholdExceededText { get; }
        int SystemRank { get; }
        void ShowInstDialog(String name, String inputXml, out String outputXml);
    }
}
