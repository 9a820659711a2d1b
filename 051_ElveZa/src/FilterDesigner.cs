using System.ComponentModel.Design;

namespace Microsoft.Samples
{
	/// <summary>
	/// The design-time designer of LocalizationFilter. The filter has no members of its own, so it
	/// is designed like any other component.
	/// </summary>
	public class FilterDesigner : ComponentDesigner
	{
	}
}
