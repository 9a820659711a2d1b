using System.Threading;

namespace ElveZa
{
	/// <summary>
	/// Performs a BackgroundUpdate again and again, the first time straight away and then every
	/// interval milliseconds after the previous run has finished, so runs never overlap.
	/// </summary>
	public class RegularCacheUpdate
	{
		private readonly BackgroundUpdate update;
		private readonly int interval;
		private readonly Timer timer;

		public RegularCacheUpdate(BackgroundUpdate update, int interval)
		{
			this.update = update;
			this.interval = interval;
			// Started once the field holds it: a run that came before would find no timer to set again.
			this.timer = new Timer(Run, null, Timeout.Infinite, Timeout.Infinite);
			this.timer.Change(0, Timeout.Infinite);
		}

		private void Run(object state)
		{
			// Perform passes any failure to the update's error task and never throws.
			update.Perform();
			timer.Change(interval, Timeout.Infinite);
		}
	}
}
