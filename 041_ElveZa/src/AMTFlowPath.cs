using Northwoods.Go ;
using System.Collections ;

using ElveZa.Remote ;

namespace ElveZa
{
	//
	// AMTFlowPath is merely a named (string) collection of IAMTObjects that form
	// a particular flow path.  In definition this object is usefull as it can be
	// enumerated, traversed and manipulated vis-a-vis the ArrayList methods.
	//
	public class AMTFlowPath : ArrayList
	{
		/// <summary>
		/// Elements are untyped ArrayList entries, so callers must cast each one when enumerating.
		/// </summary>
		public string Name = "" ;
		public bool Flowing = false ;
		public AMTFlowPath(string name)
		{
			Name = name ;
		}
	}
}
