/*
 * Starts a single-instance Windows Forms process that hosts two .NET Remoting singletons, Broker
 * and RemoteStatusServer, over a TCP or HTTP channel. Main can first break into the debugger from
 * a registry flag, then opens the trace log and hooks assembly loading so that marked types in
 * matching assemblies get a static Initialize call. It exits if the named mutex already exists or
 * another process of the same name is running. After channel setup it may launch LCCServer from
 * the bin directory, then blocks in a message loop that keeps the remoting endpoints alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Summary for AcquityServer class.
    /// </summary>
    public class AcquityServer
    {
        [STAThread]
        static void Main()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments"))
            {
                // The debugger break fires only when the registry string value is exactly "true";
                // a missing key or value counts as "false".
                string strDebugBreak = key != null ? (string)key.GetValue("ServerDebugBreak", "false") : "false";
                if (strDebugBreak == "true")
                    Debugger.Break();
            }

            try
            {
                // Logging starts first so every later failure, including an early exit for a
                // second instance, is written to the trace log.
                TraceLog.Initialize("AcquityServerLog.txt", false);

                bool mutexCreated = false;
                string mutexName = Application.ProductName;
                // Hooked before the server loads instrument assemblies so their marked types are
                // initialized as each assembly arrives; assemblies already loaded at this point
                // are not revisited.
                AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(AcquityServer_AssemblyLoad);
                // Requests initial ownership of a mutex named after the product; mutexCreated is
                // false when another process already created it, and this instance then exits.
                Mutex mutex = new Mutex(true, mutexName, out mutexCreated);
                if (mutexCreated == false)
                {
                    TraceLog.Write(TraceLevel.Info, "AquityServer mutex already held. Exiting.", "Debug");
                    return;
                }

                // The lookup includes the current process, so a count above one means another
                // process with this name is running even if it never took the mutex.
                Process[] processes = Process.GetProcessesByName("AcquityServer");
                if (processes.Length > 1)
                {
                    TraceLog.Write(TraceLevel.Info, "AquityServer already running. Exiting.", "Debug");
                    return;
                }

                Utilities.DemandLoad();
                // InitializeServer logs and swallows its own errors, so startup continues to the
                // message loop even when channel or service registration fails.
                InitializeServer();

                // Check the registry to see whether the LCCServer should be launched
                try
                {
                    bool startLCCServer = false;

                    using (Microsoft.Win32.RegistryKey acqLCCKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Talrelor\\Instruments\\ACQ-LCC\\Settings"))
                    {
                        if (acqLCCKey != null)
                            startLCCServer = ((int)acqLCCKey.GetValue("AcquityServerLCCStart", 0) != 0);
                    }

                    // The registry value must be non-zero to request a launch, and the launch is
                    // skipped if any LCCServer process already exists.
                    if (startLCCServer == true)
                    {
                        // Only allow one instance, and check if autostart is enabled
                        startLCCServer = Process.GetProcessesByName("LCCServer").Length == 0;
                    }

                    if (startLCCServer == true)
                    {
                        // Launch the LCCServer
                        string lccProcPath = System.IO.Path.Combine(AcquitySettings.BinDirectory, "LCCServer.exe");
                        Process.Start(lccProcPath);
                    }
                }
                catch (Exception ex)
                {
                    // A failure launching LCCServer is logged and does not stop the server.
                    TraceLog.WriteException(ex, "Failed to Start the LCCServer");
                }

                // Runs a message loop with no form on this thread; it blocks until
                // Application.Exit, keeping the process and its remoting endpoints alive.
                Application.Run();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "AcquityServer threw an exception in Main()");
            }
        }

        /// <summary>
        /// Calls a static Initialize(Assembly) on each type in a matching assembly that carries
        /// InitializeResourcesAttribute directly, not through inheritance.
        /// </summary>
        private static void AcquityServer_AssemblyLoad(Object sender, AssemblyLoadEventArgs args)
        {
            Assembly asm = args.LoadedAssembly;
            // Only process our own assemblies
            if (!asm.FullName.Contains("Talrelor."))
                return;

            try
            {
                // GetTypes throws if any type fails to load, and the catch below then means no
                // type in that assembly is initialized.
                Type[] asmTypes = asm.GetTypes();
                foreach (Type t in asmTypes)
                {
                    // Initialize resources for all types with the InitializeResourcesAttribute
                    if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
                    {
                        object[] parameters = new object[] { asm };
                        // A null target with InvokeMethod binds a static member; errors from a
                        // missing Initialize or from the call itself are not caught here and
                        // propagate out of this handler.
                        t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters);
                    }
                }
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                TraceLog.WriteException(ex, "AcquityServer_AssemblyLoad");
            }
        }

        private static void InitializeServer()
        {
            try
            {
                AcquitySettings settings = new AcquitySettings(false);

                // The remoting port comes from the settings, with 336 passed as the default.
                int port = settings.GetConfig("Remoting Port", 336);

                // ChannelProperties are used to control formatting setting such as machine name, port and object uri.
                IDictionary channelProperties = new Hashtable();
                channelProperties["port"] = port;
                // machineName sets the host name placed in object references handed to clients.
                channelProperties["machineName"] = System.Environment.MachineName;
                // BinaryServerFormatterSinkProvider is used to set the TypeFilterLevel property.
                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                // Set the TypeFilterLevel to Full - in order to allow the client to serialize delegates
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

                // Register the channel with the channel services.
                // If the requested http protocol is not specified, use the tcp protocol because it is faster
                // than http, and just as supported for machine to machine communication.
                string protocol = settings.GetConfig("Remoting Protocol", "Tcp");
                // Any protocol setting other than exactly "Http", including an unknown or
                // misspelled one, selects the TCP channel.
                if (protocol == "Tcp" || protocol != "Http")
                {
                    System.Runtime.Remoting.Channels.Tcp.TcpChannel channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(
                        channelProperties, null, sinkProvider);
                    ChannelServices.RegisterChannel(channel, false);
                }
                else
                {
                    System.Runtime.Remoting.Channels.Http.HttpChannel channel = new System.Runtime.Remoting.Channels.Http.HttpChannel(
                        channelProperties, null, sinkProvider);
                    ChannelServices.RegisterChannel(channel, false);
                }

                // register our type
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(Broker), "AcquityServer.Broker",
                                                                                WellKnownObjectMode.Singleton);
                // Both services are singletons, so one instance of each serves every client,
                // reachable under the object URIs "AcquityServer.Broker" and
                // "AcquityServer.StatusServer" on the registered channel.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteStatusServer), "AcquityServer.StatusServer",
                                                                           WellKnownObjectMode.Singleton);

                TraceLog.Write(TraceLevel.Info, "InitializeServer", "ServerStatusForm");
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "AcquityServer threw an exception in InitializeServer");
            }
        }
    }
}
