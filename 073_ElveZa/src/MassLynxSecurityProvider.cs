using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using MassLynxSecurity;

namespace ElveZa
{
    /// <summary>
    /// The implementation of ISecurityProvider for working with MassLynxSecurity
    /// </summary>
    public class MassLynxSecurityProvider : ISecurityProvider
    {
        #region Fields

        private SecureApp secureApp;

        #endregion

        #region Constructor

        /// <summary>
        /// Construct a MassLynxSecurityProvider
        /// </summary>
        public MassLynxSecurityProvider()
        {
            // One instance per provider; only the logged-on check and the lock-list registration
            // go through it, the other queries use static SecureApp members.
            secureApp = new SecureApp("InstrumentConsole");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether or not security is enabled.
        /// </summary>
        public bool MassLynxSecurityEnabled
        {
            // Static query that skips CheckSecurityOk, so it can be read before anyone has logged
            // on without throwing.
            get { return SecureApp.IsSecurityEnabled(); }
        }

        /// <summary>
        /// Gets whether or not access to the Tune (user) page is allowed.
        /// </summary>
        public bool AccessTunePageAllowed
        {
            get
            {
                // The console-run right is required as well as the page right, so a user with only
                // the page right is refused.
                return CheckPermissionSilent(SecurityRight.RUN_CONSOLE) &&
                    CheckPermissionSilent(SecurityRight.ACCESS_TUNE_PAGE);
            }
        }

        /// <summary>
        /// Gets whether or not the IntelliStart button is displayed (i.e.
        /// whether IntelliStart can be run from the Tune page).
        /// </summary>
        public bool IntelliStartAllowed
        {
            get
            {
                // Builds on AccessTunePageAllowed, so IntelliStart needs three rights: console,
                // tune page and IntelliStart.
                return AccessTunePageAllowed &&
                    CheckPermissionSilent(SecurityRight.RUN_INTELLISTART);
            }
        }

        /// <summary>
        /// Gets whether or not Resolution Tune is allowed
        /// </summary>
        public bool ResolutionTuneAllowed
        {
            get
            {
                // Both create and alter are required here, unlike SampleTuneAllowed, which accepts
                // either.
                return CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD) &&
                    CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD);
            }
        }

        /// <summary>
        /// Gets whether or not a Calibration is allowed.
        /// </summary>
        public bool CalibrationAllowed
        {
            get
            {
                // All three calibration rights must be granted; the && stops at the first refusal,
                // so later rights are not queried.
                return CheckPermissionSilent(SecurityRight.RUN_CALIBRATION) &&
                    CheckPermissionSilent(SecurityRight.CREATE_CALIBRATION_METHOD) &&
                    CheckPermissionSilent(SecurityRight.ALTER_CALIBRATION_METHOD);
            }
        }

