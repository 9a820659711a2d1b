using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Tests.Firmware
{
    /// <summary>Starts the instrument stand-ins on this machine's loopback addresses and writes firmware files.</summary>
    static class FirmwareStandIns
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// The serial device server's raw port is the fixed 2101, so it gets a loopback address of its own
        /// (127.0.0.x) where that port is free.
        /// </summary>
        public static global::SerialDeviceServer.SerialDeviceServer StartSerial(out string address)
        {
            for (int tries = 0; ; tries++)
            {
                address = "127.0.0." + random.Next(2, 250);
                try { return new global::SerialDeviceServer.SerialDeviceServer(address, 0); }
                catch (SocketException) { if (tries > 20) throw; }
            }
        }

        /// <summary>The Ethernet instrument on 127.0.0.1 at a free port; its address is "127.0.0.1:port".</summary>
        public static global::EthernetInstrument.EthernetInstrument StartEthernet(out string address)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "127.0.0.1:" + port;
            return new global::EthernetInstrument.EthernetInstrument("127.0.0.1", port);
        }

        /// <summary>A firmware file: the fixed 284-byte flash header, then imageSize bytes of image.</summary>
        public static string WriteFirmware(string path, string name, string version, uint productID, uint prodIDExt, uint imageCheck, int imageSize)
        {
            byte[] file = new byte[284 + imageSize];
            BitConverter.GetBytes(imageCheck).CopyTo(file, 0);
            Encoding.ASCII.GetBytes(name).CopyTo(file, 8);
            Encoding.ASCII.GetBytes(version).CopyTo(file, 92);
            BitConverter.GetBytes(productID).CopyTo(file, 260);
            BitConverter.GetBytes(prodIDExt).CopyTo(file, 264);
            file[280] = 1;
            for (int i = 284; i < file.Length; i++) file[i] = (byte)(i * 7);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, file);
            return path;
        }

        public static byte[] Image(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            byte[] image = new byte[file.Length - 284];
            Array.Copy(file, 284, image, 0, image.Length);
            return image;
        }
    }
}
