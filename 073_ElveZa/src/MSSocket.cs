using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Runtime.InteropServices;
using ElveZa;

//===============================================================================
// Class MSSocket represents a socket bound to an Ethernet port on a Windows PC
//
//===============================================================================
public class MSSocket
{
    /// <summary>
    /// Every framed message starts with these bytes, and received frames are rejected unless they
    /// match exactly.
    /// </summary>
    private byte[] messageHeaderMagicSeq = new byte[]
    {
        0x0E, 0x02, 0x0F, 0x0A, 0x06, 0x06, 0x06, 0x0B
    };

    // private data members

    private Socket socket;
    private int timeout; //  socket IO timout (bocking operations only)
    private bool nonBlocking; //  specifies non-blocking socket mode
    private const int SOCKET_BUFFER_SIZE = 32768; //  socket receive/send buffer size (bytes)

    //===============================================================================
    // Constructor
    //  initializes socket
    //===============================================================================
    public MSSocket()
    {
        // The default is 1000 ms. It is applied to send, receive and connect timeouts once a
        // socket exists.
        this.timeout = 1000;
    }

    //===============================================================================
    // Server methods
    //===============================================================================

    //===============================================================================
    //  Bind
    //  Description:
    //      binds a socket to a specific TCP/IP port for listen/accept server operations
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool Bind(int port)
    {
        IPEndPoint endpoint;
        try
        {
            endpoint = new IPEndPoint(IPAddress.Any, port);
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The options must be set before Bind, because ReuseAddress only takes effect on an
            // unbound socket.
            this.SetSocketOptions();
            this.socket.Bind(endpoint);
        }

        catch (SocketException e)
        {
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "SocketException: " + e.Message, "MSSocket::Bind");
            TraceLog.Write(System.Diagnostics.TraceLevel.Error,
                "SocketException data: port='"
                + port
                + "'.",
                "MSSocket::Connect");

            return false;
        }
        return (true);
    }

    //===============================================================================
    //  Listen
    //  Description:
    //      server listens for connection request from a client - maximum number
    //      of connection attempts is specified by the socket option SocketOption.MaxConnections
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool Listen()
    {
        // The backlog is the system maximum given by the MaxConnections constant.
        var backlog = (int) SocketOptionName.MaxConnections;
        return this.Listen(backlog);
    }

    //===============================================================================
    //  Listen (method overload)
    //  Description:
    //      server listens for connection request from a client, maximum number of
    //      connection attempts is specified by the argument "backlog"
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool Listen(int backlog)
    {
        try
        {
            this.socket.Listen(backlog);
        }

        catch (SocketException)
        {
            return false;
        }

        return true;
    }

    //===============================================================================
    //  Accept 
    //  Description:
    //      server accepts a connection request, i.e. creation of virtual connection
    //      for a client - returns a connected socket object that is required for
    //      subsequent client/server operations, may block server thread
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool Accept(ref Socket newSocket)
    {
        try
        {
            newSocket = this.socket.Accept();
        }

        catch (SocketException)
        {
            return false;
        }

        return true;
    }

    //===============================================================================
    // Close
    //  Description:
    //      closes socket
    //===============================================================================
    public void Close()
    {
        // A socket that was created but never connected is closed without a shutdown.
        if (this.socket != null)
        {
            if (this.IsOpen())
            {
                this.socket.Shutdown(SocketShutdown.Both);
            }
            this.socket.Close();
        }
    }

    //===============================================================================
    //  IsOpen 
    //  Description:
    //      determines if socket is open
    //  Returns:
    //      true if open, false otherwise
    //===============================================================================
    public bool IsOpen()
    {
        if (this.socket == null)
        {
            return false;
        }

        // Connected reflects the state after the last operation, so a peer that has gone away may
        // not show up until a send or receive fails.
        return this.socket.Connected;
    }

    //===============================================================================
    //  NonBlocking (property)
    //===============================================================================
    public bool NonBlocking
    {
        get => this.nonBlocking;
        set
        {
            this.nonBlocking = value;
            // Setting this property again re-applies every option to a socket that already exists.
            // Before a socket exists the value is just stored and applied on Bind or Connect.
            this.SetSocketOptions();
        }
    }

    //===============================================================================
    //  Timeout (property)
    //===============================================================================
    public int Timeout
    {
        get => this.timeout;
        set
        {
            this.timeout = value;
            this.SetSocketOptions();
        }
    }

    //===============================================================================
    // Client methods
    //===============================================================================

    //===============================================================================
    //  Connect 
    //  Description:
    //      attempts to client-side connect to MS server by creating a socket
    //      connection to specified TCP/IP Address and port
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool Connect(string host, int port)
    {
        IPAddress[] addrList;
        IPHostEntry hostEntry;
        try
        {
            hostEntry = Dns.GetHostEntry(host);
            addrList = hostEntry.AddressList;
        }
        catch (Exception e)
        {
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception: " + e.Message, "MSSocket::Connect");
            TraceLog.Write(System.Diagnostics.TraceLevel.Error,
                "Exception data: host='"
                + host
                + "', port='"
                + port
                + "'.",
                "MSSocket::Connect");

            return false;
        }

        //Get first IP address in list.
        if (addrList.Length == 0)
        {
            return false;
        }

        // Only the first resolved IPv4 address is tried, because the socket is IPv4-only.
        IPAddress ipAddress = Array.Find(addrList, a => a.AddressFamily == AddressFamily.InterNetwork);
        if (ipAddress == null)
        {
            return false;
        }
        try
        {
            //  this will open the endpoint for send or receive operations
            var ep = new IPEndPoint(ipAddress, port);
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);


            this.SetSocketOptions();

            // In blocking mode with a positive timeout, the connect is bounded by waiting on the
            // async handle. Otherwise Connect blocks for the system default time, or, in
            // non-blocking mode, only starts the connect and is given up to the timeout to finish.
            if (!this.nonBlocking && this.timeout > 0)
            {
                var asyncResult = this.socket.BeginConnect(ep, null, null);
                if (!asyncResult.AsyncWaitHandle.WaitOne(this.timeout, false))
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Socket connection timeout.", "MSSocket::Connect");
                    // Closes the socket on timeout so the pending connect attempt is abandoned.
                    this.socket.Close();
                    return false;
                }
                this.socket.EndConnect(asyncResult);
            }
            else
            {
                try
                {
                    this.socket.Connect(ep);
                }
                catch (SocketException e) when (this.nonBlocking && (e.SocketErrorCode == SocketError.WouldBlock || e.SocketErrorCode == SocketError.InProgress))
                {
                    this.socket.Poll(this.timeout * 1000, SelectMode.SelectWrite);
                }
            }
        }

        catch (SocketException e)
        {
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "SocketException: " + e.Message, "MSSocket::Connect");
            TraceLog.Write(System.Diagnostics.TraceLevel.Error,
                "SocketException data: host='"
                + host
                + "', port='"
                + port
                + "'.",
                "MSSocket::Connect");

            return false;
        }

        if (!this.socket.Connected)
        {
            TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Failed to connect to socket.", "MSSocket::Connect");
            return false;
        }

        return true;
    }

    //===============================================================================
    // Message I/O methods
    //===============================================================================

    //===============================================================================
    //  SendBlock
    //  Description:
    //      sends a block of data
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool SendBlock(byte[] data)
    {
        if (!this.IsOpen())
        {
            return false;
        }

        int count = 0;
        int offset = 0;
        // Send may write fewer bytes than asked for, so this loops until all dataSize bytes are
        // out. An empty array sends nothing and returns true.
        int dataSize = data.Length;

        //  send data blocks until byte count has reached specified size

        while (count < dataSize)
        {
            int bytesSent = 0;
            //  send bytes from buffer to socket
            try
            {
                bytesSent = this.socket.Send(data, offset, dataSize - offset, SocketFlags.None);
            }

            catch (SocketException)
            {
                return false;
            }

            //  if no bytes were sent return error result

            if (bytesSent <= 0)
            {
                return false;
            }

            //  otherwise update counters
            count += bytesSent;
            offset += bytesSent;
        }

        return true;
    }

    //===============================================================================
    //  ReceiveBlock
    //  Description:
    //      receives a block of data
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool ReceiveBlock(ref byte[] data, int size)
    {
        if (!this.IsOpen())
        {
            return false;
        }

        int count = 0;
        int offset = 0;

        //  receive data blocks until byte count has reached specified size
        while (count < size)
        {
            int bytesReceived = 0;
            //  fill buffer with bytes received from socket
            try
            {
                // The caller's array must hold at least size bytes. Receiving 0 bytes means the
                // peer closed the connection, and that is reported as failure.
                bytesReceived = this.socket.Receive(data, offset, size - offset, SocketFlags.None);
            }

            catch (SocketException)
            {
                return false;
            }

            //  if no bytes were received return error result
            if (bytesReceived <= 0)
            {
                // The loop also ends here on a graceful close by the peer. Any bytes already
                // received stay in the array.
                return false;
            }

            //  otherwise update count
            count += bytesReceived;
            offset += bytesReceived;
        }

        return true;
    }

    //===============================================================================
    //  SendMessage (byte array implementation)
    //  Description:
    //      sends a message
    //      - first the header magic sequence
    //      - next integer is blocksize
    //      - the actual message is blocksize bytes long
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool SendMessage(byte[] data)
    {
        // Frame layout: 8 magic bytes, a 4-byte length, then the payload. BitConverter writes the
        // length in host byte order, little-endian on Windows, so 300 bytes becomes 2C 01 00 00.
        UInt32 dataSize = (UInt32) data.Length;
        var sizeBytes = BitConverter.GetBytes(dataSize);

        //send auto-resetting magic sequence
        var buf = this.messageHeaderMagicSeq;

        // Each part is sent separately. A failure partway leaves a partial frame on the stream.
        if (!this.SendBlock(buf))
        {
            return false;
        }

        //send the message size (uint)
        if (!this.SendBlock(sizeBytes))
        {
            return false;
        }

        //send the message data blocks
        if (!this.SendBlock(data))
        {
            return false;
        }

        return true;
    }

    //===============================================================================
    //  SendMessage (method overload)
    //  Description:
    //      sends an ASCII text message
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool SendMessage(string data)
    {
        // Characters outside ASCII are encoded as '?'.
        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
        Byte[] buf;
        buf = asciiEncoding.GetBytes(data);
        return (this.SendMessage(buf));
    }

    //===============================================================================
    //  SendNamedMessage (byte array implementation)
    //  Description:
    //  	sends a message with a header name, data format:
    //  		- first integer is the message size
    //  		- next integer is the message name length (ie the header name)
    //  		- then the name string
    //  		- the actual message is "received size" - "name length" bytes long
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool SendNamedMessage(string name, byte[] data)
    {
        var asciiEncoding = new ASCIIEncoding();
        var nameBuf = asciiEncoding.GetBytes(name);

        var nameLenBuf = BitConverter.GetBytes(nameBuf.Length);
        // The size field counts the 4-byte name length, the name and the data. For example, a name
        // of "Scan" with 10 data bytes gives 4 + 4 + 10 = 18.
        var dataSize = (UInt32) (data.Length + nameBuf.Length + nameLenBuf.Length);
        var sizeBuf = BitConverter.GetBytes(dataSize);

        //send auto-resetting magic sequence
        var buf = this.messageHeaderMagicSeq;
        if (!this.SendBlock(buf))
        {
            return false;
        }

        //send the message size (uint)
        if (!this.SendBlock(sizeBuf))
        {
            return false;
        }

        //send the message name length
        if (!this.SendBlock(nameLenBuf))
        {
            return false;
        }

        //send the message name
        if (!this.SendBlock(nameBuf))
        {
            return false;
        }

        //send the message data blocks
        if (!this.SendBlock(data))
        {
            return false;
        }

        return true;
    }

    //===============================================================================
    //  SendNamedMessage (String implementation)
    //  Description:
    //      same as SendNamedMessage (byte array implementation) 
    //      except message is an ASCII text message
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool SendNamedMessage(string name, string data)
    {
        var asciiEncoding = new ASCIIEncoding();
        var buf = asciiEncoding.GetBytes(data);
        return this.SendNamedMessage(name, buf);
    }

    //===============================================================================
    //  ReceiveMessage (method implemntation)
    //===============================================================================
    public bool ReceiveMessage(ref byte[] data)
    {
        var buf = new byte[this.messageHeaderMagicSeq.Length];
        UInt32 count = 0;
        // Marshal.SizeOf of a UInt32 is 4, matching the length field the sender writes.
        var sizeBufInt = Marshal.SizeOf(count);
        var sizeBuf = new byte[sizeBufInt];

        //read auto-resetting magic sequence
        if (!this.ReceiveBlock(ref buf, this.messageHeaderMagicSeq.Length))
        {
            return false;
        }

        // A header mismatch fails the read without resynchronising, so the rest of the frame is
        // left unread on the stream.
        if (!this.CheckHeader(buf))
        {
            return false;
        }

        //read the message size (uint)
        if (!this.ReceiveBlock(ref sizeBuf, sizeBufInt))
        {
            return false;
        }

        count = BitConverter.ToUInt32(sizeBuf, 0);

        //protect against buffer overruns - sensible limit is 64k
        if (count > 65535)
        {
            return false;
        }
        // A length of 0 gives an empty array and succeeds.
        data = new byte[count];

        //read the message buffer
        if (!this.ReceiveBlock(ref data, (int) count))
        {
            return false;
        }

        return true;
    }

    //===============================================================================
    //  ReceiveMessage (method overload)
    //  Description:
    //      receives an ASCII text message
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool ReceiveMessage(ref string data)
    {
        byte[] byteBuf = null;
        if (!this.ReceiveMessage(ref byteBuf))
        {
            return false;
        }

        var asciiEncoding = new ASCIIEncoding();
        data = asciiEncoding.GetString(byteBuf);
        return true;
    }


    //===============================================================================
    //  ReceiveNamedMessage (byte array implementation)
    //  Description:
    //      receives a message with a header name, in the format
    //      written by SendNamedMessage
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool ReceiveNamedMessage(ref string name, ref byte[] data)
    {
        UInt32 count = 0;
        UInt32 nameLen = 0;
        var asciiEncoding = new ASCIIEncoding();
        var buf = new byte[this.messageHeaderMagicSeq.Length];
        var sizeBufInt = Marshal.SizeOf(count);
        var sizeBuf = new byte[sizeBufInt];
        var nameLenBuf = new byte[sizeBufInt];
        byte[] nameBuf;

        //read auto-resetting magic sequence
        if (!this.ReceiveBlock(ref buf, this.messageHeaderMagicSeq.Length))
        {
            return false;
        }

        if (!this.CheckHeader(buf))
        {
            return false;
        }

        //read the message size (uint)
        if (!this.ReceiveBlock(ref sizeBuf, sizeBufInt))
        {
            return false;
        }

        //read the message name length (uint)
        if (!this.ReceiveBlock(ref nameLenBuf, sizeBufInt))
        {
            return false;
        }

        count = BitConverter.ToUInt32(sizeBuf, 0);
        nameLen = BitConverter.ToUInt32(nameLenBuf, 0);

        //protect against buffer overruns - sensible limit is 255
        if (nameLen > 255)
        {
            return false;
        }

        //protect against buffer overruns - sensible limit is 64k
        if (count > 65535)
        {
            return false;
        }

        // The total must cover the 4-byte name length field plus the name, so that the subtraction
        // below cannot wrap around. For example, a count of 18 with nameLen 4 gives dataLen 10.
        if (nameLen + (UInt32) sizeBufInt > count)
        {
            return false;
        }

        var dataLen = count - nameLen - (UInt32) sizeBufInt;
        nameBuf = new byte[nameLen];
        data = new byte[dataLen];

        //read the name buffer
        if (!this.ReceiveBlock(ref nameBuf, (int) nameLen))
        {
            return false;
        }

        //read the message buffer
        if (!this.ReceiveBlock(ref data, (int) dataLen))
        {
            return false;
        }

        // The name is decoded only after both reads succeed, so on failure the caller's name is
        // left unchanged. The data array may already have been replaced by then.
        name = asciiEncoding.GetString(nameBuf);

        return true;
    }

    //===============================================================================
    //  ReceiveNamedMessage (method overload)
    //  Description:
    //      same as ReceiveNamedMessage (byte array implementation) 
    //      except message is an ASCII text message
    //  Returns:
    //      true if successful, false otherwise
    //===============================================================================
    public bool ReceiveNamedMessage(ref string name, ref string data)
    {
        Byte[] byteData = null;
        if (!this.ReceiveNamedMessage(ref name, ref byteData))
        {
            return false;
        }

        var asciiEncoding = new ASCIIEncoding();
        data = asciiEncoding.GetString(byteData);
        return true;
    }

    //===============================================================================
    // Private methods
    //===============================================================================
    private bool CheckHeader(byte[] header)
    {
        var headerOk = true;
        // Assumes the header holds at least as many bytes as the magic sequence.
        for (var i = 0; i < this.messageHeaderMagicSeq.Length; i++)
        {
            if (header[i] != this.messageHeaderMagicSeq[i])
            {
                headerOk = false;
                break;
            }
        }

        return headerOk;
    }

    //===============================================================================
    //  SetSocketOptions  
    //===============================================================================
    private bool SetSocketOptions()
    {
        if (this.socket == null)
        {
            return false;
        }

        try
        {
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, this.timeout);
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, this.timeout);
            // The timeouts apply only to blocking calls. In non-blocking mode, Send and Receive
            // throw instead of waiting, and the block loops report that as failure.
            this.socket.Blocking = !this.nonBlocking;
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SOCKET_BUFFER_SIZE);
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, SOCKET_BUFFER_SIZE);
            // ReuseAddress lets Bind take a port that still has connections in TIME_WAIT.
            this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

            //  enable TCP debug output
            this.socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, 1);
        }

        catch (ArgumentException)
        {
            return false;
        }

        return true;
    }
}
