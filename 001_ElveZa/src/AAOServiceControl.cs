/*
 * Queries and signals a Windows service through one shared ServiceController and uses
 * AAORegManager's command keys as the acknowledgment channel. A command goes out after a fresh
 * send key is written, and completion is detected by polling until the return key matches it.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Management;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElveZa
{
    public class AAOServiceControl
    {
        public const string AAO_SERVICE_NAME = "Acquity AAO Service";
        /// <summary>
        /// Static and bound to the local machine name, so every call shares one controller.
        /// </summary>
        private static ServiceController svcController = new ServiceController(AAO_SERVICE_NAME, Environment.MachineName);

        /// <summary>
        /// Refreshes first because ServiceController caches its status. Any state other than
        /// Stopped, such as StartPending or Paused, counts as running, and an exception, for
        /// instance when the service is not installed, reads as false.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                try
                {
                    svcController.Refresh();
                    ServiceControllerStatus status = svcController.Status;
                    return !(status == ServiceControllerStatus.Stopped);
                }
                catch
                {
                    return false;
                }               
            }
        }

        /// <summary>
        /// Polls once a second for about 15 seconds; the result of delivering the command is not
        /// checked.
        /// </summary>
        public static bool GetIsResponding()
        {
            SendCommand(SvcCmd.SET_STATUS);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (!AAORegManager.CmdKeysSynced)
            {
                Thread.Sleep(1000);
                if (sw.ElapsedMilliseconds > 15 * 1000)
                    return false;
            }
            return true;
        }        

        public static bool SendCommand(SvcCmd cmd)
        {
            return SendCommand(cmd, -1);
        }

        public static bool SendCommand(SvcCmd cmd, int waitTimeInSeconds)
        {
            try
            {
                AAORegManager.SetSendCmdKey();
                svcController.ExecuteCommand((int)cmd);
                // Zero or a negative wait returns right after delivery without waiting for
                // acknowledgment.
                if (waitTimeInSeconds <= 0)
                    return true;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                while (!AAORegManager.CmdKeysSynced)
                {
                    // With waitTimeInSeconds = 5 the loop gives up at the first check after 5000
                    // ms, roughly 11 polls at 490 ms each.
                    if (sw.ElapsedMilliseconds > waitTimeInSeconds * 1000)
                        return false;
                    Thread.Sleep(490);
                }
                string s = "CmdKeysSynced in " + sw.Elapsed.ToString();
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, s, "Logon");
                return true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
                return false;
            }
        }
    }
}
