using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Passes a configuration ID string to tool button event handlers.
    /// </summary>
    public class ToolButtonEventArgs : EventArgs
    {
        public string ConfigID;

        public ToolButtonEventArgs(string configID)
        {
            ConfigID = configID;
        }
    }
}
