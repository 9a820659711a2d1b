/*
 * Runs the firmware loaders and the scan against a serial and an Ethernet instrument that are
 * started fresh for each test, with a temporary folder for the firmware files. A test writes a
 * file with WriteFirmware, points a loader at an address and that file, records each state and
 * percent event, and after PrepareLoad and Start compares the instrument's image with the file's.
 * A second loader on the same address reads version, checksum or serial number back from the
 * instrument itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using NUnit.Framework;
using Talrelor;

namespace Tests.Firmware
{
    /// <summary>The updater's jobs through the loaders (003 AllianceLoader, 095 ElleRel) and the host (004), against the instrument stand-ins.</summary>
    [TestFixture]
    public class FirmwareJobTests
    {
        /// <summary>
        /// Replaced in each SetUp and disposed in TearDown, so each test finds the instruments at
        /// their starting versions, 2.00 and 1.00.
        /// </summary>
        private global::SerialDeviceServer.SerialDeviceServer serial;
        private global::EthernetInstrument.EthernetInstrument ethernet;
        private string serialAddress, ethernetAddress, folder;

        [SetUp]
        public void StartInstruments()
        {
            serial = FirmwareStandIns.StartSerial(out serialAddress);
            ethernet = FirmwareStandIns.StartEthernet(out ethernetAddress);
            // The trailing slash lets paths be built by plain concatenation, here and through
            // InstallDirectory.
            folder = Path.Combine(Path.GetTempPath(), "firmware-" + Guid.NewGuid().ToString("N")) + "/";
        }

        [TearDown]
        public void StopInstruments()
        {
            serial.Dispose();
            ethernet.Dispose();
            // Setup does not create the folder; only written files do, hence the check.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Test]
        public void ScanListsEachInstrumentWithItsFirmwareVersion()
        {
            // The scan finds this file under Firmware/ by the default file name the config gives
            // LC-SERIAL; the 77 passed here is what the file-checksum column shows.
            FirmwareStandIns.WriteFirmware(folder + "Firmware/serial.bin", "LC-SERIAL", "2.10", 0x2100, 0, 77, 100);
            AutoLoader.InstallDirectory = folder;
            AutoLoader.AutoLoaderConfig = new XmlDocument();
            AutoLoader.AutoLoaderConfig.LoadXml(
                "<AutoLoader><Instruments><LC-SERIAL><DefaultFileName>serial.bin</DefaultFileName></LC-SERIAL>" +
                "<LC-ETHERNET><DefaultFileName>ethernet.wfm</DefaultFileName></LC-ETHERNET></Instruments><InstrumentList>" +
                "<Instrument><Address>" + serialAddress + "</Address><Name>Serial</Name><SerialNumber/><ShortName/></Instrument>" +
                "<Instrument><Address>" + ethernetAddress + "</Address><Name>Ethernet</Name><SerialNumber/><ShortName>LC-ETHERNET</ShortName></Instrument>" +
                "</InstrumentList></AutoLoader>");

            InstrumentList list = AutoLoader.Scan();
            ListView lv = new ListView();
            // Fills one item per instrument, keyed by its address, which the lookups below rely
            // on.
            list.UpdateGuiScannedList(ref lv);

            Assert.IsInstanceOf<AllianceLoader>(AutoLoader.FirmwareLoaders[serialAddress]);
            Assert.IsInstanceOf<ElleRel>(AutoLoader.FirmwareLoaders[ethernetAddress]);
            // name, status, serial, address, instrument version, file version, instrument checksum, file checksum
            ListViewItem s = lv.Items[serialAddress], e = lv.Items[ethernetAddress];
            // Instrument 2.00 against file 2.10 marks the serial instrument Update Required, and
            // it alone is to be updated; no ethernet.wfm was written, so the other's file columns
            // read Unknown.
            Assert.AreEqual(new[] { "Serial", "Update Required", "S0001", serialAddress, "2.00", "2.10", "305419896", "77" }, Texts(s));
            Assert.AreEqual(new[] { "Ethernet", "Unknown", "E0001", ethernetAddress, "1.00", "Unknown", "1A2B3C4D", "Unknown" }, Texts(e));
            Assert.AreEqual(new[] { serialAddress }, Array.ConvertAll(list.InstrumentsToUpdate, i => i.ipaddress));
        }

        /// <summary>
        /// The first subitem holds the item's own text, so the array lines up with the eight
        /// columns listed above.
        /// </summary>
        private static string[] Texts(ListViewItem item)
        {
            List<string> texts = new List<string>();
            foreach (ListViewItem.ListViewSubItem sub in item.SubItems) texts.Add(sub.Text);
            return texts.ToArray();
        }

        [Test]
        public void SerialLoaderLoadsAFileWithProgressAndState()
        {
            string file = FirmwareStandIns.WriteFirmware(folder + "serial.bin", "LC-SERIAL", "2.10", 0x2100, 0, 0xBADF00D, 3500);
            AllianceLoader loader = new AllianceLoader();
            loader.IPAddress = serialAddress;
            loader.FilePath = file;
            // Read from the file as soon as FilePath is set, before any preparation.
            Assert.AreEqual("2.10", loader.FileVersion);
            List<int> percents = new List<int>();
            List<LoadingState> states = new List<LoadingState>();
            // The handlers read the loader's properties when each event fires, so the lists keep
            // both order and values.
            loader.PercentChanged += delegate { percents.Add(loader.PercentComplete); };
            loader.StateChanged += delegate { states.Add(loader.State); };

            Assert.IsTrue(loader.PrepareLoad());
            // Start returns only after the load ends, since the states and the image are checked
            // right after it with no wait.
            loader.Start();

            Assert.AreEqual(new[] { LoadingState.Loading, LoadingState.Waiting, LoadingState.Completed }, states.ToArray());
            // Checked exactly, so any change to this file's size or to the loader's progress steps
            // changes the expected list.
            Assert.AreEqual(new[] { 28, 57, 85, 100 }, percents.ToArray());
            Assert.AreEqual(FirmwareStandIns.Image(file), serial.Image);
            // A new loader holds nothing from the load, so version and checksum come from the
            // instrument; its checksum must equal the file's.
            AllianceLoader readBack = new AllianceLoader();
            readBack.IPAddress = serialAddress;
            Assert.AreEqual("2.10", readBack.InstrumentVersion);
            Assert.AreEqual(readBack.InstrumentChecksum, loader.FileChecksum);
        }

        [Test]
        public void EthernetLoaderLoadsAFileWithProgressAndState()
        {
            string file = FirmwareStandIns.WriteFirmware(folder + "ethernet.wfm", "LC-ETHERNET", "1.10", 0x0203, 5, 0xC0FFEE, 5000);
            ethernet.RecordWriteTime = 700;
            ElleRel loader = new ElleRel();
            loader.IPAddress = ethernetAddress;
            Assert.IsTrue(loader.Online);
            loader.FilePath = file;
            List<int> percents = new List<int>();
            List<LoadingState> states = new List<LoadingState>();
            loader.PercentChanged += delegate { percents.Add(loader.PercentComplete); };
            loader.StateChanged += delegate { states.Add(loader.State); };

            Assert.IsTrue(loader.PrepareLoad());
            loader.Start();

            Assert.AreEqual(new[] { LoadingState.Prepared, LoadingState.Programming, LoadingState.Completed }, states.ToArray());
            Assert.IsNotEmpty(percents);
            // The number of steps is not fixed here, so the test only checks that progress came
            // and stayed within 1 to 100.
            Assert.That(percents, Is.All.InRange(1, 100));
            Assert.AreEqual(FirmwareStandIns.Image(file), ethernet.Image);
            ElleRel readBack = new ElleRel();
            readBack.IPAddress = ethernetAddress;
            Assert.AreEqual("1.10", readBack.InstrumentVersion);
            // The checksum comes back as eight hex digits, zero-padded.
            Assert.AreEqual("00C0FFEE", readBack.InstrumentChecksum);
        }

        [Test]
        public void EthernetLoaderSetsTheSerialNumber()
        {
            ElleRel loader = new ElleRel();
            loader.IPAddress = ethernetAddress;
            // Setting the serial number writes to the instrument at once, with no PrepareLoad or
            // Start.
            loader.SerialNumber = "E4242";

            Assert.AreEqual("E4242", ethernet.SerialNumber);
            ElleRel readBack = new ElleRel();
            readBack.IPAddress = ethernetAddress;
            Assert.AreEqual("E4242", readBack.SerialNumber);
        }

        [Test]
        public void AMissingFileFailsThePreparation()
        {
            AllianceLoader serialLoader = new AllianceLoader();
            serialLoader.IPAddress = serialAddress;
            serialLoader.FilePath = folder + "missing.bin";
            ElleRel ethernetLoader = new ElleRel();
            ethernetLoader.IPAddress = ethernetAddress;
            Assert.IsTrue(ethernetLoader.Online);
            ethernetLoader.FilePath = folder + "missing.wfm";

            Assert.IsFalse(serialLoader.PrepareLoad());
            Assert.AreEqual(LoadingState.Failed, serialLoader.State);
            Assert.AreEqual(LoaderErrorType.BadBanner, serialLoader.ErrorType);
            Assert.IsFalse(ethernetLoader.PrepareLoad());
            Assert.AreEqual(LoaderErrorType.IncorrectProduct, ethernetLoader.ErrorType);
            Assert.AreEqual("", ethernetLoader.FileVersion);
            // Neither failed preparation changed the firmware the instruments started with.
            Assert.AreEqual("2.00", serial.Version);
            Assert.AreEqual("1.00", ethernet.Version);
        }
    }
}
