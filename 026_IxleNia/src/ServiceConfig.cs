using System;
using System.Runtime.InteropServices;

namespace IxleNia
{
    /// <summary>Service configuration class.</summary>
    /// <remarks>Note: All below code was generated with the help of the pinvoke.net Service Install Generator - http://www.pinvoke.net/ </remarks>
    public class ServiceConfig
    {
        /// <summary>Infolevel struct.</summary>
        public enum InfoLevel: int 
        {
            ServiceConfigDescription       = 1,
            ServiceConfigFailureActions    = 2
        }

        /// <summary>Query service config struct.</summary>
        public struct QueryServiceConfig
        {
            public int ServiceType;
            public int StartType;
            public int ErrorControl;
            public string BinaryPathName;
            public string LoadOrderGroup;
            public int TagId;
            public string Dependencies;
            public string ServiceStartName;
            public string DisplayName;
        }

        /// <summary>Service access type enum.</summary>
        public enum ServiceAccessType: int 
        {
            QueryConfig             = 0x0001,
            ChangeConfig            = 0x0002,
            QueryStatus             = 0x0004,
            EnumerateDependents     = 0x0008,
            Start                   = 0x0010,
            Stop                    = 0x0020,
            PauseContinue           = 0x0040,
            Interrogate             = 0x0080,
            UserDefinedControl      = 0x0100,
            AllAccess               = 0xF01FF
        }

        /// <summary>Service controller accepted enum.</summary>
        public enum ServiceControlAccepted : int 
        {
            Stop                    = 0x00000001,
            PauseContinue           = 0x00000002,
            ShutDown                = 0x00000004,
            ParamChange             = 0x00000008,
            NetBindChange           = 0x00000010,
            HardwareProfileChange   = 0x00000020,
            PowerEvent              = 0x00000040,
            SessionChange           = 0x00000080
        }

        /// <summary>Service control action struct.</summary>
        public struct ServiceControlAction
        {
            public ServiceControlActionType ActionType;
            public int Delay;
        }

        /// <summary>Service action type enum.</summary>
        public enum ServiceControlActionType : int
        {
            None        = 0x00000000,
            Restart     = 0x00000001,
            Reboot      = 0x00000002,
            RunCommand  = 0x00000003
        }

        /// <summary>Service control manager access enum.</summary>
        public enum ServiceControlManagerAccessType: int 
        {
            Connect              = 0x0001,
            CreateService        = 0x0002,
            EnumerateService     = 0x0004,
            Lock                 = 0x0008,
            QueryLockStatus      = 0x0010,
            ModifyBootConfig     = 0x0020,
            AllAccess            = 0xF003F,
        }

        /// <summary>Service control type enum.</summary>
        public enum ServiceControlType : int
        {
            Stop                    = 0x00000001,
            Pause                   = 0x00000002,
            Continue                = 0x00000003,
            Interrogate             = 0x00000004,
            ShutDown                = 0x00000005,
            ParamChange             = 0x00000006,
            NetBindAdd              = 0x00000007,
            NetBindRemove           = 0x00000008,
            NetBindEnable           = 0x00000009,
            NetBindDisable          = 0x0000000A,
            DeviceEvent             = 0x0000000B,
            HardwareProfileChange   = 0x0000000C,
            PowerEvent              = 0x0000000D,
            SessionChange           = 0x0000000E
        }

        /// <summary>Service description struct.</summary>
        public struct ServiceDescription
        {
            public string Description;
        }

        /// <summary>Service error control enum.</summary>
        public enum ServiceErrorControl : int 
        {
            Ignore      = 0x00000000,
            Normal      = 0x00000001,
            Severe      = 0x00000002,
            Critical    = 0x00000003,
            MsidbServiceInstallErrorControlVital = 0x00008000,
            NoChange = -1               // 0xFFFFFFFF
        }

        /// <summary>Service failure action struct.</summary>
        public struct ServiceFailureActions
        {
            public int ResetPeriod;
            public string RebootMsg;
            public string Command;
            public int NumActions;
            public IntPtr Actions;
        }

