using System;

namespace ElveZa
{
	/// <summary>
	///  DrawHeaderEventHandler
	///
	/// <remarks>
	/// Delegate keyed to event raised by our custom headers control.
	/// </remarks>
	/// </summary>
	public delegate void DrawHeaderEventHandler(DrawHeaderEventArgs e);
}
