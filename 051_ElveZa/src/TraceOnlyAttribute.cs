using System;

namespace ElveZa
{
	/// <summary>
	/// Marks a control class as traced only: it carries no behaviour of its own.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, Inherited = false )]
	public sealed class TraceOnlyAttribute : Attribute
	{
	}
}
