/*
 * Helpers for starting the console client process and tearing down .NET Remoting channels.
 * ConsoleArgList splits a command line into arguments, grouping text inside double quotes.
 * LaunchConsoleClient finds the console executable and starts it: in development environments it
 * probes fixed and configured paths, otherwise it uses the bin directory. RemoveConnection
 * unregisters whichever TCP and HTTP channels the instance holds. Failures in launching and in
 * unregistering are logged to TraceLog and not rethrown.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;
using System.IO;

using ElveZa.Remote;


namespace ElveZa
{
    public class Connection : IDisposable
    {
        private TcpChannel tcpChannel = null;
        private HttpChannel httpChannel = null;
        private ElveZa.Remote.IBroker iBroker = null;

        public Connection()
        {

        }

        static object syncObject = new Object();

        /// <summary>
        /// Splits on spaces outside quotes. Quote marks are dropped, and a closing quote ends a
        /// token even with no space after it, so a "b c"d gives a, b c and d. Runs of spaces and an
        /// empty pair of quotes add nothing. Tabs are not separators, and an unclosed quote keeps
        /// the rest of the line as one token.
        /// </summary>
        public static string[] ConsoleArgList(string consoleArgs)
        {
            // split consoleArgs up at spaces, but dumping empty strings
            System.Collections.ArrayList CmdLine = new System.Collections.ArrayList();
            bool bQuote = false;
            string sArg = "";
            for (int iChar = 0; iChar < consoleArgs.Length; iChar++)
            {
                if (consoleArgs[iChar] == '"')
                {
                    // An opening quote in the middle of a token does not split it, so x"y z" gives
                    // the single token xy z.
                    if (!bQuote)
                        bQuote = true;
                    else
                    {
                        bQuote = false;
                        if (sArg.Length > 0)
                            CmdLine.Add(sArg);
                        sArg = "";
                    }
                }
                else
                {
                    if (!bQuote)
                    {
                        if (consoleArgs[iChar] == ' ')
                        {
                            // this is the separator                            
                            if (sArg.Length > 0)
                                CmdLine.Add(sArg);
                            sArg = "";
                        }
                        else
                            sArg += consoleArgs[iChar].ToString();
                    }
                    else
                        sArg += consoleArgs[iChar].ToString();
                }
            }
            if (sArg.Length > 0)
                CmdLine.Add(sArg);

            // convert to a string array
            return (string[])CmdLine.ToArray(typeof(string));
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 is its caller. The result is the short name of the
        /// calling type, or null when there is no such frame or declaring type.
        /// </summary>
        static private string GetCallingClass()
        {
            string callingClass = null;

            StackTrace trace = new StackTrace();

            if (trace.FrameCount > 1)
            {
                StackFrame sf = trace.GetFrame(1);

                System.Reflection.MethodBase m = sf.GetMethod();
                if (m.DeclaringType != null)
                {
                    callingClass = m.DeclaringType.Name;
                }
            }
            return callingClass;
        }

        public ElveZa.Remote.IBroker Broker
        {
            get
            {
                return iBroker;
            }
        }

        public void RemoveConnection()
        {
            try
            {
                if (tcpChannel != null)
                {
                    ChannelServices.UnregisterChannel(tcpChannel);
                    // Nulled after unregistering, so a repeated call skips channels already
                    // removed.
                    tcpChannel = null;
                }
                if (httpChannel != null)
                {
                    ChannelServices.UnregisterChannel(httpChannel);
                    httpChannel = null;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in Connection.RemoveConnection");
            }
        }

        /// <summary>
        /// Launch the console client.
        /// </summary>
        /// <param name="consoleArgs">Command line arguments for the console client</param>
        /// <returns>bool</returns>
        public static bool LaunchConsoleClient(string consoleArgs)
        {
            bool launched = false;

            try
            {
                string consolePath = string.Empty;
                string binPath = string.Empty;
                bool exists = false;
                // In development, a fixed Q: build path is tried before the configured development
                // console.
                if (AcquitySettings.IsDevelopmentEnvironment)
                {
                    //if development environment, try q: first, then move on
                    consolePath = @"Q:\ICS\Console\AcquityConsole\bin\Debug\AcquityConsole.exe";
                    binPath = @"Q:\ICS\Console\AcquityConsole\bin\Debug";
                    exists = File.Exists(consolePath);
                    if (!exists)
                    {
                        consolePath = AcquitySettings.DevelopmentAcquityConsole;
                        binPath = AcquitySettings.DevelopmentBinPath;
                        exists = File.Exists(consolePath);
                    }
                }
                // The release location is used without an existence check; if the file is missing,
                // Process.Start throws and the method returns false.
                if(!exists)
                {
                    binPath = AcquitySettings.BinDirectory;
                    consolePath = AcquitySettings.BinDirectory + @"\AcquityConsole.exe";
                }
                ProcessStartInfo psi = new ProcessStartInfo(consolePath, consoleArgs);
                // Runs the console with its own bin folder as the current directory.
                psi.WorkingDirectory = binPath;
                
                Process.Start(psi);
                // True only means the process was started, not that the console ran correctly.
                launched = true;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in Connection.LaunchConsoleClient");
                launched = false;
            }

            return launched;
        }

        public static bool LaunchConsoleClient(string machineName, string systemName, string components)
        {
            bool launched = false;

            try
            {
                // Always uses the bin directory, without the development lookup of the other
                // overload.
                string consolePath = AcquitySettings.BinDirectory + @"\AcquityConsole.exe";
                Process.Start(consolePath, "");
                launched = true;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in Connection.LaunchConsoleClient");
                launched = false;
            }

            return launched;
        }
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
