/*
 * An ArrayList of untyped entries that also carries a name and a Flowing flag.
 */
using System.Collections;

namespace ElveZa
{
	public class AMTFlowPath : ArrayList
	{
		public string		Name			= "";
		public bool			Flowing			= false;

		public AMTFlowPath(string name)
		{
			Name = name;
		}
	}
}
