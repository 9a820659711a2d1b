using System;

namespace Talrelor
{
    /// <summary>
    /// An ICMP echo request (type 8, code 0) carrying dataSize bytes of data, with its checksum,
    /// as the loaders' Ping sends it on a raw socket.
    /// </summary>
    public class IcmpPacket
    {
        private const byte ICMP_ECHO = 8;
        private static ushort nextSequence = 0;

        private byte type = ICMP_ECHO;
        private byte subCode = 0;
        private ushort identifier;
        private ushort sequenceNumber;
        private byte[] data;

        public IcmpPacket(int dataSize)
        {
            identifier = (ushort)System.Diagnostics.Process.GetCurrentProcess().Id;
            sequenceNumber = nextSequence++;
            data = new byte[dataSize];
            for (int i = 0; i < dataSize; i++)
                data[i] = (byte)('a' + i % 26);
        }

        /// <summary>
        /// Header (type, code, checksum, identifier, sequence number; the two last in network
        /// byte order) followed by the data.
        /// </summary>
        public byte[] ToByteArray()
        {
            byte[] packet = new byte[8 + data.Length];
            packet[0] = type;
            packet[1] = subCode;
            packet[4] = (byte)(identifier >> 8);
            packet[5] = (byte)identifier;
            packet[6] = (byte)(sequenceNumber >> 8);
            packet[7] = (byte)sequenceNumber;
            data.CopyTo(packet, 8);

            // The one's complement of the one's complement sum of all 16-bit words.
            uint sum = 0;
            for (int i = 0; i < packet.Length; i += 2)
            {
                sum += (uint)(packet[i] << 8);
                if (i + 1 < packet.Length) sum += packet[i + 1];
            }
            while ((sum >> 16) != 0)
                sum = (sum & 0xFFFF) + (sum >> 16);
            ushort checksum = (ushort)~sum;
            packet[2] = (byte)(checksum >> 8);
            packet[3] = (byte)checksum;
            return packet;
        }
    }
}
