/*
 * Collects diagnostic material into the zip archive passed to the constructor: registry exports,
 * log and settings files, instrument data, context and configuration XML, GAC listings, event log
 * backups and the output of shell commands. Start runs the chosen gathering steps in order. Most
 * steps copy files or strings into the archive at once, while command-based items are only queued
 * in the files collection and run after all steps, each output file being zipped and then deleted.
 * Each addition raises ServiceProfileEvent with a status text when a handler is attached. The
 * Cancel flag is polled at checkpoints, and when it is seen okToAbortThread is set so AbortPending
 * can report it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xceed.FileSystem;
using Xceed.Zip;

namespace ElveZa
{
    public class ServiceProfile
    {
        #region Instance Variables

        // Data management instance variables
        private ZipArchive zip = null;
        /// <summary>
        /// Queue of external commands with their arguments and output file names. The Add... steps
        /// fill it and Start drains it only after them, so a command queued by any step runs after
        /// every direct file copy.
        /// </summary>
        private FileCollection files = new FileCollection();

        // Progress Update instance variables
        private ServiceProfileEventHandler k = null;
        /// <summary>
        /// Status strings indexed by StatusTextMessage and loaded once in the constructor; its
        /// length of four matches MaxStatusTextMessage.
        /// </summary>
        private string[] statusText = new string[4];

        private enum StatusTextMessage
        {
            AddingMassLynxFiles,
            AddingInstrumentFiles,
            AddingFile,
            AddingEventLog,
            MaxStatusTextMessage
        };

        /// <summary>
        /// Problem description text handed to Start. Only AddAcquitySystemInfo writes it out, so it
        /// is not included when acquityInfo is false.
        /// </summary>
        private string insightData = null;

        // Global instance variables
        private bool cancel = false;
        /// <summary>
        /// Set to true by whichever worker-side method first sees cancel; nothing in this class
        /// resets it to false.
        /// </summary>
        private bool okToAbortThread = false;
        private bool running = false;

        #endregion

        #region Event Definitions

        public event ServiceProfileEventHandler ServiceProfileEvent
        {
            // Synchronized locks the instance, so adding or removing handlers from different
            // threads does not lose a subscriber.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add{k+=value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove{k-=value;}
        }

        #endregion

        #region Static External references

        [DllImport("kernel32.dll", CharSet=CharSet.Auto)]
        public static extern int GetLastError();

        /// <summary>
        /// Returns IntPtr.Zero when the log cannot be opened; AddEventLog then skips the backup and
        /// reports no error.
        /// </summary>
        [DllImport("Advapi32.DLL", EntryPoint="OpenEventLogW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode, ExactSpelling=true)]
        public static extern IntPtr OpenEventLog(String machineName, String sourceName);

        /// <summary>
        /// The Win32 backup fails when the target file already exists, which is why AddEventLog
        /// deletes any old temp file first.
        /// </summary>
        [DllImport("Advapi32.DLL", EntryPoint="BackupEventLogW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode, ExactSpelling=true)]
        public static extern Boolean BackupEventLog(IntPtr hEventLog, String fileName);

        [DllImport("Advapi32.dll")]
        static public extern int CloseEventLog(IntPtr hEventLog);

        #endregion

        #region Constructor
        /// <summary>
        /// Hidden so an instance cannot exist without an archive to write into.
        /// </summary>
        private ServiceProfile() {}

        public ServiceProfile(ZipArchive _z)
        {
            // The culture is set before the resource strings are fetched, so the status texts come
            // out in the configured language.
            AcquityResources.SetCulture();
            zip = _z;
            statusText[(int)StatusTextMessage.AddingMassLynxFiles] = Resources.GetString("CompReportStatus_AddingMassLynxFiles");
            statusText[(int)StatusTextMessage.AddingInstrumentFiles] = Resources.GetString("CompReportStatus_AddingInstrumentFiles");
            statusText[(int)StatusTextMessage.AddingFile] = Resources.GetString("CompReportStatus_AddingFile");
            statusText[(int)StatusTextMessage.AddingEventLog] = Resources.GetString("CompReportStatus_AddingEventLog");
        }

        #endregion

        #region Instance Properties

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        /// <summary>
        /// Becomes true once a checkpoint has noticed Cancel and stays true for the life of the
        /// object.
        /// </summary>
        public bool AbortPending
        {
            get { return okToAbortThread; }
        }

        #endregion

        #region Static Properties

        private static string TempDirectory
        {
            get { return Path.GetTempPath(); }
        }
        private string InstrumentsDirectory
        {
            get { return AcquitySettings.InstrumentsDirectory; }
        }

        private string HTMLDirectory
        {
            get { return AcquitySettings.HTMLDirectory; }
        }

        public string LogDatabaseDirectory
        {
            get { return AcquitySettings.InstrumentsDirectory + "\\LogDatabase"; }
        }

        public bool IsRunning
        {
            get { return running; }
        }
        #endregion

        #region Main profiling method

        /// <summary>
        /// The three flags pick which gathering steps run; those steps add files directly and queue
        /// commands. The queued commands then run one at a time in the order they were queued. An
        /// exception from the final log-database copy is not caught here and leaves running set.
        /// </summary>
        public void Start(bool acquityInfo, bool computerInfo, bool methodInfo,string insight)
        {
            running = true;

            // Problem Report includes info about the problem
            insightData = insight;

            if (acquityInfo)
                this.AddAcquitySystemInfo();

            if (computerInfo)
                this.AddComputerInfo();

            if (methodInfo)
                this.AddMethodAndDirectoryInfo();

            // The result of AddFile is ignored, so the loop goes on through the queue even after
            // one command was cancelled.
            for (int i=0; i<files.Count; i++)
                AddFile(files.commandlines[i], files.commandargs[i], files.outputfiles[i]);

            // Include Talrelor-maintained Message Log DB file
            string path = this.LogDatabaseDirectory + "\\acquityData.csv";
            // Added with usePath true, so the file keeps its directory path inside the archive.
            if (File.Exists(path))
                AddFilePath(path,null,true);

            running = false;
        }

        #endregion

         #region Private implementation

        /// <summary>
        /// Starts the command with no window and polls every 100 ms until it exits. On cancel the
        /// process is killed and false is returned without zipping anything. If Kill throws,
        /// polling carries on until the process ends by itself. After a normal exit the output file
        /// is placed at the archive root and deleted from disk, and any failure there is swallowed.
        /// </summary>
        private bool AddFile(string commandline, string commandargs, string outputFile)
        {
            if (k != null)
            {
                // Update status bar
                string statusBarText = string.Format(Resources.GetString("CompReportStatus_AddingFile"),
                    outputFile.Substring(outputFile.LastIndexOf("\\")+1)); // Adding: {0}
                k(this, new ServiceProfileEventArgs(statusBarText));
            }

            Process process = new Process();
            process.StartInfo.FileName = commandline;
            process.StartInfo.Arguments = commandargs;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.UseShellExecute = false;
            process.Start();

            while (!process.HasExited)
            {
                Thread.Sleep(100);
                if (cancel)
                {
                    try
                    {
                        process.Kill();
                        process.Close();
                        okToAbortThread = true;
                        return false;
                    }
                    catch (Exception)
                    {
                        okToAbortThread = true;
                    }
                }
            }
            process.Close();

            // Add the file to .zip archive
            try
            {
                // usePath false drops the directory part, so command output always lands in the
                // archive root.
                AddFilePath(outputFile, null, false);
                File.Delete(outputFile);
            }
            catch (Exception){}

            return true;
        }

        /// <summary>
        /// Backs up one event log to a temp .evt file and copies it into the archive folder named
        /// by path. Returns 0 on success, and also when the log cannot be opened. It returns the
        /// Win32 error code only when the backup call fails, while a failed copy into the archive
        /// is swallowed.
        /// </summary>
        private int AddEventLog(string log, string machineName, string path)
        {
            int failure = 0;

            if(k != null)
            {
                // Update status bar
                string statusBarText = string.Format(Resources.GetString("CompReportStatus_AddingEventLog"), log); // Adding event log: {0}
                k(this, new ServiceProfileEventArgs(statusBarText));
            }

            string tempfile = "";
            IntPtr hEventLog = OpenEventLog(machineName, log);
            if (hEventLog != IntPtr.Zero)
            {
                // For log "System" this gives "<temp>\System Event Log.evt", so the name shown in
                // the archive follows the log name.
                tempfile = TempDirectory + "\\" + log + " Event Log.evt";
                if (File.Exists(tempfile))
                    File.Delete(tempfile);
                if (true == BackupEventLog(hEventLog, tempfile))
                {
                    try
                    {
                        AbstractFolder folder = zip.GetFolder(path);
                        DiskFile file = new DiskFile(tempfile);
                        file.CopyTo(folder, true);
                    }
                    catch (Exception){}
                }
                else
                {
                    failure = GetLastError();
                }
                CloseEventLog(hEventLog);
            }

            return failure;
        }

        /// <summary>
        /// Registry exports are queued only for an administrator on a system with UAC off.
        /// Windows-directory logs are then copied, followed by the problem description, the
        /// instrument directory files and the remote system data. The outer try means a failure in
        /// one of the remote calls silently skips every later item in the block.
        /// </summary>
        private void AddAcquitySystemInfo()
        {
            // Acquire log file(s)
            if (IsRunningAsLocalAdmin() && (!IsUACEnabledOS()))
            {
                // {OUTPUTFILE} stays in the argument string as given to the collection. regedit /e
                // exports the quoted key as text.
                string winRegCommandLine = " /e {OUTPUTFILE} \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Talrelor\"";
                files.Add("Talrelor Registry Settings.txt", @"regedit", winRegCommandLine);

                // The Velrevel key is only probed to decide whether to export its parent key.
                string path = @"SOFTWARE\Velrevel\MassLynx";
                // The key is only tested for existence; when it is present the parent key is
                // queued for export.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false);
                if (key != null)
                {
                    winRegCommandLine = " /e {OUTPUTFILE} \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Velrevel\"";
                    files.Add("Velrevel Registry Settings.txt", @"regedit", winRegCommandLine);
                }
            }

            // Each fixed log name is passed as the search pattern, so a log is added only when the
            // search finds it.
            AddWildcard(Environment.ExpandEnvironmentVariables(@"%WinDir%"), @"\Empower.log");
            AddWildcard(Environment.ExpandEnvironmentVariables(@"%WinDir%"), @"\Temp\ICSCompanion.log");
            AddWildcard(Environment.ExpandEnvironmentVariables(@"%WinDir%"), @"\TalrelorICS.log");
            AddWildcard(Environment.ExpandEnvironmentVariables(@"%WinDir%"), @"\TalrelorICSError.log");
            AddWildcard(Environment.ExpandEnvironmentVariables(@"%WinDir%") + "\\Microsoft.NET\\Framework\\v2.0.50727\\CONFIG", @"\Machine.config");

            try
            {
                if(k != null)
                {
                    // Update status bar
                    string statusBarText = statusText[(int)StatusTextMessage.AddingInstrumentFiles];
                    k(this, new ServiceProfileEventArgs(statusBarText));
                }
            
                if (false == string.IsNullOrEmpty(insightData))
                    AddFileFromString(insightData, TempDirectory + "\\" + @"-- Problem Description --.txt");

                // Add all instrument files (e.g., Monitor logs, HTML instrument logs, CSV logs)
                if (false == string.IsNullOrEmpty(InstrumentsDirectory))
                {
                    // Each pattern is searched separately, so a file matching two patterns would
                    // be copied twice, with the overwrite flag keeping a single entry.
                    AddWildcard(InstrumentsDirectory, "*.xsd");
                    AddWildcard(InstrumentsDirectory, "*.xsl");
                    AddWildcard(InstrumentsDirectory, "*.htm*");
                    AddWildcard(InstrumentsDirectory, "*.xml");
                    AddWildcard(InstrumentsDirectory, "*.txt");
                    AddWildcard(InstrumentsDirectory, "*.log");
                    AddWildcard(InstrumentsDirectory, "*.csv");
                }

                // Add the Instrument List
                string InstrumentList = Globals.s_IRemote.RemoteSystem.InstrumentList;
                AddFileFromString(InstrumentList, TempDirectory + "\\ScannedInstruments.xml");

                // Add all Instrument Diagnostic Data
                string Diag;
                // One RTF file per instrument interface, named after ib.Name; two instruments with
                // the same name overwrite each other's entry.
                foreach(ElveZa.Remote.IInstrumentBase ib in Globals.s_IRemote.RemoteInterfaces)
                {
                    ib.GetDiagnosticXmlData(out Diag);
                    string fname = string.Format(@"{0}\{1} Diagnostic Data.rtf",TempDirectory,ib.Name);
                    AddFileFromString(Diag, fname);
                }

                // Add Context w/o the Password
                string context = string.Empty;
                // Parses the context XML and removes a Password element found directly under a
                // root named Context, then keeps the root's outer XML. If parsing fails the
                // context becomes empty, and AddFileFromString skips empty data, so Context.txt is
                // then left out.
                try
                {
                    context = Globals.s_IRemote.RemoteSystem.GetContext();
                    if (context != string.Empty)
                    {
                        System.Xml.XmlDocument xRoot = new System.Xml.XmlDocument();
                        xRoot.LoadXml(context);
                        System.Xml.XmlNode root = xRoot.DocumentElement;
                        System.Xml.XmlNode child = xRoot.SelectSingleNode("/Context/Password");
                        if (child != null)
                        {
                            root.RemoveChild(child);
                            context = root.OuterXml;
                        }
                    }
                }
                catch (Exception){ context = string.Empty; }
                AddFileFromString(context, TempDirectory + "\\Context.txt");

                // Add SystemConfig.xml
                AddFileFromString(Globals.s_IRemote.RemoteSystem.SystemConfigXml, TempDirectory + "\\SystemXml.txt");

                // Add Message Log
                try
                {
                    // Queries the message table newest first and writes the filled DataSet as XML
                    // text; any database error only omits this file.
                    System.Data.DataSet ds = new System.Data.DataSet();
                    LogWriter log = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                    System.Data.IDbDataAdapter message = log.GetNewAdapter("SELECT DATETIMETZ,CLASS,SUBCLASS,SOURCE,DATA FROM ACQUITYDATA " +
                        " ORDER BY DATETIMETZ DESC");
                    message.Fill(ds);
                    AddFileFromString(ds.GetXml(), TempDirectory + "\\ACQUITY Log.txt");
                }
                catch (Exception){}
            }
            catch (Exception){}
        }

        /// <summary>
        /// Queues the ipconfig, directory, defrag and msinfo commands, plus the uninstall registry
        /// export for an administrator with UAC off. GAC listings and the antivirus XML are written
        /// immediately. Both event logs are backed up only under the same administrator and UAC
        /// condition. Cancel is checked between the event-log steps so a pending abort is flagged
        /// quickly.
        /// </summary>
        private void AddComputerInfo()
        {
            // Add "ipconfig /all" information
            files.Add("ipconfig.txt", "cmd", "/c ipconfig /all > {OUTPUTFILE}");

            // Add installed HKEY_LOCAL_MACHINE/SOFTWARE/Microsoft/Windows/CurrentVersion/Uninstall contents
            if (IsRunningAsLocalAdmin() && (!IsUACEnabledOS()))
                files.Add("Installed Programs.txt", "regedit", " /e {OUTPUTFILE} \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\"");

            // Add installed software
            string data = string.Empty;
            // Each result entry is turned into one CRLF-terminated line of text; an empty list
            // gives empty data, and no file is added.
            ArrayList prog = DiagnosticInfo.GetAssemblies(@"c:\WINDOWS\assembly\GAC");
            ArrayList prog32 = DiagnosticInfo.GetAssemblies(@"c:\WINDOWS\assembly\GAC_32");
            ArrayList progMSIL = DiagnosticInfo.GetAssemblies(@"c:\WINDOWS\assembly\GAC_MSIL");
            data = string.Empty;
            for (int i=0;i<prog.Count;i++)
                data += prog[i].ToString() + "\r\n";
            AddFileFromString(data, TempDirectory + "\\GAC.txt");
            data = string.Empty;
            for (int i=0;i<prog32.Count;i++)
                data += prog32[i].ToString() + "\r\n";
            AddFileFromString(data, TempDirectory + "\\GAC_32.txt");
            data = string.Empty;
            for (int i=0;i<progMSIL.Count;i++)
                data += progMSIL[i].ToString() + "\r\n";
            AddFileFromString(data, TempDirectory + "\\GAC_MSIL.txt");

            // Add directories under root
            files.Add("Directories.txt", "cmd", "/c dir /A:-D /B /S c:\\*. > {OUTPUTFILE}");

            // Add Empower installation directory contents
            files.Add("EmpowerInstallDirectory.txt", "cmd", "/c dir c:\\empower\\*. > {OUTPUTFILE}");

            // Add defrag report
            files.Add("defrag.txt", "cmd", "/c defrag c: -a -v > {OUTPUTFILE}");

            // Add HWInfo report
            RegistryKey msinfo = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\MSInfo", false);
            // The msinfo report is queued only when both the registry key and its Path value
            // exist; that value is used as the executable.
            if (msinfo != null)
            {
                Object msinfoPath = msinfo.GetValue("Path");
                if (msinfoPath != null)
                {
                    String exe = (String)msinfoPath;
                    files.Add("msinfo.txt", exe, "/report {OUTPUTFILE}");
                }
            }

            // Acquire log file(s)
            if (true == cancel)
                okToAbortThread = true;
            if (!cancel)
                if (IsRunningAsLocalAdmin() && (!IsUACEnabledOS()))
                    AddEventLog("Application", Environment.MachineName, "\\");

            if (true == cancel)
                okToAbortThread = true;
            
            if (!cancel)
                if (IsRunningAsLocalAdmin() && (!IsUACEnabledOS()))
                    AddEventLog("System", Environment.MachineName, @"\");

            if (cancel)
                okToAbortThread = true;

            // Get infomation about the Antivirus product on this system
            AddFileFromString(DiagnosticInfo.AntivirusXml(Environment.MachineName),@"Antivirus.xml");

            if (true == cancel)
                okToAbortThread = true;
        }

        /// <summary>
        /// True when the current Windows identity's principal is in the built-in Administrators
        /// role.
        /// </summary>
        private bool IsRunningAsLocalAdmin()
        {
            System.Security.Principal.WindowsPrincipal pricipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
            return pricipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// Reads EnableLUA under the system policies key. A missing key or value, or 0, counts as
        /// UAC off, and any other value as on. The cast expects the value to be stored as a DWORD.
        /// </summary>
        private bool IsUACEnabledOS()
        {
            string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false);
            if (key != null)
            {
                Object enableLua = key.GetValue("EnableLUA");
                int value = 0;
                if (enableLua != null)
                    value = (int)enableLua;
                if (value == 0)
                    return false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the install root from the registry twice. The first read queues a recursive
        /// listing of that root. The second sends a status message, reads the current project path
        /// from the ini file under the root, and adds the ini and acquisition files, any .acl lock
        /// files and the project database folders.
        /// </summary>
        private void AddMethodAndDirectoryInfo()
        {
            // Determine default method file location being used in this Environment
            // Create a file to view this information
            string path = @"SOFTWARE\Velrevel\MassLynx";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false);
            string root;
            if (key != null)
            {
                root = (string)key.GetValue("Root");
                key.Close();
                // root is quoted and *.* is appended after the closing quote, so the listing
                // covers every file below root.
                files.Add("MassLynxDirectory.txt", "cmd", @"/c dir """ + root + @"""*.* /s > {OUTPUTFILE}");
            }

            string path2 = @"SOFTWARE\Velrevel\MassLynx";
            RegistryKey key2 = Registry.LocalMachine.OpenSubKey(path2, false);
            if (key2 != null)
            {
                if (k != null )
                {
                    // Update status bar
                    string statusBarText = statusText[(int)StatusTextMessage.AddingMassLynxFiles];
                    k(this, new ServiceProfileEventArgs(statusBarText));
                }

                // Methods
                root = (string)key2.GetValue("Root");
                key2.Close();
                // Paths are joined without a separator, so the Root value must end in a backslash.
                // For example "C:\X\" gives "C:\X\MassLynx.ini".
                IniFile ini = new IniFile(root + @"MassLynx.ini");
                // The third argument is the fallback used when the ini has no Project/Current
                // entry.
                string methods = ini.GetValue("Project","Current", @"C:\MassLynx\Default.PRO");
                
                // Get ini file
                AddWildcard(root,@"inlet.acq");
                AddWildcard(root,@"MassLynx.ini");   
                // Operator Logon lock file
                AddWildcard(root + @"Shutdown", @"*.acl");          // only logged if installed
                AddWildcard(methods + @"\Acqudb", @"*.*");
                AddWildcard(methods + @"\Sampledb", @"*.*");
            }

        }

        /// <summary>
        /// Adds every file that the search returns for the pattern, each with its full directory
        /// path. Cancel is checked before each file. When a plain copy throws, the file is reopened
        /// with FileShare.ReadWrite so files held open by other processes can still be read, and a
        /// second failure skips the file.
        /// </summary>
        private void AddWildcard(string path, string searchPattern)
        {
            FileFind fileFind = new FileFind();
            StringCollection files = fileFind.FindFiles(path, searchPattern);

            // Add results
            foreach (string file in files)
            {
                if (true == cancel)
                {
                    okToAbortThread = true;
                    return;
                }

                try
                {
                    if (k != null)
                    {
                        // Update status bar
                        string statusBarText = Resources.GetString("CompReportStatus_Adding") + file;
                        k(this, new ServiceProfileEventArgs(statusBarText));
                    }
                    AddFilePath(file,null,true);
                }
                catch (Exception)
                {
                    // Protect against SHARING VIOLATION
                    try
                    {
                        DiskFile source = new DiskFile(file);
                        Stream inStream = source.OpenRead(FileShare.ReadWrite);
                        // The stream is disposed after the copy into the archive finishes.
                        using (inStream)
                        {
                            StreamFile working = new StreamFile(inStream, source.Name);
                            AddFilePath(file, working, true);
                        }
                    }
                    catch (Exception){}
                }
            }
        }

        /// <summary>
        /// When usePath is true, the source directory without its drive root is recreated inside
        /// the archive. For "C:\Windows\Temp\a.log" the root is "C:\" and the directory is
        /// "C:\Windows\Temp", so the destination is "Windows\Temp". Files in a drive root, or with
        /// usePath false, go to "\". Exceptions are left to the caller, and a non-null source is
        /// copied instead of reading the file from disk.
        /// </summary>
        public void AddFilePath(string file, AbstractFile source, bool usePath)
        {
            if (true == cancel)
            {
                okToAbortThread = true;
                return;
            }

            if (k != null)
            {
                // Update status bar
                string statusBarText = string.Format(Resources.GetString("CompReportStatus_AddingFile"),
                    file.Substring(file.LastIndexOf("\\") + 1)); // Adding: {0}
                k(this, new ServiceProfileEventArgs(statusBarText));
            }

            ZippedFolder folder;

            string root = Path.GetPathRoot(file);
            string destination = Path.GetDirectoryName(file);
            destination = destination.Substring(root.Length, destination.Length-root.Length);
            if (!usePath) destination = "";
            if (destination == string.Empty)
            {
                destination = "\\";
            }

            // Create destination folder structure in zip store starting with root
            folder = (ZippedFolder)zip.GetFolder(destination);

            // Copy the file to the zip file system
            if (source == null)
            {
                DiskFile diskFile = new DiskFile(file);
                diskFile.CopyTo(folder, true);
            }
            else
                source.CopyTo(folder, true);
        }

        /// <summary>
        /// Writes data to outputFile on disk and copies that file into the archive folder
        /// zipfolder. The disk file is left in place afterwards. Null or empty data adds nothing.
        /// Any exception, including a cancel detected later, is swallowed.
        /// </summary>
        public void AddFileFromString(string data, string outputFile, string zipfolder)
        {

            try
            {

                if (true == cancel)
                {
                    okToAbortThread = true;
                    return;
                }


                if (!string.IsNullOrEmpty(data))
                {

                    // An old file with the same name is removed first so the new text does not mix
                    // with earlier content.
                    if (File.Exists(outputFile))
                        File.Delete(outputFile);

                    if (k != null)
                    {
                        // Update status bar
                        string statusBarText = string.Format(Resources.GetString("CompReportStatus_AddingFile"),
                            outputFile.Substring(outputFile.LastIndexOf("\\") + 1)); // Adding: {0}
                        k(this, new ServiceProfileEventArgs(statusBarText));
                    }

                    AbstractFolder folder = zip.GetFolder(zipfolder);

                    // StreamWriter uses UTF-8 by default.
                    StreamWriter sw = new StreamWriter(outputFile);
                    sw.Write(data);
                    sw.Close();

                    DiskFile file = new DiskFile(outputFile);
                    file.CopyTo(folder, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shortcut that places the file in the archive root.
        /// </summary>
        private void AddFileFromString(string data, string outputFile)
        {
            AddFileFromString(data, outputFile, "\\");
        }

        #endregion
    }
}
