using System;

namespace ElveZa
{
    /// <summary>
    /// A type of event handler for encapsulating a method that occurs when a 
    /// batch is modified.
    /// </summary>
    public delegate void SetModifiedEventHandler(
        object sender,
        EventArgs e);
}
