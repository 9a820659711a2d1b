/*
 * Exercises the W2998 PDA driver both on its own and as the server builds it from an
 * installation's components file. Driver() gives each test a new driver under a time-based name,
 * so one test's shutter or calibration settings don't carry into the next. The first test
 * temporarily replaces the installation's components file and restores it afterwards. The others
 * send shutter, calibration and configuration calls and read the results back through status text
 * and properties.
 */
extern alias PDA;
extern alias W2998;
using System;
using System.IO;
using NUnit.Framework;
using ServerLibEnum = PDA::ElveZa.Remote.ServerLibEnum;
using W2998Driver = W2998::ElveZa.RemotePDA;

namespace ElveZa.PDATests
{
	/// <summary>
	/// The W2998 PDA driver (092) against its device stand-in: the present contract's calls reach the W2998 server
	/// in its own terms (shutter positions, calibration types) and come back through its status and configuration.
	/// </summary>
	[TestFixture]
	public class RemoteW2998Tests
	{
		static W2998Driver Driver()
		{
			// The null first argument and "W2998#T" plus the tick count modulo 1000000 give an id
			// such as "W2998#T482913", which differs between tests run at different times.
			return new W2998Driver(null, "W2998#T" + DateTime.Now.Ticks % 1000000);
		}

		[Test]
		public void TheServerCreatesTheW2998DriverFromTheInstallationsComponents()
		{
			string components = AcquitySettings.AcquityComponentsFile;
			// Keeps the existing file's bytes, or null when there is none, so the finally block
			// can either restore it byte for byte or delete the copy this test made.
			byte[] saved = File.Exists(components) ? File.ReadAllBytes(components) : null;
			try
			{
				// Overwrites (the true argument) the installation's components file with the one
				// shipped beside the test assembly.
				File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
				string id = "W2998#S" + DateTime.Now.Ticks % 1000000;
				InstrumentCollection system = new InstrumentCollection("W2998 Bench");
				// Only the instrument's ID is given, so the driver class returned must have been
				// chosen from the components file just copied in.
				system.Initialize("<TalrelorInstruments><Instrument><ID>" + id + "</ID></Instrument></TalrelorInstruments>", null);
				Assert.That(system.GetRemoteInterface(id), Is.InstanceOf<W2998Driver>());
			}
			finally
			{
				// Runs even when the assertion fails, so a failed run never leaves the test's
				// components file installed.
				if (saved != null) File.WriteAllBytes(components, saved); else File.Delete(components);
			}
		}

		[Test]
		public void ShutterPositionReachesTheDetectorAndShowsInItsStatus()
		{
			W2998Driver pda = Driver();
			Assert.IsTrue(pda.SetShutterPosition(ServerLibEnum.PDAShutterPosition.ERBIUM));
			Assert.That(pda.ShutterPositionStatusText, Is.EqualTo("Erbium"));
			Assert.IsTrue(pda.SetShutterPosition(ServerLibEnum.PDAShutterPosition.OPEN));
			// OPEN reads back as "None", not as "Open".
			Assert.That(pda.ShutterPositionStatusText, Is.EqualTo("None"));
			// No order filter on a W2998.
			Assert.Throws<NotSupportedException>(() => pda.SetShutterPosition(ServerLibEnum.PDAShutterPosition.PROTEIN));
		}

		[Test]
		public void CalibrationConstantsKeepWhetherTheyWereEverSet()
		{
			W2998Driver pda = Driver();
			Assert.IsTrue(pda.SetCalibrationConstants(190.5f, 800.5f, ServerLibEnum.PDACalType.Erbium));
			float lambda1, lambda512;
			ServerLibEnum.PDACalType calType;
			Assert.IsTrue(pda.GetCalibrationConstants(out lambda1, out lambda512, out calType));
			Assert.That(new[] { lambda1, lambda512 }, Is.EqualTo(new[] { 190.5f, 800.5f }));
			Assert.That(calType, Is.EqualTo(ServerLibEnum.PDACalType.Erbium));
			// Unknown is accepted and read back as Unknown rather than keeping the earlier Erbium.
			Assert.IsTrue(pda.SetCalibrationConstants(190.5f, 800.5f, ServerLibEnum.PDACalType.Unknown));
			Assert.IsTrue(pda.GetCalibrationConstants(out lambda1, out lambda512, out calType));
			Assert.That(calType, Is.EqualTo(ServerLibEnum.PDACalType.Unknown));
		}

		[Test]
		public void DetectorTypeAndRangeComeFromTheConfiguration()
		{
			W2998Driver pda = Driver();
			// Nothing is set before these reads, so both values can come only from the
			// configuration the driver unpacked.
			Assert.That(pda.DetectorType, Is.EqualTo(ServerLibEnum.PDADetType.UPLC_EWPDA_800NM));
			Assert.That(pda.MaxInstrumentWavelength, Is.EqualTo(800));
		}
	}
}
