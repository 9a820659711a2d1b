using System;

namespace ElveZa
{
	/// <summary>
	/// Delegate used for events originating from gauges.
	/// </summary>
    public delegate void ComponentClickDelegate( string imageName );
}
