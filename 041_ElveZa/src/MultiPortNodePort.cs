using System;
using Northwoods.Go;

namespace ElveZa {
	/// <summary>
	/// The port MultiPortNode creates on its sides. Like AMTLink, it carries a Flowing flag that the
	/// flow simulation sets on the ports at both ends of each flowing link.
	/// </summary>
	[Serializable()]
	public class MultiPortNodePort : GoPort {
		bool flowing = false;
		public bool Flowing
		{
			get { return flowing; }
			set { flowing = value; }
		}
	}
}
