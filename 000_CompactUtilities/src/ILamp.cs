namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// A page of an instrument with a lamp: LampOn is the state the last status reported (GeneralStatus/LampOn),
	/// SetLamp sends the command.
	/// </summary>
	public interface ILamp
	{
		bool LampOn { get; set; }

		void SetLamp(bool on);
	}
}
