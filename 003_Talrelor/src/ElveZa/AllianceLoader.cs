/*
 * Updates instrument firmware over a TCP connection and reports progress through events, an error
 * type and a text log. A caller sets IPAddress and FilePath, then calls PrepareLoad to compare
 * product IDs and Start to run the load. GetInstrumentInfo reads the instrument's identity with an
 * ASCII request, and GetFileInfo reads the same details from the header of the firmware file.
 * LoadFirmware drives the device into its loader, sends the file header, the data records and a
 * finish message, then waits for the device to come back. All of these methods share one TcpClient
 * and NetworkStream, which Initialize creates and ResetConnection replaces. Binary commands are
 * escaped by SerialEncode and SerialDecode, and an HTTP request can optionally change the serial
 * baud rate.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.Collections;
using Talrelor;

namespace ElveZa
{
    /// <summary>
    /// LPC logging and control
    /// </summary>
    public class AllianceLoader : ILoaderBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public AllianceLoader()
        {

        }
        #region Constants
        private const int SOCKET_ERROR = -1;
        /// <summary>
        /// STX and ETX frame the ASCII identification request that GetInstrumentInfo sends.
        /// </summary>
        private const int STX = 2;
        private const int ETX = 3;
        private const int ACK = 6;
        private const int NAK = 15;
        private const int NAK0 = 18;
        private const int SPACE = 20;
        private int DEFAULT_PORT = 2101;
        private int PING_TIMEOUT = 100;
        /// <summary>
        /// Command numbers for the loader's header, data record and finish messages, sent in that
        /// order by LoadFirmware and Load.
        /// </summary>
        private const int BOOT_HEADER = 13;
        private const int BOOT_RECORD = 33;
        private const int BOOT_FINISH = 36;
        /// <summary>
        /// Size in bytes of the header at the start of the firmware file. GetFileInfo parses these
        /// bytes, and LoadFirmware sends them as the BOOT_HEADER and BOOT_FINISH data before the
        /// data records that follow them.
        /// </summary>
        private const int FILE_LENGTH = 284;
        private string DEFAULT_BAUD_RATE = "9600";
        private string UPLOAD_BAUD_RATE = "38400";
        /// <summary>
        /// Starts false, so each baud-rate change through SetComPort is skipped unless this is set.
        /// </summary>
        private bool handleBaudRate = false;
        private const int OK_RESPONSE = 0;
        private const int TIME_OUT = 1000;
        /// <summary>
        /// Capacity of the buffer for one binary response in SendCommand; a reply must fit in it,
        /// terminator included.
        /// </summary>
        private const int INTERNAL_BUFFER_SIZE = 4096;
        /// <summary>
        /// SerialEncode and SerialDecode use ESC to mark escape sequences and NUL as the message
        /// terminator.
        /// </summary>
        private const byte NULL_CHARACTER		= 0x00;
        private const byte ESCAPE_CHARACTER		= 0x1B;		// ESC character
        /// <summary>
        /// Second byte of an ESC pair that stands for a literal ESC byte. It cannot be mistaken for
        /// a zero-run count, because a count is never more than 254.
        /// </summary>
        private const byte REAL_ESCAPE_CHARACTER_INDICATOR		= 0xFF;
        #endregion

        #region Data Members
        /// <summary>
        /// Zero means the ID has not been read yet, or that reading it failed; PrepareLoad queries
        /// again while the value is zero.
        /// </summary>
        private ushort _FileProductID;
        private ushort _InstrumentProductID;
        private string _IPAddress;
        private string _FilePath;
        private string _InstrumentType = "";
        private string _InstrumentVersion = "";
        private string _InstrumentChecksum = "";
        private string _SerialNumber = "";
        private string _FileVersion = "";
        private string _FileChecksum = "";
        /// <summary>
        /// Grows for the life of the object, one timestamped line per LogEvent call, and is exposed
        /// unchanged through LogData.
        /// </summary>
        private string _LogData = "";
        /// <summary>
        /// Holds the floored whole percentage stored by the _PercentComplete setter, not the raw
        /// fraction.
        /// </summary>
        private float _tPercentComplete;
        private LoadingState _tState;
        private LoaderErrorType _ErrorType;
        /// <summary>
        /// The single connection used by every command. Initialize, ResetConnection and
        /// LoadFirmware replace or null these two fields, and each SendCommand overload writes and
        /// reads through instrumentStream.
        /// </summary>
        private TcpClient client;
        private NetworkStream instrumentStream;
        /// <summary>
        /// Text collected by the string and byte-array SendCommand overloads; GetInstrumentInfo
        /// splits it into fields right after a successful send.
        /// </summary>
        private string ResponseData;

        public LoaderErrorType ErrorType
        {
            get { return this._ErrorType; }
        }
	    /// <summary>
	    /// Property: get the Instrument Version as a string
	    /// </summary>
        public string InstrumentVersion
	    {
		    get 
		    {
                // Queries the instrument only while the cached value is empty. If the query
                // returned nothing, each later read queries again.
                if (_InstrumentVersion == "") GetInstrumentInfo();
                return _InstrumentVersion;
            }
	    }
 
 	    /// <summary>
	    /// Property: get the firmware version as a string
	    /// </summary>
        public string FileVersion
	    {
		    get
            {
                // Re-reads the firmware file on every access, so a change to FilePath or to the
                // file shows up here.
                GetFileInfo();
                return _FileVersion;
            }
	    }

 	    /// <summary>
	    /// Property: get the Instrument fingerprint
	    /// </summary>
        public string InstrumentChecksum
        {
            get 
            {
                if (_InstrumentChecksum == "") GetInstrumentInfo();
                return _InstrumentChecksum;
            }
        }

 	    /// <summary>
	    /// Property: get the file fingerprint
        /// </summary>
        public string FileChecksum
	    {
		    get
            {
                GetFileInfo();
                return _FileChecksum;
            }
	    }

 	    /// <summary>
	    /// Property: get the instrument serial number
        /// </summary>
        public string SerialNumber
	    {
            get
            {
                if (_SerialNumber == "") GetInstrumentInfo();
                return _SerialNumber;
            }
            set
            {

            }
		    }


 	    /// <summary>
	    /// Property: get the instrument type
        /// </summary>
        public string InstrumentType
        {
            get
            {
                if (_InstrumentType == "") GetInstrumentInfo();
                return _InstrumentType;
            }
        }

        /// <summary>
        /// var for IPAddress
        /// </summary>
        public string IPAddress
        {
            set { _IPAddress = value; }
            get { return _IPAddress; }
        }

        /// <summary>
        /// var for firmware file path
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// PVar to hold the LoadingState 
        /// </summary>
        public LoadingState State
        {
            get { return _State; }
        }

        /// <summary>
        /// Setting a new value raises StateChanged; assigning the value already held raises no
        /// event.
        /// </summary>
        private LoadingState _State
        {
            get { return _tState; }
            set
            {
                if (value != _tState)
                {
                    _tState = value;
                    if (StateChanged != null) StateChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Appends "timestamp -- message" and a newline to _LogData, with the timestamp in the
        /// current culture's default DateTime format.
        /// </summary>
        private void LogEvent(String message)
        {
            String date;
            date = System.DateTime.Now.ToString();
            _LogData += date + " -- " + message + Environment.NewLine;
        }

        public String LogData
        {
            get { return _LogData; }
        }


        /// <summary>
        /// check if the instrument is online
        /// </summary>
        public bool Online
        {
            get
            {
                // Connects only if no client exists yet, so an existing connection is reported as
                // it stands. A failed connect leaves client null, and this returns false.
                Initialize(_IPAddress, DEFAULT_PORT);
                if (client != null && client.Connected)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// PercentChanged EventHandler
        /// </summary>
        public event System.EventHandler PercentChanged;

        /// <summary>
        /// PVar for Loading Percentage
        /// </summary>
        public int PercentComplete
        {
            get { return (int)_PercentComplete; }
        }
        
        /// <summary>
        /// The setter floors the value and raises PercentChanged only when the whole number
        /// changes. For example, setting 42.7 stores 42 and fires the event, and setting 42.9
        /// afterwards stores nothing and fires nothing.
        /// </summary>
        private float _PercentComplete
        {
            get { return _tPercentComplete; }
            set
            {
                if ((int)System.Math.Floor(value) != _tPercentComplete)
                {
                    _tPercentComplete = (int)System.Math.Floor(value);
                    if (PercentChanged != null) PercentChanged(this, new EventArgs());
                }
            }
        }


        #endregion

        #region ILoaderBase methods
        /// <summary>
        /// PrepareLoad()
        /// </summary>
        public bool PrepareLoad()
        {
           
            //Get the instrument product ID, if not already assigned
            uint instrumentProdID = 0;
            // A zero ID means not yet known, so each side is read on demand. If a read fails, its
            // ID stays zero, and the comparison below sees 0.
            if (_InstrumentProductID == 0) GetInstrumentInfo();
            instrumentProdID = _InstrumentProductID;

            //Get the firmware product ID
            uint imageProdID = 0;
            if (_FileProductID == 0) GetFileInfo();
            imageProdID = _FileProductID;

            // Allow upgrades and downgrades.
              if ((imageProdID == instrumentProdID)  || (instrumentProdID == 0x0017) || (instrumentProdID==0x0000))
            {
                // The load is allowed when both IDs match or the instrument ID is one of the two
                // listed values. Otherwise the state becomes Fail with BadBanner and the method
                // returns false.
                _State = LoadingState.Loading; // Return here when all is well.
            }
            else
            {
                _State = LoadingState.Fail;
                _ErrorType = LoaderErrorType.BadBanner;    
                return false;
            }

            return true;
        }
      

        /// <summary>
        /// Start method
        /// </summary>
        public void Start()
        {
            // Opens the connection if none exists before LoadFirmware, which then resets it
            // anyway. On failure the baud rate is restored by CancelLoad, after the failure is
            // logged.
            Initialize(_IPAddress, DEFAULT_PORT);
            if (!LoadFirmware())
            {
                LogEvent("Load failed");
                CancelLoad();
            }
        }


        /// <summary>
        /// StateChanged event handler
        /// </summary>
        public event System.EventHandler StateChanged;


        /// <summary>
        /// Stop method
        /// </summary>
        public void Stop()
        {
            // Does not interrupt a load in progress; it only restores the default baud rate when
            // that is enabled, then logs the cancel.
            CancelLoad();
            LogEvent("Load canceled");
        }

        /// <summary>
        /// solicit visual attention from LPC
        /// </summary>
        public void VisualIdentify()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// read firmware file info (version, checksum)
        /// </summary>
        private void GetFileInfo()
        {
            // Reads only the first FILE_LENGTH bytes. A missing file or a path error sends control
            // to the catch below.
            try
            {
                FileStream fs = System.IO.File.Open(this.FilePath, FileMode.Open, FileAccess.Read);
                byte[] fileData = new byte[FILE_LENGTH];
                fs.Read(fileData, 0, fileData.Length);
                fs.Close();

                // Fixed layout: a 32-bit checksum at offset 0, a 32-bit length at 4, then three
                // 84-byte text fields at 8, 92 and 176, each starting right after the previous one
                // ends (8 + 84 = 92, 92 + 84 = 176).
                uint Checksum = System.BitConverter.ToUInt32(fileData, 0);
                uint DataLength = System.BitConverter.ToUInt32(fileData, 4);
                string fpVersion = "";
                int fpPosition = 8;
                string fbVersion = "";
                int fbPosition = 92;
                string appVersion = "";
                int appPosition = 176;
                // Builds each text field one byte per char, so each byte value becomes the char
                // with that code. Trailing zero padding is trimmed afterwards.
                for (int i = 0; i < 84; i++)
                {
                    fpVersion += Convert.ToChar(fileData[fpPosition + i]).ToString();
                    fbVersion += Convert.ToChar(fileData[fbPosition + i]).ToString();
                    appVersion += Convert.ToChar(fileData[appPosition + i]).ToString();
                }
                // Product ID is a little-endian 16-bit value at offset 261. The fields read after
                // it are parsed but not stored.
                ushort productID = System.BitConverter.ToUInt16(fileData, 261);
                ushort fTodo = System.BitConverter.ToUInt16(fileData, 263);
                uint fileChecksum = System.BitConverter.ToUInt32(fileData, 264);
                uint file_len = System.BitConverter.ToUInt32(fileData, 268);
                uint image_start = System.BitConverter.ToUInt32(fileData, 272);
                uint image_stop = System.BitConverter.ToUInt32(fileData, 276);
                bool fast_image = System.BitConverter.ToBoolean(fileData, 280);

                // Removes only trailing NUL padding, so a field shorter than 84 bytes ends at its
                // last real character.
                char[] chars = { '\u0000' };
                fpVersion = fpVersion.TrimEnd(chars);
                char[] chars2 = { '\u0000' };
                fbVersion = fbVersion.TrimEnd(chars2);
                char[] chars3 = { '\u0000' };
                appVersion = appVersion.TrimEnd(chars3);

                // Only the product ID, the second text field and the offset-0 checksum, written as
                // a decimal string, are kept.
                this._FileProductID = productID;
                this._FileVersion = fbVersion;
                this._FileChecksum = Convert.ToString(Checksum);
            }
           catch (System.Exception)
            {
                // Any failure while opening or parsing marks the load as failed, and the cached
                // file values keep what they held before.
                _State = LoadingState.Fail;
                _ErrorType = LoaderErrorType.BadBanner;
            }
        }


         /// <summary>
        /// determine the type of the instrument and fimware version/checksum
        /// </summary>
        private void GetInstrumentInfo()
        {
            Byte[] retBytes;

            // Uses the port number that DEFAULT_PORT also holds. An existing connection is reused.
            Initialize(this._IPAddress, 2101);

            // The ASCII request goes out at the default baud rate, when baud handling is enabled.
            if (this.handleBaudRate) SetComPort(DEFAULT_BAUD_RATE);

            //Version request ASCII only interface (AUTOBAUD) 
            //TEST MODE BANNER MARKER : (char STX, "ID" char ETX, char NUL))
            if (SendCommand(chr(STX) + "ID" + chr(ETX) + chr(NULL_CHARACTER)))
            {
                // The reply is comma-separated and field 0 is skipped. For "X,T,S,V,C" the fields
                // give type T, serial S, version V and checksum C. RemoveEmptyEntries drops empty
                // fields, so one empty field moves every later field down by one index.
                String[] info = ResponseData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < info.Length; index++)
                {
                    if (index == 1)
                         _InstrumentType = info[index];
                    else if (index == 2)
                        _SerialNumber = info[index];
                    else if (index == 3)
                        _InstrumentVersion = info[index];
                    else if (index == 4)
                        _InstrumentChecksum = info[index];
                }
            }
            else
            {
                // A failed or silent request clears all four values, so the lazy properties will
                // query again on their next read.
                _InstrumentType = "";
                _SerialNumber = "";
                _InstrumentVersion = "";
                _InstrumentChecksum = "";
            }

            // A fresh connection is opened before the binary query that follows.
            this.ResetConnection();

            try
            {
                // Version request (binary ONLY interface (needs to occur before bootloader is entered)
                CPU2000Command cpu2000CommandID = new CPU2000Command();
                cpu2000CommandID.ExpectResponse = true;
                // Command 0x06 is the same query LoadFirmware uses to read the FlashHeader, here
                // used only for the product ID.
                cpu2000CommandID.Command = 0x06;  // assign command
                FlashHeader flashHeader = new FlashHeader();

                // Tries once, then waits 1 s, reconnects and tries once more. Each SendCommand
                // waits up to 30 s for data to start arriving and up to 30 s more for the
                // terminator.
                if (SendCommand(cpu2000CommandID, out retBytes) == false)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (ResetConnection() == false)
                    {
                        _InstrumentProductID = 0;
                    }

                    if (SendCommand(cpu2000CommandID, out retBytes) == false)
                    {
                        _InstrumentProductID = 0;
                    }
                    else
                    {
                        flashHeader = (FlashHeader)retBytes;
                    }
                }
                else flashHeader = (FlashHeader)retBytes;

                byte[] byteArray = BitConverter.GetBytes(flashHeader.productID);
                // The ID is the 16-bit value made from the two bytes at offsets 1 and 2 of
                // productID's little-endian byte form.
                _InstrumentProductID = BitConverter.ToUInt16(byteArray, 1);
            }
            catch
            {
                // Any exception, including a failed cast of the reply to FlashHeader, leaves the
                // product ID at 0. PrepareLoad lets a zero ID through.
                _InstrumentProductID = 0;
            }
        }

        private void CancelLoad()
        {
            // Restores the default baud rate only when baud handling is enabled, and logs the
            // result if the change fails.
            if (handleBaudRate && !SetComPort(DEFAULT_BAUD_RATE))
            {
                this.LogEvent("Failed to change to default baudrate");
            }
        }


        /// <summary>
        /// initialize the TCP client object
        /// </summary>
        /// <param name="ipaddress">IP address to connect to</param>
        /// <param name="port">port to connect to</param>
        public void Initialize(string ipaddress, int port)
        {
			// The address is stored before connecting, so ResetConnection and RciRequest use it
			// even when the connect fails.
			this._IPAddress = ipaddress;
			
			try 
			{
				// Creates only the objects that are missing, so repeated calls reuse a live
				// connection and ignore a different port.
				if (client == null)
					client = new TcpClient(ipaddress, port);
				if (instrumentStream == null)
					instrumentStream = client.GetStream();
			}
			catch 
			{
				// Both fields are nulled together, so the next call retries from scratch.
				client = null;
				instrumentStream = null;
			}
        }


        /// <summary>
        /// reset the TCP client connection to the host device
        /// </summary>
        private bool ResetConnection()
        {
            try
            {
                // Closes the stream and socket with a zero timeout, waits 500 ms and reconnects on
                // DEFAULT_PORT. Calling it with no connection throws, and that lands in the catch
                // below.
                instrumentStream.Close(0);
                client.Client.Close(0);
                client.Close();
                System.Threading.Thread.Sleep(500);
                client = new TcpClient(_IPAddress, DEFAULT_PORT);
                instrumentStream = client.GetStream();
            }
            catch
            {
                // Any close or reconnect failure marks the load as failed with
                // RemoteStreamFailure; callers stop when this returns false.
                this._State = LoadingState.Fail;
                this._ErrorType = LoaderErrorType.RemoteStreamFailure;
                return false;
            }

            return true;
        }

         /// <summary>
        /// load firmware onto device
        /// </summary>
        private bool LoadFirmware()
        {
         //Sequence to start bootloader

         //Send Flasher command (254) in binary format to enter loader

        try
        {
                CPU2000Command cpu2000Command = new CPU2000Command();
                // Starts from a fresh connection, so leftover bytes from the identification step
                // are not read as replies here.
                if (ResetConnection() == false)
                {
                    return false;
                }

                // NOW SEND the secondary Flasher Command
                cpu2000Command = new CPU2000Command();
                // Command 254 is sent without waiting for a reply, so SendCommand only pauses 100
                // ms after writing it.
                cpu2000Command.Command = 254;
                cpu2000Command.ExpectResponse = false;
                byte[] binaryResponse;

                if (SendCommand(cpu2000Command, out binaryResponse) == false)
                {
                    return false;
                }
          
                    // After command 254, the baud rate is raised to UPLOAD_BAUD_RATE, when baud
                    // handling is enabled.
                    if (handleBaudRate && !SetComPort(UPLOAD_BAUD_RATE))
                    {
                        this._State = LoadingState.Fail;
                        this._ErrorType = LoaderErrorType.LocalStreamFailure;
                        return false;
                    }


                    // Polls until the device answers command 0x06, giving up after 180000 ms (3
                    // minutes) of total time.
                    DateTime startTime = DateTime.Now;
                    while (true)
                    {


                        try
                        {
                            // Each pass drops and reopens the connection with a 1 s pause. Errors
                            // are swallowed so the next pass can retry, and a failed reconnect
                            // there makes the next send throw into the outer catch.
                            instrumentStream.Close(0);
                            client.Client.Close(0);
                            client.Close();
                            System.Threading.Thread.Sleep(1000);

                            
                            client = new TcpClient(_IPAddress, DEFAULT_PORT);
                            instrumentStream = client.GetStream();

                        }
                        catch
                        {}
                           

                            cpu2000Command = new CPU2000Command();
                            cpu2000Command.Command = 0x06;
                            cpu2000Command.ExpectResponse = true;

                            // Any reply to 0x06 ends the wait; its contents are read again after
                            // the reset below.
                            if (SendCommand(cpu2000Command, out binaryResponse))
                                break;
                    
                        // Give it 3 minutes to respond
                        if (DateTime.Now > startTime.AddMilliseconds(180000))
                        {
                            _State = LoadingState.Fail;
                            _ErrorType = LoaderErrorType.RemoteStreamFailure;
                            return false;
                        }
                    }

                    // Another fresh connection before the header query, in the same pattern as in
                    // GetInstrumentInfo.
                    if (ResetConnection() == false)
                    {
                        return false;
                    }


                cpu2000Command = new CPU2000Command();
                cpu2000Command.Command = 0x06;
                cpu2000Command.ExpectResponse = true;

                FlashHeader flashHeader = new FlashHeader();
                // Tries once, then retries once after a 1 s pause and a reconnect. The reply is
                // cast to FlashHeader to read the device's current mode.
                if (SendCommand(cpu2000Command, out binaryResponse) == false)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (ResetConnection() == false)
                    {
                        return false;
                    }

                    if (SendCommand(cpu2000Command, out binaryResponse) == false)
                    {
                        return false;
                    }

                    flashHeader = (FlashHeader)binaryResponse;
                }
                else
                {
                    flashHeader = (FlashHeader)binaryResponse;

                }

                // A header that reports the application is running means the loader was not
                // entered, so the load returns false here.
                if (flashHeader.ItisApplication == true)
                {
                    return false;
                }

                //COMMAND IMAGE HEADER
                byte[] lpcData = new byte[FILE_LENGTH];
                // The stream is left open after the header is read, so Load continues from offset
                // FILE_LENGTH and sends only the bytes after the header.
                FileStream fs = System.IO.File.Open(this._FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                fs.Read(lpcData, 0, lpcData.Length);

                // force a byte[] to a FlashHeader struct
                FlashHeader firmwareFlashHeader = (FlashHeader)lpcData;
                System.Threading.Thread.Sleep(500);           
                cpu2000Command = new CPU2000Command();
                cpu2000Command.Command = BOOT_HEADER;
                cpu2000Command.ExpectResponse = true;
                cpu2000Command.IgnoreResponse = true;
                // The 284-byte file header goes through the FlashHeader conversion and back to
                // bytes, and is sent as the command's data. IgnoreResponse makes only the reply
                // terminator count.
                cpu2000Command.DataBytes = (byte[])firmwareFlashHeader;

                // Same single retry pattern: wait 1 s, reconnect, send again.
                if (SendCommand(cpu2000Command, out binaryResponse) == false)
                {
                    System.Threading.Thread.Sleep(1000);
                
                    // try it again.
                    if (ResetConnection() == false)
                    {
                        return false;
                    }

                    if (SendCommand(cpu2000Command, out binaryResponse) == false)
                    {
                        return false;
                    }
                }



                // COMMAND IMAGE DATA (RECORD) 
                if (Load(ref fs) == false)
                {
                    // A failed record leaves the file stream open and marks the load as failed
                    // with RemoteStreamFailure.
                    this._State = LoadingState.Fail;
                    this._ErrorType = LoaderErrorType.RemoteStreamFailure;
                    LogEvent("Failed during load");
                    return false;
                }
                fs.Close();


                // COMMAND IMAGE CONFIRM (FINISH)
                cpu2000Command = new CPU2000Command();
                // The finish message carries the same header bytes as BOOT_HEADER and uses the
                // same single retry.
                cpu2000Command.Command = BOOT_FINISH;
                cpu2000Command.ExpectResponse = true;
                cpu2000Command.IgnoreResponse = true;
                cpu2000Command.DataBytes = (byte[])firmwareFlashHeader;
                if (SendCommand(cpu2000Command, out binaryResponse) == false)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (ResetConnection() == false)
                    {
                        return false;
                    }

                    if (SendCommand(cpu2000Command, out binaryResponse) == false)
                    {
                        return false;
                    }
                }

                //Set the Baud Rate to Previous (9600)
                if (handleBaudRate && !SetComPort(DEFAULT_BAUD_RATE))
                {
                    // A failed return to the default baud rate fails the load even though every
                    // record was sent.
                    this._State = LoadingState.Fail;
                    this._ErrorType = LoaderErrorType.RemoteStreamFailure;
                    LogEvent("Failed to change baud rate back");
                    return false;
                }


                //RESET THE INSTRUMENT

                this._State = LoadingState.Waiting;

                try
                {
                    // Shutdown and close the Network Stream.
                    instrumentStream.Close();
                    // Nulling client makes the loop below run until Initialize manages to connect.
                    instrumentStream = null;
                    client.Client.Close();
                    client.Close();
                    client = null;

                    // The device is given up to 10 minutes to come back. Each attempt is followed
                    // by a 10 s sleep, so even a first-try success takes about 10 s.
                    startTime = DateTime.Now;

                    // Keep reconnecting until we succeed or we exceed time limit.
                    while (client == null)
                    {
                        // Initialize swallows connect errors, leaving client null, so the loop
                        // keeps trying.
                        Initialize(this._IPAddress, 2101);
                        System.Threading.Thread.Sleep(10000);
                        if (DateTime.Now > startTime.AddMinutes(10))
                        {
                            break;
                        }
                    }
                }
                catch
                {
                }

                // Success is set once the wait loop ends, whether it ended by reconnecting or by
                // reaching the 10-minute limit.
                this._State = LoadingState.Success;
                return true;
            }
            catch
            {
                // Any unexpected exception in the sequence, such as a file error or a failed cast,
                // ends the load as failed with RemoteStreamFailure.
                this._State = LoadingState.Fail;
                this._ErrorType = LoaderErrorType.RemoteStreamFailure;
                LogEvent("Unknown upload error");
                return false;    
            }
        }


        private bool Load(ref FileStream fs)
        {
            CPU2000Command cpu2000Command = new CPU2000Command();
            byte[] binaryResponse;
            // Sends the rest of the file in 1000-byte BOOT_RECORD packets, with a shorter final
            // packet. For 2500 bytes left, the packets are 1000, 1000 and 500, and the 500-byte
            // packet ends the loop.
            int totalSize = (int)(fs.Length - fs.Position);
            int written = 0;
            int currentPacketSize = 1000;
            bool bFinalPassNeeded = true;
            DateTime startTime = DateTime.Now;

            while (bFinalPassNeeded)
            {
                // Check the final packet size.
                if ((fs.Length - fs.Position) < currentPacketSize)
                {
                    // When the bytes left divide evenly by 1000, this happens only once 0 bytes
                    // remain, so an empty final record is sent. For 2000 bytes: 1000, 1000, then
                    // 0.
                    currentPacketSize = (int)(fs.Length - fs.Position);

                    // This will be the last pass.
                    bFinalPassNeeded = false;
                }

                // Build the data record
                cpu2000Command = new CPU2000Command();
                cpu2000Command.Command = BOOT_RECORD;
                cpu2000Command.ExpectResponse = true;
                cpu2000Command.IgnoreResponse = true;

                // A new buffer for each packet, sized to that packet, so the last record carries
                // no stale bytes.
                byte[] dataToSend = new byte[currentPacketSize];
                fs.Read(dataToSend, 0, dataToSend.Length);
                cpu2000Command.DataBytes = dataToSend;

                // Send Off
                if (SendCommand(cpu2000Command, out binaryResponse) == false)
                {
                    return false;
                }

                written = written + currentPacketSize;
                // Integer percentage of the bytes sent. After 1000 of 2500 bytes this is 100000 /
                // 2500 = 40, which the setter stores and reports.
                _PercentComplete = 100 * written / totalSize;
            }

            return true;
        }


        /// <summary>
        /// send a command to the host, expecting data in response
        /// </summary>
        /// <param name="command">command to send</param>
        /// <param name="outBytes">(out) data in the response from the host</param>
        /// <returns>result of the command</returns>
        private bool SendCommand(IInstrumentCommand command, out byte[] outBytes)
        {
            // outBytes stays empty unless a reply is decoded, so a command that expects no reply,
            // or whose reply is ignored, gets an empty array.
            outBytes = new byte[0];

            if (instrumentStream.CanWrite)
            {
                // Sends the command's framed bytes, escaped so the only raw zero byte is the
                // trailing terminator.
                Byte[] cpu200Command = SerialEncode(command.CommandBytes);
                instrumentStream.Write(cpu200Command, 0, cpu200Command.Length);
            }
            else
            {
                return false;
            }

            ResponseData = "";

            if (command.ExpectResponse == true)
            {
                // Wait for response
                DateTime startTime = DateTime.Now;
                // Waits up to 30 s for the first byte, polling every SPACE (20) ms.
                while (!instrumentStream.DataAvailable)
                {
                    System.Threading.Thread.Sleep(SPACE);

                    if (DateTime.Now > startTime.AddMilliseconds(30000))
                    {
                        return false;
                    }
                }

                // Read the buffer until the "ETX + nul" is read,  
                // decode it and return the byte array

                startTime = DateTime.Now;

                // Chunks accumulate in one buffer, and reading stops once a chunk ends in NUL.
                // Encoded data never holds a bare zero except the terminator, because a zero-run
                // count is 1 to 254.
                Byte[] input = new Byte[INTERNAL_BUFFER_SIZE];
                int bytesRead = 0;
                int totalBytesRead = 0;
                bool terminatorFound = false;
                do
                {
                    if (instrumentStream.DataAvailable)
                    {
                        // Appends after the data already read, so the buffer holds the whole reply
                        // in order.
                        int chunkSize = instrumentStream.Read(input, bytesRead, input.Length - bytesRead);
                        totalBytesRead += chunkSize;

                        // find the <Nul>
                        if (input[chunkSize - 1 + bytesRead] == NULL_CHARACTER)
                        {
                            // The terminator chunk is counted in totalBytesRead but not added to
                            // bytesRead. Only totalBytesRead is used after the loop.
                            terminatorFound = true;
                            break;
                        }

                        bytesRead += chunkSize;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(SPACE);
                    }
                }
                while (DateTime.Now <= startTime.AddMilliseconds(30000));

                if (!terminatorFound)
                {
                    return false;
                }

                if (command.IgnoreResponse == false)
                {
                    Byte[] rawData = new Byte[totalBytesRead];

                    for (int i = 0; i < rawData.Length; i++)
                    {
                        rawData[i] = input[i];
                    }

                    // Copies exactly the bytes received, NUL included, and removes the escaping.
                    // The decoded NUL stays as the last byte.
                    rawData = SerialDecode(rawData);

                    // Interface message contents
                    // Command bytes
                    // (internal macro) Real Length
                    // Escaped Data bytes
                    // CheckSum

                    // Responses may or may not start with the command bytes; check the
                    // expected command and adjust accordingly.

                    if (rawData.Length < 2)
                    {
                        // Too short to hold even a 16-bit field.
                        return false;
                    }

                    int adjustIndex = 0;
                    // A leading 16-bit value equal to 0 or to the command number is treated as an
                    // echo of the command and skipped. Any other value is taken as the length
                    // field itself.
                    ushort ExpectedResponse = BitConverter.ToUInt16(rawData, 0);
                    if ((ExpectedResponse == 0) || (ExpectedResponse == command.Command))
                    {
                        adjustIndex = 2;
                    }

                    if (rawData.Length < adjustIndex + 2)
                    {
                        return false;
                    }

                    // The length counts 4 bytes of framing that are not returned. For length 10
                    // with a 2-byte echo, bytes 4 through 9 are returned, and the check rejects a
                    // reply with fewer than 10 bytes.
                    ushort packetLength = BitConverter.ToUInt16(rawData, 0 + adjustIndex);
                    if (packetLength < 4 || packetLength - 4 > rawData.Length - 2 - adjustIndex)
                    {
                        return false;
                    }

                    // The returned data starts right after the length field and excludes whatever
                    // follows those packetLength - 4 bytes.
                    byte[] returnedData = new byte[packetLength - 4];

                    for (int i = 0; i < returnedData.Length; i++)
                    {
                        returnedData[i] = rawData[i + 2 + adjustIndex];
                    }

                    outBytes = returnedData;
                }
            }
            else
            {
                // A command with no reply still gets a 100 ms pause before the next write.
                System.Threading.Thread.Sleep(100);
            }
            return true;
        }


        /// <summary>
        /// send a text command to the host
        /// </summary>
        /// <param name="strToSend"></param>
        /// <returns></returns>
        private bool SendCommand(string strToSend)
        {
            // Non-ASCII characters become '?' under ASCII encoding, so the request must be plain
            // ASCII.
            byte[] dataBytes = System.Text.Encoding.ASCII.GetBytes(strToSend);
            return SendCommand(dataBytes);
        }

        /// <summary>
        /// <para>send a CPU200Command</para>
        /// </summary>
        /// <param name="dataBytes">byte array of data to send</param>
        /// <returns>bool of command success</returns>
        private bool SendCommand(Byte[] dataBytes)
        {
            // Raw text is written with no escaping or framing; the caller supplies any terminator.
            if (instrumentStream != null && instrumentStream.CanWrite)
            {
                instrumentStream.Write(dataBytes, 0, dataBytes.Length);
            }
            else
            {
                return false;
            }

            ResponseData = "";
            Byte[] cpu200Command;

            // Wait for response
            DateTime startTime = DateTime.Now;
            // Waits up to 10 s for a first byte, shorter than the 30 s wait for binary replies.
            while (!instrumentStream.DataAvailable)
            {
                System.Threading.Thread.Sleep(SPACE);

                if (DateTime.Now > startTime.AddMilliseconds(10000))
                {
                    return false;
                }
            }

            // Reads 512-byte blocks while data is waiting. The 50 ms pause after each block lets
            // the rest of a slow reply arrive before DataAvailable is checked again.
            while (instrumentStream.DataAvailable)
            {
                cpu200Command = new Byte[512];

                instrumentStream.Read(cpu200Command, 0, cpu200Command.Length);

                // Have to check for a Null in the first 512 characters
                string Value = System.Text.Encoding.ASCII.GetString(cpu200Command, 0, 1);
                int index = 0;
                // Finds the first zero byte in this block, or stops at 512. A fresh buffer each
                // pass means bytes past what Read filled are zero and end the text there.
                while ((Byte)cpu200Command.GetValue(index) != System.Convert.ToByte(0))
                {
                    index++;
                    if (index >= cpu200Command.Length)
                    {
                        break;
                    }
                }


                // Ok, Convert the buffer to its string/hex format.
                ResponseData += System.Text.Encoding.ASCII.GetString(cpu200Command, 0, index);
                // Gives the rest of the reply time to arrive before the loop checks DataAvailable
                // again.
                System.Threading.Thread.Sleep(50);
            }

            // Success means only that some non-empty text arrived; its contents are not checked
            // here.
            if (ResponseData != "")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// convert an int to a character
        /// </summary>
        /// <param name="ANCII_CODE">int to convert</param>
        /// <returns>an 8-bit ASCII-encoded string</returns>
        private string chr(int ANCII_CODE)
        {
            // Casts the code straight to a char, so values 0 to 127 give the matching ASCII
            // character.
            char character = (char)ANCII_CODE;
            return Convert.ToString(character);
        }


        #region Message Encoders / Decoders
        //---------------------------------------------------------
        // Name:	SerialEncode
        //
        // Arguments: 
        // [in] byte[] datatoencode		Data to be sent
        //
        // Returns: 
        //	byte[]				escaped data terminated by a NUL
        //
        // Description:	formats the byte stream defining the local binary protocol 
        //              contract for serial interface
        //
        public byte[] SerialEncode(byte[] datatoencode)
        {
            // 2n + 1 bytes covers the worst case, where every byte is ESC and becomes two bytes,
            // plus the terminator.
            byte[] temp = new byte[2 * datatoencode.Length + 1];
			int iSrc = 0;						/// input byte pointer
			int iDst = 0;						/// output pointer
            

			while (iSrc < datatoencode.Length) 
			{
                // A run of zeros becomes ESC plus the run length. For example, 41 00 00 00 1B 42
                // encodes as 41 1B 03 1B FF 42 00.
                if (datatoencode[iSrc] == NULL_CHARACTER) // Escape the Nulls
                {
                    int n = 0;
                    int NextIndex = iSrc;
                    byte ch = datatoencode[NextIndex];
                    while (ch == NULL_CHARACTER) 
                    {
                        n++;
                        NextIndex++;
                        // Caps a run at 254 zeros, so the count never equals the 0xFF marker. A
                        // run of 300 becomes ESC 254 followed by ESC 46.
                        if ((n >= 254) || (NextIndex >= datatoencode.Length)) break;
                        ch = datatoencode[NextIndex];
                    }
                    temp[iDst++] = ESCAPE_CHARACTER;
                    temp[iDst++] = (byte)n;
                    iSrc += n;
                    continue;
                }

                // A literal ESC is sent as ESC 0xFF so the decoder does not read it as a zero-run
                // count.
                if (datatoencode[iSrc] == ESCAPE_CHARACTER) // Escape Escapes
                {
                    temp[iDst++] = ESCAPE_CHARACTER;
                    temp[iDst++] = REAL_ESCAPE_CHARACTER_INDICATOR;
                    iSrc++;
                    continue;
                }

                temp[iDst++] = datatoencode[iSrc++];
			}
            // One NUL ends every message, and SendCommand's reader waits for it.
            temp[iDst++] = NULL_CHARACTER; // Append NULL_CHARACTER

            Byte[] response = new byte[iDst]; // Get Size of Encoded Data
            for (int i = 0; i < response.Length; i++)
                response[i] = temp[i]; // Copy Encoded Data

            return response;
		}

        //---------------------------------------------------------
        // Name:	SerialDecode
        //
        // Arguments: 
        // [in] byte[] datatodecode	    incoming escaped data
        // 
        // Returns: 
        //	byte[]				decoded bytes
        //
        // Description:	reverses the escaping of the local binary protocol 
        //              contract for serial interface
        //
        public byte[] SerialDecode(byte[] datatodecode)
        {
            

            // Reverses SerialEncode byte by byte. Plain bytes, the trailing terminator among them,
            // are copied through unchanged.
            MemoryStream tempBuffer = new MemoryStream(datatodecode.Length);
            for (int inxSrc = 0; inxSrc < datatodecode.Length; inxSrc++)
            {
                if (datatodecode[inxSrc] == ESCAPE_CHARACTER)
                {
                    // A lone ESC as the last byte has no second byte, so decoding stops and the
                    // ESC is dropped.
                    if (inxSrc + 1 >= datatodecode.Length)
                    {
                        break;
                    }

                    // ESC 0xFF yields one literal ESC byte, and the index skips the marker.
                    if (datatodecode[inxSrc + 1] == REAL_ESCAPE_CHARACTER_INDICATOR)
                    {
                        tempBuffer.WriteByte(ESCAPE_CHARACTER);
                        // Skip it
                        inxSrc++;
                    }
                    else // pump out nulls
                    {
                        // Any other second byte is a zero-run count. ESC 03 yields three zero
                        // bytes.
                        int c = datatodecode[inxSrc + 1];
                        for (int nn = 0; nn < c; nn++)
                            tempBuffer.WriteByte(NULL_CHARACTER);
                        inxSrc++;
                    }
                }
                else
                {
                    tempBuffer.WriteByte(datatodecode[inxSrc]);
                }
            }
            Byte[] response = tempBuffer.ToArray();
            return response;
        }

        #endregion

        #region Http RCI Abilities

        //---------------------------------------------------------
        // Name:	setCommPort
        //
        // Arguments: 
        // [in] baudRate				New Comm Port baudrate
        //
        // Returns: 
        //	bool				success/failure of baudrate change
        //
        // Description:	Changes the serial port baud rate thru the 
        //  method of modifying the device setting via RCI screen scraping
        //
        //
        public bool SetComPort(string baudRate)
        {
            // Sets the serial port to the given baud with 8 data bits, 1 stop bit, no parity and
            // no flow control, sent as one XML request.
            string rcirequest = "<rci_request version=\"1.1\">";
            rcirequest += "<set_setting>";
            rcirequest += "<serial>";
            rcirequest += "<flowcontrol>none</flowcontrol>";
            rcirequest += "<baud>" + baudRate + "</baud>";
            rcirequest += "<databits>8</databits>";
            rcirequest += "<stopbits>1</stopbits>";
            rcirequest += "<parity>none</parity>";
            rcirequest += "</serial>";
            rcirequest += "</set_setting>"; 
            rcirequest += "</rci_request>";
            

            string result = this.RciRequest(rcirequest);

            
            // Success is judged only by the absence of the lowercase text "error" anywhere in the
            // reply body. Contains is case-sensitive.
            if (result.Contains("error")) return false; // return true if no error.
            return true;
        }

        //---------------------------------------------------------
        // Name:	RciRequest
        //
        // Arguments: 
        // [in] XmlRciRequest		XML formatted RCI request
        //
        // Returns: 
        //	the string response of the request
        //
        // Description:	This function sends a RCI request to the
        //  XPORT connected to the device
        //	
        //
        //
        private string RciRequest(string XmlRciRequest)
        {
            //object for reading in the result and sending the request
            HttpWebRequest httpRequest;
            HttpWebResponse httpResponse;

            //the default HTTP RCI url
            string strm_rciurl = "UE/rci";

            //convert the request to a encoded string
            System.Text.Encoding encoding = System.Text.Encoding.ASCII;
            // The XML is ASCII-encoded, and the byte count sets ContentLength before the body is
            // written.
            byte[] encodedrequest = encoding.GetBytes(XmlRciRequest);

            //try send the request to the host
            httpRequest = (HttpWebRequest)WebRequest.Create("http://" + this._IPAddress + "/" + strm_rciurl);

            // POSTs to the "UE/rci" path on the instrument's address.
            httpRequest.Method = "POST";
            httpRequest.Credentials = new NetworkCredential("root", "<password>");
            httpRequest.ContentLength = encodedrequest.Length;

            //get proxy and bypasses the hosts
            WebProxy proxyObject = WebProxy.GetDefaultProxy();
            // The default proxy's bypass list gets the instrument's address added, so the request
            // is sent to the device directly.
            ArrayList BypassList = proxyObject.BypassArrayList;
            BypassList.Add("http://" + this._IPAddress);
            string[] str = new string[BypassList.Count];
            for (int index = 0; index < BypassList.Count; index++)
                str[index] = (string)BypassList[index];
            proxyObject.BypassList = str;
            httpRequest.Proxy = proxyObject;

            //write the request off to the host
            Stream sendStream = httpRequest.GetRequestStream();
            // The request body must be written in full before GetResponse sends it.
            sendStream.Write(encodedrequest, 0, encodedrequest.Length);

            //get the response for the string
            WebResponse webresponse = httpRequest.GetResponse();
            // The reply is decoded with the system's default encoding and returned as one string.
            StreamReader responseStream = new StreamReader(webresponse.GetResponseStream(), System.Text.Encoding.Default);
            string result = responseStream.ReadToEnd();

            //close the request
            sendStream.Close();

            return result;
        }

        #endregion

        private bool Ping(string ipaddress, int timeout)
        {
            try
            {
                // A raw ICMP socket sends an echo request built by IcmpPacket, with send and
                // receive timeouts set in milliseconds.
                System.Net.Sockets.Socket socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Raw, System.Net.Sockets.ProtocolType.Icmp);
                socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendTimeout, timeout);
                socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, timeout);
                System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ipaddress), 0);
                socket.Connect(endPoint);
                IcmpPacket packet_local = new IcmpPacket(32);
                byte[] byteSend = packet_local.ToByteArray();
                int startTickCount = System.Environment.TickCount;
                int descRead = socket.Send(byteSend, byteSend.Length, System.Net.Sockets.SocketFlags.None);
                if (descRead == SOCKET_ERROR)
                    return false;
                byte[] byteReceive = null;
                // The reply includes a 20-byte IPv4 header ahead of the ICMP message, so the
                // buffer is 20 bytes larger than the request.
                byteReceive = new byte[byteSend.Length + 20];
                descRead = socket.Receive(byteReceive, byteReceive.Length, System.Net.Sockets.SocketFlags.None);
                int stopTickCount = System.Environment.TickCount;
                if (descRead == SOCKET_ERROR)
                    return false;
                // A round trip longer than the timeout counts as no reply, even if a packet
                // arrived.
                if (stopTickCount - startTickCount > timeout)
                    return false;
                // Byte 20 is the ICMP type just after the IPv4 header; type 0 is an echo reply,
                // and anything else returns false.
                if (byteReceive[20] != 0)
                    return false;
                if (descRead > 0)
                    return true;

            }
            catch (System.Exception)
            {
                return false;
            }

            return false;
        }

        #endregion
    }
}
