/*
 * Checks that MessageLog keeps both lines when a worker thread posts while the window's own thread
 * sleeps, and the window thread then posts before it pumps its messages.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture]
	public class MessageLogTests
	{
		[Test]
		public void TheWindowPostsWhileAWorkerPostsAndBothLinesAreLogged()
		{
			int lines = -1;
			// Exceptions on the window thread are stored here and asserted on the test thread,
			// because only there can they fail the test.
			Exception error = null;
			// The window's own thread: it shows the log, lets a worker post, and posts itself before it
			// next handles its messages.
			Thread window = new Thread(() =>
			{
				try
				{
					MessageLog log = new MessageLog();
					log.Show();
					Thread worker = new Thread(() => log.Post(null, "column heater on")) { IsBackground = true };
					worker.Start();
					Thread.Sleep(500);
					log.Post(null, "pump primed");
					ListBox list = FormTesting.Field<ListBox>(log, "list");
					FormTesting.PumpUntil(() => !worker.IsAlive && list.Items.Count == 2);
					lines = list.Items.Count;
					log.Dispose();
				}
				catch (Exception ex)
				{
					error = ex;
				}
			}) { IsBackground = true };
			window.Start();
			// Join returns false after 20 s if the posts leave the window and worker threads
			// blocked on each other.
			Assert.IsTrue(window.Join(20000), "the window and the worker are left waiting for each other");
			Assert.IsNull(error);
			Assert.AreEqual(2, lines);
		}
	}
}
