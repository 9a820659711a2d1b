/*
 * Installs the program as a Windows service that starts automatically under the LocalSystem
 * account, then uses native service control manager calls once the service installer has finished.
 * The after-install handler opens and locks the service database, opens the service by name, and
 * sets three things in order: an interactive own-process service type, a description, and three
 * restart-on-failure actions. The finally block releases the unmanaged buffer and the handles
 * whether or not a step failed.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Runtime.InteropServices;

namespace IxleNia
{
    /// <summary>Must be public and has RunInstaller attribute. Installs the service.</summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary>Service process installer.</summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        /// <summary>Service installer.</summary>
        private System.ServiceProcess.ServiceInstaller serviceInstaller;
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.Container components = null;


        /// <summary>Default constructor.</summary>
        public ProjectInstaller()
        {
            // Creates both installers and hooks their after-install handlers; the installer
            // framework runs them because they are added to Installers.
            InitializeComponent();
        }


        /// <summary>Cleans up (designer code).</summary>
        /// <param name="disposing">Disposable.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose (disposing true); base.Dispose
            // runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>Sets the installer up (designer code).</summary>
        private void InitializeComponent()
        {
            serviceProcessInstaller = new ServiceProcessInstaller();
            serviceInstaller = new ServiceInstaller();

            // Service will run under system account.
            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller.Password = null;
            serviceProcessInstaller.Username = null;
            serviceProcessInstaller.AfterInstall += new InstallEventHandler(serviceProcessInstaller_AfterInstall);

            // Service will have Start Type of Automatic.
            serviceInstaller.DisplayName = "IxleNia";
            serviceInstaller.ServiceName = "IxleNia";
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            serviceInstaller.AfterInstall += new InstallEventHandler(serviceInstaller_AfterInstall);

            // Add the installers.
            Installers.AddRange(new     Installer[] { serviceProcessInstaller, serviceInstaller });
        }


        /// <summary>Set the services settings after the install completes.</summary>
        /// <param name="sender">Service installer.</param>
        /// <param name="e">Event arguments</param>
        private void serviceInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // Every handle starts as IntPtr.Zero so the finally block can tell which ones were
            // obtained and release only those.
            IntPtr serviceControlManager   = IntPtr.Zero;
            IntPtr lockedServiceManager     = IntPtr.Zero;
            IntPtr service                 = IntPtr.Zero;
            ServiceConfig.ServiceDescription serviceDescription;
            ServiceConfig.ServiceFailureActions serviceActions;
            ServiceConfig.ServiceControlAction[] serviceControlActions = null;
            // Marshal.FreeHGlobal does nothing for IntPtr.Zero, so the finally block can free this
            // even when a step throws before allocation.
            IntPtr tempBuffer = IntPtr.Zero;
      
            try 
            {
                // Get the service control manager.
                serviceControlManager = ServiceConfig.OpenSCManagerA(null, null, ServiceConfig.ServiceControlManagerAccessType.AllAccess);
                if (serviceControlManager == IntPtr.Zero)
                {
                    throw new Exception("Unable to open the service control manager.");
                }
                // The database lock is taken before any change and is held until the finally
                // block.
                lockedServiceManager = ServiceConfig.LockServiceDatabase(serviceControlManager);
                if (lockedServiceManager == IntPtr.Zero)
                {
                    throw new Exception("Unable to lock the service control manager.");
                }

                // Get the service.
                service = ServiceConfig.OpenServiceA(serviceControlManager, "IxleNia", ServiceConfig.ServiceAccessType.AllAccess);
                // The name must match the ServiceName set in InitializeComponent; renaming one
                // means renaming the other.
                if (service == IntPtr.Zero)
                {
                    throw new Exception("Unable to open the service for modification.");
                }
                        
                // Change the service settings to interactive.
                bool result = ServiceConfig.ChangeServiceConfigA
                    (
                        service,                                
                        ServiceConfig.ServiceType.Win32OwnProcess | 
                        ServiceConfig.ServiceType.InteractiveProcess,
                        ServiceConfig.serviceNoChange,
                        ServiceConfig.serviceNoChange,
                        null,
                        null,
                        0,
                        null,
                        null, 
                        null,
                        null
                    );
                // Passing serviceNoChange (-1) for start type and error control, and null for the
                // strings, leaves those settings unchanged; only the service type is replaced.
                if (!result)
                {
                    throw new Exception("Unable to change the service settings.");
                }

                // Change the service settings.
                serviceDescription.Description = "The Fabrikam File Service supports dynamic booting of Fabrikam instruments.";
                // The description struct goes by reference to the overload for
                // ServiceConfigDescription; the info level must match the struct type passed.
                result = ServiceConfig.ChangeServiceConfig2A(service, ServiceConfig.InfoLevel.ServiceConfigDescription, ref serviceDescription);
                if (!result)
                {
                    throw new Exception("Unable to set the service description.");
                }

                // Set the service recovery so that on failure 
                // the service is restarted after 1 min.
                // 1 min to give the instrument a chance to get attached to the network.
                serviceControlActions = new ServiceConfig.ServiceControlAction[3]; 
                // With three entries, the first, second and third failures each trigger a restart
                // after 60000 ms.
                serviceControlActions[0].Delay = 60000;             // Delay of 60 seconds in milliseconds.
                serviceControlActions[0].ActionType = ServiceConfig.ServiceControlActionType.Restart;
                serviceControlActions[1].Delay = 60000;             // Delay of 60 seconds in milliseconds.
                serviceControlActions[1].ActionType = ServiceConfig.ServiceControlActionType.Restart;
                serviceControlActions[2].Delay = 60000;             // Delay of 60 seconds in milliseconds.
                serviceControlActions[2].ActionType = ServiceConfig.ServiceControlActionType.Restart;
                serviceActions.RebootMsg = "Fabrikam File Service failed. Restarting computer.";
                serviceActions.Command = null;
                // 86400 seconds is 24 hours, after which the failure count goes back to zero.
                serviceActions.ResetPeriod = 86400;                 // Reset the failure count after 1 day in seconds.
                serviceActions.NumActions = serviceControlActions.Length;
                // The failure-actions struct carries only a pointer, so the array is copied into
                // unmanaged memory: each action is two ints, 8 bytes, times 3 gives 24 bytes.
                tempBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(new ServiceConfig.ServiceControlAction()) * 3);
                ServiceConfig.CopyMemory(tempBuffer, serviceControlActions, Marshal.SizeOf(new ServiceConfig.ServiceControlAction()) * 3);
                serviceActions.Actions = tempBuffer;
                serviceActions.NumActions = 3;
                // tempBuffer must stay allocated until this call returns, which is why it is freed
                // only in the finally block.
                result = ServiceConfig.ChangeServiceConfig2A(service, ServiceConfig.InfoLevel.ServiceConfigFailureActions, ref serviceActions);
                if (!result)
                {
                    throw new Exception("Unable to set the service failure actions.");
                }
            }
            catch (Exception x)
            {
                // Failures are rethrown with the same message, so the install reports the error
                // after the finally block has released everything.
                throw new Exception(x.Message);
            } 
            finally 
            {
                // Release runs in reverse order of acquisition: buffer, service handle, database
                // lock, then the manager handle.
                Marshal.FreeHGlobal(tempBuffer);
                if (service != IntPtr.Zero) 
                {
                    ServiceConfig.CloseServiceHandle(service);
                }
                if (serviceControlManager != IntPtr.Zero) 
                {
                    ServiceConfig.UnlockServiceDatabase(lockedServiceManager);
                }
                if (serviceControlManager != IntPtr.Zero) 
                {
                    ServiceConfig.CloseServiceHandle(serviceControlManager);
                }
            }
        }
        /// <summary>
        /// Wired up in InitializeComponent but does nothing after the process installer runs.
        /// </summary>
        private void serviceProcessInstaller_AfterInstall(object sender, InstallEventArgs e)
        {}
    }
}
