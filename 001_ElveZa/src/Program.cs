/*
 * Entry point that decides whether this executable runs as the service or as a per-user helper.
 * When at most one AcquityAAO process exists, it starts AcquityServer.exe if present in
 * interactive security mode, then hands control to the service host. When several exist and an
 * Analyst process is running, it uses WMI to learn who owns each AcquityAAO process. In
 * interactive mode it logs on the last owner that is not SYSTEM through a connection held until
 * exit; otherwise it starts the logon program if the current user owns the Analyst process.
 * Application exit, process exit and session end all call Application_ApplicationExit, which logs
 * that connection off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace ElveZa
{
    static class Program
    {
        /// <summary>
        /// Security mode value that both branches of Main compare against GetAAOSecurityMode.
        /// </summary>
        private const int InteractiveSecurityMode = 1;

        static void Main()
        {
            if (AAORegManager.Debug)
                Debugger.Break();

            bool mutexCreated = false;
            string mutexName = Application.ProductName;
            try
            {
                Mutex mtx = new Mutex(true, mutexName, out mutexCreated);
            }
            catch (Exception)
            {
            }

            // The count includes this process, so more than one means another AcquityAAO instance
            // is already running.
            Process[] allProcesses = Process.GetProcessesByName("AcquityAAO");

            if (allProcesses.Length > 1)
            {
                Process[] analystProcess = Process.GetProcessesByName(ANALYST_PROCESS_NAME);
                if (analystProcess.Length > 0)
                {
                    List<string> userNames = new List<string>();
                    List<string> userDomains = new List<string>();

                    int realUserIndex = -1;

                    for (int i = 0; i < allProcesses.Length; i++)
                    {
                        string processUser = string.Empty;
                        string processDomain = string.Empty;
                        string sSID = GetProcessInfoByPID(allProcesses[i].Id, out processUser, out processDomain);
                        // A failed WMI lookup gives an empty user, so two failed lookups also
                        // count as a duplicate and end Main.
                        if (userNames.Contains(processUser))
                        {
                            //An instrument process for this user is already running.  Do not start anything.
                            return;
                        }

                        if (!string.Equals(processUser, "SYSTEM"))
                        {
                            // Keeps the last process whose owner is not SYSTEM; an empty owner
                            // from a failed lookup also qualifies.
                            realUserIndex = i;
                        }

                        userNames.Add(processUser);
                        userDomains.Add(processDomain);
                    }

                    // Log off the interactive connection when the application or process exits, or the session ends.
                    Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                    AppDomain.CurrentDomain.ProcessExit += new EventHandler(Application_ApplicationExit);
                    Microsoft.Win32.SystemEvents.SessionEnded += delegate { Application_ApplicationExit(null, EventArgs.Empty); };

                    int securityMode = AcquityAAOConnection.GetAAOSecurityMode();
                    if (securityMode == InteractiveSecurityMode)
                    {
                        interactiveAAOConnection = new AcquityAAOConnection();
                        if (realUserIndex != -1)
                        {
                            // Logs on as the owner found above, and starts the separate logon
                            // program only if that fails.
                            if (!interactiveAAOConnection.Logon(userDomains[realUserIndex], userNames[realUserIndex]))
                                AcquityLogin();  //This will start the windows that will allow the user to either
                                                 //logon or logoff.
                        }

                        //Keep the connection alive, waking every 20 seconds.
                        while (true)
                        {
                            // Main never returns in this mode, so the exit handlers registered
                            // above are the only route to Logoff.
                            System.Threading.Thread.Sleep(20000);
                        }
                    }
                    else
                    {
                        string earmuffsUser = string.Empty;
                        string earmuffsDomain = string.Empty;
                        string sSID = GetProcessInfoByPID(analystProcess[0].Id, out earmuffsUser, out earmuffsDomain);
                        if (!string.IsNullOrEmpty(sSID))
                        {
                            // Starts the logon program only when this process runs as the same
                            // user and domain that own the first Analyst process; an empty SID
                            // means the lookup failed, and then nothing starts.
                            if (Environment.UserName == earmuffsUser && Environment.UserDomainName == earmuffsDomain)
                            {
                                AcquityLogin();
                            }
                        }
                    }
                }
            }
            else
            {
                int securityMode = AcquityAAOConnection.GetAAOSecurityMode();
                if (securityMode == InteractiveSecurityMode)
                {
                    // AcquityServer.exe is started only if it exists, and Main does not wait for
                    // it.
                    string acquityServerPath = Path.Combine(AcquitySettings.BinDirectory, "AcquityServer.exe");
                    if (File.Exists(acquityServerPath))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(acquityServerPath);
                        Process.Start(startInfo);
                    }
                }
                // ServiceBase.Run blocks until the service stops.
                ServiceBase[] ServicesToRun = new ServiceBase[] { new AcquityAAO() };
                ServiceBase.Run(ServicesToRun);
            }
        }

        static void AcquityLogin()
        {
            try
            {
                // The existence check looks in the current directory.
                string acquityLoginPath = Path.Combine(Environment.CurrentDirectory, "AcquityAAOLogin.exe");
                if (File.Exists(acquityLoginPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo("AcquityAAOLogin.exe");
                    startInfo.UseShellExecute = false;
                    Process.Start(startInfo);
                }
            }
            catch
            {
                //Starting the logon program is only a convenience; ignore failures.
            }
        }

        /// <summary>
        /// Logs off at most once: clearing the field makes any later event from the same set of
        /// handlers do nothing.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (interactiveAAOConnection != null)
            {
                interactiveAAOConnection.Logoff();
                interactiveAAOConnection = null;
            }
        }

        static string ANALYST_PROCESS_NAME = "Analyst";
        static AcquityAAOConnection interactiveAAOConnection = null;

        #region GetProcessInfo
         /// <summary>
         /// Queries WMI Win32_Process for the PID, then calls GetOwner, whose output array receives
         /// user then domain, and GetOwnerSid, whose output receives the SID. Returns the SID, or
         /// an empty string when no process matches or a call throws. Null user or domain values
         /// become empty strings, and they may still be filled when only the SID call failed.
         /// </summary>
         public static string GetProcessInfoByPID(int PID, out string User, out string Domain)
        {
            User = string.Empty;
            Domain = string.Empty;
            string sid = string.Empty;
            string tempName = string.Empty;

            try
            {
                ObjectQuery sq = new ObjectQuery
                    ("Select * from Win32_Process Where ProcessID = '" + PID + "'");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(sq);
                // Get() runs the query here and again in the loop below, which reads only the
                // first match.
                if (searcher.Get().Count == 0) return sid;

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    String[] args = new String[2];
                     queryObj.InvokeMethod("GetOwner", args);
                    tempName = (string)queryObj["Name"];
                    User = args[0];
                    if (User == null)
                        User = string.Empty;
                    Domain = args[1];
                    if (Domain == null)
                        Domain = string.Empty;
                    args = new String[1];
                    queryObj.InvokeMethod("GetOwnerSid", args);
                    sid = args[0];
                    break;
                }
            }
            catch
            {
                return sid;
            }
            return sid;
          } //GetProcessInfo
        #endregion //GetProcessInfo
    }
}
