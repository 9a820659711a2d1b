/*
 * Hosts the file protocol as a Windows service. Main passes one IxleNia instance to the service
 * control manager. OnStart builds a FileTransferProtocol from the start arguments and runs its
 * endless accept loop on a separate thread, so OnStart returns promptly. OnStop aborts that
 * thread.
 */
using System.ComponentModel;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace IxleNia
{
    public class IxleNia : System.ServiceProcess.ServiceBase
    {
        /// <summary>Required component for services application.</summary>
        private System.ComponentModel.Container components = null;
        /// <summary>Instance of FileTransferProtocol.</summary>
        private FileTransferProtocol protocol;
        /// <summary>Thread executing the protocol.</summary>
        private Thread protocolThread;

        
        /// <summary>Override constructor.</summary>
        public IxleNia()
        {
            // Sets ServiceName, which must match the name ProjectInstaller registers, IxleNia.
            InitializeComponent();
        }

        /// <summary>The main entry point for the process.</summary>
        static void Main()
        {
            System.ServiceProcess.ServiceBase[] ServicesToRun;
            ServicesToRun = new System.ServiceProcess.ServiceBase[] { new IxleNia() };
            // Blocks while the service runs and returns once it has stopped.
            System.ServiceProcess.ServiceBase.Run(ServicesToRun);
        }


        /// <summary>Sets the services up (designer code).</summary>
        private void InitializeComponent()
        {
            ServiceName = "IxleNia";
        }


        /// <summary>Cleans up (designer code).</summary>
        /// <param name="disposing">Disposable.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>Starts the service.</summary>
        /// <param name="args">Args for the service.</param>
        protected override void OnStart(string[] args)
        {
            // Start arguments from the service control manager choose the port; exactly one
            // argument sets it.
            protocol = new FileTransferProtocol(args);
            protocolThread = new Thread(new ThreadStart(protocol.RunProtocol));
            // RunProtocol never returns on its own, so the thread runs until OnStop aborts it.
            protocolThread.Start();
        }


        /// <summary>Stops the service.</summary>
        protected override void OnStop()
        {
            // Stop the run routine.
            protocolThread.Abort();
        }
    }
}
