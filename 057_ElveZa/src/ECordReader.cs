using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// A class to handle the read of smart column data from eCords and enable of the reading of files from eCords via PassThrough
    /// </summary>
    public class ECordReader: IDisposable
    {
        /// <summary>
        /// An abstract class from which specific classes derive for data required from each eCord
        /// </summary>
        public abstract class ECordBaseData
        {
            /// <summary>
            /// Event to notify interested clients of update completion
            /// </summary>
            public event UpdateCompletedHandler UpdateCompleted;
            /// <summary>
            /// Delegate to type the event
            /// </summary>
            public delegate void UpdateCompletedHandler(object sender, EventArgs e);

            /// <summary>
            /// Method to provide all necessary behaviour to update the derived class instance
            /// </summary>
            public abstract void Update();

            /// <summary>
            /// Method to notify subscribers that the update has completed
            /// </summary>
            /// <param name="e">Event arguments</param>
            protected virtual void OnUpdateCompleted(EventArgs e)
            {
                // These fields are set before the event is raised, so handlers already see
                // HasUpdated as true and the trigger cleared. This is the only place the trigger
                // is cleared, so an Update that returns without calling this leaves the item due.
                this.lastUpdate = DateTime.Now;   // Set time of last successful update
                this.updateRequired = false;      // No further update required
                if (UpdateCompleted != null)
                {
                    // When Update runs on the reading thread, handlers run on that thread too.
                    // Windows Forms handlers must marshal to the UI thread themselves.
                    UpdateCompleted(this, e);
                }
            }

            /// <summary>
            /// The IRemoteCM interface
            /// </summary>
            protected ElveZa.Remote.IRemoteCM iRemoteCM;
            bool updateRequired = false;
            DateTime lastUpdate = DateTime.MinValue;
            int eCordNumber = -1;
            /// <summary>
            /// Indicates whether an eCord is fitted
            /// </summary>
            protected bool isECordConnected = false;
            /// <summary>
            /// A value of -1 leaves the item without periodic updates until one of the frequencies
            /// is set.
            /// </summary>
            int backgroundUpdateFrequency = -1;
            int displayedUpdateFrequency = -1;
            bool isDisplayed = false;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="iremotecm">The IRemoteCM interface</param>
            /// <param name="ecordnumber">The ECord number</param>
            public ECordBaseData(ElveZa.Remote.IRemoteCM iremotecm, int ecordnumber)
            {
                this.iRemoteCM = iremotecm;
                this.eCordNumber = ecordnumber;
            }

            /// <summary>
            /// The update frequency in seconds of the instance for when it is being displayed
            /// </summary>
            /// <remarks>
            /// Only relevent when IsDisplayed is true and this value is greater than zero
            /// </remarks>
            private int UpdateFrequency
            {
                get
                {
                    // The displayed interval applies while the item is on screen, and the
                    // background interval at other times.
                    if (IsDisplayed) return DisplayedUpdateFrequency; else return BackgroundUpdateFrequency;
                }
            }

            /// <summary>
            /// Indicates whether the instance has had at least one successful update
            /// </summary>
            public bool HasUpdated
            {
                // MinValue is the marker for "never updated"; LastUpdate changes only in
                // OnUpdateCompleted.
                get { return this.LastUpdate != DateTime.MinValue; }
            }

            /// <summary>
            /// Indicates whether the instance is being updated
            /// </summary>
            public bool Updating
            {
                get { return this.UpdateRequired; }
            }

            /// <summary>
            /// Indicates whether the instance is due an update
            /// </summary>
            public bool UpdateRequired
            {
                get
                {
                    // An explicit trigger always wins. Otherwise an item is due once its interval
                    // has passed. For example, with an interval of 10 and a last update at T, it
                    // becomes due after T+10 s. Before the first update, LastUpdate is MinValue,
                    // so any positive interval makes the item due at once. With an interval of
                    // zero or less, only TriggerUpdate makes it due.
                    if (updateRequired) return true;
                    else if (this.UpdateFrequency > 0) return this.LastUpdate.AddSeconds(this.UpdateFrequency) < DateTime.Now;
                    else return false;
                }
            }
            /// <summary>
            /// The time of the last successful update
            /// </summary>
            public DateTime LastUpdate
            {
                get { return this.lastUpdate; }
            }

            /// <summary>
            /// The eCord number to which this instance relates
            /// </summary>
            public int ECordNumber
            {
                get { return this.eCordNumber; }
            }

            /// <summary>
            /// Indicates whether an eCord is fitted
            /// </summary>
            public bool IsECordConnected
            {
                get { return isECordConnected; }
            }

            /// <summary>
            /// The frequency with which to update the instance in the background
            /// </summary>
            /// <value>Update will not occur if this value is zero or negative</value>
            public int BackgroundUpdateFrequency
            {
                get { return backgroundUpdateFrequency; }
                set { this.backgroundUpdateFrequency = value; }
            }

            /// <summary>
            /// The frequency with which to update the instance when displayed
            /// </summary>
            /// <value>Update will not occur if this value is zero or negative</value>
            public int DisplayedUpdateFrequency
            {
                get { return displayedUpdateFrequency; }
                set { this.displayedUpdateFrequency = value; }
            }

            /// <summary>
            /// Indicates whether the instance is being displayed in the user interface
            /// </summary>
            public bool IsDisplayed
            {
                get { return isDisplayed; }
                set { this.isDisplayed = value; }
            }

            /// <summary>
            /// A method to set the instance to be updated
            /// </summary>
            public void TriggerUpdate()
            {
                this.updateRequired = true;
            }
        }

        /// <summary>
        /// A class to contain the data read from an eCord via PassThrough
        /// </summary>
        public class ECordFileData : ECordBaseData
        {
            /// <summary>Constructor</summary>
            public ECordFileData(ElveZa.Remote.IRemoteCM iremotecm, int ecordnumber) : base(iremotecm, ecordnumber) { }

            object datalock = new object();
            byte[] data = null;
            string columnInPath = string.Empty;
            string columnOutPath = string.Empty;
            string batchInPath = string.Empty;
            string batchOutPath = string.Empty;

            /// <summary>
            /// Causes the data to be read from the eCord and extracted to separate files
            /// </summary>
            public override void Update()
            {
                int selectedColumn = iRemoteCM.SelectedColumn;  // Save current selected column so that we don't clobber anything that might otherwise be going on
                // File data is read through the selected column, so this eCord is selected only
                // for the duration of the read.
                if (selectedColumn != this.ECordNumber) iRemoteCM.SelectedColumn = this.ECordNumber;
                byte[] mydata = iRemoteCM.ReadSmartColumnManufacturingDataFile();
                // The check is against the live selection rather than this eCord's number, so the
                // earlier selection is also restored if something else changed it during the read.
                if (selectedColumn != iRemoteCM.SelectedColumn) iRemoteCM.SelectedColumn = selectedColumn;

                // The whole array reference is published under the lock, so Data never returns a
                // half-updated value.
                lock (datalock)
                {
                    data = mydata;
                }
                // An empty or null read marks the eCord as not connected. readData then removes
                // the extracted files.
                isECordConnected = !(data == null || data.Length == 0);
                readData();

                OnUpdateCompleted(EventArgs.Empty);
            }

            /// <summary>
            /// The raw data from which files have been created
            /// </summary>
            public byte[] Data
            {
                get
                {
                    lock (datalock)
                    {
                        return data;
                    }
                }
            }

            /// <summary>
            /// The file path to the newly created column data
            /// </summary>
            public string ColumnInPath
            {
                get { return columnInPath; }
            }

            /// <summary>
            /// The file path to the beautified version of the newly created column data
            /// </summary>
            public string ColumnOutPath
            {
                get { return columnOutPath; }
            }

            /// <summary>
            /// The file path to the newly created batch data
            /// </summary>
            public string BatchInPath
            {
                get { return batchInPath; }
            }

            /// <summary>
            /// The file path to the beautified version of the newly created batch data
            /// </summary>
            public string BatchOutPath
            {
                get { return batchOutPath; }
            }

            // Delete any existing files
            private void deleteFiles()
            {
                string tempFolder = Path.GetTempPath();
                if (Globals.systemStyle.Name != null)
                    tempFolder = System.IO.Path.Combine(tempFolder , Globals.systemStyle.Name);
                if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);
                // Each eCord has its own folder under the temp path, optionally grouped under the
                // style name, so eCords never overwrite each other's files.
                string tempSubFolder = System.IO.Path.Combine(tempFolder, Convert.ToString(ECordNumber));
                if (!Directory.Exists(tempSubFolder)) Directory.CreateDirectory(tempSubFolder);
                
                // All deletes share one try, so a locked file stops the remaining files from being
                // deleted in this pass. File.Delete does not throw for a file that is absent.
                try
                {
                    string zipTempPath = System.IO.Path.Combine(tempSubFolder, "column.zip");
                    System.IO.File.Delete(zipTempPath);

                    string batchTempPath = System.IO.Path.Combine(tempSubFolder, "batch.html");
                    System.IO.File.Delete(batchTempPath);

                    string batchQCTempPath = System.IO.Path.Combine(tempSubFolder, "batchQC.html");
                    System.IO.File.Delete(batchQCTempPath);

                    string columnTempPath = System.IO.Path.Combine(tempSubFolder, "column.html");
                    System.IO.File.Delete(columnTempPath);

                    string columnQCTempPath = System.IO.Path.Combine(tempSubFolder, "columnQC.html");
                    System.IO.File.Delete(columnQCTempPath);
                }
                catch (System.Exception)
                { // Probably couldn't delete some files because they are locked.
                }
            }

            // Read the binary data from the eCord retrieve file
            // and create separate text files from it
            private void readData()
            {
                // Data is read through the locked property on each access. Update assigns it only
                // once per call, so the checks and the write below see the same array.
                if (Data != null && Data.Length > 0)
                {
                    try
                    {
                        // Save the binary data into a disk file
                        string tempFolder = System.IO.Path.GetTempPath();
                        if (Globals.systemStyle.Name != null)
                            tempFolder = System.IO.Path.Combine(tempFolder, Globals.systemStyle.Name);
                        if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);
                        string tempSubFolder = System.IO.Path.Combine(tempFolder, Convert.ToString(ECordNumber));
                        if (!Directory.Exists(tempSubFolder)) Directory.CreateDirectory(tempSubFolder);
                        string zipFilePath;
                        // Clean out the old data folder
                        try
                        {
                            string zipTempPath = System.IO.Path.Combine(tempSubFolder, "column.zip");
                            System.IO.File.Delete(zipTempPath);
                            
                            string batchTempPath = System.IO.Path.Combine(tempSubFolder, "batch.html");
                            System.IO.File.Delete(batchTempPath);
                            
                            string batchQCTempPath = System.IO.Path.Combine(tempSubFolder, "batchQC.html");
                            System.IO.File.Delete(batchQCTempPath);
                                                        
                            string columnTempPath = System.IO.Path.Combine(tempSubFolder, "column.html");
                            System.IO.File.Delete(columnTempPath);

                            string columnQCTempPath = System.IO.Path.Combine(tempSubFolder, "columnQC.html");
                            System.IO.File.Delete(columnQCTempPath);
                        }
                        catch (System.Exception)
                        { // Probably couldn't delete some files because they are locked.
                        }

                        // The archive is written into the same folder it is extracted to,
                        // alongside the HTML files.
                        zipFilePath = System.IO.Path.Combine(tempSubFolder, "column.zip");
                    
                        // FileMode.Create truncates any previous archive, so a shorter read never
                        // leaves stale trailing bytes.
                        using (FileStream instream = new FileStream(zipFilePath, FileMode.Create, FileAccess.Write))
                        {
                            instream.Write(Data, 0, Data.Length);
                        }

                        Xceed.FileSystem.AbstractFile mydisk = null;

                        // unzip the binary data to disk
                        Xceed.Zip.Licenser.LicenseKey = "<XCEED-ZIP-LICENSE-KEY>";
                        mydisk = new Xceed.FileSystem.DiskFile(zipFilePath);

                        if (mydisk != null)
                        {
                            try
                            {
                                Xceed.Zip.ZipArchive mzp = new Xceed.Zip.ZipArchive(mydisk);
                                Xceed.FileSystem.DiskFolder diskFolder = new Xceed.FileSystem.DiskFolder(tempSubFolder);
                                
                                // The archive is expected to contain column.html and batch.html,
                                // which are read back below. If either is missing, AddLogo logs
                                // the failure and that output file is not written.
                                mzp.CopyFilesTo(diskFolder, true, true);

                                // Load the logo png
                                GetAndSaveImage("ElveZa.Images.Talrelor_HTML_Logo.png", System.IO.Path.Combine(tempSubFolder, "Talrelor_HTML_Logo.png"));

                                // Use column.html and write into it an img href for the png
                                columnInPath = System.IO.Path.Combine(tempSubFolder, "column.html");
                                // The output paths are assigned before AddLogo runs, so they name
                                // the intended files even if branding fails.
                                columnOutPath = System.IO.Path.Combine(tempSubFolder, "ColumnQC.html");
                                // The logo sits at 50,50 px on the column report and 50,80 px on
                                // the batch report.
                                AddLogo(columnInPath, columnOutPath, Resources.GetString("ColumnQCName"), 50, 50);

                                // Use batch.html and write into it an img href for the png
                                batchInPath = System.IO.Path.Combine(tempSubFolder, "batch.html");
                                batchOutPath = System.IO.Path.Combine(tempSubFolder, "BatchQC.html");
                                AddLogo(batchInPath, batchOutPath, Resources.GetString("BatchQCName"), 50, 80);
                            }
                            catch (System.Exception)
                            { // Probably overwriting a file that's locked
                            }
                        }
                    }
                    catch (Exception myexception)
                    {
                        TraceLog.WriteException(myexception);
                    }
                }
                else
                {
                    // No data. Remove files
                    string tempFolder = System.IO.Path.GetTempPath();
                    if (Globals.systemStyle.Name != null)
                        tempFolder = System.IO.Path.Combine(tempFolder, Globals.systemStyle.Name);
                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);
                    string tempSubFolder = System.IO.Path.Combine(tempFolder, Convert.ToString(ECordNumber));
                    if (!Directory.Exists(tempSubFolder)) Directory.CreateDirectory(tempSubFolder);

                    try
                    {
                        string zipTempPath = System.IO.Path.Combine(tempSubFolder, "column.zip");
                        System.IO.File.Delete(zipTempPath);

                        string batchTempPath = System.IO.Path.Combine(tempSubFolder, "batch.html");
                        System.IO.File.Delete(batchTempPath);

                        string batchQCTempPath = System.IO.Path.Combine(tempSubFolder, "batchQC.html");
                        System.IO.File.Delete(batchQCTempPath);

                        string columnTempPath = System.IO.Path.Combine(tempSubFolder, "column.html");
                        System.IO.File.Delete(columnTempPath);

                        string columnQCTempPath = System.IO.Path.Combine(tempSubFolder, "columnQC.html");
                        System.IO.File.Delete(columnQCTempPath);
                    }
                    catch (System.Exception)
                    { // Probably couldn't delete some files because they are locked.
                    }
                }
            }

            /// <summary>
            /// Reads inFile, sets its title, inserts the logo after the body tag and writes the
            /// result to outFile. Any failure is logged and leaves outFile unwritten or partly
            /// written.
            /// </summary>
            private void AddLogo(string inFile, string outFile, string title, int left, int top)
            {
                try
                {
                    // Open text file
                    using (StreamReader sr = new StreamReader(inFile, Encoding.Default))
                    {
                        // Encoding.Default, the system ANSI code page, is used both for reading
                        // and for writing, so characters outside ASCII survive the round trip
                        // unchanged.
                        string fileContents = sr.ReadToEnd();

                        string replaceTitle = string.Format("<TITLE>{0}</TITLE>", title);
                        
                        // The match is case-sensitive and '.' does not cross line breaks, so only
                        // an upper-case title on a single line is replaced. A file without one
                        // keeps its own title.
                        fileContents = System.Text.RegularExpressions.Regex.Replace(fileContents, @"<TITLE>.*</TITLE>", replaceTitle);
                        
                        // Modify contents accordingly
                        // Insert image
                        string mystring = string.Format(@"<BODY>
                <IMG style=""LEFT:{0}px;WIDTH:144px;POSITION:absolute;TOP:{1}px"" SRC=""Talrelor_HTML_Logo.png"" HEIGHT=""76"" WIDTH=""144"" BORDER=""0"">", left, top);
                        
                        // Only the exact upper-case <BODY> tag is matched. A tag with attributes
                        // or in lower case gets no logo. The SRC is relative, so the logo must sit
                        // in the same folder as outFile.
                        fileContents = System.Text.RegularExpressions.Regex.Replace(fileContents, @"<BODY>", mystring);

                        // Save into file
                        using (StreamWriter sw = new StreamWriter(outFile, false, Encoding.Default))
                        {
                            sw.Write(fileContents);
                        }
                    }
                }
                catch (Exception myexception)
                {
                    TraceLog.WriteException(myexception);
                }
            }


     private System.Drawing.Image LoadImage(string imageName)
{
  // The calling assembly here is the one that declares GetAndSaveImage, so the name must be the
  // full manifest resource name in that assembly.
  System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetCallingAssembly();
  System.IO.Stream myStream = myAssembly.GetManifestResourceStream(imageName);
      
  if (myStream != null) 
  {
    return new System.Drawing.Bitmap(myStream);
  }
  else
    return null;
}



void SaveImage(System.Drawing.Image image, string filename)
{
  MemoryStream ms = new MemoryStream();
  image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
  //used to set the stream back to the begining
  ms.Position = 0;
  // Position must be back at 0 before reading, or Read would start at the end of the PNG just
  // written and copy nothing.
  if (ms.Length > 0)
  {
    System.IO.BinaryReader reader=new System.IO.BinaryReader(ms);
    System.IO.BinaryWriter writer=null;
    // FileMode.Create overwrites the logo left by a previous update.
    System.IO.FileStream fs=new System.IO.FileStream(filename,System.IO.FileMode.Create);
    writer=new System.IO.BinaryWriter(fs);      
    ms.Seek(0, System.IO.SeekOrigin.Begin);
    int i = 0;
    try
    {
      byte[] temp = new byte[ms.Length];
      reader.Read(temp,i,(int)ms.Length);        
      writer.Write(temp,i,(int)ms.Length);
    }
    catch (System.IO.EndOfStreamException)
    {
    }
    // Closing the BinaryWriter also closes the underlying FileStream, which releases the logo file
    // for the browser.
    writer.Close();
  }
}



void GetAndSaveImage(string resourcePath, string filepath)
{
  System.Drawing.Image image;

  // LoadImage returns null for an unknown resource name. SaveImage then throws, the catch in
  // readData swallows the exception, and neither report is branded.
  image = LoadImage(resourcePath);
  SaveImage(image, filepath);
}
 
        }

        /// <summary>
        /// A class to contain the data read from an eCord as discrete items
        /// </summary>
        public class ECordColumnData: ECordBaseData
        {
            /// <summary>Constructor</summary>
            public ECordColumnData(ElveZa.Remote.IRemoteCM iremotecm, int ecordnumber) : base(iremotecm, ecordnumber) { }

            private object datalock = new object();
            private int retryAttempts = 0;

            string smartColumnManufacturingData = string.Empty;
            string smartColumnSummaryData = string.Empty;
            string smartColumnSampleSetAndCommentData = string.Empty;
            string smartColumnUserComment = string.Empty;

            /// <summary>
            /// Causes the data to be read from the eCord and stored in the instance
            /// </summary>
            public override void Update()
            {
                string smartColumnManufacturingData = iRemoteCM.SmartColumnManufacturingData(ECordNumber);
                int selectedColumn = iRemoteCM.SelectedColumn;  // Save current selected column so that we don't clobber anything that might otherwise be going on
                if (selectedColumn != this.ECordNumber) iRemoteCM.SelectedColumn = this.ECordNumber;
                string smartColumnSummaryData = iRemoteCM.SmartColumnSummaryData;
                iRemoteCM.SelectedColumn = ECordNumber;  // Reset Selected Column in case the user has changed it
                // Manufacturing data is fetched by eCord number above and does not depend on the
                // selection. The summary, sample-set and comment reads go through the selected
                // column, so the selection is forced back to this eCord before each one.
                string smartColumnSampleSetAndCommentData = iRemoteCM.SmartColumnSampleSetAndCommentData;
                iRemoteCM.SelectedColumn = ECordNumber;  // Reset Selected Column in case the user has changed it
                string smartColumnUserComment;
                iRemoteCM.GetSmartColumnUserComment(out smartColumnUserComment);
                if (selectedColumn != iRemoteCM.SelectedColumn) iRemoteCM.SelectedColumn = selectedColumn;  // Reset Selected Column as soon as possible to maintain any temporary high priority over the user's selection

                // All four values are swapped in together so a reader never sees fields from two
                // different reads. The locals above shadow the fields until this point.
                lock (datalock)
                {
                    this.smartColumnManufacturingData = smartColumnManufacturingData;
                    this.smartColumnSummaryData = smartColumnSummaryData;
                    this.smartColumnSampleSetAndCommentData = smartColumnSampleSetAndCommentData;
                    this.smartColumnUserComment = smartColumnUserComment;
                }
                isECordConnected = SmartColumnSummaryData != null;

                // If any of the results are missing, retry. Perhaps the eCord wasn't in a state to provide results
                if ((SmartColumnSummaryData == null || SmartColumnSampleSetAndCommentData == null || SmartColumnUserComment == null) && retryAttempts < 5)
                {
                    // The sleep blocks the whole reading thread, so no other eCord is served for
                    // 1.5 s. Completion is not signalled, so the item stays due and is read again
                    // on a later pass. Five failed reads are retried; the sixth read completes
                    // whatever came back, nulls included.
                    Thread.Sleep(1500);
                    retryAttempts++;
                }
                else
                {
                    // The counter is shared across updates and resets only here, so each new round
                    // of reads gets a fresh five retries.
                    retryAttempts = 0;
                    OnUpdateCompleted(EventArgs.Empty);
                }
            }

            /// <summary>
            /// The smart column manufacturing data read from the last update
            /// </summary>
            public string SmartColumnManufacturingData
            {
                get 
                {
                    lock (datalock)
                    {
                        return smartColumnManufacturingData;
                    }
                }
            }

            /// <summary>
            /// The smart column summary data read from the last update
            /// </summary>
            public string SmartColumnSummaryData
            {
                get 
                {
                    lock (datalock)
                    {
                        return smartColumnSummaryData;
                    }
                }
            }
            
            /// <summary>
            /// The smart column sample set and comment data read from the last update
            /// </summary>
            public string SmartColumnSampleSetAndCommentData
            {
                get 
                {
                    lock (datalock)
                    {
                        return smartColumnSampleSetAndCommentData;
                    }
                }
            }

            /// <summary>
            /// The smart column user comment read from the last update
            /// </summary>
            public string SmartColumnUserComment
            {
                get 
                {
                    lock (datalock)
                    {
                        return smartColumnUserComment;
                    }
                }
            }
            
        }

        IRemoteCM iRemoteCM;
        Thread eCordReadingThread = null;
        int numberOfColumns = 0;
        Dictionary<int, ECordFileData> fileDatas = new Dictionary<int, ECordFileData>();
        Dictionary<int, ECordColumnData> columnDatas = new Dictionary<int, ECordColumnData>();

        // Method to handle thread to read eCord data
        // Instance 0 is checked first followed by 1, 2 and then 3
        // 3 is committed first followed by 2, 1 and then 0
        // After column data is committed, file data is checked
        // This prioritises column data over file data and for the
        // former, gives preference to the lowest number
        // Preference is only latched when updating files, not columns
        private void readingThread()
        {
            // Index at which the catch-up scan below starts. It stays on the eCord it last
            // updated, so the next pass checks that eCord again before moving on, and it drops
            // back to 0 once a scan reaches the end with nothing due.
            int commitPreset = 0;
            while (true)
            { 
                try
                { // Prioritise displayed data
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        // Displayed items are served first. At most one update happens per pass:
                        // the lowest-numbered displayed eCord wins, and for the same eCord its
                        // column data is read before its file data. The second loop still runs
                        // afterwards and may update one more item.
                        if (columnDatas[i].UpdateRequired && columnDatas[i].IsDisplayed) { columnDatas[i].Update(); break; }
                        else if (fileDatas[i].UpdateRequired && fileDatas[i].IsDisplayed) { fileDatas[i].Update(); break; }
                    }
                    
                    // Update as required
                    for (int i = commitPreset; i < numberOfColumns; i++)
                    {
                        // After an update, the scan stops and the next pass resumes from this
                        // eCord. Lower-numbered eCords are not revisited until the scan wraps to
                        // 0. The displayed pass above is exempt from this.
                        if (columnDatas[i].UpdateRequired) { columnDatas[i].Update(); commitPreset = i; break; }
                        else if (fileDatas[i].UpdateRequired) { fileDatas[i].Update(); commitPreset = i; break; }
                        // Reached only when no item from commitPreset to the end was due. An
                        // update at the last index breaks out before this line, so that index is
                        // checked once more on the next pass before the scan wraps.
                        if (i == numberOfColumns - 1) commitPreset = 0;
                    }                    
                    
                }
                catch (ThreadAbortException)
                {// Release any locks, quickly!
                    return;
                }
                catch (Exception myexception)
                { // It would be very unhelpful if we let an error condition terminate this thread
                    TraceLog.WriteException(myexception);
                }
                // The worker sleeps only when the scan is back at eCord 0, so work still pending
                // on higher-numbered eCords is drained without delay. With no eCords, both loops
                // do nothing and the worker only sleeps.
                if (commitPreset == 0) Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iRemote">The IRemoteCM interface</param>
        public ECordReader(IRemoteCM iRemote)
        {
            iRemoteCM = iRemote;
            // One file item and one column item are created per eCord, keyed 0 to n-1. The reading
            // thread indexes both dictionaries by the same keys.
            numberOfColumns = CMGlobals.Compat(iRemoteCM.Name).NumEcords;


            // Both dictionaries are filled before the thread starts, so the worker never sees a
            // partial set.
            for (int i = 0; i < numberOfColumns; i++)
            {
                fileDatas.Add(i, new ECordFileData(iRemoteCM, i));
                columnDatas.Add(i, new ECordColumnData(iRemoteCM, i));
            }

            eCordReadingThread = new Thread(readingThread);
            // A background thread does not keep the process alive on exit.
            eCordReadingThread.IsBackground = true;
            eCordReadingThread.Start();
        }

        /// <summary>
        /// The collection of file datas from the eCords
        /// </summary>
        public Dictionary<int, ECordFileData> FileDataSet
        {
            get { return fileDatas; }
        }

        /// <summary>
        /// The collection of column datas from the eCords
        /// </summary>
        public Dictionary<int, ECordColumnData> ColumnDataSet
        {
            get { return columnDatas; }
        }

        /// <summary>
        /// IDisposable method
        /// </summary>
        public void Dispose()
        {
            // Abort raises ThreadAbortException in the worker, which the reading loop catches to
            // return.
            eCordReadingThread.Abort();
        }
    }
}
