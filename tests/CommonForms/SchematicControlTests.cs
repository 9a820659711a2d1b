/*
 * Checks that a SchematicControl with no idle image loaded accepts a child control without
 * throwing.
 */
using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture]
	public class SchematicControlTests
	{
		[Test]
		public void ChildIsLaidOutWhileNoIdleImageIsLoaded()
		{
			using (SchematicControl schematic = new SchematicControl())
			{
				Assert.DoesNotThrow(() => schematic.Controls.Add(new Label()));
			}
		}
	}
}