        /// <summary>Service start type enum.</summary>
        public enum ServiceStartType : int 
        {
            BootStart       = 0x00000000,
            SystemStart     = 0x00000001,
            AutoStart       = 0x00000002,
            DemandStart     = 0x00000003,
            Disabled        = 0x00000004,
            NoChange        = -1            // 0xFFFFFFFF
        }

        /// <summary>Service state enum.</summary>
        public enum ServiceState : int
        {
            Stopped         = 0x00000001,
            StartPending    = 0x00000002,
            StopPending     = 0x00000003,
            Running         = 0x00000004,
            ContinuePending = 0x00000005,
            PausePending    = 0x00000006,
            Paused          = 0x00000007
        }

        /// <summary>Service state request enum.</summary>
        public enum ServiceStateRequest : int
        {
            Active      = 0x00000001,
            Inactive    = 0x00000002,
            All         = 0x00000003
        }

        /// <summary>Service status struct.</summary>
        public struct ServiceStatus
        {
            public int ServiceType;
            public int CurrentState;
            public int ControlsAccepted;
            public int Win32ExitCode;
            public int ServiceSpecificExitCode;
            public int CheckPoint;
            public int WaitHint;
        }

        /// <summary>Service type enum.</summary>
        public enum ServiceType : int 
        {
            KernelDriver        = 0x00000001,
            FileSystemDriver    = 0x00000002,
            Win32OwnProcess     = 0x00000010,
            Win32ShareProcess   = 0x00000020,
            InteractiveProcess  = 0x00000100,
            NoChange            = -1            // 0xFFFFFFFF
        }
        
        /// <summary>Definitions for Win32 API Calls
        /// These values are used by Win32 API calls to access the 
        /// Service Control Manager and to relate to services
        /// Visit http://pinvoke.net to generate other/new values 
        /// and method signatures.
        /// </summary>

        /// <summary>Undocumented?</summary>
        public const int standardRightsRequired = 0xF0000;			
        /// <summary>Gets generic read values to query a Service Control Manager instance.</summary>
        public const int genericRead = -2147483648;					
        /// <summary>Error flag for OpenService() when inadequate space is allocated to hold data.</summary>
        public const int errorInsufficientBuffer = 122;				
        /// <summary>Flag value to indicate no change to a service.</summary>
        public const int serviceNoChange = -1;						


        /// <summary>OpenSCManagerA Win32 API
        /// Establishes a connection to the service control manager on the specified computer and opens the specified service control manager database.
        /// </summary>
        /// <param name="machineName">String identifier of computer name to connect to.
        /// If specified as null, connect to local computer</param>
        /// <param name="databaseName">Name of the database to be opened.		/// 
        /// If nlll, SERVICES_ACTIVE_DATABASE is opened by default. </param>
        /// <param name="desiredAccess"> Access level required for connection. (default: service_config.ServiceControlManagerAccessType.AllAccess)</param>
        /// <returns>Instance of the service control manager database.</returns>
        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManagerA(
          string machineName,
          string databaseName,
          ServiceControlManagerAccessType desiredAccess
          );


        /// <summary>LockServiceDatabase Win32 API
        /// This function locks a specified service control manager database.
        /// Only one thread at a time can obtain a lock on the database.
        /// Lock should be obtained before adding or changing service database entries.
        /// </summary>
        /// <param name="serviceControlManager">Instance of the service database.</param>
        /// <returns>An instance of the lock.</returns>
        [DllImport("advapi32.dll")]
        public static extern IntPtr LockServiceDatabase(
          IntPtr serviceControlManager
          );


        /// <summary>UnlockServiceDatabase Win32 API
        /// Releases a lock on a service control manager database, enabling other processes 
        /// to be able to lock the database.
        /// </summary>
        /// <param name="lockedServiceControlManager">Instance of a locked service manager database.</param>
        /// <returns>True if success, false if error.</returns>
        [DllImport("advapi32.dll")]
        public static extern bool UnlockServiceDatabase(
          IntPtr lockedServiceControlManager
          );
		
		
        /// <summary>OpenService Win32 API
        /// Opens an instance of an existing service.
        /// </summary>
        /// <param name="serviceControlManager">Instance of the service control manager database.</param>
        /// <param name="serviceName">Name of the service to open.</param>
        /// <param name="desiredAccess">Access level required for service. (default: service_config.ServiceControlAccessType.AllAccess)</param>
        /// <returns>An instance of the service specified.</returns>
        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenServiceA(
          IntPtr serviceControlManager, 
          string serviceName, 
          ServiceAccessType desiredAccess
          );


