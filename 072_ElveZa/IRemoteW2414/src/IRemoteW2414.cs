namespace ElveZa.Remote
{
	/// <summary>
	/// The W2414 RI detector: the RI detector's interface plus its external column heater
	/// (as the W2414 driver 086 implements it and the W2414 console 087 calls it).
	/// </summary>
	public interface IRemoteW2414 : IRemoteRI
	{
		bool HasExternalColumnHeater { get; }

		bool IsError { get; }

		void SetExtColumnTemp(bool on, float temp);
	}
}
