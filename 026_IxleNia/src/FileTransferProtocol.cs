using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Timers;

namespace IxleNia
{
    public class FileTransferProtocol
    {
        /// <summary>States of the protocol.</summary>
        private enum ProtocolState 
        {
            WaitingForStartSeq      = 0,                // Waiting for the start sequence at the start of a command.
            WaitingForCommandLength = 1,                // Waiting for the length of the command.
            WaitingForCommand       = 2,                // Waiting for a command packet.
            Reset                   = 3 
        }

        /// <summary>Identifies the instrument by its IP address.</summary>
        private const string identifyCommand            = "identify,";
        /// <summary>Sends the md5 checksum of the file being sent.</summary>
        private const string getChksumCommand           = "getchksum,";
        /// <summary>Sends the size of the file and the file.</summary>
        private const string getFileCommand             = "getfile,";
        /// <summary>Sends the current date and time.</summary>
        private const string getCurrentDateTimeCommand  = "getcurrentdatetime,";
        /// <summary>Default port number to use if one is not supplied.</summary>
        private const int defaultPort                   = 11000;
        /// <summary>Maximum size of the protocol buffer.</summary>
        private const int maxProtocolBufferSize         = 0x100;
        /// <summary>Size of the receive buffer.</summary>
        private const int receiveBufferSize             = 0x100;
        /// <summary>Size of the message data length.</summary>
        private const int messageDataLengthSize         = 4;
        /// <summary>Port number to host on.</summary>
        private int port;
        /// <summary>Sequence of bytes that start each command.</summary>
        private Byte[] messageStartSeq;
        /// <summary>File dispatcher object.</summary>
        private FileDispatcher dispatcher;
        /// <summary>Protocol buffer.</summary>
        private Byte[] protocolBuffer;
        /// <summary>Amount of data in the protocol buffer.</summary>
        private int protocolBufferSize;
        /// <summary>Current protocol state.</summary>
        private ProtocolState protocolState;
        /// <summary>Length of the command.</summary>
        private uint commandLength;
        /// <summary>Controls the received from socket.</summary>
        private bool isWaitingForData = true;
        /// <summary>Receive buffer.</summary>
        private byte[] receiveBuffer;
        /// <summary>Set when the watchdog timer has timed out.</summary>
        private bool hasWatchdogTimerTimedOut;


        /// <summary>Default constructor.</summary>
        public FileTransferProtocol(string[] args)
        {
            if (args.Length == 1)
            {
                port = Convert.ToInt32(args[0]);
            } 
            else 
            {
                port = defaultPort;
            }
            messageStartSeq = new Byte[] { 0x0E, 0x02, 0x0F, 0x0A, 0x06, 0x06, 0x06, 0x0B };
            dispatcher = new FileDispatcher();
            protocolBuffer = new byte[maxProtocolBufferSize];
            receiveBuffer = new byte[maxProtocolBufferSize];
            CheckInvariants();
        }


        /// <summary>Run the protocol.</summary>
        public void RunProtocol()
        {
            CheckInvariants();
            try 
            {
                // Establish the local endpoint for the socket.
                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, port);

                // Create a listening TCP/IP socket.
                Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // Bind the socket to the local endpoint and listen for incoming connections.
                listener.Bind(localEndPoint);
                listener.Listen(10);

                // Process incoming connections.
                ProcessConnections(listener);
            } 
            catch (Exception x)
            {
                Console.Error.WriteLine("IxleNia - Exception occurred.");
                Console.Error.WriteLine("Error - {0}.", x);
                Console.Error.WriteLine("Service can NOT recover from this exception.");
            }
        }


