using System.Collections;

namespace ElveZa.TalriLia
{
	/// <summary>
	/// Summary description for Grobs.
	/// </summary>
	public class Grobs : ArrayList
	{
		/// <summary>
		/// Items are held as object, so callers must cast each item back to Grob.
		/// </summary>
		public Grobs()
		{
		}
	}
}
