/*
 * Tests a CachedRemoteAdapter subclass against a TestInstrument. After Initialize, regular-update
 * properties (the adapter's own and the base's) should follow changes on the instrument. A
 * single-update property should keep the value read at initialisation. Reading a value the
 * instrument never reports should return the default rather than block. Each test calls Stop in a
 * finally block, so the adapter's background updates end even when an assertion fails.
 */
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture]
	public class CachedRemoteAdapterTests
	{
		/// <summary>
		/// An instrument adapter as the plug-ins write them: one regularly updated and one singly updated
		/// value of its own.
		/// </summary>
		public class PumpAdapter : CachedRemoteAdapter
		{
			private int pressure;
			private string firmware;
			private int temperature;

			public PumpAdapter() { updateInterval = 100; }

			protected override void OnInitialize(IInstrumentBase iRemote) { }

			[RegularUpdate]
			public int Pressure { get { return GetValue<int>("Pressure"); } }

			[SingleUpdate]
			public string Firmware { get { return GetValue<string>("Firmware"); } }

			/// <summary>
			/// A value the test instrument doesn't report.
			/// </summary>
			[RegularUpdate]
			public int Temperature { get { return GetValue<int>("Temperature"); } }
		}

		/// <summary>
		/// Polls the condition every 20 ms for up to 5000 ms and then evaluates it once more, so it
		/// returns true if the condition held by the deadline and false on timeout.
		/// </summary>
		private static bool WaitFor(System.Func<bool> condition)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!condition() && sw.ElapsedMilliseconds < 5000) Thread.Sleep(20);
			return condition();
		}

		[Test]
		public void RegularUpdatePropertiesFollowTheInstrumentAndSingleUpdatesAreReadOnce()
		{
			TestInstrument pump = new TestInstrument { Name = "PUMP1", StatusXml = "<Status>Idle</Status>", Pressure = 100, Firmware = "1.20", IsOnLine = true };
			PumpAdapter adapter = new PumpAdapter();
			adapter.Initialize(pump, XElement.Parse("<Instrument name=\"PUMP1\" role=\"Pump\" type=\"ACQ-BSM\" rank=\"2\" serialNumber=\"SN1\" />"));
			try
			{
				Assert.AreEqual("ACQ-BSM", adapter.InstrumentType, "read from the configuration");
				Assert.AreEqual(100, adapter.Pressure);
				Assert.AreEqual("<Status>Idle</Status>", adapter.StatusXml);
				Assert.IsTrue(adapter.IsOnLine);
				// The single update is read on the adapter's background queue.
				Assert.IsTrue(WaitFor(() => adapter.Firmware == "1.20"), "a [SingleUpdate] property is read at initialisation");

				pump.Pressure = 250;
				pump.StatusXml = "<Status>Running</Status>";
				pump.IsOnLine = false;
				// Firmware changes here as well, so the later assertion shows that the
				// single-update value is not read again.
				pump.Firmware = "1.30";

				Assert.IsTrue(WaitFor(() => adapter.Pressure == 250), "a [RegularUpdate] property of the adapter is refreshed");
				Assert.IsTrue(WaitFor(() => adapter.StatusXml == "<Status>Running</Status>" && !adapter.IsOnLine), "the base's [RegularUpdate] properties are refreshed");
				// Gives the adapter's updates more time to run after the regular values have
				// caught up, so that a re-read of Firmware would have shown by the next assertion.
				Thread.Sleep(300);
				Assert.AreEqual("1.20", adapter.Firmware, "a [SingleUpdate] property keeps the value read at initialisation");
			}
			finally
			{
				adapter.Stop();
			}
		}

		[Test]
		public void AValueTheInstrumentDoesNotReportIsReadAfterAnUpdateIntervalInsteadOfHoldingTheReader()
		{
			TestInstrument pump = new TestInstrument { Name = "PUMP1", StatusXml = "<Status>Idle</Status>", Pressure = 100, Firmware = "1.20", IsOnLine = true };
			PumpAdapter adapter = new PumpAdapter();
			adapter.Initialize(pump, XElement.Parse("<Instrument name=\"PUMP1\" role=\"Pump\" type=\"ACQ-BSM\" rank=\"2\" serialNumber=\"SN1\" />"));
			try
			{
				// -1 differs from default(int), so asserting 0 shows that the getter returned a
				// value and the variable was not left unset.
				int temperature = -1;
				// A background thread, so a getter that never returns cannot keep the test host
				// alive; Join(5000) returns false in that case.
				Thread reader = new Thread(() => temperature = adapter.Temperature) { IsBackground = true };
				reader.Start();
				Assert.IsTrue(reader.Join(5000), "the reader waits for an update that never comes");
				Assert.AreEqual(0, temperature);
			}
			finally
			{
				adapter.Stop();
			}
		}
	}
}