        /// <summary>Processes incoming connections.</summary>
        /// <param name="listener">Listening socket.</param>
        private void ProcessConnections(Socket listener)
        {
            // Setup the watchdog.
            Timer timer = new Timer(60000.0);       // 60 Sec = 1 Min
            timer.Enabled = false;
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(OnTimerEventHandler);
            while (true) 
            {
                Socket handler = null;
                try 
                {
                    CheckInvariants();
                    ResetProtocol();
                    handler = listener.Accept();
                    handler.ReceiveTimeout = (int)timer.Interval;
                    hasWatchdogTimerTimedOut = false;
                    timer.Start();
                    while ((protocolState != ProtocolState.Reset) && (!hasWatchdogTimerTimedOut))
                    {
                        GetDataFromSocket(handler);
                        while ((!isWaitingForData) && ((protocolState != ProtocolState.Reset) && (!hasWatchdogTimerTimedOut)))
                        {
                            switch (protocolState)
                            {
                                case ProtocolState.WaitingForStartSeq:      WaitingForStartSeq(); break;
                                case ProtocolState.WaitingForCommandLength: WaitingForCommandLength(); break;
                                case ProtocolState.WaitingForCommand:       WaitingForCommand(handler); break;
                                case ProtocolState.Reset:                   break;
                                default:                                    protocolState = ProtocolState.Reset; break;
                            }
                        }
                    }
                    timer.Stop();
                    handler.Shutdown(SocketShutdown.Both);
                    handler.Close();
                }
                catch (Exception x)
                {
                    Console.Error.WriteLine("IxleNia - Exception occurred.");
                    Console.Error.WriteLine("Error - {0}.", x);
                    Console.Error.WriteLine("Service should recover from this exception.");
                }
                finally
                {
                    timer.Stop();
                    if (handler != null)
                    {
                        handler.Close();
                    }
                }
            }
        }


        /// <summary>Reset the protocol.</summary>
        private void ResetProtocol()
        {
            protocolBufferSize  = 0;
            commandLength       = 0;
            isWaitingForData    = true;
            protocolState       = ProtocolState.WaitingForStartSeq;
        }


        /// <summary>Returns the data received from the socket.</summary>
        /// <param name="handler">Handler executing the protocol.</param>
        private void GetDataFromSocket(Socket handler)
        {
            int recievedLength = handler.Receive(receiveBuffer);
            if (recievedLength == 0)
            {
                protocolState = ProtocolState.Reset;
                return;
            }
            if (protocolBufferSize + recievedLength > maxProtocolBufferSize)
            {
                protocolState = ProtocolState.Reset;
                return;
            }
            for (int loop = 0; loop < recievedLength; loop++)
            {
                protocolBuffer[protocolBufferSize++] = receiveBuffer[loop];
            }
            isWaitingForData = false;
        }


        /// <summary>Waiting for the start sequence.</summary>
        private void WaitingForStartSeq()
        {
            if (protocolBufferSize < messageStartSeq.Length)
            {
                isWaitingForData = true;
                return;
            }
            protocolState = ProtocolState.WaitingForCommandLength;
            for (int loop = 0; loop < messageStartSeq.Length; loop++)
            {
                if (protocolBuffer[loop] != messageStartSeq[loop])
                {
                    protocolState = ProtocolState.Reset;
                    return;
                }
            }
        }


        /// <summary>Waiting for the command length.</summary>
        private void WaitingForCommandLength()
        {
            if (protocolBufferSize < messageStartSeq.Length + messageDataLengthSize)
            {
                isWaitingForData = true;
                return;
            }
            commandLength = BitConverter.ToUInt32(protocolBuffer, messageStartSeq.Length);
            if ((commandLength < 9) || (commandLength > 100)) 
            {
                protocolState = ProtocolState.Reset;
                return;
            }
            protocolState = ProtocolState.WaitingForCommand;
        }


        /// <summary>Waiting for the command.</summary>
        /// <param name="handler">Handler executing the protocol.</param>
        private void WaitingForCommand(Socket handler)
        {
            if (protocolBufferSize < messageStartSeq.Length + messageDataLengthSize + commandLength)
            {
                isWaitingForData = true;
                return;
            }
            string command = System.Text.Encoding.ASCII.GetString(protocolBuffer, messageStartSeq.Length + messageDataLengthSize, (int)commandLength);
            if ((command.Length >= identifyCommand.Length) && (command.Substring(0, identifyCommand.Length).Equals(identifyCommand)))
            {
                ProcessIdentifyCommand(command);
            } 
            else if ((command.Length >= getChksumCommand.Length) && (command.Substring(0, getChksumCommand.Length).Equals(getChksumCommand)))
            {
                ProcessGetChecksumCommand(command, handler);
            }
            else if ((command.Length >= getFileCommand.Length) && (command.Substring(0, getFileCommand.Length).Equals(getFileCommand)))
            {
                ProcessGetFileCommand(command, handler);
            }
            else if ((command.Length >= getCurrentDateTimeCommand.Length) && (command.Substring(0, getCurrentDateTimeCommand.Length).Equals(getCurrentDateTimeCommand)))
            {
                ProcessGetCurrentDateTimeCommand(command, handler);
            }
            protocolState = ProtocolState.Reset;
        }