        /// <summary>CloseServiceHandle Win32 API
        /// Closes active instance of a service.
        /// </summary>
        /// <param name="service">Instance of active service to close.</param>
        /// <returns>True if success, false if error.</returns>
        [DllImport("advapi32.dll")]
        public static extern bool CloseServiceHandle(
          IntPtr service
          );


        /// <summary>CopyMemory Win32 API
        /// Copies 8-bit values from one buffer to another. 
        /// Overlapping buffers are not used for this.
        /// </summary>
        /// <param name="destination">Buffer being copied to.</param>
        /// <param name="source">Buffer being copied from.</param>
        /// <param name="byteLength">Length of source information to copy.</param>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
        public static extern void CopyMemory(
          IntPtr destination,
          ServiceControlAction[] source,
          int byteLength
          );


        /// <summary>ChangeServiceConfigA Win32 API
        /// Changes the configuration parameters of the specified service.
        /// </summary>
        /// <param name="service">Instance of the service to change configuration of.</param>
        /// <param name="serviceType">New service type of the service.</param>
        /// <param name="startType">New start type of the service.</param>
        /// <param name="errorControl">New error control to the service.</param>
        /// <param name="binaryPathName">New path of the executable for the service.</param>
        /// <param name="loadOrderGroup">New ordering go the loading of the service.</param>
        /// <param name="tagId">New location of service within group order.</param>
        /// <param name="dependencies">New dependencies of the service.</param>
        /// <param name="serviceStartName">New account to start the service service under.</param>
        /// <param name="password">New password of the account service is started under.</param>
        /// <param name="displayName">New name of the service.</param>
        /// <returns>True if success, false if error</returns>
        [DllImport("advapi32.dll")]
        public static extern bool ChangeServiceConfigA(
          IntPtr service,
          ServiceType serviceType,
          int startType,
          int errorControl,
          string binaryPathName,
          string loadOrderGroup,
          int tagId,
          string dependencies,
          string serviceStartName,
          string password,
          string displayName
          );


        /// <summary>ChangeServiceConfig2A Win32 API
        /// Changes the optional configurations of a service.
        /// </summary>
        /// <param name="service">Instance of the service to change optional configurations of.</param>
        /// <param name="infoLevel">Optional configurable information to change.</param>
        /// <param name="info">Structure of values used to replace optional information.</param>
        /// <returns>True if success, false if error.</returns>
        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfig2A")]
        public static extern bool ChangeServiceConfig2A(
          IntPtr service,
          InfoLevel infoLevel,
          [MarshalAs(UnmanagedType.Struct)] ref ServiceDescription info
          );


        /// <summary>ChangeServiceConfig2A Win32 API
        /// Changes the optional configurations of a service.
        /// </summary>
        /// <param name="service">Instance of the service to change optional configurations of.</param>
        /// <param name="infoLevel">Optional configurable information to change.</param>
        /// <param name="info">Structure of values used to replace optional information.</param>
        /// <returns>True if success, false if error</returns>
        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfig2A")]
        public static extern bool ChangeServiceConfig2A(
          IntPtr service,
          InfoLevel infoLevel,
          [MarshalAs(UnmanagedType.Struct)] ref ServiceFailureActions info
          );


        /// <summary>QueryServiceConfigA Win32 API
        /// This function returns the configuration information of the specified service.
        /// </summary>
        /// <param name="service">Instance of the service to query.</param>
        /// <param name="serviceConfig">Structure returned containing configuration information of the service.</param>
        /// <param name="bufSize">Size of structure used to store configuration information..</param>
        /// <param name="bytesNeeded">Amount of unused space in buffer.</param>
        /// <returns>True if success, false if error.</returns>
        [DllImport("advapi32.dll")]
        public static extern bool QueryServiceConfigA(
          IntPtr service,
          [MarshalAs(UnmanagedType.Struct)] ref QueryServiceConfig serviceConfig,
          int bufSize,
          out int bytesNeeded
          );
    }
}
