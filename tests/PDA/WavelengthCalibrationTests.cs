extern alias PDA;
using System;
using System.Reflection;
using System.Threading;
using AcquityPDAServerLib;
using NUnit.Framework;

namespace ElveZa.ServerTests.PDA
{
	/// <summary>
	/// The console's wavelength calibrations (mercury lamp lines, erbium filter bands) as its calibration dialogs run
	/// their utilities against the PDA driver and the device stand-in, in the console set up as ConsolePDATests does.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class WavelengthCalibrationTests
	{
		readonly ConsolePDATests console = new ConsolePDATests();
		PDA::ElveZa.Remote.IRemotePDA instrument, driver;
		PDAServerClass device;

		[OneTimeSetUp]
		public void StartConsole()
		{
			console.StartServer();
			instrument = (PDA::ElveZa.Remote.IRemotePDA)((PDAFormManager)Globals.GetFormManager("ACQ-PDA")).Instrument;
			// The driver the server made, and the detector behind it.
			driver = (PDA::ElveZa.Remote.IRemotePDA)Globals.s_IRemote.GetRemoteInterface("ACQ-PDA#F08UPD003M");
			object serverLib = Field(driver, "serverLib");
			device = (PDAServerClass)serverLib.GetType().GetProperty("IDiag").GetValue(serverLib);
		}

		[OneTimeTearDown]
		public void StopConsole()
		{
			console.StopConsole();
		}

		static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (f != null)
					return f.GetValue(o);
			}
			return null;
		}

		/// <summary>With the mercury lamp fitted and the deuterium lamp off, the long/short calibration finds each line in spec.</summary>
		[Test]
		public void MercuryCalibrationPasses()
		{
			device.MercuryLampFitted = true;
			driver.SetLamp(false);
			try
			{
				CalDataTransport data;
				new WavelengthHGCalUtility(instrument).HgCal(false, out data, true);
				Assert.That(data.widthWithinSpec, Has.All.True, "line widths");
				Assert.That(data.lambda1WithinSpec && data.lambda512WithinSpec, Is.True, data.lambda1 + " " + data.lambda512);
				Assert.That(data.lambda1, Is.EqualTo(188.0f).Within(0.3f));
			}
			finally
			{
				device.MercuryLampFitted = false;
				driver.SetLamp(true);
			}
		}

		/// <summary>Without the mercury lamp there are no lines where the calibration looks for them: it is out of spec.</summary>
		[Test]
		public void MercuryCalibrationFailsWithoutTheMercuryLines()
		{
			CalDataTransport data;
			new WavelengthHGCalUtility(instrument).HgCal(false, out data, true);
			Assert.That(data.lambda1WithinSpec && data.lambda512WithinSpec && Array.TrueForAll(data.widthWithinSpec, w => w), Is.False);
		}

		/// <summary>A window with no line in it has no peak: the failed fit gives no location, not the window's start.</summary>
		[Test]
		public void AWindowWithoutALineGivesNoPeakLocation()
		{
			float[] flat = new float[512];
			for (int i = 0; i < flat.Length; i++)
				flat[i] = 1000f;
			Assert.That(new WavelengthHGCalUtility(instrument).PeakFinderPoly(100, 20, ref flat, WavelengthCalUtility.POLYFITSIZE.THREEPOINT, 100f), Is.NaN);
		}

		/// <summary>The exposure is optimized on the deuterium lamp, then the erbium bands and deuterium lines give the scale.</summary>
		[Test]
		public void ErbiumCalibrationPasses()
		{
			WavelengthErbiumCalUtility util = new WavelengthErbiumCalUtility(instrument);
			util.ExposureTime = util.OptimizeExposureTime();
			Assert.That(util.ExposureTime, Is.GreaterThan(0f));
			CalDataTransport data;
			util.ErbiumCal(out data, true, false);
			Assert.That(data.lambda1WithinSpec && data.lambda512WithinSpec, Is.True, data.lambda1 + " " + data.lambda512);
			Assert.That(new[] { data.lambda1, data.lambda512 }, Is.EqualTo(new[] { 188.0f, 802.0f }).Within(0.3f));
		}
	}
}
