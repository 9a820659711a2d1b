/*
 * Serves files from one download directory to a socket peer and passes instrument addresses to a
 * helper program. The constructor reads the directory from a machine-wide registry value, falling
 * back to a fixed default, and points the helper path at the folder of the running assembly.
 * Callers pass a bare file name through CanSendFile first, which refuses separators and parent
 * references and checks that the file exists. FileSize, FileChecksum and SendFile then build the
 * same path by plain concatenation and open the file read-only. UpdateHostsFile checks that its
 * input is an IP address and starts the helper with it, waiting a bounded time.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace IxleNia
{
    /// <summary>
    /// One instance is made per protocol object, and its two path fields are written only in the
    /// constructor, so every request reads the same directory and helper path.
    /// </summary>
    public class FileDispatcher
    {
        /// <summary>Default download directory where files are contained.</summary>
        private const string defaultDownloadDirectory = "c:/masslynx/vxworks/";
        /// <summary>Registry key containing applicaiton information.</summary>
        private const string downloadDirectoryKey = @"SOFTWARE\Micromass";
        /// <summary>Registry name containing download directory.</summary>
        private const string downloadDirectoryName = "MLynx";
        /// <summary>Buffer size to use when sending file.</summary>
        private const int bufferSize = 0x40000;     // 256k
        /// <summary>IndexOf return value for end of file.</summary>
        private const int endOfFile = 0;
        /// <summary>IndexOf return value when nothing is found.</summary>
        private const int notFound = -1;
        /// <summary>Full path to the download directory.</summary>
        private string downloadDirectory   = defaultDownloadDirectory;
        /// <summary>Full path to the host_file_update.exe file.</summary>
        private string hostFileUpdateFilePath = @"C:\Program Files\Fabrikam Instruments\host_file_update.exe";

        
        /// <summary>Default constructor.</summary>
        public FileDispatcher()
        {
            RegistryKey key;
            String value;

            // Read the download directory from the registry.
            try
            {
                // OpenSubKey returns null when the key does not exist, which keeps the default
                // directory; any exception raised while reading is swallowed by the catch below,
                // with the same result.
                key = Registry.LocalMachine.OpenSubKey(downloadDirectoryKey);
                if (key != null)
                {
                    value = key.GetValue(downloadDirectoryName).ToString();
                    if (value != null)
                    {
                        // The registry value is used as a prefix and must itself end in a
                        // separator, because the subdirectory is appended directly: a value of
                        // D:\Data\ yields D:\Data\ followed by the fixed subdirectory name and a
                        // backslash.
                        downloadDirectory = value + @"vxworks\";
                    }
                    key.Close();
                }
            }
            catch (Exception x)
            {
            }

            // Take the application path from the executing assembly.
            System.Reflection.Assembly exe = System.Reflection.Assembly.GetExecutingAssembly();
            string fileName = exe.Location;
            string directory = Path.GetDirectoryName(fileName);
            // The helper executable must sit in the same folder as this assembly; Path.Combine
            // supplies the separator between folder and file name.
            hostFileUpdateFilePath = Path.Combine(directory, "host_file_update.exe");
        }


        /// <summary>Determines if the specified file can be sent.</summary>
        /// <param name="fileName">Name of the file to be sent.</param>
        /// <returns>true - file can be sent; false - otherwise.</returns>
        public bool CanSendFile(string fileName)
        {
            // An empty name is refused before any path work; the checks below keep the name to a
            // single entry directly inside the download directory.
            if (fileName.Length == 0) { return false; }

            // Make sure the file name contains no url characters that could be exploited.
            if (fileName.IndexOf("/") != notFound) { return false; }
            // Both separator styles are refused, so the name cannot reach into a subdirectory or
            // be an absolute path such as C:\x.
            if (fileName.IndexOf(@"\") != notFound) { return false; }
            // Two dots are refused anywhere in the name, so even a name like a..b cannot be sent.
            if (fileName.IndexOf("..") != notFound) { return false; }

            // Determine if the file can be sent.
            string fileFullPath = downloadDirectory + fileName;
            // File.Exists is false for directories and for missing files, so only an existing file
            // in the download directory is accepted.
            if (File.Exists(fileFullPath))
            {
                return true;
            }
            return false;
        }


        /// <summary>Gets the size of the file.</summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The size of the file in byte.</returns>
        public uint FileSize(string fileName)
        {
            // The name is not checked again here; ProcessGetFileCommand calls CanSendFile first
            // and passes the same name.
            string fileFullPath = downloadDirectory + fileName;
            FileStream stream = File.OpenRead(fileFullPath);
            long length = stream.Length;
            stream.Close();
            // The reply carries the size in four bytes, so the long length is narrowed to uint.
            return (uint)length;
        }


        /// <summary>Gets the MD5 checksum of the file.</summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>MD5 checksum of the file.</returns>
        public string FileChecksum(string fileName)
        {
            string fileFullPath = downloadDirectory + fileName;
            // Opened read-only with FileShare.Read, so other readers can keep the file open while
            // it is hashed.
            FileStream stream = new FileStream(
                fileFullPath,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read,
                System.IO.FileShare.Read
            );
            MD5 md5 = new MD5CryptoServiceProvider();
            // ComputeHash reads the stream to its end and returns the 16-byte MD5 digest.
            byte[] data = md5.ComputeHash(stream);
            stream.Close();
            // The 16 digest bytes become a 32-character lowercase hex string, which
            // ProcessGetChecksumCommand sends as ASCII.
            return Convert(data);
        }


        /// <summary>Converts a byte array into a hex string of ASCII data.</summary>
        /// <param name="data">Array of bytes to be converted.</param>
        /// <returns>A hex string of ASCII data.</returns>
        private static string Convert(byte[] data)
        {
            // The initial capacity of 128 already covers the 32 characters an MD5 digest produces.
            StringBuilder stringBuilder = new StringBuilder(128);
            for (int loop = 0; loop != data.Length; ++loop)
            {
                // The x2 format always gives two lowercase digits per byte: 0x0A gives 0a and 0xFF
                // gives ff.
                stringBuilder.Append(data[loop].ToString("x2"));
            }
            return stringBuilder.ToString();
        }


        /// <summary>Sends the file over the network.</summary>
        /// <param name="handler">Socket to send file over.</param>
        /// <param name="fileName">The name of the file to be sent.</param>
        public void SendFile(Socket handler, string fileName)
        {
            string fileFullPath = downloadDirectory + fileName;
            FileStream stream = new FileStream(
                fileFullPath,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read,
                System.IO.FileShare.Read
            );
            // The file is read in 256 KB chunks, and only the bytesRead count of each chunk is
            // sent, so a short final chunk goes out at its real length.
            byte[] buffer = new byte[bufferSize];
            int bytesSent = 0;
            int bytesRead = stream.Read(buffer, 0, bufferSize);
            // Stream.Read returns 0 only at end of file, which ends the loop; an empty file sends
            // no bytes after the size prefix.
            while (bytesRead != 0) 
            {
                bytesSent = handler.Send(buffer, 0, bytesRead, SocketFlags.None);
                // If Send reports fewer bytes than were read, the file is closed and an exception
                // ends the transfer; ProcessConnections logs it and closes the connection.
                if (bytesSent != bytesRead)
                {
                    stream.Close();
                    throw new Exception("Error sending file data.");
                }
                bytesRead = stream.Read(buffer, 0, bufferSize);
            }
            stream.Close();
        }


        /// <summary>Updates the host file on the PC with the IP address of the instrument.</summary>
        /// <param name="IPAddress">The IP address of the instrument.</param>
        public void UpdateHostsFile(string IPAddress)
        {
            // Failures such as a missing helper executable arrive as SystemException subclasses
            // and are ignored, so an identify request never fails the connection.
            try
            {
                System.Net.IPAddress address;
                // TryParse accepts only a literal IPv4 or IPv6 address, and the parsed address is
                // written back out with ToString, so the helper receives normalised address text
                // rather than the raw input.
                if (!System.Net.IPAddress.TryParse(IPAddress, out address))
                {
                    return;
                }
                Process p = new Process();
                p.StartInfo.FileName = hostFileUpdateFilePath;
                // The helper gets a fixed host-name argument followed by the address, separated by
                // a space.
                p.StartInfo.Arguments = "epc " + address.ToString();
                if (p.Start())
                {
                    // Waits at most 10 seconds; a helper still running after that is left running
                    // and the method returns.
                    p.WaitForExit(10000);
                }
            }
            catch (SystemException)
            {
            }
        }


        /// <summary>Updates the host file on the PC with the IP address of the instrument.</summary>
        /// <param name="IPAddress">The IP address of the instrument.</param>
        private void OldUpdateHostsFile(string IPAddress)
        {
            // Rewrites the system hosts file directly: every line containing the host name is
            // replaced by one address mapping, or the mapping is appended when no line matched.
            if (!File.Exists(@"c:/windows/system32/drivers/etc/hosts")) 
            {
                return;
            }

            // Read the original hosts file.
            FileStream inputStream = new FileStream(
                @"c:/windows/system32/drivers/etc/hosts",
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read
            );
            // The new content is gathered in memory, so the hosts file is fully read and closed
            // before it is opened again for writing.
            MemoryStream outputStream = new MemoryStream(0x8000);
            StreamReader reader  = new StreamReader(inputStream);
            StreamWriter writer = new StreamWriter(outputStream);
            string line = reader.ReadLine();
            bool found = false;
            // The mapping line is the address, a tab, then the host name.
            String epcHostsLine = String.Format("{0}\tepc", IPAddress);
            while (line != null)
            {
                // Matching is a plain substring test, so comment lines and names that merely
                // contain the text are replaced too, and each matching line becomes its own copy
                // of the mapping.
                int index = line.IndexOf("epc", 0, line.Length);
                if (index != notFound)
                {
                    writer.WriteLine(epcHostsLine);
                    found = true;
                }
                else
                {
                    writer.WriteLine(line);
                }
                line = reader.ReadLine();
            }
            reader.Close();
            inputStream.Close();

            // Write the new hosts file.
            if (!found)
            {
                // No line matched, so the mapping is appended after the existing lines.
                writer.WriteLine(epcHostsLine);
            }
            // Flush moves the writer's buffered text into the memory stream; without it WriteTo
            // would copy incomplete content.
            writer.Flush();
            // FileMode.Create truncates the existing hosts file, so afterwards it holds exactly
            // the buffered content.
            inputStream = new FileStream(
                @"c:/windows/system32/drivers/etc/hosts",
                System.IO.FileMode.Create,
                System.IO.FileAccess.Write
            );
            outputStream.WriteTo(inputStream);
        }
    }
}
