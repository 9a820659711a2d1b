using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    public partial class ThreadList : Form
    {
        #region Variables

        /// <summary>
        /// The single instance of this class.
        /// </summary>
        static private ThreadList instance = null;

        /// <summary>
        /// Thread that is used to refresh the list
        /// </summary>
        private Thread updateThread = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ThreadList()
        {
            InitializeComponent();            

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleMedium);

            refreshButton_Click(null, null);
        }

        #endregion

        /// <summary>
        /// This static function creates the single instance of this class and displays it.
        /// This technique is used because the form has to remain running when the user attempts
        /// to close it.
        /// </summary>
        static public void ShowThreads()
        {
            // Hide keeps this instance, so later calls show the same window and its auto-refresh
            // state.
            if (instance == null)
                instance = new ThreadList();

            instance.Show();
        }

        /// <summary>
        /// Hides the dialog.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // This dialog hangs around when it's closed, so the auto refresh can still do its work.
            Hide();
        }

        #region Refresh code

        /// <summary>
        /// Called when the user presses the refresh button
        /// </summary>        
        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshList();
        }
        
        /// <summary>
        /// Thread procedure to refresh the list automatically
        /// </summary>
        private void RefreshThreadProc()
        {
            while (true)
            {
                RefreshList();
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Refreshes the list of threads
        /// </summary>
        private void _Refresh()
        {
            // Cleared first, so the list stays empty when no server process is found.
            list.Items.Clear();

            Process serverProcess = null;
            Process consoleProcess = null;
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                // Only the first process matching each name prefix is kept.
                if (serverProcess == null && p.ProcessName.StartsWith(CompanyBrand.ServerProcessName, StringComparison.InvariantCultureIgnoreCase))
                    serverProcess = p;
                else if ( consoleProcess == null && p.ProcessName.StartsWith(CompanyBrand.ClientProcessName, StringComparison.InvariantCultureIgnoreCase) )
                    consoleProcess = p;

                if (serverProcess != null && consoleProcess != null)
                    break;
            }

            // The rows come from Globals.Remote, not from the process. The process only decides
            // whether any rows are shown.
            if (serverProcess != null)
            {
                // Fetch the list of threads
                ManagedThreadInfo[] threads = ((IRemoteAutomation)Globals.Remote).Threads;
                foreach (ManagedThreadInfo info in threads)
                {
                    string duration = "";
                    // A zero duration leaves the time cell blank.
                    if (info.Duration != TimeSpan.Zero) // Process not completed
                    {
                        // Ticks become a DateTime only to reuse "mm:ss" formatting, so minutes
                        // wrap each hour: 75 s shows "01:15", and 1 h 2 min 5 s shows "02:05".
                        // DateTime rejects negative ticks, so Duration must not be negative.
                        System.DateTime d = new DateTime(info.Duration.Ticks);
                        duration = d.ToString("mm:ss");
                    }

                    ListViewItem item =
                        new ListViewItem(
                            new string[] { info.Id.ToString(), 
                                           info.Name, 
                                           info.State.ToString(),
                                           info.Active ? "***" : "",
                                           duration },
                            list.Groups["server"]);
                    list.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Defines a callback used to force cross-thread calls to the UI to use the correct thread
        /// </summary>
        private delegate void RefreshCallback();

        /// <summary>
        /// Refreshes the list on the UI thread
        /// </summary>
        private void RefreshList()
        {
            // Invoke is synchronous, so the auto-refresh thread waits for each refresh to finish
            // before sleeping. Each cycle is therefore one second plus the refresh time.
            if (list.InvokeRequired)
            {
                RefreshCallback d = new RefreshCallback(_Refresh);
                Invoke(d);
            }
            else
            {
                _Refresh();
            }
        }

        private void autoRefresh_Click(object sender, EventArgs e)
        {
            if ( autoRefresh.Checked )
            {
                refreshButton.Enabled = false;

                // A refresher that is still alive is kept, so checking the box again never starts
                // a second loop.
                if (updateThread != null &&
                    updateThread.IsAlive)
                    return;

                updateThread = new Thread(RefreshThreadProc);
                updateThread.IsBackground = true;
                updateThread.Start();
            }
            else
            {
                refreshButton.Enabled = true;

                if (updateThread != null &&
                    updateThread.IsAlive )
                {                    
                    // Join waits until the old thread has ended before the field is cleared, so
                    // the next check starts a new thread.
                    updateThread.Abort();
                    updateThread.Join();
                    updateThread = null;
                }
            }
        }
        #endregion

        private void stayOnTop_Click(object sender, EventArgs e)
        {
            TopMost = stayOnTop.Checked;
        }
    }
}
