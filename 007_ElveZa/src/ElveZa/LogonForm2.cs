/*
 * LogonForm2 is a password dialog for the current Windows account. Pressing Logon stores the
 * password through AAORegManager.AddCred. In security mode 1 the dialog then just ends the
 * application loop. In any other mode a thread-pool worker sends LOGON to the service, retries
 * once, and deletes the stored credential if the retry also fails. Logoff follows the same worker
 * pattern. Workers reach the UI only through updateGUI and showErrorMessageBox, which marshal onto
 * the form's thread. updateGUI calls Application.Exit whenever AAORegManager reports the user
 * logged on.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace ElveZa
{
    public partial class LogonForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The field keeps -1 until the constructor stores the launcher's mode, and only the value
        /// 1 takes the integrated path in logonButton_Click.
        /// </summary>
        int securityMode = -1;
        /// <summary>
        /// Both delegates let worker threads re-enter updateGUI and showErrorMessageBox on the UI
        /// thread.
        /// </summary>
        delegate void textDelegate(string text);
        delegate void voidDelegate();

        public LogonForm2(int secMode)
        {
            securityMode = secMode;
            InitializeComponent();
            // The label is built from the Environment values, the same ones Program copies into
            // AAORegManager.UserName and Domain.
            lbl_info.Text = String.Format("{0}\\{1}",Environment.UserDomainName,Environment.UserName);
            // Calling updateGUI here sets the controls to match the current logon, and it calls
            // Application.Exit if the user is already logged on.
            updateGUI();
        }

        private void logonButton_Click(object sender, System.EventArgs e)
        {
            // The button is disabled first. It is re-enabled only by updateGUI once a logon
            // attempt has failed.
            logonButton.Enabled = false;
            Cursor = Cursors.WaitCursor;

            // The password is stored under AAORegManager's Domain and UserName rather than the
            // hidden user and domain controls, and this happens before either path below.
            AAORegManager.AddCred(AAORegManager.Domain, AAORegManager.UserName, passwordText.Text);

            if (securityMode == 1)
            {
                //If we are is an integrated mode, we just need to let it start up.
                Cursor = Cursors.Default;
                // Exit ends Application.Run in Program.Main, which then releases its mutex so that
                // the integrated-mode startup can continue.
                Application.Exit();
            }
            else
            {
                userNameText.Enabled = false;
                passwordText.Enabled = false;
                domainNameCombo.Enabled = false;
                // The logon runs on a pool thread so the dialog stays responsive, which is why
                // every UI change from logonThread goes through Invoke or BeginInvoke.
                ThreadPool.QueueUserWorkItem(new WaitCallback(logonThread));
            }
        }

        private void logoffButton_Click(object sender, System.EventArgs e)
        {
            logoffButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            ThreadPool.QueueUserWorkItem(new WaitCallback(logoffThread));
        }


        private void logonThread(Object o)
        {
            // There are up to four checks, each needing two consecutive GetIsResponding successes.
            // If no check passes, the logon attempts still go ahead.
            for(int i=0;i<4;i++)
            {
                if(AAOServiceControl.GetIsResponding() && AAOServiceControl.GetIsResponding()) //there seems to be some race condition when both AAO and this 
                                                        //module try to enumerate NetUser things like the first time when
                                                        // creating the AAO directory... So make sure AAO has already created the dir
                    break;
            }

            for(int i=0;i<2;i++)    //Try the logon 2 times.  Second time give it some time to reboot the instrument if necessary...
            {
                TraceLog.Write(TraceLevel.Error, string.Format("AAOServiceControl.SendCommand(SvcCmd.LOGON) i={0}", i), "Logon");
                // The timeout is 30 * (i + 1), so the first attempt waits 30 and the second 60.
                if (AAOServiceControl.SendCommand(SvcCmd.LOGON, 30 * (i + 1)))
                {
                    TraceLog.Write(TraceLevel.Error, "AAOServiceControl.SendCommand returning true", "Logon");
                    // Failures on the first pass are only traced before retrying. On the second
                    // pass the user sees the error and the stored credential is deleted, so a
                    // wrong password is not kept.
                    if (AAORegManager.IsError)
                    {
                        if (i == 0)
                        {
                            TraceLog.Write(TraceLevel.Error, "AAORegManager.IsError", "Logon");
                        }
                        else
                        {
                            showErrorMessageBox(AAORegManager.ErrorText);
                            TraceLog.Write(TraceLevel.Error, "AAORegManager.DelCred 1", "Logon");
                            AAORegManager.DelCred(AAORegManager.Domain, AAORegManager.UserName);
                        }
                    }
                    else if (!AAORegManager.IsUserLoggedOn(AAORegManager.Domain, AAORegManager.UserName)) //this is already set when check AAOServiceControl.GetIsResponding()
                    {
                        if (i == 0)
                        {
                            TraceLog.Write(TraceLevel.Error, "!AAORegManager.IsUserLoggedOn", "Logon");
                        }
                        else
                        {
                            showErrorMessageBox("Could not logon");
                            TraceLog.Write(TraceLevel.Error, "AAORegManager.DelCred 2", "Logon");
                            AAORegManager.DelCred(AAORegManager.Domain, AAORegManager.UserName);
                        }
                    }
                    else
                    {
                        TraceLog.Write(TraceLevel.Error, "logonThread break", "Logon");
                        break;
                    }
                }
                else if(i == 1)  //after second attempt... Could not communicate with service
                {
                    TraceLog.Write(TraceLevel.Error, "AAOServiceControl.SendCommand i == 1", "Logon");
                    showErrorMessageBox("Could not logon, service connection error");
                    AAORegManager.DelCred(AAORegManager.Domain, AAORegManager.UserName);
                }
            }

            // This runs after every outcome. On success it closes the application, and on failure
            // it re-enables the inputs.
            updateGUI();
        }

        private void logoffThread(Object o)
        {
            // A successful logoff shows no message. updateGUI then shows the logged-off state and
            // re-enables Logon instead of exiting.
            if (AAOServiceControl.SendCommand(SvcCmd.LOGOFF, 30))
            {
                if (AAORegManager.IsError)
                {
                    showErrorMessageBox(AAORegManager.ErrorText);
                }
                else if (AAORegManager.LoggedOn)
                {
                    showErrorMessageBox("Failed to logoff");
                }
            }
            else
            {
                showErrorMessageBox("Could not logoff, service connection error");
            }

            updateGUI();
        }

        private void updateGUI()
        {
            // BeginInvoke returns without waiting, so a worker calling this finishes straight
            // away.
            if (InvokeRequired)
                BeginInvoke(new voidDelegate(updateGUI));
            else
            {
                Cursor = Cursors.Default;
                // For example, after a successful logonThread this branch is taken and Exit ends
                // Program's Application.Run.
                if (AAORegManager.IsUserLoggedOn(AAORegManager.Domain, AAORegManager.UserName))
                {
                    logonButton.Enabled = false;
                    logoffButton.Enabled = true;
                    userNameText.Enabled = false;
                    passwordText.Enabled = false;
                    domainNameCombo.Enabled = false;
                    statusLabel.Text = "Currently Logged On";
                    Application.Exit();
                }
                else
                {
                    logonButton.Enabled = true;
                    logoffButton.Enabled = false;
                    userNameText.Enabled = true;
                    passwordText.Enabled = true;
                    domainNameCombo.Enabled = true;
                    statusLabel.Text = "Currently Logged Off";
                }
            }
        }

        private void showErrorMessageBox(string text)
        {
            // Invoke blocks the worker until the box is dismissed, so the DelCred call after it in
            // logonThread runs only after the user closes the message.
            if (InvokeRequired)
                Invoke(new textDelegate(showErrorMessageBox), new object[] { text });
            else
                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void setDomains(string[] domaineCache, string currentDomainName, string currentUserName)
        {
        }

        private void passwordText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The handler never reads sender or e, so passing nulls is enough to run the same
                // logon path as a click.
                logonButton_Click(null, null);
            }
        }
    }
}