        /// <summary>Processes the identify command.</summary>
        /// <param name="command">Command to process.</param>
        private void ProcessIdentifyCommand(string command)
        {
            // Remove any command specific characters.
            string ipAddress = command.Substring 
                (
                    identifyCommand.Length, 
                    command.Length - identifyCommand.Length
                ).Trim();

            // Update the host file.
            dispatcher.UpdateHostsFile(ipAddress);
        }


        /// <summary>Processes the get checksum command.</summary>
        /// <param name="command">Command to process.</param>
        /// <param name="handler">Handler executing the protocol.</param>
        private void ProcessGetChecksumCommand(string command, Socket handler)
        {
            // Remove any command specific characters.
            string fileName = command.Substring 
                (
                    getChksumCommand.Length, 
                    command.Length - getChksumCommand.Length
                ).Trim();

            // Send the check sum.
            if (dispatcher.CanSendFile(fileName))
            {
                handler.Send(messageStartSeq, 0, messageStartSeq.Length, SocketFlags.None);
                string checksum = dispatcher.FileChecksum(fileName);
                Byte[] checksumData = Encoding.ASCII.GetBytes(checksum);
                Byte[] checksumSize = BitConverter.GetBytes(checksumData.Length);
                handler.Send(checksumSize, 0, checksumSize.Length, SocketFlags.None);
                handler.Send(checksumData, 0, checksumData.Length, SocketFlags.None);
            }
        }


        /// <summary>Processes the get file command.</summary>
        /// <param name="command">Command to process.</param>
        /// <param name="handler">Handler executing the protocol.</param>
        private void ProcessGetFileCommand(string command, Socket handler)
        {
            // Remove any command specific characters.
            string fileTransferCommand = command.Substring 
                (
                    getFileCommand.Length, 
                    command.Length - getFileCommand.Length
                ).Trim();

            // If valid send the file.
            if (dispatcher.CanSendFile(fileTransferCommand))
            {
                handler.Send(messageStartSeq, 0, messageStartSeq.Length, SocketFlags.None);
                Byte[] fileSize = BitConverter.GetBytes(dispatcher.FileSize(fileTransferCommand));
                handler.Send(fileSize, 0, fileSize.Length, SocketFlags.None);
                dispatcher.SendFile(handler, fileTransferCommand);
            }
        }


        /// <summary>Processes the get current date/time command.</summary>
        /// <param name="command">Command to process.</param>
        /// <param name="handler">Handler executing the protocol.</param>
        private void ProcessGetCurrentDateTimeCommand(string command, Socket handler)
        {
            // Calculate the seconds elapsed since 1970-01-01 UTC.
            DateTime currentTime = System.DateTime.UtcNow;
            DateTime unixTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan timeDiff = currentTime - unixTime;
            double secondsElapsed = timeDiff.TotalSeconds;
            string currentTimeText = Convert.ToInt32(secondsElapsed).ToString();

            // Send the current time.
            handler.Send(messageStartSeq, 0, messageStartSeq.Length, SocketFlags.None);
            Byte[] checksumData = Encoding.ASCII.GetBytes(currentTimeText);
            Byte[] checksumSize = BitConverter.GetBytes(checksumData.Length);
            handler.Send(checksumSize, 0, checksumSize.Length, SocketFlags.None);
            handler.Send(checksumData, 0, checksumData.Length, SocketFlags.None);
        }


        /// <summary>Event handler for timer event.</summary>
        /// <param name="sender">Timer calling the event handler.</param>
        /// <param name="e">Event arguments.</param>
        public void OnTimerEventHandler(object sender, ElapsedEventArgs e)
        {
            hasWatchdogTimerTimedOut = true;
        }


        /// <summary>Checks all class invariants.</summary>
        private void CheckInvariants() 
        {}
    }
}
