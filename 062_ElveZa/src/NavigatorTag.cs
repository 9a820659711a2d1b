using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// What the PDA's navigator nodes carry in their Tag: the instrument the node stands for and whether
	/// the node is active (opens a screen).
	/// </summary>
	internal class NavigatorTag
	{
		public readonly IInstrumentBase2 Instrument;
		public readonly bool Active;

		public NavigatorTag(IInstrumentBase2 instrument, bool active)
		{
			Instrument = instrument;
			Active = active;
		}
	}
}
