/*
 * Builds a diagnostic zip archive on a background thread while a small progress dialog shows
 * status and elapsed minutes. The caller sets ZipFile, which creates the archive and the
 * ServiceProfile, and may call SetSettings before the form loads. Load starts the worker (Start)
 * and a UI timer. The worker may pull a server-side profile in chunks, then adds local data and
 * logs to the archive. The timer advances the minute counter, copies the worker's status text into
 * the label and closes the dialog once the worker thread ends. Cancel sets a flag that Start
 * checks between phases.
 */
namespace ElveZa
{
	using System;
	using System.Data;
	using System.IO;
	using System.Drawing;
	using System.Threading;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Generic;
	using Talrelor.Controls;
	using Xceed.Zip;
    using Xceed.FileSystem;
    using ElveZa.Remote;

	/// <summary>
	/// Summary description for ComprehensiveReportStatus.
	/// </summary>
	public class ComprehensiveReportStatus : ElveZa.ConsoleForm
	{
		#region Controls

        private System.ComponentModel.IContainer components;
        private Talrelor.Controls.CounterControl counterControl1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private Xceed.Zip.ZipArchive zip;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;

        #endregion

        #region Properties
        
        /// <summary>
        /// Must be set before the form loads, because Start and the timer use zip and sp directly.
        /// Setting it deletes any existing file at that path and creates a new archive and
        /// ServiceProfile for it.
        /// </summary>
        public string ZipFile
		{
			get { return zipFile; }
            set
            {
                zipFile = value;
                File.Delete(zipFile);
                Xceed.Zip.Licenser.LicenseKey = "<XCEED_ZIP_LICENSE_KEY>";
                zip = new Xceed.Zip.ZipArchive(new Xceed.FileSystem.DiskFile(zipFile));
                sp = new ServiceProfile(zip);
                // Profile messages go into ThreadStatus, which the timer shows on the UI thread.
                sp.ServiceProfileEvent += new ServiceProfileEventHandler(sp_ServiceProfileEvent);
            }
        }
        #endregion
        #region EventHandlers

        private void sp_ServiceProfileEvent(object sender, ServiceProfileEventArgs e)
        {
            ThreadStatus = e.Message;
        }
        #endregion

        /// <summary>
        /// Pass in service profile settings
        /// </summary>
        /// <param name="settings"></param>
        public void SetSettings(ArrayList settings)
        {
            // should now have 3 settings.
            try
            {
                // The entries are read by position: acquity, computer, then method. A list with
                // one or two entries throws at the missing index, and that exception is logged.
                // Flags assigned before the throw keep their new values.
                if (settings.Count > 0)
                {
                    acquityInfo = (bool)settings[0];
                    computerInfo = (bool)settings[1];
                    methodInfo = (bool)settings[2];
                }
            }
            catch (System.Exception e)
            {
                TraceLog.WriteException(e, "Error parsing service profile settings");
            }
        }

        #region Public
		#region Constructors and Destructor

        /// <summary>
        /// Set to true to fetch the server profile even when the client is not in client/server
        /// mode.
        /// </summary>
        bool alwaysIncludeServer = false;

        string insightData = null;

        public bool acquityInfo = true;
        public bool computerInfo = true;
        public bool methodInfo = true;
		
		public ComprehensiveReportStatus()
		{
			CommonConstruct();
		}

		public ComprehensiveReportStatus(string connectionInsightData)
		{
			// Passed through unchanged to sp.Start; it is null when the parameterless constructor
			// is used.
			insightData = connectionInsightData;
			this.Text = Resources.GetString("CompReportStatus_Title");
			CommonConstruct();
		}

