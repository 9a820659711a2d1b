using System;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Event arguments class for header mouse events.
    /// </summary>
	public class HeaderEventArgs
	{
        /// <summary>
        /// Index that identifies the column that was affected by a background event.
        /// </summary>
        public int Column;
		
        /// <summary>
        /// Mouse button that was pressed at the time of the event.
        /// </summary>
        public System.Windows.Forms.MouseButtons Button;
	}

    /// <summary>
    /// Delegate for event handlers for header mouse events.
    /// </summary>
    public delegate void HeaderEventHandler(object sender, HeaderEventArgs e);
}
