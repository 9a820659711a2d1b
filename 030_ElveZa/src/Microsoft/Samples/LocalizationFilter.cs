/*
 * An empty component whose only behaviour comes from FilterDesigner, attached as its designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;

namespace Microsoft.Samples
{
	[Designer(typeof(FilterDesigner))]
	public sealed class LocalizationFilter : System.ComponentModel.Component
	{
		public LocalizationFilter()
		{
		}

	}

}
