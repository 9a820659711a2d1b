/*
 * Main decides whether the logon dialog is needed at all, and shows it only when needed. A named
 * mutex lets only one launcher instance proceed. The command-line flags are applied first.
 * AAORegManager is then given the Windows account, and the service is checked through
 * AAOServiceControl. Depending on the security mode and the logon state stored in AAORegManager,
 * it either asks the service to log on with the stored credentials or runs LogonForm2. The mutex
 * is released once any form has closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ElveZa;

namespace AcquityAAOLogin
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With a zero timeout WaitOne returns at once, so a second launch while another
            // instance holds the mutex exits without a message or a trace.
            if (!oneInstance.WaitOne(0, true)) return;

            TraceLog.Initialize("AAOLogin.txt", false);
            bool forceDisplay = false;
            bool clearCredentials = false;
            bool debuggerBreak = false;
            // Matching is a case-insensitive substring test, so "/ForceDisplay" and
            // "-forcedisplay=1" both set the flag. Because of the else-if chain, one argument sets
            // at most one flag.
            foreach (string arg in args)
            {
                if (arg.ToLower().Contains("forcedisplay")) forceDisplay = true;
                else if (arg.ToLower().Contains("clearcredentials")) clearCredentials = true;
                else if (arg.ToLower().Contains("debuggerbreak")) debuggerBreak = true;
            }
            // The break comes before ClearCredentials, so an attached debugger can step through
            // everything that follows.
            if (debuggerBreak) System.Diagnostics.Debugger.Break();
            if (clearCredentials) AAORegManager.ClearCredentials();

            bool startApp = true;
            // These must be set before any AAORegManager state is read below, and LogonForm2 later
            // stores and deletes credentials under these same values.
            AAORegManager.UserName = Environment.UserName;
            AAORegManager.Domain = Environment.UserDomainName;
            int securityMode = AcquityAAOConnection.GetAAOSecurityMode();
            // The branches are tried in order and the first match decides startApp. A securityMode
            // of 1 is treated as integrated mode, and any other value goes to the branch below.
            if (!AAOServiceControl.IsRunning)
            {
                MessageBox.Show("Acquity AAO Service is not running.");
                startApp = false;
            }
            else if (!AAOServiceControl.GetIsResponding())
            {
                MessageBox.Show("Acquity AAO Service is not responding, please reboot the computer.");
                startApp = false;
            }
            else if (securityMode != 1)
            {
                //Non-integrated mode
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Not integrated mode", "Login");
                // The form is skipped only when the command succeeds within 60 and LoggedOn then
                // reads true. Short-circuiting means LoggedOn is read only after a successful
                // command; otherwise startApp stays true.
                if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 60) && AAORegManager.LoggedOn)
                    startApp = false;
            }
            else if (!forceDisplay && AAORegManager.LoggedOnAsCurrentWindowsUser)
            {
                // The user is already logged on under this Windows account, so there is nothing to
                // show unless forcedisplay was given.
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "!forceDisplay && AAORegManager.LoggedOnAsCurrentWindowsUser", "Login");
                startApp = false;
            }
            else if (!forceDisplay && AAORegManager.LoggedOn)
            {
                //Was not the current user the last logged on. 
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "!forceDisplay && AAORegManager.LoggedOn", "Login");
                AAOServiceControl.GetIsResponding();    //there seems to be some race condition when both AAO and this module try to enumerate NetUser things like the first time when creating the AAO directory... So make sure AAO has already created the dir

                // There are two attempts, with timeouts of 30 and then 60. The second runs only if
                // the first command fails or LoggedOn is still false. If both fail, the form is
                // shown.
                if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 30) && AAORegManager.LoggedOn)
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "1st SendCommand", "Login");
                    startApp = false;
                }
                else if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 60) && AAORegManager.LoggedOn)
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "2nd SendCommand", "Login");
                    startApp = false;
                }
                else
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Lets just stay as the previous user for now", "Login");
                    startApp = true;
                }
            }
            else if (!forceDisplay && AAORegManager.IsLastUserCurrentUser)
            {
                // This branch repeats the two attempts but has no final else. If both fail,
                // startApp keeps its initial true and the form is shown.
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "!forceDisplay && AAORegManager.IsLastUserCurrentUser", "Login");
                AAOServiceControl.GetIsResponding(); //there seems to be some race condition when both AAO and this module try to enumerate NetUser things like the first time when creating the AAO directory... 
                //So make sure AAO has already created the dir

                if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 30) && AAORegManager.LoggedOn)
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "1st SendCommand", "Login");
                    startApp = false;
                }
                else if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 60) && AAORegManager.LoggedOn)
                {
                    TraceLog.Write(System.Diagnostics.TraceLevel.Error, "2nd SendCommand", "Login");
                    startApp = false;
                }
            }
            else
            {
                // This is reached when forcedisplay is set or no stored logon state applies, so
                // the form is always shown.
                TraceLog.Write(System.Diagnostics.TraceLevel.Error, "main else...", "Login");
                startApp = true;
            }

            if (startApp)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until LogonForm2 calls Application.Exit or is closed, and the form
                // uses securityMode to choose how Logon behaves.
                Application.Run(new LogonForm2(securityMode));
            }

            // Because the release happens only after the form's loop ends, a launch made while the
            // dialog is open is rejected at the WaitOne check.
            oneInstance.ReleaseMutex();
        }

        /// <summary>
        /// The name is system-wide, so separate processes share this mutex. It is created unowned
        /// and taken only by WaitOne.
        /// </summary>
        static Mutex oneInstance = new Mutex(false, "LogonForm2");
        public static string guid = "{238d1da9-038e-45fb-bd54-a63dfece3dc0}";
    }
}
