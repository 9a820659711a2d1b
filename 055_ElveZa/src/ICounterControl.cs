using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Creator/User should call UpdateControl() at the proper time to update the UI.
    /// </summary>
    public interface ICounterControl
    {
        void UpdateControl(); // Force Update the UI.

        /// <summary>
        /// Threshold and CounterValue are compared by the control; nothing shown here updates the
        /// UI when they are set.
        /// </summary>
        double Threshold { get; set; }
        double CounterValue { get; set; }
        UserControl CounterControl { get; } // contained control

        /// <summary>
        /// Puts the UI into a mode for short width system tree browser panes
        /// </summary>
        /// <param name="width"></param>
        void ShortMode(int width);

        string Caption { get; }
        string Units { get; }
        /// <summary>
        /// The MaintenanceCounterControl inside the UserControl above.
        /// </summary>
        MaintenanceCounterControl InnerControl { get; }
    }
}
