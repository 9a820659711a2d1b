// Stand-in for the mass spectrometer's embedded PC: its status socket (TCP port 7600), which 073's MSStatusUpdater
// pings through MSSocket to learn whether the instrument's controller is connected. Frames as MSSocket writes and
// reads them: the 8 magic bytes 0E 02 0F 0A 06 06 06 0B, a 4-byte little-endian size, then for a named message a
// 4-byte name length, the ASCII name and the data (size = 4 + name + data). A "ping" is answered with a named
// message whose name is the embedded PC's version and whose data is the ping's token; a frame with another header
// or name closes the connection, as the client does on a reply it can't read.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EmbeddedPC
{
    public class EmbeddedPC : IDisposable
    {
        public const int Port = 7600;
        private static readonly byte[] Magic = { 0x0E, 0x02, 0x0F, 0x0A, 0x06, 0x06, 0x06, 0x0B };

        /// <summary>The version the embedded PC names in its ping replies.</summary>
        public string Version = "1.0";
        public bool Log;
        private readonly TcpListener tcp;
        private int pings;

        /// <summary>The pings answered so far.</summary>
        public int Pings { get { return pings; } }

        public EmbeddedPC(string address, int port)
        {
            tcp = new TcpListener(IPAddress.Parse(address), port);
            tcp.Start();
            Thread t = new Thread(AcceptLoop);
            t.IsBackground = true;
            t.Start();
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : Port;
            new EmbeddedPC(address, port) { Log = true };
            Console.WriteLine("Embedded PC stand-in at {0}:{1}", address, port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            tcp.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = tcp.AcceptTcpClient(); }
                catch { return; }
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string name, data;
                    while (ReadNamed(stream, out name, out data))
                    {
                        if (Log) Console.WriteLine("{0} {1}", name, data);
                        if (name != "ping")
                            break;
                        Interlocked.Increment(ref pings);
                        byte[] reply = Named(Version, data);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private static bool ReadNamed(Stream stream, out string name, out string data)
        {
            name = data = null;
            byte[] header = Read(stream, 16);
            if (header == null)
                return false;
            for (int i = 0; i < Magic.Length; i++)
                if (header[i] != Magic[i])
                    return false;
            uint size = BitConverter.ToUInt32(header, 8);
            uint nameLength = BitConverter.ToUInt32(header, 12);
            if (size > 65535 || nameLength > 255 || nameLength + 4 > size)
                return false;
            byte[] body = Read(stream, (int)(size - 4));
            if (body == null)
                return false;
            name = Encoding.ASCII.GetString(body, 0, (int)nameLength);
            data = Encoding.ASCII.GetString(body, (int)nameLength, body.Length - (int)nameLength);
            return true;
        }

        private static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = stream.Read(buffer, done, count - done)) <= 0)
                    return null;
            return buffer;
        }

        private static byte[] Named(string name, string data)
        {
            byte[] n = Encoding.ASCII.GetBytes(name), d = Encoding.ASCII.GetBytes(data);
            MemoryStream frame = new MemoryStream();
            frame.Write(Magic, 0, Magic.Length);
            frame.Write(BitConverter.GetBytes((uint)(4 + n.Length + d.Length)), 0, 4);
            frame.Write(BitConverter.GetBytes(n.Length), 0, 4);
            frame.Write(n, 0, n.Length);
            frame.Write(d, 0, d.Length);
            return frame.ToArray();
        }
    }
}
