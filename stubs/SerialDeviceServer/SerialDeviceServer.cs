// Stand-in for a serial device server and the instrument on its serial line (the device side of 003's
// AllianceLoader). Raw TCP (port 2101) carries the instrument's protocol: the text request STX "ID" ETX NUL,
// answered "ID,<type>,<serial>,<version>,<checksum>" NUL, and binary CPU2000 frames (command u16, total
// length u16, data, 16-bit byte sum) escaped with ESC runs (ESC n = n NULs, ESC 0xFF = ESC) and closed by a
// NUL. Replies carry command u16, length u16 (length word, data and sum), data, sum. HTTP POST /UE/rci takes
// the device server's serial settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace SerialDeviceServer
{
    public class SerialDeviceServer : IDisposable
    {
        public const int RawPort = 2101;
        private const byte NUL = 0x00, STX = 0x02, ESC = 0x1B;

        // The running firmware, as the instrument reports it.
        public string InstrumentType = "LC-SERIAL";
        public string SerialNumber = "S0001";
        public string Version = "2.00";
        public uint ImageCheck = 305419896;
        /// <summary>Product ID in bytes 1 and 2 (the loader's view of productID).</summary>
        public uint ProductId = 0x002100;

        public bool InBootLoader { get; private set; }
        /// <summary>The image of the last completed load (the records after the header).</summary>
        public byte[] Image { get; private set; }
        public int BaudRate { get; private set; } = 9600;
        public bool Log;

        private readonly TcpListener tcp;
        private readonly HttpListener http;
        private readonly object sync = new object();
        private MemoryStream records;
        private byte[] bootHeader;

        /// <param name="httpPort">0: no /UE/rci.</param>
        public SerialDeviceServer(string address, int httpPort)
        {
            tcp = new TcpListener(IPAddress.Parse(address), RawPort);
            tcp.Start();
            Background(AcceptLoop);
            if (httpPort > 0)
            {
                http = new HttpListener();
                http.Prefixes.Add(string.Format("http://{0}:{1}/UE/", address, httpPort));
                http.Start();
                Background(HttpLoop);
            }
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 80;
            new SerialDeviceServer(address, httpPort) { Log = true };
            Console.WriteLine("Serial device server stand-in at {0}:{1}{2}", address, RawPort,
                httpPort > 0 ? ", http://" + address + ":" + httpPort + "/UE/rci" : "");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            tcp.Stop();
            if (http != null) http.Close();
        }

        private static void Background(ThreadStart start)
        {
            Thread t = new Thread(start);
            t.IsBackground = true;
            t.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = tcp.AcceptTcpClient(); }
                catch { return; }
                Background(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    List<byte> frame = new List<byte>();
                    byte[] buffer = new byte[4096];
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            if (buffer[i] != NUL) { frame.Add(buffer[i]); continue; }
                            byte[] reply;
                            lock (sync) reply = Answer(frame.ToArray());
                            frame.Clear();
                            if (reply != null) stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private byte[] Answer(byte[] frame)
        {
            if (frame.Length > 0 && frame[0] == STX)
            {
                if (Encoding.ASCII.GetString(frame).IndexOf("ID") != 1) return null;
                string id = string.Join(",", "ID", InstrumentType, SerialNumber, Version, ImageCheck.ToString());
                return Encoding.ASCII.GetBytes(id + "\0");
            }

            byte[] packet = Decode(frame);
            if (packet.Length < 6 || BitConverter.ToUInt16(packet, 2) != packet.Length) return null;
            ushort sum = 0;
            for (int i = 0; i < packet.Length - 2; i++) sum += packet[i];
            int command = BitConverter.ToUInt16(packet, 0);
            if (sum != BitConverter.ToUInt16(packet, packet.Length - 2))
                return Reply(command, BitConverter.GetBytes((ushort)1000));     // stream error
            byte[] data = new byte[packet.Length - 6];
            Array.Copy(packet, 4, data, 0, data.Length);
            if (Log) Console.WriteLine("command {0}, {1} data bytes", command, data.Length);

            switch (command)
            {
                case 6:         // flash header of what runs now
                    return Reply(command, InBootLoader ? Header("Boot Loader", "1.0", 0, false) : Header(InstrumentType, Version, ImageCheck, true));
                case 254:       // restart into the boot loader; no answer
                    InBootLoader = true;
                    bootHeader = null;
                    return null;
                case 13:        // header of the image to come
                    if (!InBootLoader) return Reply(command, BitConverter.GetBytes((ushort)1011));
                    bootHeader = data;
                    records = new MemoryStream();
                    return Reply(command, BitConverter.GetBytes((ushort)0));
                case 33:        // one record
                    if (bootHeader == null) return Reply(command, BitConverter.GetBytes((ushort)1015));
                    records.Write(data, 0, data.Length);
                    return Reply(command, BitConverter.GetBytes((ushort)0));
                // This stub only keeps the received records in memory as Image and takes the
                // version, image check and product ID from the saved header; a real instrument's
                // boot loader writes the new image into its flash, which nothing here does.
                case 36:        // load complete: run the new image
                    if (bootHeader == null) return Reply(command, BitConverter.GetBytes((ushort)1015));
                    Install(bootHeader);
                    Image = records.ToArray();
                    InBootLoader = false;
                    return Reply(command, BitConverter.GetBytes((ushort)0));
            }
            return Reply(command, BitConverter.GetBytes((ushort)1011));         // unknown command
        }

        /// <summary>The fixed 284-byte header: checks, three 84-byte strings, product ID, 4 addresses, application flag.</summary>
        private byte[] Header(string name, string version, uint imageCheck, bool application)
        {
            byte[] h = new byte[284];
            BitConverter.GetBytes(imageCheck).CopyTo(h, 0);
            Encoding.ASCII.GetBytes(name).CopyTo(h, 8);
            Encoding.ASCII.GetBytes(version).CopyTo(h, 92);
            Encoding.ASCII.GetBytes(SerialNumber).CopyTo(h, 176);
            BitConverter.GetBytes(ProductId).CopyTo(h, 260);
            h[280] = (byte)(application ? 1 : 0);
            return h;
        }

        /// <summary>The header the loader sends in the compact layout (strings as u16 length and bytes).</summary>
        private void Install(byte[] header)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(header));
            ImageCheck = r.ReadUInt32();
            r.ReadUInt32();
            string[] s = new string[3];
            for (int i = 0; i < 3; i++)
                s[i] = Encoding.GetEncoding(28591).GetString(r.ReadBytes(r.ReadUInt16())).TrimEnd('\0');
            Version = s[1];     // type and serial number stay the instrument's own
            ProductId = r.ReadUInt32();
        }

        private static byte[] Reply(int command, byte[] data)
        {
            byte[] packet = new byte[data.Length + 6];
            BitConverter.GetBytes((ushort)command).CopyTo(packet, 0);
            BitConverter.GetBytes((ushort)(data.Length + 4)).CopyTo(packet, 2);
            data.CopyTo(packet, 4);
            ushort sum = 0;
            for (int i = 0; i < packet.Length - 2; i++) sum += packet[i];
            BitConverter.GetBytes(sum).CopyTo(packet, packet.Length - 2);
            return Encode(packet);
        }

        private static byte[] Encode(byte[] packet)
        {
            List<byte> o = new List<byte>();
            for (int i = 0; i < packet.Length;)
            {
                if (packet[i] == NUL)
                {
                    int run = 0;
                    while (i < packet.Length && packet[i] == NUL && run < 254) { run++; i++; }
                    o.Add(ESC); o.Add((byte)run);
                }
                else if (packet[i] == ESC) { o.Add(ESC); o.Add(0xFF); i++; }
                else o.Add(packet[i++]);
            }
            o.Add(NUL);
            return o.ToArray();
        }

        private static byte[] Decode(byte[] frame)
        {
            List<byte> o = new List<byte>();
            for (int i = 0; i < frame.Length; i++)
            {
                if (frame[i] != ESC) { o.Add(frame[i]); continue; }
                if (++i >= frame.Length) break;
                if (frame[i] == 0xFF) o.Add(ESC);
                else for (int k = 0; k < frame[i]; k++) o.Add(NUL);
            }
            return o.ToArray();
        }

        /// <summary>
        /// This stub reads only the serial baud setting, and any other path under /UE/ gets the
        /// error reply. A real device server's RCI interface takes many more settings. Here a new
        /// rate changes nothing on the raw port, unlike a real device server, where the rate
        /// governs its serial line.
        /// </summary>
        private void HttpLoop()
        {
            while (http.IsListening)
            {
                HttpListenerContext context;
                try { context = http.GetContext(); }
                catch { return; }
                try
                {
                    string reply = "<rci_reply version=\"1.1\"><set_setting><serial/></set_setting></rci_reply>";
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlNode baud = request.SelectSingleNode("/rci_request/set_setting/serial/baud");
                    int value;
                    if (context.Request.Url.AbsolutePath != "/UE/rci" || baud == null || !int.TryParse(baud.InnerText, out value)
                        || Array.IndexOf(new[] { 9600, 19200, 38400, 57600, 115200 }, value) < 0)
                        reply = "<rci_reply version=\"1.1\"><set_setting><serial><error id=\"1\"><desc>bad setting</desc></error></serial></set_setting></rci_reply>";
                    else
                        BaudRate = value;
                    byte[] bytes = Encoding.ASCII.GetBytes(reply);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) { context.Response.StatusCode = 400; if (Log) Console.WriteLine(e.Message); }
                finally { context.Response.Close(); }
            }
        }
    }
}
