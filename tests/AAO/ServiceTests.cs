extern alias TUV;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AAOLib;
using ElveZa.CommonFormsTests;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.AAOTests
{
	/// <summary>
	/// The AAO service's jobs as the service manager and the access object drive them: start, the LOGON and
	/// LOGOFF commands, and the access object's run events, with the access-object stand-in in this process.
	/// </summary>
	[TestFixture, NonParallelizable]
	public class ServiceTests
	{
		/// <summary>
		/// Sent as-is in METHODXML events and expected verbatim in SetupMethod; its run time of 1
		/// shows up as "Run Time,1.00" in LogExtAppInfo.
		/// </summary>
		const string Method = "<Method><RunTime>1</RunTime></Method>";
		/// <summary>
		/// Gives each test its own user name, e.g. aaouser1 then aaouser2, so credentials and
		/// logged-on entries of an earlier test are not found under the same name.
		/// </summary>
		static int userCount;
		FakeInstrumentSystem system;
		TestService service;
		string user;

		[SetUp]
		public void FreshService()
		{
			// A fresh access object per test; connections of earlier tests stay with the old one.
			typeof(AcquityAAOConnection).GetField("aao", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			lock (AnalystAccessObjectClass.Calls)
				AnalystAccessObjectClass.Calls.Clear();
			TestService.ClearConnections();
			// Static run state would otherwise carry a run or primary user of the previous test
			// into this one.
			AcquityAAOConnection.IsRunning = false;
			AcquityAAOConnection.CurrentPrimaryUserKey = string.Empty;
			system = new FakeInstrumentSystem();
			system.Install();
			user = "aaouser" + (++userCount);
			// Domain and user name the account that LogOn stores credentials for and that the
			// logon and status checks look up.
			AAORegManager.Domain = "LAB";
			AAORegManager.UserName = user;
			service = new TestService();
		}

		/// <summary>
		/// Returns a snapshot array, so the polling asserts can enumerate it while the service
		/// keeps appending.
		/// </summary>
		static string[] AccessObjectCalls()
		{
			lock (AnalystAccessObjectClass.Calls)
				return AnalystAccessObjectClass.Calls.ToArray();
		}

		void LogOn()
		{
			AAORegManager.AddCred("LAB", user, "secret");
			service.Command(SvcCmd.LOGON);
			// ErrorText becomes the failure message, so a failed logon reports the service's
			// reason.
			Assert.That(AAORegManager.IsError, Is.False, AAORegManager.ErrorText);
		}

		[Test]
		public void StartResetsLoggedOnUsersAndCachesDomains()
		{
			// A stale entry that the start must clear.
			AAORegManager.UsersLoggedOn = new List<string> { "OLD__user" };

			service.onDebug();

			Assert.That(AAORegManager.UsersLoggedOn, Is.Empty);
			Assert.That(AAORegManager.DomainCache.Last(), Is.EqualTo(Environment.MachineName));
		}

		[Test]
		public void LogonCommandLogsOnWithTheStoredCredentials()
		{
			AAORegManager.AddCred("LAB", user, "secret");
			// Marks a command as sent; CmdKeysSynced stays false until the service answers it.
			AAORegManager.SetSendCmdKey();

			service.Command(SvcCmd.LOGON);

			Assert.That(AAORegManager.CmdKeysSynced, Is.True);
			Assert.That(AAORegManager.LoggedOn, Is.True);
			Assert.That(AAORegManager.IsUserLoggedOn("LAB", user), Is.True);
			// The logon goes out as machine name, user, domain and the driver's GUID.
			Assert.That(AccessObjectCalls(), Does.Contain(string.Format("Logon({0}, {1}, LAB, {2})", Environment.MachineName, user, AcquityAAOConnection.DriverGUID)));
		}

		[Test]
		public void LogonWithAnEmptyPasswordFailsAndDropsTheCredentials()
		{
			AAORegManager.AddCred("LAB", user, string.Empty);

			service.Command(SvcCmd.LOGON);

			Assert.That(AAORegManager.IsError, Is.True);
			Assert.That(AAORegManager.ErrorText, Does.StartWith("Unable to logon"));
			// A null password shows the empty credential was removed, and no Logon call ever
			// reached the access object.
			Assert.That(AAORegManager.GetPass("LAB", user), Is.Null);
			Assert.That(AccessObjectCalls().Where(c => c.StartsWith("Logon(")), Is.Empty);
		}

		[Test]
		public void StatusCommandAnswersThroughTheRegistryHandshake()
		{
			AAORegManager.LoggedOn = true;
			AAORegManager.SetSendCmdKey();
			Assert.That(AAORegManager.CmdKeysSynced, Is.False);

			service.Command(SvcCmd.SET_STATUS);

			Assert.That(AAORegManager.CmdKeysSynced, Is.True);
			// LoggedOn was set true beforehand; the status answer turns it false because this user
			// has no connection.
			Assert.That(AAORegManager.LoggedOn, Is.False, "no connection for this user");
		}

		[Test]
		public void PrerunSetsUpTheMethodAndAnswersEquilibrate()
		{
			LogOn();
			// The method must arrive before the PRERUN sync, which passes it to SetupMethod.
			AcquityAAOConnection.AAOObject.Raise("METHODXML " + Method);

			AcquityAAOConnection.AAOObject.Raise("SYNC PRERUN");

			Assert.That(system.Calls, Does.Contain("SetupMethod " + Method));
			Assert.That(AccessObjectCalls(), Does.Contain("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_EQUILIBRATE, 0)"));
			Assert.That(AcquityAAOConnection.IsRunning, Is.True);
		}

		[Test]
		public void InjectRunsTheSampleAndSendsTheCollectedData()
		{
			string plates = Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates");
			Directory.CreateDirectory(plates);
			// The plate file says position 0; the batch entry puts it at position 2.
			File.WriteAllText(Path.Combine(plates, "PLATE 1.plate"), "<Plate><Position>0</Position><PlateDef><Name>PLATE 1</Name></PlateDef></Plate>");
			system.Channels = "<Channels>" +
				Channel("A", "InstrData_2D_Uniform", 2, "") +
				Channel("B", "InstrData_3D_Uniform", 1, "<ZStart>190</ZStart><ZEnd>193</ZEnd>") + "</Channels>";
			system.Data["A"] = Concat(Header2D(), Floats(0, 1.5f, 2.5f, 3.5f));
			system.Data["B"] = Concat(Header3D(190, 191, 192, 193), Floats(0, 1, 2, 3, 4));
			LogOn();
			AcquityAAOConnection.AAOObject.Raise("METHODXML " + Method);
			// A plate type's name may hold a space, as the shipped "96 well" does.
			AcquityAAOConnection.AAOObject.Raise("BATCH BEGIN Batch1 A1,10,PLATE 1,2");

			// The batch entry A1,10,PLATE 1,2 comes back below as volume 10.0, location 2:A1 and
			// the plate set up at position 2.
			AcquityAAOConnection.AAOObject.Raise("SYNC INJECT");

			// Polls every 100 ms for up to 10 s until the READY sync shows.
			Assert.That(() => AccessObjectCalls(), Has.Some.StartsWith("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_READY").After(10000, 100));
			Assert.That(system.PlateSetup, Does.Contain("<Position>2</Position><PlateDef><Name>PLATE 1</Name>"));
			Assert.That(system.Calls, Does.Contain("StartSampleList Batch1 " + user + " Analyst"));
			Assert.That(system.Calls, Does.Contain("Run <RunInformation><Injection><Volume>10.0</Volume><Location>2:A1</Location></Injection></RunInformation>"));
			Assert.That(system.Calls.Last(), Is.EqualTo("EndSampleList"));
			string[] calls = AccessObjectCalls();
			Assert.That(calls, Does.Contain("LogExtAppInfo(AAO1, ,Injection Volume:10.0 uL,,Run Time,1.00,Flow,0.500)"));
			Assert.That(calls, Does.Contain("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_INJECT, 0)"));
			// The 2D channel's first block (interval 2) and the 3D channel's spectrum on whole wavelengths.
			Assert.That(calls, Does.Contain("LogExtADCData(AAO1, 1, 2, A channel, 2, 2 values: 1.5 2.5)"));
			Assert.That(calls, Does.Contain("LogExtDADData(AAO1, 190, 193, 1, 1, 0, 1, 4 values: 1 2 3 4)"));
		}

		[Test]
		public void InjectWithoutSampleInfoRunsAndSendsASpectrumThatArrivesInPieces()
		{
			// Installed over the system from SetUp, so the service reads this one's data.
			PiecewiseSystem pieces = new PiecewiseSystem();
			pieces.Install();
			pieces.Channels = "<Channels>" + Channel("B", "InstrData_3D_Uniform", 1, "<ZStart>190</ZStart><ZEnd>194</ZEnd>") + "</Channels>";
			// Nothing at the first poll, then the header, then a spectrum between whole wavelengths short of its last byte.
			byte[] spectrum = Floats(0, 1, 2, 3, 4);
			pieces.Pieces.Enqueue(new byte[0]);
			pieces.Pieces.Enqueue(Header3D(190.5f, 191.5f, 192.5f, 193.5f));
			pieces.Pieces.Enqueue(spectrum.Take(spectrum.Length - 1).ToArray());
			pieces.Pieces.Enqueue(spectrum.Skip(spectrum.Length - 1).ToArray());
			LogOn();
			AcquityAAOConnection.AAOObject.Raise("METHODXML " + Method);

			AcquityAAOConnection.AAOObject.Raise("SYNC INJECT");

			Assert.That(() => AccessObjectCalls(), Has.Some.StartsWith("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_READY").After(10000, 100));
			// With no BATCH event the injection has volume 0.0 and an empty location ":".
			Assert.That(pieces.Calls, Does.Contain("Run <RunInformation><Injection><Volume>0.0</Volume><Location>:</Location></Injection></RunInformation>"));
			// The spectrum values 1 to 4 at 190.5 to 193.5 nm land on the whole wavelengths 191 to
			// 193 as the midpoints 1.5, 2.5 and 3.5.
			Assert.That(AccessObjectCalls().Where(c => c.StartsWith("LogExtDADData")).ToArray(), Is.EqualTo(new[] { "LogExtDADData(AAO1, 191, 193, 1, 1, 0, 1, 3 values: 1.5 2.5 3.5)" }));
		}

		/// <summary>Hands out the one channel's data a queued piece per poll, and reports Idle once all are out.</summary>
		class PiecewiseSystem : FakeInstrumentSystem, IInstrumentSystem
		{
			public readonly Queue<byte[]> Pieces = new Queue<byte[]>();

			/// <summary>
			/// The class lists IInstrumentSystem again, so calls through the interface map to this
			/// hiding method rather than to the base's GetData.
			/// </summary>
			public new void GetData(string channelID, out int numberOfBytes, out byte[] data)
			{
				lock (Pieces)
				{
					// An empty queue yields a zero-length piece rather than null.
					data = Pieces.Count > 0 ? Pieces.Dequeue() : new byte[0];
					numberOfBytes = data.Length;
					// The run reports Idle only once the last piece is handed out, so no queued
					// data is left unread.
					if (Pieces.Count == 0 && State == SystemState.Running)
						State = SystemState.Idle;
				}
			}
		}

		[Test]
		public void ASecondSampleOnTheShippedPlateInjectsAfterTheFirst()
		{
			string plates = Directory.CreateDirectory(Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates")).FullName;
			// The shipped plate definition from the test directory, overwritten if an earlier test
			// left one.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "Plates", "96 well.plate"), Path.Combine(plates, "96 well.plate"), true);
			system.Channels = "<Channels>" + Channel("A", "InstrData_2D_Uniform", 1, "") + "</Channels>";
			LogOn();
			AcquityAAOConnection.AAOObject.Raise("METHODXML " + Method);
			AcquityAAOConnection.AAOObject.Raise("BATCH BEGIN Batch1 A1,10,96 well,1 A2,20,96 well,1");

			// The first sample sets the plate up at its position; the second finds it there.
			foreach (int sample in new[] { 1, 2 })
			{
				system.Data["A"] = Concat(Header2D(), Floats(0, 1.5f));
				AcquityAAOConnection.AAOObject.Raise("SYNC INJECT");
				// Waits until the READY count equals the sample number, so the second injection is
				// only raised after the first run has finished.
				Assert.That(() => AccessObjectCalls().Count(c => c.StartsWith("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_READY")), Is.EqualTo(sample).After(10000, 100));
			}
			// The second entry A2,20,96 well,1 gives volume 20.0 and location 1:A2.
			Assert.That(system.Calls, Does.Contain("Run <RunInformation><Injection><Volume>20.0</Volume><Location>1:A2</Location></Injection></RunInformation>"));
		}

		[Test]
		public void InjectOnTheServersSystemRunsTheSampleManagerAndDetectorAndSendsTheDetectorsData()
		{
			new TUVTests.TUVSetUp().InstallIcsResources();
			new SampleManagerTests.RemoteRFTNTests().InstallIcsResources();
			RemoteTUV tuv = TUVTests.RemoteTUVTests.Driver();
			tuv.SetLamp(true);
			// In dual wavelength mode the TUV gives two channels, A and B.
			tuv.SetMode(TUV::ElveZa.Remote.ServerLibEnum.TUVWavelengthMode.DualMode);
			TestRemote remote = new TestRemote();
			remote.Instruments.Add(SampleManagerTests.RemoteRFTNTests.Driver());
			remote.Instruments.Add(tuv);
			// The server's instrument system over the sample manager's and the TUV's drivers and their devices.
			Globals.s_IRemote = remote;
			InstrumentSystem instruments = new InstrumentSystem();
			instruments.InitializeRemote(remote);
			instruments.Initialize("<Options><RunTimeInMethod>true</RunTimeInMethod><HideAdditionalDataTabs>true</HideAdditionalDataTabs></Options>");
			// The real InstrumentSystem replaces the fake one from SetUp for this test.
			FakeInstrumentSystem.Install(instruments);
			string plates = Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates");
			Directory.CreateDirectory(plates);
			File.WriteAllText(Path.Combine(plates, "PLATE 1.plate"), "<Plate><Position>0</Position><PlateDef><Name>PLATE 1</Name></PlateDef></Plate>");
			LogOn();
			// The method holds a run time of 0.1 at its root and in the TUV's own element.
			AcquityAAOConnection.AAOObject.Raise(string.Format("METHODXML <Method><RunTime>0.1</RunTime><{0}><RunTime>0.1</RunTime></{0}></Method>", tuv.RootXmlElement));
			AcquityAAOConnection.AAOObject.Raise("BATCH BEGIN Batch1 A1,10,PLATE 1,1");

			// The service runs the injection in its event; a run that never injects is stopped at the end.
			new Thread(() => AcquityAAOConnection.AAOObject.Raise("SYNC INJECT")) { IsBackground = true }.Start();

			try
			{
				// Polls every 200 ms for up to 40 s.
				Assert.That(() => AccessObjectCalls(), Has.Some.StartsWith("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_READY").After(40000, 200));
			}
			finally
			{
				// Stops the instruments even when the wait times out.
				instruments.Stop();
			}
			string[] calls = AccessObjectCalls();
			Assert.That(calls, Does.Contain("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_INJECT, 0)"));
			// The two TUV channels go out in one ADC call, their names joined by a semicolon.
			Assert.That(calls, Has.Some.StartsWith("LogExtADCData(AAO1, 2, 1, TUV Channel A;TUV Channel B, 1, 2 values: "));
		}

		[Test]
		public void InjectWhoseStartCannotTakeTheInstrumentLockReportsIdleAgain()
		{
			system.Channels = "<Channels>" + Channel("A", "InstrData_2D_Uniform", 1, "") + "</Channels>";
			LogOn();
			AcquityAAOConnection.AAOObject.Raise("METHODXML " + Method);
			// Another caller holds the instrument lock longer than the start waits for it, so the run is never started.
			Mutex systemLock = (Mutex)typeof(AcquityAAOConnection).GetField("SystemLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			ManualResetEvent held = new ManualResetEvent(false), release = new ManualResetEvent(false);
			// A mutex is released by the thread that owns it, so taking it, holding it and
			// releasing it all happen on this thread.
			Thread holder = new Thread(() => { systemLock.WaitOne(); held.Set(); release.WaitOne(); systemLock.ReleaseMutex(); });
			holder.Start();
			// The inject is raised only after the lock is held, so its start cannot take it.
			held.WaitOne();
			AcquityAAOConnection.AAOObject.Raise("SYNC INJECT");
			release.Set();
			holder.Join();
			// Clearing the calls makes the wait below see only statuses sent after the lock is
			// free.
			lock (AnalystAccessObjectClass.Calls)
				AnalystAccessObjectClass.Calls.Clear();

			try
			{
				Assert.That(() => AccessObjectCalls(), Does.Contain("SendBriefStatus(AAO1, AAO_DEVST_QUEUED, AAO_METST_PRERUN)").After(6000, 100));
			}
			finally
			{
				// Ends the run left pending even when the status never arrives.
				AcquityAAOConnection.AAOObject.Raise("SYNC ABORT");
			}
		}

		[Test]
		public void AbortEndsTheSampleListAndStopsTheSystem()
		{
			LogOn();

			AcquityAAOConnection.AAOObject.Raise("SYNC ABORT");

			// Exactly these two system calls in this order, and nothing else.
			Assert.That(system.Calls, Is.EqualTo(new[] { "EndSampleList", "Stop" }));
			Assert.That(AccessObjectCalls(), Does.Contain("SendSync(AAO1, AAO_ENUM_DRIVERSYNCMSG_READY, 0)"));
		}

		[Test]
		public void ShutdownTurnsFlowAndLampOff()
		{
			LogOn();

			AcquityAAOConnection.AAOObject.Raise("SYNC SHUTDOWN");

			Assert.That(system.Calls, Is.EqualTo(new[] { "FlowRate False", "SetLamp False" }));
		}

		[Test]
		public void LogoffCommandLogsTheUserOff()
		{
			LogOn();
			AAORegManager.SetSendCmdKey();

			service.Command(SvcCmd.LOGOFF);

			Assert.That(AAORegManager.CmdKeysSynced, Is.True);
			Assert.That(AAORegManager.LoggedOn, Is.False);
			Assert.That(AAORegManager.IsUserLoggedOn("LAB", user), Is.False);
		}

		[Test]
		public void EncDecRoundTripsAndAnotherKeyDoesNot()
		{
			string stored = EncDec.Encrypt("4711___pässword", "1234");

			// The stored text must not hold any piece of the plain password.
			Assert.That(stored, Does.Not.Contain("word"));
			Assert.That(EncDec.Decrypt(stored, "1234"), Is.EqualTo("4711___pässword"));
			// A wrong key throws instead of returning wrong text.
			Assert.That(() => EncDec.Decrypt(stored, "1235"), Throws.Exception);
		}

		[Test]
		public void LinearFillsTheWholeWavelengthGrid()
		{
			float[] output = null;

			// Points at 190, 192 and 194 nm with 10, 20 and 40 fill the 1 nm grid; 191 and 193 get
			// the midpoints 15 and 30.
			Linear.LineariseDatasetNoFluxPreserve(new float[] { 190, 192, 194 }, new float[] { 10, 20, 40 }, 3, 1, ref output);

			Assert.That(output, Is.EqualTo(new float[] { 10, 15, 20, 30, 40 }));
		}

		static string Channel(string id, string type, int interval, string z)
		{
			// The id fills ChannelID, DisplayName and Description, so channel A's description "A
			// channel" turns up in LogExtADCData.
			return string.Format("<Channel><ChannelID>{0}</ChannelID><XSamplingInterval>{2}</XSamplingInterval><DisplayName>{0}</DisplayName>" +
				"<Description>{0} channel</Description><XUnits>min</XUnits><YUnits>AU</YUnits><DataType>{1}</DataType>{3}</Channel>", id, type, interval, z);
		}

		/// <summary>Header of 2D uniform data: length, type 1, version, interval flag, 4 bytes, x start/end, x and y units.</summary>
		static byte[] Header2D()
		{
			return Header(1, new byte[] { 1, 0, 0, 0, 0 }, Floats(0, 1), Text("min"), Text("AU"));
		}

		/// <summary>Header of 3D uniform data with the actual z values following.</summary>
		static byte[] Header3D(params float[] z)
		{
			// For Header3D(190, 191, 192, 193) the range field gets 190 and 193, the count field
			// 4, and all four values follow.
			return Header(3, Floats(0, 1), Text("min"), Text("AU"), new byte[] { 1, 0 }, Floats(1, z[0], z[z.Length - 1]), Text("nm"),
				BitConverter.GetBytes((ushort)z.Length), Floats(z));
		}

		static byte[] Header(byte type, params byte[][] fields)
		{
			byte[] body = Concat(new byte[] { type, 1 }, Concat(fields));
			// The length prefix counts its own two bytes: Header2D's body is 2 + 5 + 8 + 8 + 6 =
			// 29 bytes, so its prefix is 31.
			return Concat(BitConverter.GetBytes((ushort)(body.Length + 2)), body);
		}

		static byte[] Text(string s)
		{
			// UTF-16 little-endian with a null terminator, so "min" takes 8 bytes.
			return Encoding.Unicode.GetBytes(s + "\0");
		}

		static byte[] Floats(params float[] values)
		{
			// Each float becomes 4 bytes in the machine's byte order.
			return values.SelectMany(BitConverter.GetBytes).ToArray();
		}

		static byte[] Concat(params byte[][] parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}
	}
}
