using System;

namespace Talrelor
{
    /// <summary>
    /// CPU2000Command manages the data packet for a common
    /// command to the CPU2000.
    /// </summary>
    public class CPU2000Command:IInstrumentCommand
    {
        private const long ADDITIONAL_SIZE = 6;	// key_handle, packet length, calculated checksum
        private byte[] _DataBytes = new byte[0];
        private int _Command;
        private bool _ExpectResponse = true;
        private long _Length = ADDITIONAL_SIZE;
        private bool _IgnoreResponse = false;

        /// <summary>
        /// CommandBytes
        /// </summary>
        public byte[] CommandBytes
        {
            get
            {
                int index = 0;
                byte[] data = new byte[Length];

                // The layout is command (16-bit), total length (16-bit), data, then checksum
                // (16-bit), in the machine's byte order.
                BitConverter.GetBytes((UInt16)_Command).CopyTo(data, index);
                index = index + 2;

                // The length includes the 6 framing bytes and is cut to 16 bits, so the data must
                // stay within 65529 bytes.
                BitConverter.GetBytes((UInt16)Length).CopyTo(data, index);
                index = index + 2;

                if (_DataBytes.Length > 0)
                {
                    _DataBytes.CopyTo(data, index);
                    index = index + _DataBytes.Length;
                }

                UInt16 CheckSum = 0;
                // The checksum is the wrapping 16-bit sum of every byte before it. For command 6
                // with no data, 06 00 06 00 sums to 12.
                for (int i = 0; i < data.Length - 2; i++)
                {
                    CheckSum = (UInt16)(CheckSum + Convert.ToUInt16(data[i]));
                }
                BitConverter.GetBytes(CheckSum).CopyTo(data, index);

                return data;
            }
        }

        /// <summary>
        /// DataBytes property
        /// </summary>
        public byte[] DataBytes
        {
            get { return this._DataBytes; }
            // A null value makes Length and CommandBytes throw; use an empty array when there is
            // no data.
            set { _DataBytes = value; }
        }

        /// <summary>
        /// Command property
        /// </summary>
        public int Command
        {
            get { return _Command; }
            set { _Command = value; }
        }

        /// <summary>
        /// ExpectsResponse property
        /// </summary>
        public bool ExpectResponse
        {
            get { return _ExpectResponse; }
            set { _ExpectResponse = value; }
        }

        /// <summary>
        /// IgnoreResponse property
        /// </summary>
        public bool IgnoreResponse
        {
            get { return _IgnoreResponse; }
            set { _IgnoreResponse = value; }
        }

        /// <summary>
        ///  The packet length is defined to allow for the variable length of the data (DATA) link, 
        ///  thus avoid unsigned byte overflow.
        /// </summary>
        public long Length
        {
            get { return _DataBytes.Length + ADDITIONAL_SIZE; }
        }
    }
}
