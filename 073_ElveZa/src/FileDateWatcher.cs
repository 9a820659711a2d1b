/*
 * Watches either calibration content or tune (ipr) content and raises an event with the dates read
 * from it whenever that content may have changed. The content comes from a disk file or, once a
 * database name is set, from the storage server. A FileSystemWatcher triggers a read on last-write
 * changes to the file, and a 5-second timer polls in database mode. Each trigger runs Update,
 * which picks the source by whether databasename is non-empty, parses "key, delimiter, value"
 * lines and calls the handler that matches the file type fixed at construction. Subscribe handlers
 * before calling SetFilename or SetDatabasename, because both report at once, and expect handlers
 * to run on watcher or timer threads.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Timers;

using ElveZa;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Event data holding the two dates read from calibration content; DateTime.MinValue marks a
    /// date that was missing or unparsable, or content that could not be read at all.
    /// </summary>
    public class CalDateChangeArgs: EventArgs
    {
        public DateTime createdDate;
        public DateTime checkedDate;

        public CalDateChangeArgs()
        {
            createdDate = DateTime.MinValue;
            checkedDate = DateTime.MinValue;
        }

        public CalDateChangeArgs(DateTime createdDate, DateTime checkedDate)
        {
            this.createdDate = createdDate;
            this.checkedDate = checkedDate;
        }
    }

    /// <summary>
    /// Tune results for one instrument type, taken from one Settings section of ipr content; a date
    /// stays MinValue when it was not found or when its matching AutoTuned flag was not set.
    /// </summary>
    public class AutoTuneMetaDataElement
    {
        public bool instrumentAutoTuned;
        public DateTime instrumentTuneDate;
        public bool instrumentTuneOk;
        public bool sourceAutoTuned;
        public DateTime sourceTuneDate;
        public bool sourceTuneOk;

        public AutoTuneMetaDataElement()
        {
            instrumentAutoTuned = false;
            instrumentTuneDate = DateTime.MinValue;
            instrumentTuneOk = false;
            sourceAutoTuned = false;
            sourceTuneDate = DateTime.MinValue;
            sourceTuneOk = false;
        }

        public AutoTuneMetaDataElement(
            bool instrumentAutoTuned,
            DateTime instrumentTuneDate,
            bool instrumentTuneOk,
            bool sourceAutoTuned,
            DateTime sourceTuneDate,
            bool sourceTuneOk)
        {
            this.instrumentAutoTuned = instrumentAutoTuned;
            this.instrumentTuneDate = instrumentTuneDate;
            this.instrumentTuneOk = instrumentTuneOk;
            this.sourceAutoTuned = sourceAutoTuned;
            this.sourceTuneDate = sourceTuneDate;
            this.sourceTuneOk = sourceTuneOk;
        }
    }

    /// <summary>
    /// Event data for ipr content: autoTuneMetaData maps each instrument type name to its
    /// AutoTuneMetaDataElement, and is left empty when the source could not be read.
    /// </summary>
    public class IprDateChangeArgs : EventArgs
    {
        public Hashtable autoTuneMetaData;

        public IprDateChangeArgs()
        {
            autoTuneMetaData = new Hashtable();
        }
    }

    public class FileDateWatcher
    {
        /// <summary>
        /// Chooses both the parser and the delimiter: cal lines are split at '=', ipr lines at ','.
        /// </summary>
        public enum FileType { ipr, cal };

        /// <summary>
        /// Poll interval in milliseconds for database mode.
        /// </summary>
        private const int timerPeriod = 5000;
        private CalDateChangeHandler calDateChanged;
        private IprDateChangeHandler iprDateChanged;
        /// <summary>
        /// Result of the most recent ipr parse, replaced by each new parse; it stays empty for a
        /// cal watcher.
        /// </summary>
        private Hashtable autoTuneMetaData;
        private bool isEmpower;

        private string filename;
        private string databasename;
        private FileType filetype;
        private FileSystemWatcher watcher;
        private System.Timers.Timer timer;
 
        /// <summary>
        /// Storage server client used only for database reads; it is assigned by SetDatabasename.
        /// </summary>
        private MilStorageServerLib.MilStorageServerClass mss;

        /// <summary>
        /// Separator between key and value; the parsers take the text after its last occurrence on
        /// a line.
        /// </summary>
        private char delim;
 
        /// <summary>
        /// Add and remove are marked Synchronized, so subscribers added or removed from different
        /// threads lock on this instance rather than racing on the delegate field.
        /// </summary>
        public event CalDateChangeHandler CalDateChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.calDateChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.calDateChanged -= value;
            }
        }

        public event IprDateChangeHandler IprDateChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.iprDateChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.iprDateChanged -= value;
            }
        }

        /// <summary>
        /// Builds the watcher and the timer but leaves both idle: SetFilename turns on the watcher
        /// and SetDatabasename starts the timer. Only LastWrite changes are passed to OnChanged.
        /// </summary>
        public FileDateWatcher(FileType filetype, bool isEmpower)
        {
            autoTuneMetaData = new Hashtable();

            this.isEmpower = isEmpower;
            this.filename = "";
            this.databasename = "";
            this.filetype = filetype;

            watcher = new FileSystemWatcher();
            watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.Changed += new FileSystemEventHandler(OnChanged);

            // The timer repeats by default, so once enabled it calls Update every 5 seconds until
            // disabled.
            timer = new System.Timers.Timer(timerPeriod);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

            switch (filetype)
            {
                case FileType.cal:
                    this.delim = '=';
                    break;

                case FileType.ipr:
                    this.delim = ',';
                    break;
            }
        }

        /// <summary>
        /// Returns the very table built by the last ipr parse, not a copy; each parse builds a new
        /// one.
        /// </summary>
        public Hashtable AutoTuneMetaData
        {
            get{ return autoTuneMetaData; }
        }

        public void SetFilename(string newFilename)
        {
            // An empty name or the current name is ignored, so a repeated call neither resets the
            // watcher nor reports again.
            if (("" != newFilename) && (newFilename != filename))
            {
                filename = newFilename;

                // setup the watcher
                watcher.EnableRaisingEvents = false;
                // Path and Filter change while events are off, so no event can fire for a half-set
                // target; the filter is the bare file name, so other files in the same folder are
                // ignored.
                watcher.Path = System.IO.Path.GetDirectoryName(filename);
                watcher.Filter = System.IO.Path.GetFileName(filename);
                watcher.EnableRaisingEvents = true;

                // Reports the current dates at once instead of waiting for the next write.
                Update();
            }
        }

        public void SetDatabasename(string newDatabaseName, MilStorageServerLib.MilStorageServerClass mss)
        {
            // mss required to read the data base name
            this.mss = mss;

            // Strips folder and extension, so "D:\Data\Project1.mdb" becomes "Project1"; mss above
            // is stored even when the name is then ignored.
            newDatabaseName = Path.GetFileNameWithoutExtension(newDatabaseName); // keep data base only

            // An empty name is ignored, so a database name cannot be cleared here; from then on
            // every Update, including those from file events, reads the database.
            if (("" != newDatabaseName) && (newDatabaseName != databasename))
            {
                databasename = newDatabaseName;

                // timer required for empower since it uses The MSS functions which is polling based
                timer.Enabled = true;

                Update();
            }
        }

        /// <summary>
        /// Called on the caller's thread by the setters and on thread-pool threads by the watcher
        /// and timer, so calls can overlap.
        /// </summary>
        private void Update()
        {
            // Helps if event is duplicated
            System.Threading.Thread.Sleep(250);
            switch (filetype)
            {
                // Both cases read from the database once one is set, otherwise from the file path.
                case FileType.cal:
                    // With databasename "Project1", a cal watcher reports the parsed "calibration"
                    // content from the server; with it still empty, it reports the parsed file at
                    // filename.
                    calDateChanged(this, ("" != databasename) ? GetCalDatesFromDatabase() : GetCalDatesFromFile());
                    break;
                case FileType.ipr:
                    iprDateChanged(this, ("" != databasename) ? GetIprDatesFromDatabase() : GetIprDatesFromFile());
                    break;
            }
        }

        /// <summary>
        /// Opens with FileShare.ReadWrite so the file can be read while another process keeps it
        /// open for writing; an IOException, including a missing file, returns default args with
        /// both dates MinValue.
        /// </summary>
        private CalDateChangeArgs GetCalDatesFromFile()
        {
            string calFile = "";

            try
            {
                FileInfo fi = new FileInfo(filename);
                FileStream stream = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sw = new StreamReader(stream);

                calFile = sw.ReadToEnd();

                sw.Close();
                stream.Close();
            }
            catch (IOException)
            {
                return new CalDateChangeArgs();
            }

            return ParseCalFile(calFile);
        }

        /// <summary>
        /// Fetches the "calibration" content for the current database; the returned file name is
        /// not used, and any exception returns default args.
        /// </summary>
        private CalDateChangeArgs GetCalDatesFromDatabase()
        {
            string content = "";
            string file = "";
            try
            {
                mss.OpenXmlMethod(databasename, "calibration", out content, out file);
            }
            catch (Exception)
            {
                return new CalDateChangeArgs();
            }

            return ParseCalFile(content);
        }

        /// <summary>
        /// Scans every line: one starting "Date" sets createdDate and one starting "CheckDate" sets
        /// checkedDate, and a later matching line overwrites an earlier one. Example with '=':
        /// "Date=03/15/21" has the delimiter at 4, so "03/15/21" is parsed as MM/dd/yy to 15 March
        /// 2021.
        /// </summary>
        private CalDateChangeArgs ParseCalFile(string calFile)
        {
            DateTime createdDate = DateTime.MinValue;
            DateTime checkedDate = DateTime.MinValue;

            StringReader sr = new StringReader(calFile);
            // A fixed en-US culture keeps '/' as the date separator regardless of the machine's
            // settings.
            CultureInfo cultureInfo = new CultureInfo("en-US");

            try
            {
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.StartsWith("Date"))
                    // Calibration date
                    {
                        int idx = line.LastIndexOf(delim);

                        // With no delimiter idx is -1, so the whole line is parsed, fails and
                        // leaves the date unchanged; a delimiter at the very end skips the line.
                        if (idx + 1 < line.Length)
                        {
                            try
                            {
                                // A value in another form, such as "3/15/2021", throws and is
                                // swallowed, keeping the earlier value.
                                createdDate = DateTime.ParseExact(line.Substring(idx + 1), "MM/dd/yy", cultureInfo);
                            }
                            catch
                            {
                            }
                        }
                    }

                    if (line.StartsWith("CheckDate"))
                    //Verify date
                    {
                        int idx = line.LastIndexOf(delim);

                        if (idx + 1 < line.Length)
                        {
                            try
                            {
                                checkedDate = DateTime.ParseExact(line.Substring(idx + 1), "MM/dd/yy", cultureInfo);
                            }
                            catch
                            {
                            }

                        }
                    }
                }
            }
            catch(Exception)
            {
            }

            sr.Close();
            return new CalDateChangeArgs(createdDate, checkedDate);
        }

        /// <summary>
        /// Same sharing mode and failure rule as the cal read; an IOException returns args with an
        /// empty table.
        /// </summary>
        private IprDateChangeArgs GetIprDatesFromFile()
        {
            string iprFile = "";
            try
            {
                FileInfo fi = new FileInfo(filename);
                FileStream stream = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sw = new StreamReader(stream);

                iprFile = sw.ReadToEnd();

                sw.Close();
                stream.Close();
            }
            catch (IOException)
            {
                return new IprDateChangeArgs();
            }

            return ParseIprFile(iprFile);
        }

        /// <summary>
        /// Fetches the "tune" content for the current database; any exception returns args with an
        /// empty table.
        /// </summary>
        private IprDateChangeArgs GetIprDatesFromDatabase()
        {
            string content = "";
            string file = "";
            try
            {
                mss.OpenXmlMethod(databasename, "tune", out content, out file);
            }
            catch (Exception)
            {
                return new IprDateChangeArgs();
            }

            return ParseIprFile(content);
        }

        /// <summary>
        /// Content is split into sections, each opened by "&lt;type&gt;Settings" and closed by
        /// "EndOf&lt;type&gt;Settings"; values read inside a section are stored under &lt;type&gt;
        /// only when its closing line is reached.
        /// </summary>
        private IprDateChangeArgs ParseIprFile(string iprFile)
        {
            bool InstrumentAutoTuned = false;
            DateTime InstrumentTuneDate = DateTime.MinValue;
            bool InstrumentTuneOk = false;
            bool SourceAutoTuned = false;
            DateTime SourceTuneDate = DateTime.MinValue;
            bool SourceTuneOk = false;

            AutoTuneMetaDataElement autoTuneMetaDataElement;
            IprDateChangeArgs returnVal = new IprDateChangeArgs();

            StringReader sr = new StringReader(iprFile);
            CultureInfo cultureInfo = new CultureInfo("en-US");
            string line;
            string instrumentType = "";

            bool iprFileOk = false;

            try
            {
                while ((line = sr.ReadLine()) != null)
                {
                    // Example: "MSSettings" opens section "MS", and "EndOfMSSettings" closes it.
                    if (line.EndsWith("Settings"))
                    {
                        if (line.StartsWith("EndOf"))
                        {
                            // End of one section store results and reinitialise
                            if (iprFileOk)
                            {
                                autoTuneMetaDataElement = new AutoTuneMetaDataElement(
                                    InstrumentAutoTuned,
                                    InstrumentTuneDate,
                                    InstrumentTuneOk,
                                    SourceAutoTuned,
                                    SourceTuneDate,
                                    SourceTuneOk);

                                // Hashtable.Add throws on a repeated instrument type; the outer
                                // catch then ends the scan, keeping the sections stored so far.
                                returnVal.autoTuneMetaData.Add(instrumentType, autoTuneMetaDataElement);

                                iprFileOk = false;
                            }
                        }
                        else
                        {
                            // Start of section for new instrument type
                            instrumentType = line.Substring(0, line.LastIndexOf("Settings"));

                            // Use default values
                            InstrumentAutoTuned = false;
                            InstrumentTuneDate = DateTime.MinValue;
                            InstrumentTuneOk = false;
                            SourceAutoTuned = false;
                            SourceTuneDate = DateTime.MinValue;
                            SourceTuneOk = false;

                            iprFileOk = true;
                        }
                    }

                    // The section's opening line also passes through here but matches none of the
                    // keys.
                    if (iprFileOk)
                    {
                        //We are in a valid "section" parse for ipr contents
                        if (line.StartsWith("InstrumentAutoTuned"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    // Any nonzero number counts as true: "InstrumentAutoTuned,1"
                                    // gives true and ",0" gives false. Convert.ToDecimal uses the
                                    // current culture, and non-numeric text throws and keeps the
                                    // earlier value.
                                    InstrumentAutoTuned = (Convert.ToDecimal(line.Substring(idx + 1)) != 0);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (line.StartsWith("InstrumentTuneDate"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    InstrumentTuneDate = DateTime.ParseExact(line.Substring(idx + 1), "MM/dd/yy", cultureInfo);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (line.StartsWith("InstrumentTuneOk"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    InstrumentTuneOk = (Convert.ToDecimal(line.Substring(idx + 1)) != 0);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (line.StartsWith("SourceAutoTuned"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    SourceAutoTuned = (Convert.ToDecimal(line.Substring(idx + 1)) != 0);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (line.StartsWith("SourceTuneDate"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    SourceTuneDate = DateTime.ParseExact(line.Substring(idx + 1), "MM/dd/yy", cultureInfo);
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (line.StartsWith("SourceTuneOk"))
                        {
                            int idx = line.LastIndexOf(delim);

                            if (idx + 1 < line.Length)
                            {
                                try
                                {
                                    SourceTuneOk = (Convert.ToDecimal(line.Substring(idx + 1)) != 0);
                                }
                                catch
                                {
                                }
                            }
                        }

                        // Runs after every line in a section, so a tune date survives only if its
                        // AutoTuned flag was already true when the date was read; a
                        // "InstrumentTuneDate,03/15/21" line before "InstrumentAutoTuned,1" is
                        // cleared at once and stays MinValue.
                        if (!InstrumentAutoTuned) InstrumentTuneDate = DateTime.MinValue;
                        if (!SourceAutoTuned) SourceTuneDate = DateTime.MinValue;
                    }
                } 
            }
            catch (Exception)
            {
            }

            sr.Close();

            // Stored even when the scan stopped early; a section with no closing line is not
            // included.
            this.autoTuneMetaData = returnVal.autoTuneMetaData;

            return returnVal;
        }

        /// <summary>
        /// Runs for each LastWrite change of the watched file; one save can raise several.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Polls whether or not the content changed, so handlers get the dates every 5 seconds in
        /// database mode.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Update();
        }
    }
}
