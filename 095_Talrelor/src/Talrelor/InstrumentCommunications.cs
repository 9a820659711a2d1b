using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Threading;
using System.Text;

namespace Talrelor
{
    /// <summary>
    /// Helper class to provide simple methods for getting the flash header and sending bytes to the instrument
    /// </summary>
    public class InstrumentCommunications
    {
        public bool VisualIdentify(string ipaddress, int timeout)
        {
            try
            {
                CPU2000Command cmd = new CPU2000Command();
                // The timeout is sent as four bytes in the machine's byte order. The reply is
                // requested, but its contents are not used by the caller.
                cmd.Command = 0x28;     // visual identify
                cmd.ExpectResponse = true;
                cmd.IgnoreResponse = true;
                cmd.DataBytes = BitConverter.GetBytes(timeout);
                
                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return false;
                }

                return true;
            }
            catch(Exception e)
            {
                // any exceptions means we couldn't identify the instrument
                return false;
            }
        }


        public FlashHeader GetFlashHeader(string ipaddress)
        {
            // Get flash header command
            try
            {
                CPU2000Command cmd = new CPU2000Command();
                cmd.Command = 0x6;      // get header
                cmd.ExpectResponse = true;
                cmd.IgnoreResponse = false;

                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return null;
                }

                FlashHeader header = new FlashHeader();
                // Load throws on a reply whose size fits neither layout, and that turns into a
                // null return.
                header.Load(response);
                return header;
            }
            catch (Exception e)
            {
                // any exceptions means we couldn't acquire the flashheader
                return null;
            }
        }

        public bool StartBootloader(string ipaddress)
        {
            // not really stop+reset, but whatever
            try
            {
                CPU2000Command cmd = new CPU2000Command();
                // No reply is read. The instrument is expected to restart into the bootloader.
                cmd.Command = 0xFE;     // stop + reset
                cmd.ExpectResponse = false;
                cmd.IgnoreResponse = false;

                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // any exceptions means we couldn't properly start the bootloader
                return false;
            }
        }

        public bool EraseBootHeader(string ipaddress, FlashHeader header)
        {
            try
            {
                CPU2000Command cmd = new CPU2000Command();

                cmd.Command = 0xD;      // INST_COMMAND_ERC_BOOT_COPY; message the bootloader
                cmd.ExpectResponse = true;
                cmd.IgnoreResponse = false;
                // The unpadded form carries explicit string lengths, and the bootloader pads them
                // itself.
                cmd.DataBytes = header.GetBytes(false); // don't need to pad the strings?  Bootloader adds this automatically, and it crashes if we specify this

                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // any exceptions means we couldn't properly erase the boot header
                return false;
            }
        }

        public bool SendBootRecord(string ipaddress, byte[] data)
        {
            // Send record request
            try
            {
                CPU2000Command cmd = new CPU2000Command();

                // Records carry no reply and skip the one-second pause in SendCommand, so large
                // images are not slowed down.
                cmd.Command = 0x21;      // INST_COMMAND_ERC_SEND_FLASH_RECORD
                cmd.ExpectResponse = false;
                cmd.IgnoreResponse = false;
                cmd.DataBytes = data;

                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // any exceptions means we couldn't send the record
                return false;
            }
        }

        public bool SendBootFinish(string ipaddress)
        {
            try
            {
                CPU2000Command cmd = new CPU2000Command();

                cmd.Command = 0x24;      // INST_COMMAND_ERC_LOAD_COMPLETE
                cmd.ExpectResponse = false;
                cmd.IgnoreResponse = false;

                byte[] response;
                if (!SendCommand(ipaddress, cmd, out response))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // any exceptions means we couldn't finish the load
                return false;
            }
        }


        // Because this is a mutex sorounding the .NET wrapped calls, we should be able to do the instrument commands without using DO_COMMAND directly.
        private bool SendCommand(string ipaddress, IInstrumentCommand command, out byte[] outBytes)
        {
            // A named global mutex per IP address serialises commands to one instrument across
            // processes. The ten-second wait gives up and returns false, not an exception.
            Mutex m = new Mutex(false, String.Format("Global\\WATERSETHERNETMUTEX({0})", ipaddress));
            if (m.WaitOne(10000, false))         // 10 second wait on a mutex before we just quit
            {
                try
                {
                    // Ultimately this section becomes "DO_COMMAND", where we need to ensure we have do_commands by threading 
                    // the system out properly
                    // NOTE: bootloader messages has no need to simulate do_command - only the header can be queried from the 
                    // application and that is fine

                    ServicePointManager.Expect100Continue = false;  // want to improve timing
                    // These are process-wide ServicePointManager settings, so they also affect
                    // other HTTP traffic in this process.
                    ServicePointManager.UseNagleAlgorithm = true;
                    ServicePointManager.DefaultConnectionLimit = 5;

                    if (!SendPut(ipaddress, command))
                    {
                        outBytes = null;
                        return false;
                    }

                    if (command.Command != 0x21)    // flash records are sent without the pause
                    {
                        // Every command except flash records waits one second after the PUT before
                        // the reply is fetched.
                        Thread.Sleep(1000);     // Why this helps probably relates to speed of the http server in processing these messages
                    }


                    // Get response
                    if (command.ExpectResponse)
                    {
                        HttpWebRequest getRequest = (HttpWebRequest)WebRequest.Create(@"http://" + ipaddress + @"/Respond");
                        getRequest.Method = "GET";
                        getRequest.Referer = "http://" + ipaddress + "/";
                        getRequest.UserAgent = "DoCommand_Sample";
                        getRequest.KeepAlive = true;
                        getRequest.Accept = "*/*";
                        getRequest.Timeout = 2000;          // two second timeout here, should be fast

                        WebProxy proxy = WebProxy.GetDefaultProxy();
                        ArrayList alist = proxy.BypassArrayList;
                        alist.Add(@"http://" + ipaddress);
                        string[] slist = new string[alist.Count];
                        for (int i = 0; i < alist.Count; i++)
                        {
                            slist[i] = (string)alist[i];
                        }
                        proxy.BypassList = slist;
                        getRequest.Proxy = proxy;

                        using (HttpWebResponse getResponce = getRequest.GetResponse() as HttpWebResponse)
                        {
                            Stream responseStream = getResponce.GetResponseStream();

                            // Reads repeat until the buffer is full or the reply ends.
                            byte[] rsp = new byte[284];     // the response gets bigger and is variable with new firmware
                            int bytesRead = 0;
                            int chunk;
                            while (bytesRead < rsp.Length && (chunk = responseStream.Read(rsp, bytesRead, rsp.Length - bytesRead)) > 0)
                            {
                                bytesRead += chunk;
                            }
                            // Only get the header bytes - the first 2 bytes are the CPU2000 command, followed by two bytes representing length
                            outBytes = new byte[bytesRead-6];
                            for (int i = 0; i < outBytes.Length; i++)
                            {
                                // A read of fewer than 6 bytes makes the array size negative and
                                // throws. That is caught, and false is returned.
                                outBytes[i] = rsp[i + 4];
                            }
                        }

                        return true;
                    }
                    else
                    {
                        outBytes = null;
                        return true;
                    }
                }
                catch (Exception e)
                {
                    outBytes = null;
                    return false;
                }
                finally
                {
                    // The mutex is released only on the path where WaitOne succeeded.
                    m.ReleaseMutex();
                }
            }

            outBytes = null;
            return false;
        }

        private bool SendPut(string ipaddress, IInstrumentCommand command)
        {
            try
            {
                Uri uploadUri = new Uri(@"http://" + ipaddress + @"/Upload");

                ServicePointManager.FindServicePoint(uploadUri);

                // Setup the request
                HttpWebRequest putRequest = (HttpWebRequest)WebRequest.Create(uploadUri);

                //make the call to upload
                putRequest.UnsafeAuthenticatedConnectionSharing = true;
                putRequest.Method = "PUT";

                putRequest.Referer = "http://" + ipaddress + "/";
                putRequest.ContentType = "application/x-DoCommand";
                putRequest.UserAgent = "DoCommand_Sample";

                putRequest.KeepAlive = false;
                putRequest.Accept = "*/*";

                // The command number is given as the attachment filename, in decimal.
                putRequest.Headers.Add("Content-Disposition", string.Format("attachment; filename=\"{0}\"", command.Command));

                // ContentLength must equal the CommandBytes length. With write buffering off, any
                // mismatch fails the request.
                putRequest.ContentLength = command.Length;
                putRequest.Timeout = 10000;		// this actually means timeout for reading/writing a stream

                putRequest.AllowWriteStreamBuffering = false;
                putRequest.Headers.Set("cache-control", "no-cache");
                putRequest.Headers.Set("pragma", "no-cache");

                WebProxy proxy = WebProxy.GetDefaultProxy();
                ArrayList alist = proxy.BypassArrayList;
                alist.Add(@"http://" + ipaddress);
                string[] slist = new string[alist.Count];
                for (int i = 0; i < alist.Count; i++)
                {
                    slist[i] = (string)alist[i];
                }
                proxy.BypassList = slist;
                putRequest.Proxy = proxy;

                using (Stream file = putRequest.GetRequestStream())
                {
                    file.Write(command.CommandBytes, 0, command.CommandBytes.Length);
                }

                using (HttpWebResponse response = putRequest.GetResponse() as HttpWebResponse)
                {
                    // The response body is read to the end and thrown away, so that the connection
                    // completes.
                    if (response.ContentLength > 0)
                    {
                        using (Stream respStream = response.GetResponseStream())
                        {
                            int read = 0;
                            byte[] buffer = new byte[512];
                            read = respStream.Read(buffer, 0, buffer.Length);
                            while (read > 0)
                            {
                                read = respStream.Read(buffer, 0, buffer.Length);
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public interface IInstrumentCommand
        {
            byte[] CommandBytes { get; }
            byte[] DataBytes { get; set; }
            int Command { get; set; }
            bool ExpectResponse { get; set; }
            bool IgnoreResponse { get; set; }
            long Length { get; }             // length of this object in bytes, including extra bytes from implementations
        }

        public class CPU2000Command : IInstrumentCommand
        {
            /// <summary>
            /// Header is command plus length, 4 bytes; the trailer is a 2-byte checksum. With 4
            /// data bytes the total is 10.
            /// </summary>
            private const long ADDITIONAL_SIZE = 6;  // cpu2000 command/request requires two ushorts in the byte array (2 ushorts at front, 1 at end)
            private byte[] _DataBytes = new byte[0];
            public byte[] CommandBytes
            {
                // Converts this object to an array of serialized bytes ready to be shipped through HTTP
                get
                {
                    int index = 0;
                    byte[] commandBytes = new byte[Length];

                    // convert the ushorts to bytes
                    BitConverter.GetBytes((ushort)_Command).CopyTo(commandBytes, index); index += 2;
                    // The length field counts the whole packet, including header and checksum.
                    BitConverter.GetBytes((ushort)Length).CopyTo(commandBytes, index); index += 2;
                    if (_DataBytes.Length > 0)
                    {
                        _DataBytes.CopyTo(commandBytes, index); index += _DataBytes.Length;
                    }

                    // The checksum is a plain byte sum that wraps modulo 65536, taken over every
                    // byte except its own two slots.
                    ushort CRC = 0;     // 16-bit check to make sure we transported the CPU2000Command properly to the end point
                    for (int i = 0; i < commandBytes.Length - 2; i++)
                    {
                        CRC += Convert.ToUInt16(commandBytes[i]);
                    }
                    BitConverter.GetBytes(CRC).CopyTo(commandBytes, index);

                    return commandBytes;
                }
            }
            public byte[] DataBytes
            {
                get { return _DataBytes; }
                set { _DataBytes = value; }
            }

            private int _Command;
            public int Command
            {
                get { return _Command; }
                set { _Command = value; }
            }

            private bool _ExpectResponse = true;
            public bool ExpectResponse
            {
                get { return _ExpectResponse; }
                set { _ExpectResponse = value; }
            }

            private bool _IgnoreResponse = false;
            public bool IgnoreResponse
            {
                get { return _IgnoreResponse; }
                set { _IgnoreResponse = value; }
            }

            /// <summary>
            /// This field is not used; Length is always computed from the current DataBytes.
            /// </summary>
            private long _Length = ADDITIONAL_SIZE;
            public long Length
            {
                // the length of this object in bytes
                get { return _DataBytes.Length + ADDITIONAL_SIZE;}
            }
        }


    }
}
