/*
 * Runs IxleNia's FileTransferProtocol on a background thread at a free loopback port, with its
 * download folder pointed through the registry at a temporary folder holding vxworks/firmware.bin.
 * Each test opens a connection and sends one frame with Ask, which reads until the server closes.
 * Payload then checks the answer's frame and unwraps it. Setup must run before any test, and
 * teardown puts the registry value back and removes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using NUnit.Framework;

namespace Tests.IxleNia
{
    /// <summary>Drives IxleNia's file protocol over a socket on 127.0.0.1, as an instrument does.</summary>
    [TestFixture]
    public class FileTransferProtocolTests
    {
        /// <summary>
        /// Every frame, sent or answered, starts with these eight bytes, followed by a four-byte
        /// length as BitConverter writes it and then that many ASCII bytes.
        /// </summary>
        private static readonly byte[] StartSeq = { 0x0E, 0x02, 0x0F, 0x0A, 0x06, 0x06, 0x06, 0x0B };
        /// <summary>
        /// Ends in a slash, so file paths are built by plain concatenation.
        /// </summary>
        private string downloadRoot;
        /// <summary>
        /// The registry value found before setup; null means there was none, and teardown then
        /// deletes the value instead of writing it back.
        /// </summary>
        private object previousValue;
        private int port;

        /// <summary>
        /// Reads a private static string of FileDispatcher, so the test writes the same registry
        /// key and value names the dispatcher reads.
        /// </summary>
        private static string Const(string name)
        {
            return (string)typeof(global::IxleNia.FileDispatcher).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [OneTimeSetUp]
        public void StartServer()
        {
            // The download folder comes from the registry value the dispatcher reads.
            downloadRoot = Path.Combine(Path.GetTempPath(), "ixlenia-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(downloadRoot + "vxworks");
            File.WriteAllText(downloadRoot + "vxworks/firmware.bin", "firmware image 1.0");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Const("downloadDirectoryKey")))
            {
                previousValue = key.GetValue(Const("downloadDirectoryName"));
                key.SetValue(Const("downloadDirectoryName"), downloadRoot);
            }
            // Binding to port 0 lets the system pick a free port; the probe is stopped so the
            // server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            global::IxleNia.FileTransferProtocol protocol = new global::IxleNia.FileTransferProtocol(new string[] { port.ToString() });
            Thread thread = new Thread(protocol.RunProtocol);
            // A background thread does not keep the test process alive once the fixture ends.
            thread.IsBackground = true;
            thread.Start();
            // Gives the server time to start listening before the first test connects.
            Thread.Sleep(300);
        }

        [OneTimeTearDown]
        public void RestoreRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Const("downloadDirectoryKey")))
            {
                if (previousValue != null) key.SetValue(Const("downloadDirectoryName"), previousValue);
                else key.DeleteValue(Const("downloadDirectoryName"), false);
            }
            Directory.Delete(downloadRoot, true);
        }

        /// <summary>Sends one frame and returns all the server answers before it closes the connection.</summary>
        private byte[] Ask(string command, int? length = null)
        {
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                byte[] body = Encoding.ASCII.GetBytes(command);
                MemoryStream frame = new MemoryStream();
                frame.Write(StartSeq, 0, StartSeq.Length);
                // A test can announce a length other than the body's, as
                // FrameLengthOutOfRangeGetsNoAnswer does.
                frame.Write(BitConverter.GetBytes((uint)(length ?? body.Length)), 0, 4);
                frame.Write(body, 0, body.Length);
                NetworkStream stream = client.GetStream();
                stream.Write(frame.ToArray(), 0, (int)frame.Length);
                MemoryStream answer = new MemoryStream();
                // Reads until the server closes the connection, so a frame the server refuses
                // yields an empty array.
                stream.CopyTo(answer);
                return answer.ToArray();
            }
        }

        private static string Payload(byte[] answer)
        {
            // Example: the fixture's 18-byte file text must come back as exactly 8 + 4 + 18 = 30
            // bytes.
            Assert.That(answer.Length, Is.GreaterThanOrEqualTo(StartSeq.Length + 4));
            Assert.That(answer.Take(StartSeq.Length), Is.EqualTo(StartSeq));
            int size = BitConverter.ToInt32(answer, StartSeq.Length);
            Assert.That(answer.Length, Is.EqualTo(StartSeq.Length + 4 + size));
            return Encoding.ASCII.GetString(answer, StartSeq.Length + 4, size);
        }

        [Test]
        public void GetFileAndItsChecksum()
        {
            Assert.That(Payload(Ask("getfile,firmware.bin")), Is.EqualTo("firmware image 1.0"));
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("firmware image 1.0"))).Replace("-", "").ToLowerInvariant();
            Assert.That(Payload(Ask("getchksum,firmware.bin")), Is.EqualTo(md5));
        }

        [Test]
        public void CurrentDateTimeIsUnixSecondsInAnyTimeZone()
        {
            // The server runs in this process: give it a zone nine hours ahead of UTC.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // Clearing the cache makes TimeZoneInfo read the zone again; the answer must still be
            // UTC seconds, within 5 of this clock.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                long seconds = long.Parse(Payload(Ask("getcurrentdatetime,")));
                Assert.That(seconds, Is.EqualTo(DateTimeOffset.UtcNow.ToUnixTimeSeconds()).Within(5));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>
        /// A path out of the folder, a path into a subfolder and a missing file all get the
        /// connection closed without an answer.
        /// </summary>
        [TestCase("getfile,../vxworks/firmware.bin")]
        [TestCase("getchksum,sub/firmware.bin")]
        [TestCase("getfile,missing.bin")]
        public void RefusedFileNamesGetNoAnswer(string command)
        {
            Assert.That(Ask(command), Is.Empty);
        }

        [Test]
        public void FrameLengthOutOfRangeGetsNoAnswer()
        {
            // The frame announces 101 bytes while its body holds 20.
            Assert.That(Ask("getfile,firmware.bin", 101), Is.Empty);
        }

        [Test]
        public void ClientThatClosesBeforeAFrameDoesNotHoldUpTheNext()
        {
            using (TcpClient early = new TcpClient())
            {
                early.Connect(IPAddress.Loopback, port);
                // Only half the start sequence is sent before the connection closes.
                early.GetStream().Write(StartSeq, 0, 4);
            }
            System.Threading.Tasks.Task<byte[]> next = System.Threading.Tasks.Task.Run(() => Ask("getfile,firmware.bin"));
            Assert.That(next.Wait(10000), Is.True, "the next client is served at once");
            Assert.That(Payload(next.Result), Is.EqualTo("firmware image 1.0"));
        }
    }
}