        /// <summary>
        /// Gets whether or not Sample Tune is allowed
        /// </summary>
        public bool SampleTuneAllowed
        {
            get
            {
                // Either right is enough; the second is queried only when the first is refused.
                return CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD) ||
                    CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD);
            }
        }

        /// <summary>
        /// Gets whether or not starting acquisitions is allowed
        /// </summary>
        public bool MethodDevelopAllowed
        {
            get
            {
                // Either experiment-method right is enough to develop methods.
                return CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD) ||
                    CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD);
            }
        }

        /// <summary>
        /// Gets whether or not starting acquisitions of System Check data is allowed
        /// </summary>
        public bool SystemCheckAllowed
        {
            get
            {
                // Governed only by the sample-list right; no tune or method rights are checked.
                return CheckPermissionSilent(SecurityRight.START_FROM_SAMPLE_LIST);
            }
        }

        /// <summary>
        /// Checks whether or not Manual Optimisation is allowed
        /// </summary>
        public bool ManualOptimisationAllowed
        {
            get
            {
                return CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD) &&
                    CheckPermissionSilent(SecurityRight.ACCESS_TUNE_PAGE);
            }
        }

        /// <summary>
        /// Gets whether or not IntelliStart files have to be deleted
        /// </summary>
        public bool DeleteIntelliStartFilesRequired
        {
            get
            {
                // Unlike UsesSecurityLight, this does not first check IsSecurityEnabled, so the
                // two can differ while security is disabled.
                return SecureApp.UsesSecurityLight();
            }
        }

        /// <summary>
        /// Gets whether or not we are running with Security Light
        /// </summary>
        public bool UsesSecurityLight
        {
            get
            {
                // With security disabled this reports false whatever UsesSecurityLight would
                // return.
                if( !SecureApp.IsSecurityEnabled() )
                {
                    return false;
                }
                else
                {
                    return SecureApp.UsesSecurityLight();
                }
            }
        }

        /// <summary>
        /// Gets the current role - this is one of the SecurityLevel values.
        /// </summary>
        public int CurrentRole
        {
            get
            {
                return SecureApp.CurrentRole();
            }
        }

        /// <summary>
        /// Checks whether or not Export LCMS data is allowed
        /// Action requires user with
        /// 1) Oper right Create Experimental Method
        /// 2) Oper right Alter Experimental Method
        /// 3) Oper right Create Tune Method
        /// 4) Oper right Alter Tune Method
        /// </summary>
        public bool ExportLCMSAllowed
        {
            get
            {
                // All four rights are needed; losing any one tune or experiment right blocks
                // export.
                return  CheckPermissionSilent(SecurityRight.CREATE_EXPERIMENT_METHOD) &&
                        CheckPermissionSilent(SecurityRight.ALTER_EXPERIMENT_METHOD) &&
                        CheckPermissionSilent(SecurityRight.CREATE_TUNE_METHOD) &&
                        CheckPermissionSilent(SecurityRight.ALTER_TUNE_METHOD);
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Initialises security on applications outside MassLynx that wish to participate in security controls.
        /// </summary>
        public void InitialiseSecurity()
        {
            // When nobody is logged on this does nothing and throws nothing, unlike the permission
            // checks.
            if (secureApp.LoggedOn())
            {
               secureApp.AddWindowToMassLynxLockList();
            }
        }
        /// <summary>
        /// Check whether or not the user has permission to do something.
        /// </summary>
        /// <param name="requiredRight">The security permission required to be granted.</param>
        /// <returns>true if the user has the required security permission, false otherwise.</returns>
        public bool CheckPermission(SecurityRight requiredRight)
        {
            // Throws SystemException when not logged on. The catch below handles only
            // COMException, so this reaches the caller, and so does every permission property that
            // calls these checks.
            CheckSecurityOk();
            try
            {
                // No window handle is passed; a non-zero result means the right is granted.
                return (SecureApp.SecurityEnquire(IntPtr.Zero,
                    TranslatePermission(requiredRight)) != 0);
            }
            catch (COMException e)
            {
                TraceLog.Write( TraceLevel.Error, "Runtime.InteropServices.COMException :" + e.Message,
                    "MassLynxSecurityProvider.CheckPermission");
                // A COM failure is logged and treated as refusal, never as permission.
                return false;
            }
        }

        /// <summary>
        /// Check whether or not the user has permission to do something.
        /// </summary>
        /// <param name="requiredRight">The security permission required to be granted.</param>
        /// <returns>true if the user has the required security permission, false otherwise.</returns>
        public bool CheckPermissionSilent(SecurityRight requiredRight)
        {
            CheckSecurityOk();
            try
            {
                // don't audit failures
                return (SecureApp.SecurityEnquireNoAudit(IntPtr.Zero,
                    TranslatePermission(requiredRight)) != 0);
            }
            catch (COMException e)
            {
                TraceLog.Write( TraceLevel.Error, "Runtime.InteropServices.COMException :" + e.Message,
                    "MassLynxSecurityProvider.CheckPermissionSilent");
                // As in CheckPermission, a COM failure is logged and counts as a refusal.
                return false;
            }
        }

        /// <summary>
        /// Checks if the specified filename is an accessable file using the current security rules.
        /// </summary>
        /// <param name="strFilename">Filename to check for access.</param>
        /// <returns>True is file can be access.</returns>
        public bool CheckFilename(string strFilename)
        {
            // Same logged-on precondition as the permission checks; it throws rather than
            // returning false.
            CheckSecurityOk();
            try
            {
                return SecureApp.CheckFilename(strFilename);
            }
            catch (COMException e)
            {
                TraceLog.Write( TraceLevel.Error, "Runtime.InteropServices.COMException :" + e.Message,
                    "MassLynxSecurityProvider.CheckFilename");
                // A COM failure reports the file as not accessible.
                return false;
            }
        }

        #endregion Methods

        #region Internal Methods
        
        /// <summary>
        /// Check if logged on to security
        /// </summary>
        /// <exception cref="System.SystemException">Thrown when not logged on to security</exception>
        private void CheckSecurityOk()
        {
            if (!secureApp.LoggedOn())
            {
                throw new SystemException("Security not logged in");
            }
        }

        /// <summary>
        /// Translate the given SecurityRight into a MassLynx COM enumeration value
        /// </summary>
        /// <param name="permission">Security permission to translate</param>
        /// <returns>Translated MassLynx value</returns>
        private int TranslatePermission(SecurityRight permission)
        {
            // Every SecurityRight handled here maps to one MassLynx group right. A right with no
            // case throws ArgumentException, which the COMException handlers in the callers do not
            // catch.
            switch (permission)
            {
            case SecurityRight.ACCESS_TUNE_PAGE:
                return (int)SecureApp.GROUP_RIGHT.eRightAccessUserPage;

            case SecurityRight.RUN_CONSOLE:
                return (int)SecureApp.GROUP_RIGHT.eRightRunInstrument;

            case SecurityRight.RUN_INTELLISTART:
                return (int)SecureApp.GROUP_RIGHT.eRightIntelliStart;

            case SecurityRight.CREATE_TUNE_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightTuneCreate;

            case SecurityRight.ALTER_TUNE_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightTuneAlter;

            case SecurityRight.CREATE_EXPERIMENT_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightScriptCreate;

            case SecurityRight.ALTER_EXPERIMENT_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightScriptAlter;

            case SecurityRight.RUN_CALIBRATION:
                return (int)SecureApp.GROUP_RIGHT.eRightCalibration;

            case SecurityRight.CREATE_CALIBRATION_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightCalibCreate;

            case SecurityRight.ALTER_CALIBRATION_METHOD:
                return (int)SecureApp.GROUP_RIGHT.eRightCalibAlter;

            case SecurityRight.START_FROM_SAMPLE_LIST:
                return (int)SecureApp.GROUP_RIGHT.eRightSampleList;

            case SecurityRight.OVERWRITE_RAW_DATA:
                return (int)SecureApp.GROUP_RIGHT.eRightOverwrite;

            default:
                throw new ArgumentException( "Cannot translate security permission, right is unknown", "permission" );
            }
        }
        #endregion Internal Methods
    }
}
