// Stand-in for an instrument's Ethernet firmware interface (the device side of 095's FirmwareLoader.dll).
// It keeps its own firmware header, serial number and loaded image, and answers CPU2000 command frames
// (command u16, total length u16, data, 16-bit byte sum) sent with HTTP PUT /Upload; a command that answers
// leaves its reply frame for the next GET /Respond. It serves one HTTP request per connection.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EthernetInstrument
{
    public class EthernetInstrument : IDisposable
    {
        // Firmware of the running application, as its flash header tells it.
        public string ProductName = "LC-ETHERNET";
        public string Version = "1.00";
        public string SerialNumber = "E0001";
        public uint ImageCheck = 0x1A2B3C4D;
        public uint FileCheck = 0;
        /// <summary>CPU ID in the low byte.</summary>
        public uint ProductId = 0x0203;
        /// <summary>Product ID in the low byte.</summary>
        public uint ProductIdExt = 5;

        /// <summary>Milliseconds the instrument takes to write one record to its flash.</summary>
        public int RecordWriteTime = 0;

        public bool InBootLoader { get; private set; }
        public int IdentifySeconds { get; private set; }
        /// <summary>The image of the last completed load.</summary>
        public byte[] Image { get; private set; }

        private readonly TcpListener listener;
        private readonly object sync = new object();
        private byte[] pending;
        private byte[] bootHeader;
        private MemoryStream records = new MemoryStream();

        public EthernetInstrument(string address, int port)
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Main(string[] args)
        {
            string where = args.Length > 0 ? args[0] : "127.0.0.1:8101";
            string[] parts = where.Split(':');
            new EthernetInstrument(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 80) { Log = true };
            Console.WriteLine("Ethernet instrument stand-in at http://{0}/", where);
            Thread.Sleep(Timeout.Infinite);
        }

        public bool Log;

        public void Dispose()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                using (client)
                {
                    try { Handle(client.GetStream()); }
                    catch (Exception e) { if (Log) Console.WriteLine(e.Message); }
                }
            }
        }

        /// <summary>One HTTP request per connection: the request line, headers up to the blank line, Content-Length bytes of body.</summary>
        private void Handle(NetworkStream stream)
        {
            stream.ReadTimeout = 10000;
            StringBuilder head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int c = stream.ReadByte();
                if (c < 0) return;
                head.Append((char)c);
            }
            string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] request = lines[0].Split(' ');
            int length = 0;
            foreach (string line in lines)
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim());
            byte[] body = new byte[length];
            for (int got = 0, n; got < length; got += n)
                if ((n = stream.Read(body, got, length - got)) <= 0) return;

            string status = "200 OK";
            byte[] reply = new byte[0];
            string method = request[0], path = request.Length > 1 ? request[1] : "";
            lock (sync)
            {
                if (method == "PUT" && path == "/Upload")
                {
                    if (!Execute(body)) status = "400 Bad Request";
                }
                else if (method == "GET" && path == "/Respond" && pending != null)
                {
                    reply = pending;
                    pending = null;
                }
                else
                    status = "404 Not Found";
            }
            byte[] answer = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, reply.Length));
            stream.Write(answer, 0, answer.Length);
            stream.Write(reply, 0, reply.Length);
        }

        private bool Execute(byte[] frame)
        {
            if (frame.Length < 6 || BitConverter.ToUInt16(frame, 2) != frame.Length)
                return false;
            ushort sum = 0;
            for (int i = 0; i < frame.Length - 2; i++) sum += frame[i];
            if (sum != BitConverter.ToUInt16(frame, frame.Length - 2))
                return false;
            int command = BitConverter.ToUInt16(frame, 0);
            byte[] data = new byte[frame.Length - 6];
            Array.Copy(frame, 4, data, 0, data.Length);
            if (Log) Console.WriteLine("command 0x{0:X2}, {1} data bytes", command, data.Length);

            switch (command)
            {
                case 0x06:      // flash header of what runs now
                    Reply(command, InBootLoader ? Header("Boot Loader", "1.0", 0, false) : Header(ProductName, Version, ImageCheck, true));
                    return true;
                case 0xFE:      // stop and restart into the boot loader
                    InBootLoader = true;
                    bootHeader = null;
                    records = new MemoryStream();
                    return true;
                case 0x0D:      // the header of the image to come
                    if (!InBootLoader) return false;
                    bootHeader = data;
                    records = new MemoryStream();
                    Reply(command, BitConverter.GetBytes((ushort)0));
                    return true;
                case 0x21:      // one record of the image
                    if (!InBootLoader || bootHeader == null) return false;
                    records.Write(data, 0, data.Length);
                    Thread.Sleep(RecordWriteTime);
                    return true;
                case 0x24:      // load complete: run the new image
                    if (!InBootLoader || bootHeader == null) return false;
                    Install(bootHeader);
                    Image = records.ToArray();
                    InBootLoader = false;
                    return true;
                case 0x28:      // visual identify for some seconds
                    IdentifySeconds = data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
                    Reply(command, BitConverter.GetBytes((ushort)0));
                    return true;
                case 0x30:      // set serial number
                    SerialNumber = Encoding.ASCII.GetString(data);
                    Reply(command, BitConverter.GetBytes((ushort)0));
                    return true;
            }
            return false;
        }

        private void Reply(int command, byte[] data)
        {
            byte[] frame = new byte[data.Length + 6];
            BitConverter.GetBytes((ushort)command).CopyTo(frame, 0);
            BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 2);
            data.CopyTo(frame, 4);
            ushort sum = 0;
            for (int i = 0; i < frame.Length - 2; i++) sum += frame[i];
            BitConverter.GetBytes(sum).CopyTo(frame, frame.Length - 2);
            pending = frame;
        }

        /// <summary>The compact header: strings as a u16 length and that many bytes, one closing NUL counted.</summary>
        private byte[] Header(string name, string version, uint imageCheck, bool application)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(imageCheck);
            w.Write(FileCheck);
            foreach (string s in new[] { name, version, SerialNumber })
            {
                w.Write((ushort)(s.Length + 1));
                w.Write(Encoding.GetEncoding(28591).GetBytes(s + "\0"));
            }
            w.Write(ProductId);
            w.Write(ProductIdExt);
            w.Write(new byte[12]);  // load, end and entry address
            w.Write(application);
            return m.ToArray();
        }

        private void Install(byte[] header)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(header));
            ImageCheck = r.ReadUInt32();
            FileCheck = r.ReadUInt32();
            string[] s = new string[3];
            for (int i = 0; i < 3; i++)
                s[i] = Encoding.GetEncoding(28591).GetString(r.ReadBytes(r.ReadUInt16())).TrimEnd('\0');
            ProductName = s[0];
            Version = s[1];     // the serial number stays the instrument's own
            ProductId = r.ReadUInt32();
            ProductIdExt = r.ReadUInt32();
        }
    }
}
