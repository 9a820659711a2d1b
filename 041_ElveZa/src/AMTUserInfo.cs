using System.Drawing ;

using Northwoods.Go ;
using Northwoods.Go.Xml ;

namespace ElveZa
{
	//
	// Used to keep information regarding the user (and the color of their flow)
	// when different users are accessing the same contolling instrument module
	// (e.g.: Combined adjacent Blender-Degasser).
	//
	public class AMTUserInfo
	{
		/// <summary>
		/// Pairs a user name with the instrument they control; IdlePen stays null until a caller
		/// assigns it.
		/// </summary>
		public IAMTInstrument Instrument = null ;
		public string Name = null ;
		public Pen IdlePen = null ;
		public AMTUserInfo(IAMTInstrument inst, string name)
		{
			Instrument = inst ;
			Name = name ;
		}
	}
}
