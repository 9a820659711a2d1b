/*
 * Tests two readers of plot data: Data2DSparseStream's index search over a stream of floats, and
 * WebDataRequest fetching from a local HttpListener while its data handler throws.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using ElveZa.TalriLia;
using NUnit.Framework;

namespace ElveZa.PlotTests
{
	/// <summary>
	/// Plot data as the curves and the web viewer read it.
	/// </summary>
	[TestFixture]
	public class PlotDataTests
	{
		[Test]
		public void BelowTheFirstPointTheLowIndexIsTheFirst()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			foreach (float value in new float[] { 1f, 10f, 2f, 20f, 3f, 30f })
				writer.Write(value);
			stream.Position = 0;

			// 0.5 lies below 1, the first value written, and the low index returned is 0.
			Assert.AreEqual(0, new Data2DSparseStream(stream).LowIndexOfValue(0.5));
		}

		[Test]
		public void AFetchWhoseChunkHandlerFailsEndsWithTheFinalEvent()
		{
			int port = ElveZa.ConsoleTests.ConsoleProcess.FreePort();
			using (HttpListener server = new HttpListener())
			{
				server.Prefixes.Add("http://127.0.0.1:" + port + "/");
				server.Start();
				// One request is served: four bytes with a set length, then the response is
				// closed.
				server.BeginGetContext(ar =>
				{
					HttpListenerContext context = server.EndGetContext(ar);
					byte[] body = { 1, 2, 3, 4 };
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}, null);

				WebDataRequest request = new WebDataRequest("127.0.0.1", null)
				{
					url = "http://127.0.0.1:" + port + "/plot",
					fileNameIsolatedStorage = "PlotDataTests" + Guid.NewGuid().ToString("N"),
					createIsolatedStorageFile = false
				};
				ManualResetEvent ended = new ManualResetEvent(false);
				// The handler throws on every event not marked last; the test passes only if the
				// final event still comes and fetched stays false.
				request.EventDataRecieved += r =>
				{
					if (!r.requestChunksLast)
						throw new InvalidOperationException("chunk not usable");
					ended.Set();
				};
				request.GetData();

				Assert.IsTrue(ended.WaitOne(5000), "no final event");
				Assert.IsFalse(request.fetched);
			}
		}
	}
}
