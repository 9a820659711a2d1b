/*
 * Makes the realtime thread's status handler throw on its first poll and checks that polling goes
 * on and later status reaches the display handler. The message pump runs until then.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class RealtimeThreadTests
	{
		[Test]
		public void PollingGoesOnAfterTheStatusHandlerThrows()
		{
			using (Form panel = new Form())
			{
				panel.Show();
				RealtimeThread realtime = new RealtimeThread(panel);
				int polls = 0, shown = 0;
				// The poll counter is incremented with Interlocked because the handler runs on the
				// polling thread, not on the test's thread.
				realtime.RealTimeThreadEvent += delegate(out object status)
				{
					status = "ready";
					// The server is gone for the first poll.
					if (Interlocked.Increment(ref polls) == 1)
						throw new InvalidOperationException("server not reachable");
				};
				realtime.DisplayStatusDataEvent += status => shown++;
				realtime.PollingIntervalMs = 50;
				realtime.EnableUpdates = true;

				// Passing means that at least one poll after the failed one reached
				// DisplayStatusDataEvent.
				Assert.IsTrue(FormTesting.PumpUntil(() => shown > 0), "status shown again after the failed poll");
				// Updates are turned off before the form is disposed.
				realtime.EnableUpdates = false;
			}
		}
	}
}