		private void CommonConstruct()
		{
			try
			{
				AcquityResources.SetCulture();
				

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// The unit is minutes to match the timer, which adds elapsed time in minutes.
				counterControl1.Units = Resources.GetString("Units_Minutes");

                // The base title is kept so the worker can append a machine name and later restore
                // it.
                captionText = this.Text;
			}
			catch (Exception ex)
			{
                TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        string zipFile = "";

        private delegate void SetCaptionCallback(string text);
        private void SetCaption(string s)
        {
            // Start runs on the worker thread, so the caption change is marshalled to the UI
            // thread with Invoke.
            if (InvokeRequired)
            {
                SetCaptionCallback d = new SetCaptionCallback(SetCaption);
                Invoke(d , new object[]{s});
            }
            else
            {
                this.Text = s;
            }
        }

        ServiceProfile sp = null;

        private void Start()
        {
            AcquityResources.SetCulture();
            LogViewer logViewer = LogViewerManager.TheLogsForm;
    		// Paired with EndUpdate in the finally block, so the archive update is closed even
    		// when a step throws.
    		zip.BeginUpdate();
            try
            {
            if (AboutForm.IsClientServer || alwaysIncludeServer)
            {
                // Double our estimated time.
                counterControl1.Maximum *= 2;
                SetCaption(string.Format("{0}: {1}", captionText, AboutForm.ServerMachineName));
                // If Globals.Remote does not implement IServerDiagnostics, the server part is
                // skipped, but the caption is still reset.
                ElveZa.Remote.IServerDiagnostics diagnostics = Globals.Remote as ElveZa.Remote.IServerDiagnostics;
                if (diagnostics != null)
                {
                    diagnostics.CreateServiceProfile(acquityInfo, computerInfo, methodInfo);
                    bool done = true;
                    string threadStatus = diagnostics.GetServiceProfileStatus(ref done);
                    // Polls every 400 ms for as long as the ref flag stays true. Each status
                    // string is published before the next poll.
                    while (done && !sp.Cancel)
                    {
                        Thread.Sleep(400);
                        ThreadStatus = threadStatus;
                        threadStatus = diagnostics.GetServiceProfileStatus(ref done);
                    }

                    if (!sp.Cancel)
                    {
                        int i = 0;
                        int nbytes = 0;
                        string shortFile = "ServerServiceProfile.zip";
                        List<byte> outByte = new List<byte>();
                        do
                        {
                            // Reset on every pass because GetFile overwrites nbytes through ref.
                            // Both nbytes and i carry between calls, and the loop stops when a
                            // call returns nbytes of 0.
                            nbytes = 51200;
                            byte[] arrayBytes = diagnostics.GetFile("%TEMP%", shortFile, ref i, ref nbytes);
                            if (nbytes > 0)
                                outByte.AddRange(arrayBytes);
                        }
                        while (nbytes > 0);

                        // Path.GetTempPath ends in a backslash, so the join produces a doubled
                        // separator that the Replace collapses. For example, C:\Temp\ becomes
                        // C:\Temp\\-- ServerServiceProfile.zip, then C:\Temp\--
                        // ServerServiceProfile.zip.
                        shortFile = Path.GetTempPath() + "\\-- " + shortFile;
                        shortFile = shortFile.Replace("\\\\", "\\");
                        System.IO.File.Delete(shortFile);
                        // A file is only written and added to the archive when at least one byte
                        // was received.
                        if (outByte.Count > 0)
                        {
                            using (FileStream outFile = File.Create(shortFile))
                            {
                                outFile.Write(outByte.ToArray(), 0, outByte.Count);
                            }
                            sp.AddFilePath(shortFile, null, false);
                        }
                    }
                }
                // Restores the caption to the local machine name before the local phase begins.
                SetCaption(string.Format("{0}: {1}", captionText, Environment.MachineName));
            }         
 
            // Add ACQUIRE's operational settings
            if (!sp.Cancel)
            {
                if (acquityInfo)
                {
	                AboutForm f = new AboutForm(true);
	                string s = f.AsXml;
	                // The XML snapshot of the about information is added to the archive from a
	                // string.
	                sp.AddFileFromString(s, System.IO.Path.GetTempPath() + "\\AboutConsole.xml", "\\");
	            }

                sp.Start(acquityInfo, computerInfo, methodInfo, insightData);

                // The log viewer may not exist; when it is null the log export and the recent-log
                // file are both skipped.
                if (logViewer != null)
                {
                    logViewer.ServiceExport();

                    // add recent log database
                    string tempLogpath = sp.LogDatabaseDirectory + "\\" + "RecentLogDatabase.txt";
                    // The recent-log file is added only if it exists after the export.
                    if (File.Exists(tempLogpath))
                        sp.AddFilePath(tempLogpath, null, true);
                }
            }

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            finally
            {
			    zip.EndUpdate();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComprehensiveReportStatus));
            this.status = new ElveZa.ConsoleLabel();
            this.counterControl1 = new Talrelor.Controls.CounterControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.counterControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.status.ConsoleBackStyle = ElveZa.BackgroundStyleType.Theme;
            this.status.ConsoleFontStyle = ElveZa.FontStyleType.ModuleView;
            this.status.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.status.DecimalPlaces = -1;
            this.status.Exclusive = false;
            this.status.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.status.ForeColor = System.Drawing.Color.Navy;
            this.status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.status, "status");
            this.status.Name = "status";
            this.status.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.status.Offline = false;
            this.status.TabIndex = 0;
            this.status.WordWrap = false;
            // 
            // counterControl1
            // 
            this.counterControl1.AboveSetPointFillColor = System.Drawing.Color.Red;
            this.counterControl1.AboveWarningPointFillColor = System.Drawing.Color.Yellow;
            this.counterControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.counterControl1.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.counterControl1.BelowSetFillColor = System.Drawing.Color.MediumSeaGreen;
            this.counterControl1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ThemeThinBorder;
            this.counterControl1.ConsoleFontStyle = ElveZa.FontStyleType.Secondary;
            this.counterControl1.CounterHeight = 25;
            this.counterControl1.CounterY = 1;
            this.counterControl1.DecimalPlaces = 1;
            this.counterControl1.EnableThumbDragging = true;
            this.counterControl1.EnableWarningPoint = false;
            this.counterControl1.Exclusive = false;
            this.counterControl1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.counterControl1.ForeColor = System.Drawing.Color.Navy;
            this.counterControl1.IsWaste = false;
            resources.ApplyResources(this.counterControl1, "counterControl1");
            this.counterControl1.Maximum = 10;
            this.counterControl1.Minimum = 0;
            this.counterControl1.Name = "counterControl1";
            this.counterControl1.Offline = false;
            this.counterControl1.SetPoint = 100;
            this.counterControl1.SetWarningPointColor = System.Drawing.Color.Yellow;
            this.counterControl1.ShowExtents = false;
            this.counterControl1.ShowMaximum = false;
            this.counterControl1.ShowMinimum = false;
            this.counterControl1.ShowSetPointLine = true;
            this.counterControl1.ShowTickMarks = false;
            this.counterControl1.ShowWarningPointLine = false;
            this.counterControl1.TabIndex = 1;
            this.counterControl1.Text = null;
            this.counterControl1.Unbounded = true;
            this.counterControl1.Value = 0;
            this.counterControl1.WarningPoint = 90;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.TabIndex = 2;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ComprehensiveReportStatus
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(344, 172);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.counterControl1);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComprehensiveReportStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ComprehensiveReportStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.counterControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        private void ComprehensiveReportStatus_Load(object sender, EventArgs e)
        {
            // The worker creates an AboutForm, and WinForms controls need a single-threaded
            // apartment, hence STA.
            t = new Thread(new ThreadStart(Start));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer's Interval is never set here, so it keeps the WinForms default of 100 ms.
            // Each tick adds 100 / 1000.0 / 60.0 ≈ 0.00167 minutes. The 1000.0 literal keeps the
            // division in floating point.
            counterControl1.Value += (timer1.Interval / 1000.0 / 60.0);
            status.Text = ThreadStatus;

            if (sp.AbortPending)
                t.Abort();
            // The dialog closes whenever the worker ends, whether it finished, was cancelled or
            // was aborted.
            if (!t.IsAlive)
                Close();
        }

        private string threadStatus;

        /// <summary>
        /// The worker thread and the profile event write this value while the UI timer reads it, so
        /// both accessors take the same lock.
        /// </summary>
        private string ThreadStatus
        {
            get
            {
                lock (this)
                {
                    return threadStatus;
                }
            }
            set
            {
                lock (this)
                {
                    threadStatus = value;
                }
            }
        }

        private Thread t;

		private string captionText;
        private void button1_Click(object sender, EventArgs e)
        {
            // Only sets the flag. Start and the poll loop check it, and the dialog closes once the
            // thread exits.
            sp.Cancel = true;
        }

        private ConsoleLabel status;
    }
}
