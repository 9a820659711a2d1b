/*
 * Runs a Windows service that keeps one AcquityAAOConnection for each domain and user pair in a
 * static dictionary keyed by GetUserKey. Requests arrive as custom service command codes.
 * OnCustomCommand reads the domain and user from AAORegManager, then performs a logon, a logoff or
 * a status query. It writes the outcome back through AAORegManager fields and finally calls
 * SetReturnCmdKey. OnStart runs initialize and initializeRegistry before the base start, and
 * onDebug runs that same start path outside the service host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ElveZa
{
    /// <summary>
    /// Custom command codes handled by OnCustomCommand; the service control manager only passes
    /// user-defined commands from 128 upward, so these values sit in that range.
    /// </summary>
    public enum SvcCmd
    {
        SET_STATUS = 150,
        LOGON = 151,
        LOGOFF = 152,
    }

    public class AcquityAAO : ServiceBase
    {
        #region Member Variables
        
        /// <summary>
        /// Backed by a static field, so every instance and caller shares one value.
        /// </summary>
        public static bool Simulate
        {
            get { return AcquityAAO._Simulate; }
            set { AcquityAAO._Simulate = value; }
        }
        private static bool _Simulate = false;

        public const string driverGUID = "{3305D9CB-DC54-4F36-84FC-045B4679258A}";
        /// <summary>
        /// Entries are keyed by GetUserKey and are added only after a first successful Logon.
        /// Nothing in this class removes an entry, so a logged-off connection stays cached and is
        /// reused by the next Logon for the same key.
        /// </summary>
        public static Dictionary<string, AcquityAAOConnection> AACObjects = new Dictionary<string, AcquityAAOConnection>();

        #endregion

        #region Constructor

        public AcquityAAO()
        {
            int securityMode = AcquityAAOConnection.GetAAOSecurityMode();
        }

        #endregion


        /// <summary>
        /// Calls OnStart with null arguments so the start path can run without the service control
        /// manager.
        /// </summary>
        public void onDebug()
        {
            OnStart(null);
        }

        #region Child Function

        /// <summary>
        /// There are three cases. If the cached connection is already logged on, the method returns
        /// true without calling it. If a connection is cached but logged off, its own Logon is
        /// called again. Otherwise a new connection is created, and it is cached only if its Logon
        /// succeeds, so a failed first attempt leaves no entry.
        /// </summary>
        public bool Logon(string domain, string username)
        {
            int securityMode = AcquityAAOConnection.GetAAOSecurityMode();
        
            string userkey = GetUserKey(domain, username);

            if (AACObjects.ContainsKey(userkey))
            {
                AcquityAAOConnection aac = AACObjects[userkey];
                if (aac.IsLoggedOn )
                {
                    TraceLog.Write(TraceLevel.Error, "Logon returning true, already loggedOn", "Logon");
                    return true;
                }
                else
                {
                    return aac.Logon(domain, username);
                }
            }
            else
            {
                AcquityAAOConnection aac = new AcquityAAOConnection();
                if (aac.Logon(domain, username))
                {
                    AACObjects.Add(userkey, aac);
                    TraceLog.Write(TraceLevel.Error, "Logon returning true after aac.Logon", "Logon");
                    return true;
                }
                else
                {
                    TraceLog.Write(TraceLevel.Error, "Logon returning false", "Logon");
                    return false;
                }
            }
        }

        public void Logoff(string domain, string username)
        {
            // This key format must match GetUserKey, or Logoff will miss the entry; an unknown
            // user is ignored.
            string userKey = string.Format("{0}__{1}", domain, username);
            if (AACObjects.ContainsKey(userKey))
            {
                AACObjects[userKey].Logoff();
            }
        }

        #endregion

        #region Overridden Functions

        /// <summary>
        /// Dispatches one command. SetReturnCmdKey runs after every code, unknown ones included.
        /// </summary>
        protected override void OnCustomCommand(int command)
        {
            // Casting any int to SvcCmd succeeds even when no member matches; such values reach
            // the default branch.
            SvcCmd cmd = (SvcCmd)command;
            // Cleared first so a failure flag left by an earlier command is not reported for this
            // one.
            AAORegManager.IsError = false;

            switch (cmd)
            {
                case SvcCmd.SET_STATUS:
                    setStatus();
                    break;

                case SvcCmd.LOGON:
                    if (!Logon(AAORegManager.Domain, AAORegManager.UserName))
                    {
                        TraceLog.Write(TraceLevel.Error, "Logon failed, AAORegManager.IsError = true", "Logon");
                        AAORegManager.IsError=true;
                        AAORegManager.ErrorText = "Unable to logon.  Make sure username and password are correct.";
                    }
                    break;

                case SvcCmd.LOGOFF:
                    Logoff(AAORegManager.Domain, AAORegManager.UserName);
                    // Status is refreshed right after logoff so AAORegManager.LoggedOn reflects
                    // the new state in the same reply.
                    setStatus();
                    break;

                default:
                    break;
            }
            AAORegManager.SetReturnCmdKey();

            base.OnCustomCommand(command);
        }

        /// <summary>
        /// initialize catches its own exceptions and an exception from base.OnStart is swallowed,
        /// while an exception from initializeRegistry propagates out of OnStart.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            initialize();
            initializeRegistry();

            try
            {
                base.OnStart(args);
            }
            catch(Exception)
            {
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        #endregion

        #region Local Functions

        void initialize()
        {
            try
            {
                // When the Debug setting is on, stops in the debugger before anything else is set
                // up.
                if (AAORegManager.Debug)
                    Debugger.Break();

                Utilities.DemandLoad();

                //Trace Log info
                TraceLog.Initialize("AnalystServer.txt", false);
                TraceLog.Write(TraceLevel.Error, "Initialize TraceLog", "ANALYST");

                // Setup list
                AAORegManager.UsersLoggedOn = new List<string>();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, e.Message);
            }
        }

        public void initializeRegistry()
        {
            AAORegManager.DomainCache = GetDomainCache();
        }

        void setStatus()
        {
            // A user with no cached connection is reported as not logged on rather than causing an
            // error.
            string userKey = GetUserKey(AAORegManager.Domain, AAORegManager.UserName);

            if (AACObjects.ContainsKey(userKey))
                AAORegManager.LoggedOn = AACObjects[userKey].IsLoggedOn;
            else
              AAORegManager.LoggedOn = false;
        }

        /// <summary>
        /// Collects the value names under the Winlogon DomainCache registry key and appends the
        /// local machine name. If the key is missing, the result holds only the machine name.
        /// Example: values LAB and CORP on machine PC1 give LAB, CORP, PC1.
        /// </summary>
        static string[] GetDomainCache()
        {
            List<string> output = new List<string>();
            using (RegistryKey node = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon\DomainCache"))
            {
                if (node != null)
                    output.AddRange(node.GetValueNames());
            }
            output.Add(Environment.MachineName);
            return (output.ToArray());
        }
        #endregion

        #region Static Functions

        // What we lookup on when we have a custom command
        public static string GetUserKey(string domain, string username)
        {
            // Example: domain LAB and user jsmith give LAB__jsmith.
            return (string.Format("{0}__{1}", domain, username));
        }

        #endregion
    }
}
