using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The RI detector's top form: the W2414's console form (087, compiled here with CONSOLE_RI) bound
	/// to an RI detector, which has no external column heater.
	/// </summary>
	public class RIDetectorTopForm : W2414DetectorTopForm
	{
		public RIDetectorTopForm(IRemoteRI iRemote)
			: base(iRemote)
		{
		}
	}
}
